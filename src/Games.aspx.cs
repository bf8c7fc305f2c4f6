/*
 * Shows one game's name and introduction, chosen by the id query value, and sends the visitor to
 * index.aspx when that id is missing, not a number or not positive. On the first request Page_Load
 * sets the master page title from the GameTitle setting and then calls BindData, which reads the
 * game through OfficialWapBLL.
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
    public class Games : WebPageBase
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
                Master.title = GetWebTitle("GameTitle");
                BindData();
            }
        }
        /// <summary>
        /// 绑定游戏详细页面上的数据
        /// </summary>
        protected void BindData()
        {
            int ID;
            string ids = Request.QueryString["id"];
            if (ids != null)
            {
                // On a non-numeric value TryParse leaves ID at 0, so for example id=abc falls into
                // the redirect below just like a missing id.
                int.TryParse(ids, out ID);
            }
            else
            {
                ID = 0;
            }
            if (ID <= 0) Response.Redirect("index.aspx", true);

            DataSet DS = OfficialBLL.GetGameIntroductionByGameId(ID);
            // With no matching row both controls keep the content they already have.
            if (DS.Tables[0].Rows.Count > 0)
            {
                DataRow dr = DS.Tables[0].Rows[0];
                gameIntroductionDiv.InnerHtml = dr["GameIntroduce"].ToString();
                GameNameH2.InnerText = dr["GameName"].ToString();
            }
        }
        /// <summary>
/// 获取母版
/// </summary>
public SiteMaster Master
{
    get { return (SiteMaster)base.Master; }
}
        protected System.Web.UI.HtmlControls.HtmlGenericControl GameNameH2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl gameIntroductionDiv;
    }
}
