/*
 * Admin page for settling the single order named by the orderid request value. On first load,
 * BindData shows the order's header fields and line items from OrderDAO and hides the checkout
 * button when the order already carries an AdminNo. Checkout passes the order id and the signed-in
 * administrator's number from Session["Admin"] to OrderDAO.OrderCheckout. It then alerts and
 * returns to OrderList.aspx.
 */
namespace BookSales.UI
{
    using BookSales.Business;
    using BookSales.DataAccess;
    using BookSales.Util;
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class OrderCheckout : Page
    {
        protected Button btnCheckout;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected HeadAdmin HeadAdmin1;
        protected Label lblEmail;
        protected Label lblOrderID;
        protected Label lblOrderTotal;
        protected Label lblTOrderDate;
        protected HtmlHead Head1;
        protected GridView GridView1;

        protected void btnCheckout_Click(object sender, EventArgs e)
        {
            string orderID = this.Request["orderid"];
            // Expects AdminLogin to have stored an Administrator; if the value is null, reading
            // AdminNo inside the try throws and the error alert is shown.
            Administrator administrator = (Administrator) this.Session["Admin"];
            OrderDAO odao = new OrderDAO();
            try
            {
                odao.OrderCheckout(orderID, administrator.AdminNo);
                // The second argument contains a dot, so Alert redirects to the list after the
                // message instead of focusing a control.
                this.Alert("结帐完成，谢谢！", "OrderList.aspx");
            }
            catch
            {
                this.Alert("结帐发生错误，请与管理员联系！");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                string orderID = this.Request["orderid"];
                this.BindData(orderID);
            }
        }

        private void BindData(string orderID)
        {
            OrderDAO odao = new OrderDAO();
            Order order = odao.GetOrder(orderID);
            this.lblOrderID.Text = order.OrderID.ToString();
            this.lblTOrderDate.Text = order.OrderDate.ToShortDateString();
            this.lblEmail.Text = order.Email;
            this.lblOrderTotal.Text = order.OrderTotal.ToString();
            // A non-empty AdminNo marks the order as already settled, so checkout is not offered
            // again.
            if (!string.IsNullOrEmpty(order.AdminNo))
            {
                this.btnCheckout.Visible = false;
            }
            List<Shopping> orderDetail = odao.GetOrderDetail(orderID);
            this.GridView1.DataSource = orderDetail;
            // Page-level DataBind binds GridView1 together with any other binding expressions on
            // the page.
            this.DataBind();
        }
    }
}
