/*
 * Covers the member side of the shop through Browser: the header for guests and members, member
 * login, browsing by type, the cart, placing orders, editing details and changing the password.
 * Books are added as admin with test-specific ISBNs. Members log in with the seeded account, so
 * any change to its password must be undone for later tests.
 */
using Xunit;

namespace BookSales.Tests
{
    public class ShopTests
    {
        [Fact]
        public void HeaderShowsGuestsLoginAndMembersTheirLinks()
        {
            var guest = new Browser().Get("Index.aspx");
            Assert.Contains(">登录</a>", guest.Html);
            Assert.DoesNotContain("用户中心", guest.Html);
            Assert.DoesNotContain("购物车", guest.Html);
            // Browsing by type stays reachable for guests.
            Assert.Contains("href=\"UI/BookQueryByType.aspx\"", guest.Html);

            var member = Browser.Member().Get("Index.aspx");
            Assert.DoesNotContain(">登录</a>", member.Html);
            Assert.Contains(">用户中心</a>", member.Html);
            Assert.Contains(">购物车</a>", member.Html);
            Assert.Contains(">修改密码</a>", member.Html);
        }

        [Fact]
        public void SeededMemberLogsIn()
        {
            Assert.Equal("/Index.aspx", Browser.Member().Location);
        }

        [Fact]
        public void MemberLoginAlertsEmptyFieldsAndAWrongPassword()
        {
            var b = new Browser().Get("UI/Login.aspx");
            Assert.Equal("邮箱不能为空！", b.Submit("txtPassword", "123456", "btnLogin", "登录").Alert);
            Assert.Equal("密码不能为空！", b.Submit("txtEmail", "member@booksales.test", "btnLogin", "登录").Alert);
            Assert.Equal("邮箱或密码错误！", Browser.Member("wrong").Alert);
        }

        [Fact]
        public void QueryByTypeListsChosenTypesPagesAndOpensDetails()
        {
            var admin = Browser.Admin().AddBook("Q-1", "史记", "历史");
            for (int i = 0; i < 5; i++)
                admin.AddBook("Q-E" + i, "国富论" + i, "经济");

            var b = new Browser().Get("UI/BookQueryByType.aspx");
            Assert.Contains("Detail$0", b.Html);
            Assert.Contains("页次：第2页/共", b.Click("BtnNext").Html);

            // Passing null removes those checkbox fields and leaves only cblBookType$2 checked,
            // the box expected to list Q-1 and none of the Q-E books.
            b.Submit("cblBookType$0", null, "cblBookType$1", null, "cblBookType$3", null, "cblBookType$4", null, "BtnFilter", "查询");
            Assert.Contains("史记", b.Html);
            Assert.DoesNotContain("国富论", b.Html);
            Assert.Contains("记录数：1", b.Html);
            // Detail$0 opens the first row's book page through a redirect.
            Assert.Equal("/UI/BookInfo.aspx?isbn=Q-1", b.Click("GridView1", "Detail$0").Location);

            b.Get("UI/BookQueryByType.aspx");
            // With all five boxes cleared no type is posted, and the page alerts instead of
            // querying.
            Assert.Equal("您至少选择一个图书类别！", b.Submit("cblBookType$0", null, "cblBookType$1", null, "cblBookType$2", null,
                "cblBookType$3", null, "cblBookType$4", null, "BtnFilter", "查询").Alert);
        }

        [Fact]
        public void CartHoldsBooksWithAmountsAndRemovesOne()
        {
            Browser.Admin().AddBook("C-1", "围城", "文学", "30").AddBook("C-2", "边城", "文学", "20");
            // A guest can open a book and fill the cart; only payment asks for a login.
            var b = new Browser().Get("UI/BookInfo.aspx?isbn=C-1");
            Assert.Contains("围城", b.Html);
            // Follow loads the cart that the last Buy redirected to.
            b.Buy("C-1", 2).Buy("C-2", 3).Follow();
            Assert.Contains("<td>围城</td><td>文学</td><td>30</td>", b.Html);
            Assert.Matches("<td>边城</td>.*<td>3</td>", b.Html);
            Assert.Matches("<td>围城</td>.*<td>2</td>", b.Html);

            // Del$0 removes the first row, which is the book put in first.
            b.Click("GridView1", "Del$0");
            Assert.DoesNotContain("围城", b.Html);
            Assert.Contains("边城", b.Html);
            // Payment without a member session redirects to the login page.
            Assert.Equal("/UI/Login.aspx", b.Submit("btnPayment", "下单").Location);
        }

        [Fact]
        public void PlacingAnOrderStoresItsTotalAndBooksAndEmptiesTheCart()
        {
            Browser.Admin().AddBook("O-1", "家", "文学", "12.5").AddBook("O-2", "春", "文学", "10");
            var b = Browser.Member().Buy("O-1", 2).Buy("O-2", 3);
            string orderId = b.PlaceOrder();
            Assert.NotEqual("", orderId);
            Assert.Contains("self.location='../Index.aspx'", b.Html);
            Assert.DoesNotContain("<td>O-1</td>", b.Get("UI/ShoppingCar.aspx").Html);
            // A second payment finds the cart emptied by the order and alerts instead.
            Assert.Equal("购物车为空！", b.Submit("btnPayment", "下单").Alert);

            var admin = Browser.Admin().Get("UI/OrderCheckout.aspx?orderid=" + orderId);
            // The total is 12.5 × 2 + 10 × 3 = 25 + 30 = 55.
            Assert.Contains("<span id=\"lblOrderTotal\">55</span>", admin.Html);
            Assert.Contains("<span id=\"lblEmail\">member@booksales.test</span>", admin.Html);
            Assert.Matches("<td>O-1</td><td>家</td>.*<td>2</td>", admin.Html);
            Assert.Matches("<td>O-2</td><td>春</td>.*<td>3</td>", admin.Html);
        }

        [Fact]
        public void OrdersPlacedAtOnceGetNumbersOfTheirOwn()
        {
            Browser.Admin().AddBook("OA-1", "四世同堂");
            // Ten separate sessions each fill a cart first, so only PlaceOrder runs concurrently.
            var members = Enumerable.Range(0, 10).Select(i => Browser.Member().Buy("OA-1", 1)).ToList();
            // LongRunning gives each order its own thread, so the ten posts overlap instead of
            // waiting for pool threads.
            var orders = members.Select(b => Task.Factory.StartNew(b.PlaceOrder, TaskCreationOptions.LongRunning)).ToArray();
            // Ten distinct numbers mean no two concurrent orders received the same number.
            Assert.Equal(orders.Length, orders.Select(t => t.Result).Distinct().Count());
        }

        [Fact]
        public void UserCenterShowsTheMemberAndAlterInfoSavesChanges()
        {
            var b = Browser.Member().Get("UI/UserCenter.aspx");
            Assert.Contains("<span id=\"lblEmail\">member@booksales.test</span>", b.Html);
            Assert.Contains("<span id=\"lblSex\">男</span>", b.Html);
            Assert.Equal("/UI/AlterInfo.aspx", b.Submit("btnUpdate", "修改信息").Location);

            // Follow opens AlterInfo.aspx from the redirect; the fields not overridden post back
            // with the values Page_Load filled in.
            b.Follow().Submit("txtTelephone", "13900000000", "txtAddress", "上海市", "ddlSex", "女", "btnOK", "保存");
            Assert.Contains("self.location='UserCenter.aspx'", b.Html);
            b.Get("UI/UserCenter.aspx");
            Assert.Contains("<span id=\"lblTelphone\">13900000000</span>", b.Html);
            Assert.Contains("<span id=\"lblAddress\">上海市</span>", b.Html);
            Assert.Contains("<span id=\"lblSex\">女</span>", b.Html);
            // A fresh login reads the member again, so the change reached storage and not only the
            // session.
            Assert.Contains("<span id=\"lblTelphone\">13900000000</span>", Browser.Member().Get("UI/UserCenter.aspx").Html);
        }

        [Fact]
        public void PasswordChangeChecksTheOldOneAndTheNewOneLogsIn()
        {
            var b = Browser.Member().Get("UI/AlterPassword.aspx");
            Assert.Equal("原密码输入错误，请重新输入。", b.Submit("txtPassword", "wrong", "txtPassword2", "654321", "txtPassword3", "654321", "btnOK", "确定").Alert);
            Assert.Equal("密码修改成功。", b.Submit("txtPassword", "123456", "txtPassword2", "654321", "txtPassword3", "654321", "btnOK", "确定").Alert);
            Assert.Equal("/Index.aspx", Browser.Member("654321").Location);

            // the session holds the new password: details saved after the change keep it, and it can be changed back
            b.Get("UI/AlterInfo.aspx").Submit("btnOK", "保存");
            // Changing back to 123456 restores the seeded password that Browser.Member uses by
            // default in other tests.
            Assert.Equal("密码修改成功。", b.Get("UI/AlterPassword.aspx").Submit("txtPassword", "654321", "txtPassword2", "123456", "txtPassword3", "123456", "btnOK", "确定").Alert);
            Assert.Equal("/Index.aspx", Browser.Member().Location);
        }
    }
}
