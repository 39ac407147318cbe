/*
 * Checks the administrator's order pages. Guests are sent to the admin login, the OrderList
 * filters show or hide orders, and checking out an order records the administrator who did it.
 * Each order comes from a fresh member session buying one copy of a book added for the test.
 */
using Xunit;

namespace BookSales.Tests
{
    public class OrderTests
    {
        [Fact]
        public void OrderPagesSendGuestsToAdminLogin()
        {
            Assert.Equal("/UI/AdminLogin.aspx", new Browser().Get("UI/OrderList.aspx").Location);
            Assert.Equal("/UI/AdminLogin.aspx", new Browser().Get("UI/OrderCheckout.aspx").Location);
        }

        static string Order(string isbn)
        {
            return Browser.Member().Buy(isbn, 1).PlaceOrder();
        }

        static Browser List(Browser admin, string choice, int index)
        {
            // Sets the radio value and names the item index as __EVENTTARGET, which fires
            // rblOrders_SelectedIndexChanged; indexes 1, 2 and 3 carry Handling, Handled and Mine,
            // matching BindData's switch.
            return admin.Get("UI/OrderList.aspx").Submit("rblOrders", choice, "__EVENTTARGET", "rblOrders$" + index);
        }

        [Fact]
        public void ListShowsUnhandledOrdersWithTheirCheckoutLinks()
        {
            Browser.Admin().AddBook("OL-1", "骆驼祥子");
            // Two orders check that the list holds every unhandled order, not just one.
            string first = Order("OL-1"), second = Order("OL-1");
            var admin = Browser.Admin();
            List(admin, "Handling", 1);
            Assert.Contains("href=\"OrderCheckout.aspx?orderid=" + first + "\"", admin.Html);
            Assert.Contains("href=\"OrderCheckout.aspx?orderid=" + second + "\"", admin.Html);
            List(admin, "Handled", 2);
            Assert.DoesNotContain("orderid=" + first + "\"", admin.Html);
            Assert.DoesNotContain("orderid=" + second + "\"", admin.Html);
        }

        [Fact]
        public void CheckoutSetsTheAdministratorOnTheOrder()
        {
            Browser.Admin().AddBook("OC-1", "茶馆", "文学", "15");
            string id = Order("OC-1");
            var admin = Browser.Admin().Get("UI/OrderCheckout.aspx?orderid=" + id);
            Assert.Contains("<span id=\"lblOrderID\">" + id + "</span>", admin.Html);
            // One copy at price 15 gives a total of 15.
            Assert.Contains("<span id=\"lblOrderTotal\">15</span>", admin.Html);
            Assert.Matches("<span id=\"lblTOrderDate\">[^<]+</span>", admin.Html);
            Assert.Contains("<td>OC-1</td><td>茶馆</td>", admin.Html);

            admin.Submit("btnCheckout", "结帐");
            Assert.Equal("结帐完成，谢谢！", admin.Alert);
            Assert.Contains("self.location='OrderList.aspx'", admin.Html);
            Assert.Contains("orderid=" + id + "\"", List(admin, "Handled", 2).Html);
            // Handled orders show the handling administrator's account, admin, in a cell.
            Assert.Contains("<td>admin</td>", admin.Html);
            Assert.Contains("orderid=" + id + "\"", List(admin, "Mine", 3).Html);
            Assert.DoesNotContain("orderid=" + id + "\"", List(admin, "Handling", 1).Html);
            // The checkout page of a handled order no longer offers the checkout button.
            Assert.DoesNotContain("btnCheckout", admin.Get("UI/OrderCheckout.aspx?orderid=" + id).Html);
        }
    }
}
