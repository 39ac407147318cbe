/*
 * Sends any request that has no "Admin" session value to AdminLogin.aspx during Init, before the
 * hosting page's Load handlers run.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BookSales.UI
{
    public partial class HeadAdmin : System.Web.UI.UserControl
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                Response.Redirect("AdminLogin.aspx");
            }
        }
    }
}
