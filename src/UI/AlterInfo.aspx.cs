/*
 * Lets a signed-in member edit personal details. Page_Load sends visitors without a session user
 * to Login.aspx and, on the first request, fills the form from the Member held in Session["User"].
 * btnOK_Click copies the trimmed fields back onto that same session object and saves it through
 * MemberDAO; it alerts success with a return to UserCenter.aspx, or shows an error if the update
 * throws. Cancel goes straight back to the user center.
 */
namespace BookSales.UI
{
    using BookSales.Business;
    using BookSales.DataAccess;
    using BookSales.Util;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class AlterInfo : Page
    {
        protected Button btnCancle;
        protected Button btnOK;
        protected DropDownList ddlSex;
        protected Label lblEmail;
        protected TextBox txtAddress;
        protected TextBox txtCreditCard;
        protected TextBox txtIDNumber;
        protected TextBox txtTelephone;
        protected TextBox txtTrueName;

        protected void btnCancle_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("UserCenter.aspx");
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            Member member = (Member) base.Session["User"];
            member.TrueName = this.txtTrueName.Text.Trim();
            member.Sex = this.ddlSex.SelectedItem.Text;
            member.IDNumber = this.txtIDNumber.Text.Trim();
            member.Telephone = this.txtTelephone.Text.Trim();
            member.Address = this.txtAddress.Text.Trim();
            member.CreditCard = this.txtCreditCard.Text.Trim();
            try
            {
                // Update receives the whole session Member, so fields this form does not show go
                // along as the session holds them.
                new MemberDAO().Update(member);
                this.Alert("信息修改成功。", "UserCenter.aspx");
            }
            catch (Exception)
            {
                this.Alert("输入信息有误，请重新输入！", "txtTrueName");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (base.Session["User"] == null)
            {
                // Redirect ends the request here, so the cast below never sees a null session
                // user.
                base.Response.Redirect("Login.aspx");
            }
            if (!this.IsPostBack)
            {
                Member member = (Member) base.Session["User"];
                this.lblEmail.Text = member.Email;
                this.txtTrueName.Text = member.TrueName;
                this.ddlSex.Text = member.Sex;
                this.txtIDNumber.Text = member.IDNumber;
                this.txtTelephone.Text = member.Telephone;
                this.txtAddress.Text = member.Address;
                this.txtCreditCard.Text = member.CreditCard;
            }
        }
    }
}
