/*
 * Member profile page that copies fields of the Member held in Session["User"] into labels. It
 * also offers buttons leading to the info-edit page and the password-change page. A visitor
 * without a member in the session is redirected to Login.aspx.
 */
namespace BookSales.UI
{
    using BookSales.Business;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class UserCenter : Page
    {
        protected Button btnUpdate;
        protected Button btnUpdatePwd;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected HtmlHead Head1;
        protected Head Head2;
        protected Label lblAddress;
        protected Label lblCreditCard;
        protected Label lblEmail;
        protected Label lblIDNumber;
        protected Label lblSex;
        protected Label lblTelphone;
        protected Label lblTrueName;

        protected void btnConfirm_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("AlterInfo.aspx");
        }

        protected void btnUpdatePwd_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("AlterPassword.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (base.Session["User"] == null)
            {
                // Redirect ends the response here, so the cast below runs only when a member is
                // present.
                base.Response.Redirect("Login.aspx");
            }
            // Values come from the session copy of the member rather than from a fresh database
            // read.
            Member member = (Member) base.Session["User"];
            this.lblEmail.Text = member.Email;
            this.lblSex.Text = member.Sex;
            this.lblAddress.Text = member.Address;
            this.lblCreditCard.Text = member.CreditCard;
            this.lblIDNumber.Text = member.IDNumber;
            this.lblTelphone.Text = member.Telephone;
            this.lblTrueName.Text = member.TrueName;
        }
    }
}
