/*
 * Gives the tests a scripted browser for the running site. Each instance owns one HttpClient with
 * its own cookies, so each Browser is a separate session, and redirects are not followed so tests
 * can read Location. Submit rebuilds a page's form from the last Html and posts it with chosen
 * overrides, and Click fires a postback. Admin, Member, Buy, PlaceOrder and AddBook chain these
 * into the site's common steps. The assembly attribute runs test classes one at a time against the
 * shared site.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BookSales.Tests
{
    /// <summary>
    /// A browser-like client of the site that run.sh serves: it keeps the session cookie and
    /// posts a page's form back with its fields, __VIEWSTATE and __EVENTVALIDATION as a browser does.
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// BOOKSALES_URL overrides the site root; relative page paths resolve against it, so the
        /// value should end in a slash or its last segment is replaced.
        /// </summary>
        static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("BOOKSALES_URL") ?? "http://127.0.0.1:8080/");
        readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });

        public Uri Url = Site;
        public string Html = "";
        /// <summary>Where the last answer redirected to, or null.</summary>
        public string Location;

        /// <summary>
        /// Returns the text of the first alert('...') in the page, or an empty string when there is
        /// none.
        /// </summary>
        public string Alert => Regex.Match(Html, @"alert\('([^']*)'").Groups[1].Value;

        public Browser Get(string url) => Send(HttpMethod.Get, new Uri(Site, url), null);

        public Browser Follow() => Send(HttpMethod.Get, new Uri(Url, Location), null);

        /// <summary>Posts the form back; pairs name a field and its value, the button clicked among them.</summary>
        public Browser Submit(params string[] pairs)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, @"<(input|select)\b([^>]*)>(.*?</select>)?", RegexOptions.Singleline))
            {
                string Attr(string name) => WebUtility.HtmlDecode(Regex.Match(m.Groups[2].Value, "\\b" + name + "=\"([^\"]*)\"").Groups[1].Value);
                string type = Attr("type");
                // Disabled fields, submit buttons and unchecked boxes are left out as a browser
                // would; the clicked button is added back through the pairs.
                if (Attr("disabled") != "" || type == "submit" || ((type == "checkbox" || type == "radio") && Attr("checked") == ""))
                    continue;
                if (m.Groups[1].Value == "select")
                {
                    // Only one of the two groups matches, so joining them yields the matched
                    // option's value.
                    var option = Regex.Match(m.Groups[3].Value, "<option selected=\"selected\" value=\"([^\"]*)\"|<option value=\"([^\"]*)\"");
                    fields[Attr("name")] = WebUtility.HtmlDecode(option.Groups[1].Value + option.Groups[2].Value);
                }
                else
                    fields[Attr("name")] = Attr("value");
            }
            for (int i = 0; i < pairs.Length; i += 2)
            {
                // A null value drops the field, which is how tests uncheck a box; any other value
                // adds or replaces the field.
                if (pairs[i + 1] == null) fields.Remove(pairs[i]); else fields[pairs[i]] = pairs[i + 1];
            }
            // The form's action resolves against the page's own URL, so a relative action posts
            // back to the same folder.
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Send(HttpMethod.Post, new Uri(Url, action), new FormUrlEncodedContent(fields));
        }

        /// <summary>Clicks a link button: __doPostBack(target, argument).</summary>
        public Browser Click(string target, string argument = "") => Submit("__EVENTTARGET", target, "__EVENTARGUMENT", argument);

        Browser Send(HttpMethod method, Uri url, HttpContent content)
        {
            var response = http.Send(new HttpRequestMessage(method, url) { Content = content });
            Html = response.Content.ReadAsStringAsync().Result;
            // Any status below 400 passes, including a redirect, which tests then read from
            // Location.
            Assert.True(response.StatusCode < HttpStatusCode.BadRequest, url + " answered " + response.StatusCode + ": " + Html);
            // Url becomes the requested address, not the redirect target, and Follow resolves
            // Location against it.
            Url = url;
            Location = response.Headers.Location?.ToString();
            return this;
        }

        public static Browser Admin()
        {
            var b = new Browser().Get("UI/AdminLogin.aspx");
            b.Submit("txtAcount", "admin", "txtPassword", "admin", "btnLogin", "登录");
            return b;
        }

        public static Browser Member(string password = "123456")
        {
            var b = new Browser().Get("UI/Login.aspx");
            b.Submit("txtEmail", "member@booksales.test", "txtPassword", password, "btnLogin", "登录");
            return b;
        }

        /// <summary>Puts a book into the cart from BookInfo.aspx.</summary>
        public Browser Buy(string isbn, int amount)
        {
            // The add button redirects to the cart without that redirect being followed, so
            // callers chain Follow to see the cart.
            return Get("UI/BookInfo.aspx?isbn=" + isbn).Submit("txtAmount", amount.ToString(), "btnAdd", "放入购物车");
        }

        /// <summary>Places the cart's order from ShoppingCar.aspx; the order number that the alert tells.</summary>
        public string PlaceOrder()
        {
            Get("UI/ShoppingCar.aspx").Submit("btnPayment", "下单");
            // The number is the run of digits that ends the alert; an empty string means no order
            // alert came back.
            return Regex.Match(Alert, "下单完成，请到收银台付款，请记住您的订单号为：([0-9]+)$").Groups[1].Value;
        }

        /// <summary>Fills AddBook.aspx as the administrator does.</summary>
        public Browser AddBook(string isbn, string name, string type = "计算机", string price = "10")
        {
            return Get("UI/AddBook.aspx").Submit("txtISBN", isbn, "txtBookName", name, "ddlBookType", type, "txtBookPrice", price,
                "txtPublisher", "人民出版社", "txtPublishDate", "2020-01-02", "txtAuthor", "鲁迅", "btnAdd", "添加");
        }
    }
}
