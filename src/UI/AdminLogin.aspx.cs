/*
 * Back-office sign-in page. It first checks that the account and password boxes are filled in,
 * then looks the pair up through AdministratorDAO. On success it stores the Administrator in
 * Session["Admin"] and redirects to OrderList.aspx. Every failure shows a client-side alert that
 * also focuses the offending text box.
 */
namespace BookSales.UI
{
    using BookSales.Business;
    using BookSales.DataAccess;
    using BookSales.Util;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class AdminLogin : Page
    {
        protected Button btnCancle;
        protected Button btnLogin;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected HyperLink hlRegister;
        protected TextBox txtAcount;
        protected TextBox txtPassword;

        protected void btnCancle_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("../Index.aspx");
        }

        /// <summary>
        /// Emptiness is tested on the raw text while the lookup uses trimmed text, so a box holding
        /// only spaces passes the check and then queries with an empty value.
        /// </summary>
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            if (this.txtAcount.Text == "")
            {
                this.Alert("账号不能为空！", "txtAcount");
            }
            else if (this.txtPassword.Text == "")
            {
                this.Alert("密码不能为空！", "txtPassword");
            }
            else
            {
                AdministratorDAO adao = new AdministratorDAO();
                // A null result covers both an unknown account and a wrong password, so the two
                // give the same message.
                Administrator administrator = adao.GetAdministrator(this.txtAcount.Text.Trim(), this.txtPassword.Text.Trim());
                if (administrator == null)
                {
                    this.Alert("用户名或密码错误！", "txtAcount");
                }
                else
                {
                    // OrderCheckout later casts this session value to Administrator to record who
                    // settled an order.
                    base.Session["Admin"] = administrator;
                    base.Response.Redirect("OrderList.aspx");
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.txtAcount.Focus();
        }
    }
}
