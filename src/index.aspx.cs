/*
 * Renders the home page: on the first request it sets the title from the WapIndexTitle setting and
 * fills the news and game lists. Both lists are whole HTML fragments taken from WebAppCommon's
 * GetIndexNewsForCache and GetIndexGamesForCache and assigned unchanged as markup.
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
namespace OfficialWap.Web
{
    public class Index : WebPageBase
    {
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Master.title = GetWebTitle("WapIndexTitle");
                BindData();
            }
        }
        /// <summary>
        /// 初始化新闻列表、游戏资料
        /// </summary>
        protected void BindData()
        {
            NewsListUl.InnerHtml = WebAppCommon.GetIndexNewsForCache();
            GamelistUl.InnerHtml = WebAppCommon.GetIndexGamesForCache();
        }
        /// <summary>
/// 获取母版
/// </summary>
public SiteMaster Master
{
    get { return (SiteMaster)base.Master; }
}
        /// <summary>
        /// ASP.NET matches these fields to the server controls with the same IDs; BindData replaces
        /// their inner HTML.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl NewsListUl;
        protected System.Web.UI.HtmlControls.HtmlGenericControl GamelistUl;        
    }
}
