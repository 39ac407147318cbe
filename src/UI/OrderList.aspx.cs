/*
 * Lists orders for an administrator in a GridView, filtered by the rblOrders choice. BindData maps
 * the selected value to an OrderDAO query and binds the result. It runs on the first request and
 * again each time the choice changes.
 */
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
            OrderDAO odao = new OrderDAO();
            List<Order> orders;
            // Handling and Handled pick unhandled and handled orders, and Mine narrows the handled
            // ones to the AdminNo of the session's Administrator; any other value, including no
            // selection, lists all orders.
            switch (this.rblOrders.SelectedValue)
            {
                case "Handling":
                    orders = odao.GetOrdersHandling();
                    break;
                case "Handled":
                    orders = odao.GetOrdersHandled();
                    break;
                case "Mine":
                    orders = odao.GetOrdersHandled(((Administrator) this.Session["Admin"]).AdminNo);
                    break;
                default:
                    orders = odao.GetOrders();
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
