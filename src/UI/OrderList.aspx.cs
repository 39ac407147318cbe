namespace BookSales.UI
{
    using BookSales.Business;
    using BookSales.DataAccess;
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class OrderList : Page
    {
        protected GridView GridView1;
        protected HeadAdmin HeadAdmin1;
        protected RadioButtonList rblOrders;

        private void BindData()
        {
            OrderDAO rdao = new OrderDAO();
            List<Order> orders;
            switch (this.rblOrders.SelectedValue)
            {
                case "Handling":
                    orders = rdao.GetOrdersHandling();
                    break;
                case "Handled":
                    orders = rdao.GetOrdersHandled();
                    break;
                case "Mine":
                    orders = rdao.GetOrdersHandled(((Administrator) this.Session["Admin"]).AdminNo);
                    break;
                default:
                    orders = rdao.GetOrders();
                    break;
            }
            this.GridView1.DataSource = orders;
            this.GridView1.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.BindData();
            }
        }

        protected void rblOrders_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.BindData();
        }
    }
}
