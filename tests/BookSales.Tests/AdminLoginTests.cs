/*
 * Drives AdminLogin.aspx: the seeded admin account lands on the order list, while empty or wrong
 * fields produce the matching alert and no redirect.
 */
using Xunit;

namespace BookSales.Tests
{
    public class AdminLoginTests
    {
        [Fact]
        public void SeededAdministratorLogsInAndGoesToOrderList()
        {
            var b = Browser.Admin();
            Assert.Equal("/UI/OrderList.aspx", b.Location);
        }

        [Fact]
        public void EmptyOrWrongFieldsAlert()
        {
            var b = new Browser().Get("UI/AdminLogin.aspx");
            // txtAcount is left out of the pairs, so it posts with the empty value read from the
            // freshly loaded page.
            Assert.Equal("账号不能为空！", b.Submit("txtPassword", "admin", "btnLogin", "登录").Alert);
            Assert.Equal("密码不能为空！", b.Submit("txtAcount", "admin", "txtPassword", "", "btnLogin", "登录").Alert);
            Assert.Equal("用户名或密码错误！", b.Submit("txtAcount", "admin", "txtPassword", "wrong", "btnLogin", "登录").Alert);
            Assert.Null(b.Location);
        }
    }
}
