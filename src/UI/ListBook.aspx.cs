/*
 * Admin book list that shows all books, or those matching a name filter, in a GridView with custom
 * paging links, an Add button, and Alter and Del commands on each row. Bind calls
 * BookDAO.GetBooks() for an empty filter and GetBooks(name) otherwise, binds the result, then
 * refreshes the pager through ShowStats. Paging clicks rebind with the current filter text so
 * paging stays within the filtered list, while a delete rebinds with an empty filter. RowDataBound
 * attaches a browser confirmation prompt to each delete link.
 */
namespace BookSales.UI
{
    using BookSales.Business;
    using BookSales.DataAccess;
    using BookSales.Util;
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class ListBook : Page
    {
        protected Button btnAdd;
        protected Button BtnFilter;
        protected LinkButton BtnFirst;
        protected LinkButton BtnGo;
        protected LinkButton BtnLast;
        protected LinkButton BtnNext;
        protected LinkButton BtnPre;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected HeadAdmin HeadAdmin1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Label Label1;
        protected Label Label2;
        protected Label lblCount;
        protected Label lblPageMessage;
        protected TextBox tbxPage;
        protected TextBox txtBookName;

        /// <summary>
        /// Opens AddBook.aspx without an isbn, whereas the Alter command passes one for the row
        /// being edited.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("AddBook.aspx");
        }

        protected void BtnFilter_Click(object sender, EventArgs e)
        {
            this.Bind(this.txtBookName.Text.Trim());
        }

        /// <summary>
        /// A null or empty filter loads every book; any other text is handed to GetBooks(bookname)
        /// as entered.
        /// </summary>
        private void Bind(string bookname)
        {
            BookDAO bdao = new BookDAO();
            List<Book> books;
            if (string.IsNullOrEmpty(bookname))
            {
                books = bdao.GetBooks();
            }
            else
            {
                books = bdao.GetBooks(bookname);
            }
            this.GridView1.DataSource = books;
            this.GridView1.DataBind();
            this.ShowStats(books.Count);
        }

        /// <summary>
        /// The row index from CommandArgument selects the ISBN in DataKeys. Alter opens
        /// AddBook.aspx with that isbn; Del deletes through BookDAO and rebinds. The outer catch
        /// swallows other errors, such as a non-numeric argument.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                int index = Convert.ToInt32(e.CommandArgument);
                string isbn = this.GridView1.DataKeys[index].Value.ToString();
                string commandName = e.CommandName;
                if (commandName != null)
                {
                    if (commandName != "Alter")
                    {
                        if (commandName == "Del")
                        {
                            try
                            {
                                BookDAO bdao = new BookDAO();
                                bdao.Delete(isbn);
                                // Rebinding with "" shows the full list after a delete, even
                                // though txtBookName still holds any filter text.
                                this.Bind("");
                            }
                            catch
                            {
                                this.Alert("删除出错，请查找原因。");
                            }
                        }
                    }
                    else
                    {
                        base.Response.Redirect("AddBook.aspx?isbn=" + isbn);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only normal and alternating data rows get the prompt; header, footer, edit-state and
        /// selected-state rows are skipped. Cells[8] must hold the delete LinkButton and Cells[1]
        /// the text quoted in the prompt, otherwise the cast or index throws. When the user
        /// cancels, confirm returns false and the postback does not happen.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) && ((e.Row.RowState == DataControlRowState.Normal) || (e.Row.RowState == DataControlRowState.Alternate)))
            {
                ((LinkButton) e.Row.Cells[8].Controls[0]).Attributes.Add("onclick", "javascript:return confirm('你确认要删除：" + e.Row.Cells[1].Text + "吗?')");
            }
        }

        /// <summary>
        /// Paging works as in BookQueryByType. Example: "last" with PageCount 4 sets PageIndex to
        /// 3, and "pre" at index 0 changes nothing.
        /// </summary>
        public void LinkButton_Click(object sender, EventArgs e)
        {
            string commandArgument = ((LinkButton) sender).CommandArgument;
            if (commandArgument != null)
            {
                if (commandArgument != "first")
                {
                    if (commandArgument != "pre")
                    {
                        if (commandArgument == "next")
                        {
                            if (this.GridView1.PageIndex < (this.GridView1.PageCount - 1))
                            {
                                this.GridView1.PageIndex++;
                            }
                        }
                        else if (commandArgument == "last")
                        {
                            this.GridView1.PageIndex = this.GridView1.PageCount - 1;
                        }
                        else if (commandArgument == "go")
                        {
                            try
                            {
                                // The typed page is 1-based: with 4 pages, 4 maps to PageIndex 3,
                                // while 0 or 5 leaves the index unchanged.
                                int page = int.Parse(this.tbxPage.Text);
                                if ((page <= this.GridView1.PageCount) && (page > 0))
                                {
                                    this.GridView1.PageIndex = page - 1;
                                }
                            }
                            catch (FormatException exception)
                            {
                                this.Alert(exception.Message);
                            }
                        }
                    }
                    else if (this.GridView1.PageIndex > 0)
                    {
                        this.GridView1.PageIndex--;
                    }
                }
                else
                {
                    this.GridView1.PageIndex = 0;
                }
            }
            else
            {
                this.GridView1.PageIndex = this.GridView1.PageIndex;
            }
            // Reapplies the current filter text so the new page index counts within the filtered
            // results.
            this.Bind(this.txtBookName.Text.Trim());
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.Bind("");
            }
        }

        /// <summary>
        /// Sets the pager links and labels from the bound grid. Example: with PageCount 0, Next and
        /// Last are disabled and the label reads page 1 of 0.
        /// </summary>
        private void ShowStats(int count)
        {
            if (this.GridView1.PageIndex == 0)
            {
                this.BtnFirst.Enabled = false;
                this.BtnPre.Enabled = false;
            }
            else
            {
                this.BtnFirst.Enabled = true;
                this.BtnPre.Enabled = true;
            }
            if ((this.GridView1.PageIndex == (this.GridView1.PageCount - 1)) || (this.GridView1.PageCount == 0))
            {
                this.BtnLast.Enabled = false;
                this.BtnNext.Enabled = false;
            }
            else
            {
                this.BtnLast.Enabled = true;
                this.BtnNext.Enabled = true;
            }
            this.lblPageMessage.Text = "页次：第" + (this.GridView1.PageIndex + 1) + "页/共" + this.GridView1.PageCount + "页　每页" + this.GridView1.PageSize.ToString();
            this.lblCount.Text = "记录数：" + count.ToString();
            this.tbxPage.Text = (this.GridView1.PageIndex + 1).ToString();
        }
    }
}
