/*
 * Serves as the base class for the site's pages, holding four site-wide settings and helpers for
 * page titles, user-agent checks and alert-then-redirect scripts. The settings are read once, when
 * the type is first used, through WebAppCommon.GetSystemSetValueForCache. They stay fixed until
 * the application restarts, whatever that cache's expiry.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OfficialWap.Web
{
    /// <summary>
    /// 页面基类
    /// </summary>
    public class WebPageBase : System.Web.UI.Page
    {
        public static string webName;

        public static string downloadQrTransferUrl;

        public static string pcRegister;

        public static string pcWebLinks;

        /// <summary>
        /// Static field initializers, including the agent arrays at the end of the class, run
        /// before this body. A failed lookup leaves a setting as an empty string.
        /// </summary>
        static WebPageBase()
        {
            webName = WebAppCommon.GetSystemSetValueForCache(ResourceStrings.Decoder.GetString(1188));
            downloadQrTransferUrl = WebAppCommon.GetSystemSetValueForCache(ResourceStrings.Decoder.GetString(1208));
            pcRegister = WebAppCommon.GetSystemSetValueForCache(ResourceStrings.Decoder.GetString(1254));
            pcWebLinks = WebAppCommon.GetSystemSetValueForCache(ResourceStrings.Decoder.GetString(1278));
        }

        protected override void OnPreInit(EventArgs e)
        {
            base.OnPreInit(e);
        }

        /// <summary>
        /// 获取页面网站title时附加站点名称
        /// </summary>
        /// <param name="partialTitle">指定的title前部分内容</param>
        /// <returns></returns>
        public static string GetWebTitle(string partialTitle)
        {
            if (!string.IsNullOrWhiteSpace(partialTitle) && !string.IsNullOrWhiteSpace(webName))
            {
                // If the marker is absent (index -1) or begins the title (index 0), the site name
                // is prepended; otherwise it is appended. A blank title or a blank site name
                // leaves the title unchanged.
                if (partialTitle.IndexOf(ResourceStrings.Decoder.GetString(804)) <= 0)
                    partialTitle = webName + partialTitle;
                else
                    partialTitle = partialTitle + webName;
            }

            return partialTitle;
        }

        /// <summary>
        /// 判断访问来源是pc端还是移动端
        /// </summary>
        /// <param name="userAgent"></param>
        /// <returns></returns>
        public static bool IsMobile(string userAgent)
        {
            // Matching is a lowercase substring test, so a null agent counts as empty and returns
            // false. Because "ipa" is a plain substring, any agent containing it also matches.
            userAgent = (userAgent ?? string.Empty).ToLower();
            foreach (string item in mobileAgentValues)
            {
                if (userAgent.Contains(item))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsIPhone(string userAgent)
        {
            userAgent = (userAgent ?? string.Empty).ToLower();
            foreach (string item in iphoneAgentValues)
            {
                if (userAgent.Contains(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 弹出提示信息并跳转到指定地址
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg"></param>
        /// <param name="url"></param>
        public static void ShowAndRedirect(Page page, string msg, string url)
        {
            // The script is registered under the page type with the key "message", so ASP.NET
            // emits only one such block per page. The redirect is added only when a URL is given,
            // after ResolveUrl expands an app-relative path.
            string script = "<script alog='dev'>alert('" + msg + "');";
            if (!string.IsNullOrEmpty(url))
                script += "window.location.href='" + page.ResolveUrl(url) + "';";
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "message", script + "</script>");
        }


        /// <summary>
        /// 弹出提示信息并在顶层窗口跳转到指定地址
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg"></param>
        /// <param name="url"></param>
        public static void ShowAndRedirects(Page page, string msg, string url)
        {
            // Unlike ShowAndRedirect, the script is written straight into the response and the URL
            // is used as passed. The alert is skipped when the message is blank, while navigation
            // of the topmost window always happens.
            StringBuilder strScript = new StringBuilder();
            strScript.Append("<script language = 'javascript'>");
            if (!string.IsNullOrWhiteSpace(msg))
                strScript.Append("alert(\"" + msg + "\");");
            strScript.AppendFormat("top.location.href = \"{0}\";", url);
            strScript.Append("</script>");
            page.Response.Write(strScript.ToString());
        }

        private static string[] mobileAgentValues = new string[] { "iphone", "android", "ipa", "windows phone", ResourceStrings.Decoder.GetString(1358) };
        private static string[] iphoneAgentValues = new string[] { "iphone", "ipad", "ipa" };
    }
}
