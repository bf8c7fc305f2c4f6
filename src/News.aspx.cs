/*
 * Shows one news article picked by the id query value, redirecting to index.aspx when the id is
 * absent, non-numeric or not positive. The first request sets the title from the WapNewsTitle
 * setting and then fills the title, date and body controls from the first row OfficialWapBLL
 * returns for that id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SolroMex.BLL;
namespace OfficialWap.Web
{
    public class News : WebPageBase
    {
        OfficialWapBLL OfficialBLL = new OfficialWapBLL();
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Master.title = GetWebTitle("WapNewsTitle");
                BindData();
            }
        }
        /// <summary>
        /// 初始化新闻内容
        /// </summary>
        protected void BindData()
        {
            int ID;
            string ids = Request.QueryString["id"];
            if (ids != null) { int.TryParse(ids, out ID); } else { ID = 0; }
            // Passing true ends the response, so only a positive id reaches GetNewsById.
            if (ID <= 0) Response.Redirect("index.aspx", true);

            DataSet DS = OfficialBLL.GetNewsById(ID);
            DataRow dr = DS.Tables[0].Rows.Count > 0 ? DS.Tables[0].Rows[0] : null;
            if (dr == null) return;
            NewsTitle.InnerText = dr["Title"].ToString();
            NewsDate.InnerText = dr["UpdateTime"].ToString();
            // The body goes in as markup via InnerHtml; title and date use InnerText and are
            // HTML-encoded, the date in UpdateTime's default ToString form.
            NewsBody.InnerHtml = dr["Body"].ToString();
        }
        /// <summary>
/// 获取母版
/// </summary>
public SiteMaster Master
{
    get { return (SiteMaster)base.Master; }
}
        protected System.Web.UI.HtmlControls.HtmlGenericControl NewsTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl NewsDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl NewsBody;                   

    }
}
