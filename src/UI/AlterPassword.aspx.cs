/*
 * Changes the signed-in member's password. The page requires a Member in session under "User" and
 * checks the old password against that object. It then writes the new password through MemberDAO
 * and updates the session copy so later checks see it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BookSales.Business;
using BookSales.Util;

namespace BookSales.UI
{
    public partial class AlterPassword : System.Web.UI.Page
    {
        /// <summary>
        /// 修改密码
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request here by default, so the cast below is not reached
            // without a session user.
            if (Session["User"] == null)
            {
                Response.Redirect("Login.aspx");
            }
            if (!IsPostBack)
            {
                Member m = (Member)Session["User"];
                lblEmail.Text = m.Email;
                txtPassword.Focus();
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        protected void btnCancle_Click(object sender, EventArgs e)
        {
            Response.Redirect("UserCenter.aspx");
        }

        /// <summary>
        /// 保存密码
        /// </summary>
        protected void btnOK_Click(object sender, EventArgs e)
        {
            Member m = (Member)Session["User"];
            
            //输入原密码错误
            if (txtPassword.Text != m.Password)
            {
                this.Alert("原密码输入错误，请重新输入。", "txtPassword");
                return;
            }

            BookSales.DataAccess.MemberDAO mdao = new BookSales.DataAccess.MemberDAO();
            try
            {
                // The database is written first and the session copy is changed only after that
                // succeeds, so a failed write leaves the old password in both places.
                mdao.UpdatePassword(m.Email, txtPassword2.Text);
                m.Password = txtPassword2.Text;
                this.Alert("密码修改成功。", "UserCenter.aspx");
            }
            catch (Exception)
            {
                this.Alert("输入信息有误，请重新输入！", "txtPassword2");
            }
        }
    }
}
