/*
 * Builds the news list page as a fixed block of five list items from the rows
 * OfficialWapBLL.GetNewsList returns. The first request sets the title from the WapNewsTitle
 * setting, then BindData writes the generated HTML into the NewsListUl control in one assignment.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SolroMex.BLL;
using System.Text;
namespace OfficialWap.Web
{
    public class NewsList : WebPageBase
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
        /// 初始化新闻列表
        /// </summary>
        protected void BindData()
        {
            DataSet DS = OfficialBLL.GetNewsList(1, 20, 1, 2);
            DataRowCollection rows = DS.Tables[0].Rows;
            StringBuilder strnews = new StringBuilder();
            // Always five items: row i fills item i while it exists, and missing rows become empty
            // borderNone items, so 3 rows give 3 links and 2 blanks; rows after the fifth are not
            // shown.
            for (int i = 0; i < 5; i++)
            {
                if ((i + 1) > rows.Count)
                {
                    strnews.Append(string.Format("<li class=\"borderNone\"></li>"));
                }
                else
                {
                    DataRow dr = rows[i];
                    // Each link points to News.aspx with the row's Id, and the date is cut to
                    // yyyy-MM-dd.
                    strnews.Append(string.Format("<li><a href=\"News.aspx?id={0}\"><h3>{1}</h3><p>{2}</p></a></li>", dr["Id"], dr["Title"], Convert.ToDateTime(dr["UpdateTime"]).ToString("yyyy-MM-dd")));
                }
            }
            NewsListUl.InnerHtml = strnews.ToString(); 
           
        }
        /// <summary>
/// 获取母版
/// </summary>
public SiteMaster Master
{
    get { return (SiteMaster)base.Master; }
}
        protected System.Web.UI.HtmlControls.HtmlGenericControl NewsListUl;
    }
}
