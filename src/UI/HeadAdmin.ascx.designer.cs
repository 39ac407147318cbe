namespace BookSales.UI
{
    public partial class HeadAdmin
    {
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
    }
}
