/*
 * Shows one book's details, chosen by the isbn query-string value, and adds that book to the
 * session cart. The add button fetches the book again and appends a Shopping entry with the typed
 * amount to the List<Shopping> in Session["Cart"], creating the list on first use. It then
 * redirects to ShoppingCar.aspx.
 */
namespace BookSales.UI
{
    using BookSales.Business;
    using BookSales.DataAccess;
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class BookInfo : Page
    {
        protected Button btnAdd;
        protected Label lblAuthor;
        protected Label lblBookName;
        protected Label lblBookPrice;
        protected Label lblBookType;
        protected Label lblISBN;
        protected Label lblPublishDate;
        protected Label lblPublisher;
        protected TextBox txtAmount;

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Book book = new BookDAO().GetBook(base.Request["isbn"]);
            List<Shopping> shoppings = (List<Shopping>) this.Session["Cart"] ?? new List<Shopping>();
            // Each click appends a new entry, so adding the same ISBN twice gives two lines;
            // int.Parse throws on an amount that is not a whole number.
            shoppings.Add(new Shopping(book, int.Parse(this.txtAmount.Text)));
            this.Session["Cart"] = shoppings;
            base.Response.Redirect("ShoppingCar.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // The labels are filled only on the first request; on postbacks they keep their
                // text through view state.
                Book book = new BookDAO().GetBook(base.Request["isbn"]);
                this.lblISBN.Text = book.ISBN;
                this.lblBookName.Text = book.BookName;
                this.lblBookType.Text = book.BookType;
                this.lblBookPrice.Text = book.BookPrice.ToString();
                this.lblPublisher.Text = book.Publisher;
                this.lblPublishDate.Text = ((DateTime) book.PublishDate).ToShortDateString();
                this.lblAuthor.Text = book.Author;
            }
        }
    }
}
