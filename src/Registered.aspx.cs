/*
 * Handles a mobile registration form. On the first load it forwards any request carrying a code
 * query value to Index_Default.aspx; otherwise it reads the RegisterRename setting to decide
 * whether the account-name field is shown, then sets the title and the default sex choice.
 * Clicking the button runs SubmitRegister, which hashes the password and rejects names already
 * used by a proxy or a member. It then resolves the referring agent from the rname field and
 * creates the member. The integer result picks the message shown; any unlisted value counts as
 * success and redirects to the index page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QNNetwork.Common;

namespace OfficialWap.Web
{
    /// <summary>
    /// 新的注册页面(基于JQMobile)
    /// </summary>
    public partial class Registered : WebPageBase
    {
        /// <summary>
        /// 会员账户名称修改
        /// </summary>
        public static string registerRename = string.Empty;

        /// <summary>
        /// Casts the base Master so the title property of SiteMaster can be set.
        /// </summary>
        public new SiteMaster Master => (SiteMaster)base.Master;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the initial request, not when the button posts back.
            if (!IsPostBack)
            {
                string agrCode = this.Request.QueryString["code"];
                if (!string.IsNullOrWhiteSpace(agrCode))
                {
                    // Passing true ends the response here, so the setup below never runs for coded
                    // links.
                    Response.Redirect("/wap/Index_Default.aspx?code=" + agrCode, true);
                }

                // The field is static, so the value read here is shared by every request to this
                // page class.
                registerRename = WebAppCommon.GetSystemSetValueForCache("RegisterRename");
                // Only the setting value "1" shows the span that marks the account name as
                // required.
                spRename.Visible = registerRename == "1";
                Master.title = GetWebTitle("注册");
                // Checking xk1 by default makes sex default to 0 in SubmitRegister.
                xk1.Checked = true;
            }
        }

        /// <summary>
        /// 提交注册
        /// </summary>
        protected void SubmitRegister()
        {
            int result = 0; //操作结果
            string msg = ""; //返回消息
            string username = uname.Value.Trim(); //用户账号
            // The trimmed password is MD5-hashed before it goes to the member store.
            string password = DEncrypt.TextEncrypt.MD5EncryptPassword(passwordText.Value.Trim()); //密码不区分大小写
            string realname = !string.IsNullOrEmpty(rname.Value) ? rname.Value.Trim() : string.Empty; //真实姓名
                                                                                                             // 会员账户名称不可为空
            registerRename = WebAppCommon.GetSystemSetValueForCache("RegisterRename");
            if (registerRename == "1" && string.IsNullOrWhiteSpace(realname))
            {
                ShowAndRedirect(this, "会员账户名称不可为空！", null);
                return;
            }

            // xk1 checked gives 0, anything else gives 1.
            int sex = xk1.Checked ? 0 : 1; //性别
            string loginIP = HttpContext.Current.Request.UserHostAddress;
            QNNetwork.BLL.Members membBLL = new QNNetwork.BLL.Members();
            QNNetwork.BLL.ProxyInfo pBLL = new QNNetwork.BLL.ProxyInfo();
            result = 0;
            msg = "";
            // A name that belongs to an existing proxy counts as taken, the same as an existing
            // member.
            if (pBLL.GetModel(username) != null)
            {
                result = 1;
            }
            else if (!membBLL.Exists(username)) //验证用户名不能重复
            {
                //注册处理
                try
                {
                    int agentID = 0;
                    QNNetwork.Model.ProxyInfo pModel = null;
                    // The rname value is looked up first as a proxy, whose ProxyID becomes the
                    // agent. If that fails, it is looked up as a member, whose belongsAgent is
                    // used. If neither matches, the result is -1 and registration is skipped.
                    if (!string.IsNullOrEmpty(realname))
                    {
                        pModel = pBLL.GetModel(realname);
                        if (pModel != null)
                        {
                            agentID = pModel.ProxyID;
                        }
                        else
                        {
                            QNNetwork.Model.Members memberModel = membBLL.GetModel(realname);
                            if (memberModel == null)
                            {
                                result = -1;
                            }
                            else
                            {
                                agentID = memberModel.belongsAgent;
                            }
                        }
                    }

                    if (result != -1)
                    {
                        // The returned code feeds the switch below: 0, 1 and 8 are failures and
                        // any other value is success.
                        result = membBLL.AddMemberToGameUser(username, password, realname, string.Empty, string.Empty, sex, agentID,
                            loginIP, string.Empty, "", GameRequest.GetNetworkMAC()); //注册
                    }
                }
                catch (Exception ex)
                {
                    msg = "会员注册异常，消息：" + ex.Message + "";
                    // Result 2 keeps this exception text, because its case leaves msg unchanged.
                    result = 2;
                }
            }
            else
            {
                result = 1;
                msg = "";
            }

            switch (result)
            {
                case -1:
                    msg = "会员推荐人错误！";
                    break;
                case 0:
                    msg = "会员注册失败！";
                    break;
                case 1:
                    msg = "该会员名已存在，请更换后重试！";
                    break;
                case 2:
                    break;
                case 8:
                    msg = "会员账户名称不可为空！";
                    break;
                // For example, a return of 3 lands here: the first row's other column is read, and
                // a value above 0 adds the red promotion line.
                default:
                    QNNetwork.BLL.Members infoBLL = new QNNetwork.BLL.Members();
                    DataSet infoSet = infoBLL.GetModelInfo(0, username);
                    long other = Convert.ToInt64(infoSet.Tables[0].Rows[0]["other"]);
                    msg = string.Format("会员名【{0}】注册成功。{1}", HttpUtility.HtmlEncode(username),
                        other > 0 ? string.Format("<br/><font color=\"red\">您。新热门彩种已上线，每投注满500送优惠10元哦</font>", other.ToString()) : "");
                    ShowAndRedirect(this, msg, "Index_Default.aspx");
                    break;
            }

            // Shows the message with no redirect target.
            ShowAndRedirect(this, msg, null);
        }

        protected void butSubmit_Click(object sender, EventArgs e)
        {
            // The button only delegates to SubmitRegister.
            SubmitRegister();
        }
    }
}
