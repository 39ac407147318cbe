/*
 * Shared page header that shows or hides its links according to whether Session["User"] holds a
 * signed-in member.
 */
namespace BookSales.UI
{
    using System;
    using System.Web.UI;

    public class Head : UserControl
    {
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.HyperLink HyperLink2;
        protected System.Web.UI.WebControls.HyperLink HyperLink3;
        protected System.Web.UI.WebControls.HyperLink HyperLink4;
        protected System.Web.UI.WebControls.HyperLink HyperLink5;
        protected System.Web.UI.WebControls.HyperLink HyperLink6;
        protected System.Web.UI.WebControls.HyperLink HyperLink7;

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no member in the session, links 4 to 6 are hidden; once a member is present,
            // only link 1 is hidden.
            if (this.Session["User"] == null)
            {
                this.HyperLink4.Visible = false;
                this.HyperLink5.Visible = false;
                this.HyperLink6.Visible = false;
            }
            else
            {
                this.HyperLink1.Visible = false;
            }
        }
    }
}
