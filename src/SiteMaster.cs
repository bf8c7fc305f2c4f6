/*
 * Master page holding public title and webName fields for its markup. The constructor clears title
 * and loads "webname" from cached settings; content pages such as Service overwrite title.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using QNNetwork.Common;

namespace OfficialWap.Web
{
    public partial class SiteMaster : MasterPage
    {
        public string title;
        public string webName;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public SiteMaster()
        {
            title = "";
            webName = WebAppCommon.GetSystemSetValueForCache("webname");
        }
    }
}
