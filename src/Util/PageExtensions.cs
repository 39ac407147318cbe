/*
 * Extension methods that let any Page show a browser alert by registering a startup script,
 * optionally followed by a redirect or by focusing a form field.
 */
namespace BookSales.Util
{
    using System;
    using System.Web.UI;

    public static class PageExtensions
    {
        public static void Alert(this Page page, string str_Message)
        {
            // Both overloads register with the page type and the same empty key, and a second
            // registration with the same type and key is ignored, so only the first alert in a
            // request is emitted.
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script>alert('" + str_Message + "');</script>");
        }

        /// <summary>
        /// The second argument counts as a URL if it contains a dot and as a control name
        /// otherwise: "OrderList.aspx" redirects after the alert, while "txtAcount" focuses and
        /// selects that field in the first form.
        /// </summary>
        public static void Alert(this Page page, string str_Message, string str_CtlNameOrPageUrl)
        {
            if (str_CtlNameOrPageUrl.IndexOf(".") >= 0)
            {
                page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script>alert('" + str_Message + "');self.location='" + str_CtlNameOrPageUrl + "';</script>");
            }
            else
            {
                page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script>alert('" + str_Message + "');document.forms(0)." + str_CtlNameOrPageUrl + ".focus(); document.forms(0)." + str_CtlNameOrPageUrl + ".select();</script>");
            }
        }
    }
}
