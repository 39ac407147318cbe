/*
 * Checks the member login form. An empty email or password raises an alert naming that field;
 * otherwise MemberDAO looks up the trimmed email and password. A found Member is stored in
 * Session["User"], which other pages test for, and the browser goes to the index one folder up.
 */
namespace BookSales.UI
{
    using BookSales.Business;
    using BookSales.DataAccess;
    using BookSales.Util;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Login : Page
    {
        protected Button btnLogin;
        protected TextBox txtEmail;
        protected TextBox txtPassword;

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            // The empty checks look at the untrimmed text, so a value made only of spaces passes
            // them and reaches GetMember as an empty string.
            if (this.txtEmail.Text == "")
            {
                this.Alert("邮箱不能为空！", "txtEmail");
            }
            else if (this.txtPassword.Text == "")
            {
                this.Alert("密码不能为空！", "txtPassword");
            }
            else
            {
                Member member = new MemberDAO().GetMember(this.txtEmail.Text.Trim(), this.txtPassword.Text.Trim());
                if (member == null)
                {
                    this.Alert("邮箱或密码错误！", "txtEmail");
                }
                else
                {
                    base.Session["User"] = member;
                    base.Response.Redirect("../Index.aspx");
                }
            }
        }
    }
}
