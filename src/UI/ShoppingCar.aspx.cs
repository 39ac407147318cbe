/*
 * Shows the shopping cart kept in Session["Cart"] as a List<Shopping>, lets the user remove lines,
 * and turns the cart into an order. Payment sums price times amount over all lines and inserts an
 * Order for the member in Session["User"] with an empty AdminNo, which OrderCheckout treats as
 * unsettled. It then writes the lines under the returned order id and clears the cart. Removing a
 * line edits the session list in place and rebinds the grid.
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

    public class ShoppingCar : Page
    {
        protected Button btnPayment;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Head Head1;
        protected GridView GridView1;

        protected void btnPayment_Click(object sender, EventArgs e)
        {
            OrderDAO odao = new OrderDAO();
            List<Shopping> shoppings = (List<Shopping>) this.Session["Cart"];
            // Response.Redirect with one argument ends the response, so nothing below runs for a
            // visitor who has not signed in.
            if (this.Session["User"] == null)
            {
                base.Response.Redirect("Login.aspx");
            }
            if ((shoppings == null) || (shoppings.Count == 0))
            {
                this.Alert("购物车为空！");
                return;
            }
            // Example: lines of 12.5 × 2 and 30 × 1 give a total of 55.
            double total = 0.0;
            foreach (Shopping shopping in shoppings)
            {
                total += shopping.BookPrice * shopping.Amount;
            }
            Order order = new Order {
                AdminNo = "",
                Email = ((Member) this.Session["User"]).Email,
                OrderDate = DateTime.Now,
                OrderTotal = total
            };
            // Insert returns the new order id, which links the detail rows to the order and is
            // shown to the user.
            int orderID = odao.Insert(order);
            odao.InsertOrderDetail(shoppings, orderID);
            this.Alert("下单完成，请到收银台付款，请记住您的订单号为：" + orderID, "../Index.aspx");
            // The cart is cleared only after both inserts succeed; the alert script registered
            // above runs in the browser once the response arrives.
            this.Session["Cart"] = null;
        }

        private void BindData()
        {
            List<Shopping> shoppings = (List<Shopping>) this.Session["Cart"];
            this.GridView1.DataSource = shoppings;
            this.DataBind();
        }

        /// <summary>
        /// Del removes the first cart line whose ISBN matches the clicked row and stops looping at
        /// once, because continuing to enumerate a List after Remove would throw. A missing cart or
        /// a bad index ends in the catch alert.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                int index = Convert.ToInt32(e.CommandArgument);
                string isbn = this.GridView1.DataKeys[index].Value.ToString();
                string commandName = e.CommandName;
                if (commandName != null)
                {
                    if (commandName == "Del")
                    {
                        List<Shopping> shoppings = (List<Shopping>) this.Session["Cart"];
                        foreach (Shopping shopping in shoppings)
                        {
                            if (shopping.ISBN.Equals(isbn))
                            {
                                shoppings.Remove(shopping);
                                this.Session["Cart"] = shoppings;
                                break;
                            }
                        }
                        this.BindData();
                    }
                }
            }
            catch (Exception)
            {
                this.Alert("移除出错，请查找原因。");
            }
        }

        /// <summary>
        /// Adds the same removal confirmation as ListBook, expecting the link in Cells[8] and the
        /// prompt text in Cells[1].
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) && ((e.Row.RowState == DataControlRowState.Normal) || (e.Row.RowState == DataControlRowState.Alternate)))
            {
                ((LinkButton) e.Row.Cells[8].Controls[0]).Attributes.Add("onclick", "javascript:return confirm('你确认要移除：" + e.Row.Cells[1].Text + "吗?')");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.BindData();
            }
        }
    }
}
