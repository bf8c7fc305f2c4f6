using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace OfficialWap.Web
{
    /// <summary>
    /// 错误提示页面
    /// </summary>
    public class ErrorPage : System.Web.UI.Page
    {
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        protected void Page_Load(object sender, EventArgs e)
        {
           

        }
        /// <summary>
/// 获取母版
/// </summary>
public SiteMaster Master
{
    // Casts to SiteMaster, so the page must be hosted in that master or the cast throws.
    get { return (SiteMaster)base.Master; }
}
        
    }
}
