namespace BookSales.UI
{
    public partial class AddBook
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtISBN;
        protected global::System.Web.UI.WebControls.TextBox txtBookName;
        protected global::System.Web.UI.WebControls.DropDownList ddlBookType;
        protected global::System.Web.UI.WebControls.TextBox txtBookPrice;
        protected global::System.Web.UI.WebControls.TextBox txtPublisher;
        protected global::System.Web.UI.WebControls.TextBox txtPublishDate;
        protected global::System.Web.UI.WebControls.TextBox txtAuthor;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
