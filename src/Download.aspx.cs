/*
 * Sends a visitor to an app download address chosen from their user agent. iPhone agents get the
 * AppleDownloand setting, or, when the QRcodeDownload setting has a value, are passed to
 * ShowAndRedirects with a second address built from DownloadSystemSet's AndroidDownload plus that
 * value. Every other agent goes to the CommonDownload setting.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SolroMex.BLL;
using SolroMex.Common;
using SolroMex.Model;
namespace OfficialWap.Web
{
    public   class Download : WebPageBase
    {
        protected System.Web.UI.WebControls.Image qRCodeImg;
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        protected void Page_Load(object sender, EventArgs e)
        {

            string downloadLink = string.Empty, androidLink;

            if (IsIPhone(Request.UserAgent))
            {
                downloadLink = WebAppCommon.GetSystemSetValueForCache("AppleDownloand");
                androidLink = WebAppCommon.GetSystemSetValueForCache("QRcodeDownload");

                if (!string.IsNullOrEmpty(androidLink)) { ShowAndRedirects(this, new DownloadSystemSet().AndroidDownload + androidLink, downloadLink); return; };
            }
            else
            {
                downloadLink = WebAppCommon.GetSystemSetValueForCache("CommonDownload");
                
            }
            // Reached for non-iPhone agents and for iPhone agents whose QRcodeDownload value is
            // empty; passing true ends the response here.
            Response.Redirect(downloadLink, true);
         }

        /// <summary>
/// 获取母版
/// </summary>
public SiteMaster Master
{
    get { return (SiteMaster)base.Master; }
}
    }
}
