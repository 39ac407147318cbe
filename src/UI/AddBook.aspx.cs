/*
 * Edits one book. A first request carrying an isbn query value that finds a book loads that book
 * into the form and locks the ISBN box. Otherwise the form starts empty for a new book. The add
 * button rejects empty text boxes, builds a Book and hands it to BookDAO. Whether that is an
 * insert or an update depends on whether the isbn query value still names an existing book.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BookSales.Business;
using BookSales.DataAccess;
using BookSales.Util;

namespace BookSales.UI
{
    public partial class AddBook : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling the form only on the first request keeps postbacks from overwriting what the
            // user typed.
            if (!IsPostBack)
            {
                if (Request["isbn"] != null)
                {
                    BookDAO bdao = new BookDAO();
                    Book b = bdao.GetBook(Request["isbn"]);
                    if (b != null)
                    {
                        txtISBN.Text = b.ISBN;
                        txtBookName.Text = b.BookName;
                        ddlBookType.Text = b.BookType;
                        txtBookPrice.Text = b.BookPrice.ToString();
                        txtPublisher.Text = b.Publisher;
                        txtPublishDate.Text = b.PublishDate.ToString();
                        txtAuthor.Text = b.Author;
                        // The ISBN is the key that finds the row on update, so it cannot be edited
                        // here.
                        txtISBN.Enabled = false;
                        btnAdd.Text = "修改";
                    }
                    else
                    {
                        btnAdd.Text = "添加";
                    }
                }
            }

        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            //验证信息
            if (txtISBN.Text == "")
            {
                this.Alert("ISBN不能为空！", "txtISBN");
                return;
            }
            if (txtBookName.Text == "")
            {
                this.Alert("图书名不能为空！", "txtBookName");
                return;
            }
            if (txtBookPrice.Text == "")
            {
                this.Alert("图书单价不能为空！", "txtBookPrice");
                return;
            }
            if (txtPublisher.Text == "")
            {
                this.Alert("出版社不能为空！", "txtPublisher");
                return;
            }
            if (txtPublishDate.Text == "")
            {
                this.Alert("出版日期不能为空！", "txtPublishDate");
                return;
            }
            if (txtAuthor.Text == "")
            {
                this.Alert("作者不能为空！", "txtAuthor");
                return;
            }

            try
            {
                //组装对象
                Book b = new Book();
                b.ISBN = txtISBN.Text.Trim();
                b.BookName = txtBookName.Text.Trim();
                b.BookType = ddlBookType.SelectedItem.Text;
                // A price or date that will not parse, such as abc, throws into the catch below,
                // which shows one general message. Parsing uses the current culture.
                b.BookPrice = double.Parse(txtBookPrice.Text.Trim());
                b.Publisher = txtPublisher.Text.Trim();
                b.PublishDate = DateTime.Parse(txtPublishDate.Text.Trim());
                b.Author = txtAuthor.Text.Trim();

                BookSales.DataAccess.BookDAO bdao = new BookSales.DataAccess.BookDAO();
                // Inserts when there is no isbn query value or it no longer names a book.
                // Otherwise it updates the row whose ISBN matches b.ISBN.
                if (Request["isbn"] == null || bdao.GetBook(Request["isbn"]) == null)
                {
                    bdao.Insert(b);
                    this.Alert("新书添加成功，确定跳转到图书列表。", "ListBook.aspx");
                }
                else
                {
                    bdao.Update(b);
                    this.Alert("图书信息修改成功，确定返回图书列表。", "ListBook.aspx");

                }
            }
            catch (Exception)
            {
                this.Alert("输入信息有误，请重新输入！", "txtISBN");
            }
        }
    }
}
