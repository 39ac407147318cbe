namespace BookSales.UI
{
    public partial class AlterPassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.TextBox txtPassword2;
        protected global::System.Web.UI.WebControls.TextBox txtPassword3;
        protected global::System.Web.UI.WebControls.CompareValidator repwdcv;
        protected global::System.Web.UI.WebControls.Button btnOK;
        protected global::System.Web.UI.WebControls.Button btnCancle;
    }
}
