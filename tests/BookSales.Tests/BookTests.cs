/*
 * Exercises the administrator's book pages through Browser against the running site. Guests are
 * sent to the admin login, and the list, filter, pager, add and edit forms are checked by posting
 * them and reading the returned HTML and alerts. Books get prefixed ISBNs and names, such as L- or
 * P-, so each test can filter down to its own rows among data that other tests leave behind.
 */
using Xunit;

namespace BookSales.Tests
{
    public class BookTests
    {
        [Fact]
        public void BookPagesSendGuestsToAdminLogin()
        {
            Assert.Equal("/UI/AdminLogin.aspx", new Browser().Get("UI/ListBook.aspx").Location);
        }

        [Fact]
        public void ListFiltersEditsDeletesAndAdds()
        {
            var b = Browser.Admin();
            b.AddBook("L-1", "列表红楼梦").AddBook("L-2", "列表西游记");
            b.Get("UI/ListBook.aspx");
            // Del$0 is the delete argument of the grid's first row, so its presence means the list
            // shows at least one row.
            Assert.Contains("Del$0", b.Html);
            Assert.Matches("记录数：[0-9]+", b.Html);
            Assert.Contains("页次：第1页", b.Html);

            b.Submit("txtBookName", "列表", "BtnFilter", "查询");
            Assert.Contains("红楼梦", b.Html);
            Assert.Contains("记录数：2", b.Html);
            b.Submit("txtBookName", "游", "BtnFilter", "查询");
            Assert.DoesNotContain("红楼梦", b.Html);
            // The delete confirmation text sits HTML-encoded in the page, so it is decoded before
            // matching.
            Assert.Contains("你确认要删除：列表西游记吗?", System.Net.WebUtility.HtmlDecode(b.Html));
            Assert.Contains("记录数：1", b.Html);

            b.Click("GridView1", "Alter$0");
            Assert.Equal("/UI/AddBook.aspx?isbn=L-2", b.Location);
            // Filtering on the character shared only by L-2's name puts that book in the first
            // row, so Del$0 deletes it and leaves L-1.
            b.Get("UI/ListBook.aspx").Submit("txtBookName", "游", "BtnFilter", "查询").Click("GridView1", "Del$0");
            b.Submit("txtBookName", "列表", "BtnFilter", "查询");
            Assert.DoesNotContain("西游记", b.Html);
            Assert.Contains("红楼梦", b.Html);

            Assert.Equal("/UI/AddBook.aspx", b.Submit("btnAdd", "添加").Location);
        }

        [Fact]
        public void PagerMovesBetweenPagesAndAlertsOnABadPageNumber()
        {
            var b = Browser.Admin();
            for (int i = 0; i < 6; i++)
                b.AddBook("P-" + i, "分页" + i);
            b.Get("UI/ListBook.aspx");
            Assert.Contains("页次：第2页/共", b.Click("BtnNext").Html);
            Assert.Contains("页次：第1页/共", b.Click("BtnPre").Html);
            // BtnGo posts back through __EVENTTARGET like a link button and takes the page number
            // from tbxPage.
            Assert.Contains("页次：第2页/共", b.Submit("__EVENTTARGET", "BtnGo", "tbxPage", "2").Html);
            // A page number that is not digits must raise some alert; only the alert's presence is
            // checked.
            Assert.NotEqual("", b.Submit("__EVENTTARGET", "BtnGo", "tbxPage", "二").Alert);
        }

        [Fact]
        public void AddBookAlertsEmptyFieldsStoresABookAndRefusesItsIsbnTwice()
        {
            var b = Browser.Admin().Get("UI/AddBook.aspx");
            string[] fields = { "txtISBN", "txtBookName", "txtBookPrice", "txtPublisher", "txtPublishDate", "txtAuthor" };
            string[] alerts = { "ISBN不能为空！", "图书名不能为空！", "图书单价不能为空！", "出版社不能为空！", "出版日期不能为空！", "作者不能为空！" };
            // Each pass blanks one field and fills the rest with "1", so the alert must come from
            // that field alone; for example, blanking txtBookPrice at i = 2 expects the third
            // alert.
            for (int i = 0; i < fields.Length; i++)
            {
                var pairs = new List<string> { "btnAdd", "添加" };
                for (int j = 0; j < fields.Length; j++)
                    pairs.AddRange(new[] { fields[j], j == i ? "" : "1" });
                Assert.Equal(alerts[i], b.Get("UI/AddBook.aspx").Submit(pairs.ToArray()).Alert);
            }

            b.AddBook("A-1", "呐喊", "文学", "25.5");
            Assert.Equal("新书添加成功，确定跳转到图书列表。", b.Alert);
            Assert.Contains("self.location='ListBook.aspx'", b.Html);
            Assert.Contains("呐喊", b.Get("UI/ListBook.aspx").Submit("txtBookName", "呐喊", "BtnFilter", "查询").Html);
            // Reusing ISBN A-1 and giving a non-numeric price both end in the same error alert.
            Assert.Equal("输入信息有误，请重新输入！", b.AddBook("A-1", "彷徨").Alert);
            Assert.Equal("输入信息有误，请重新输入！", b.AddBook("A-2", "野草", "文学", "二十").Alert);
        }

        [Fact]
        public void EditBookShowsItAndStoresChanges()
        {
            var b = Browser.Admin().AddBook("E-1", "朝花夕拾", "文学", "18");
            b.Get("UI/AddBook.aspx?isbn=E-1");
            // On edit the ISBN input must be disabled; the pattern accepts the attribute on either
            // side of the field's name.
            Assert.Matches("<input[^>]*name=\"txtISBN\"[^>]*disabled=\"disabled\"|<input[^>]*disabled=\"disabled\"[^>]*name=\"txtISBN\"", b.Html);
            Assert.Contains("value=\"修改\"", b.Html);
            Assert.Contains("朝花夕拾", b.Html);
            Assert.Contains("<option selected=\"selected\" value=\"文学\">", b.Html);

            b.Submit("txtBookName", "朝花夕拾（新版）", "txtBookPrice", "20", "btnAdd", "修改");
            Assert.Equal("图书信息修改成功，确定返回图书列表。", b.Alert);
            Assert.Contains("self.location='ListBook.aspx'", b.Html);
            Assert.Contains("朝花夕拾（新版）", b.Get("UI/ListBook.aspx").Submit("txtBookName", "朝花夕拾", "BtnFilter", "查询").Html);
        }
    }
}
