/*
 * Online customer service page that, on first load only, sets the title on the shared master page.
 * The Master property casts the base master to SiteMaster so its public title field is reachable.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QNNetwork.Common;

namespace OfficialWap.Web
{
    public partial class Service : WebPageBase
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Master.title = WebPageBase.GetWebTitle("在线客服");
            }
        }

        public SiteMaster Master
        {
            get { return (SiteMaster)base.Master; }
        }
    }
}
