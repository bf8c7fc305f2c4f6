/*
 * Registration page for accounts placed under a referring agent, whose ID arrives DES-encrypted in
 * the "uid" query string. On first load BindData decrypts that ID, looks up the agent account and
 * copies the account and the still-encrypted uid into hidden fields. On submit, SubmitRegister
 * reads the hidden uid back and resolves the referrer again through GetReferrerAccount. It then
 * rejects usernames already held by an agent or a member, works out the owning agent ID and adds
 * the user. The integer result of that call picks the message handed to ShowAndRedirect.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Net.Security;
using QNNetwork.Common;
using QNNetwork.BLL;

namespace OfficialWap.Web
{
    public partial class Registered01 : WebPageBase
    {
        /// <summary>
        /// Public so the page markup can read them; filled only on the first, non-postback request.
        /// </summary>
        public string title;
        public string webName;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                title = WebPageBase.GetWebTitle("代理商平台注册");
                webName = WebAppCommon.GetSystemSetValueForCache("webname");
                BindData();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected void BindData()
        {
            // The first radio button starts selected; SubmitRegister later turns its state into
            // the sex argument.
            proxyRadio.Checked = true;
            string uid = Request.QueryString["uid"];
            string agentAccount = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(uid))
                {
                    //根据代理商ID获得代理商账号
                    ProxyInfo proxyInfo = new ProxyInfo();
                    int agentId;
                    // If the decrypted text is not an integer, TryParse leaves agentId at 0, so
                    // the next check throws. For example, "abc" gives 0, which throws, and the
                    // catch then calls ShowAndRedirect to the index page.
                    string agentIdText = DEncrypt.DESEncrypt.Decrypt(uid);
                    int.TryParse(agentIdText, out agentId);
                    if (agentId > 0)
                    {
                        agentAccount = proxyInfo.GetProxyAccount(agentId);
                    }
                    else
                    {
                        throw new Exception("参数错误");
                    }
                }
                else
                {
                    // Without a uid the page has no referrer to register under, so it sends the
                    // visitor to the home page.
                    Response.Redirect("~/index.aspx", true);
                    return;
                }
            }
            catch (Exception)
            {
                ShowAndRedirect(this, "您访问的页面不存在", "~/index.aspx");
                return;
            }
            // These hidden fields carry the referrer across the postback; SubmitRegister reads
            // only uidhidden and decodes it again.
            rname.Value = agentAccount;
            uidhidden.Value = uid;
        }
        /// <summary>
        /// 注册
        /// </summary>
        protected void SubmitRegister()
        {
            string uid = uidhidden.Value;//直接推荐人
            string username = uname.Value.Trim();//账号
            // The password is trimmed and then hashed; only the hash is passed on.
            string password = DEncrypt.TextEncrypt.MD5EncryptPassword(passwordText.Value.Trim());//密码
            string referrerAccount = GetReferrerAccount(uid);//推荐人
            // An empty result means the uid could not be decoded or mapped to an agent, so no
            // registration is attempted.
            if (string.IsNullOrWhiteSpace(referrerAccount))
            {
                ShowAndRedirect(this, "您访问的页面不存在", "~/index.aspx");
                return;
            }

            int sex = proxyRadio.Checked ? 0 : 1;
            string ip = HttpContext.Current.Request.UserHostAddress;

            string msg = "";
            int result = 0;
            Members memBLL = new Members();
            ProxyInfo proxyBLL = new ProxyInfo();
            // The username must be free in both the agent and the member stores; a match in either
            // sets result 1.
            if (proxyBLL.GetModel(username) != null)
            {
                result = 1;
            }
            else if (memBLL.Exists(username))
            {
                result = 1;
            }
            else
            {
                try
                {
                    int agentId = 0;
                    if (!string.IsNullOrEmpty(referrerAccount))
                    {
                        // The referrer counts as the agent if it is a proxy. Otherwise the
                        // member's belongsAgent is used. If it is neither, result -1 skips the
                        // insert.
                        QNNetwork.Model.ProxyInfo proxyModel = proxyBLL.GetModel(referrerAccount);
                        if (proxyModel != null)
                        {
                            agentId = proxyModel.ProxyID;
                        }
                        else
                        {
                            QNNetwork.Model.Members memberModel = memBLL.GetModel(referrerAccount);
                            if (memberModel != null)
                            {
                                agentId = memberModel.belongsAgent;
                            }
                            else
                            {
                                result = -1;
                            }
                        }
                    }
                    if (result != -1)
                    {
                        // Whatever this call returns is passed straight to the switch. It returns
                        // 0 and 8 as shown, and any other value goes to the default case.
                        result = memBLL.AddMemberToGameUser(username, password, referrerAccount, string.Empty, string.Empty, sex, agentId, ip, string.Empty, "", GameRequest.GetNetworkMAC());
                    }
                }
                catch (Exception ex)
                {
                    // Result 2 keeps this exception text, because its case leaves msg unchanged.
                    msg = "注册失败." + ex.Message;
                    result = 2;
                }
            }
            switch (result)
            {
                case -1:
                    msg = "推荐人不存在或者不是代理商或者未通过审核";
                    break;
                case 0:
                    msg = "用户信息添加失败";
                    break;
                case 1:
                    msg = "账号已经存在，换个新账号进行注册";
                    break;
                case 2:
                    break;
                case 8:
                    msg = "注册成功";
                    break;
                // Any unlisted result counts as success. The new UserID is read from the first row
                // returned for the username and appears only when it is positive. For example,
                // UserID 1234 produces "注册成功，账号：name，ID：1234".
                default:
                    Members infoBLL = new Members();
                    DataSet ds = infoBLL.GetModelInfo(0, username);
                    long gameId = Convert.ToInt64(ds.Tables[0].Rows[0]["UserID"]);
                    msg = string.Format("注册成功，账号：{0}{1}", username, gameId > 0L ? string.Format("，ID：{0}", gameId.ToString()) : "");
                    ShowAndRedirect(this, msg, "~/index.aspx");
                    break;
            }
            // Returns to this page with the same encrypted uid, so the referrer stays bound for
            // another try.
            ShowAndRedirect(this, msg, "Registered01.aspx?uid=" + uid);
        }
        protected void butSubmit_Click(object sender, EventArgs e)
        {
            SubmitRegister();
        }

        /// <summary>
        /// Returns the trimmed agent account. It returns "" for an empty uid, a non-integer
        /// decryption, an ID of 0 or less, an empty account, or any exception.
        /// </summary>
        private string GetReferrerAccount(string uid)
        {
            try
            {
                int agentId;
                if (!string.IsNullOrEmpty(uid) && int.TryParse(DEncrypt.DESEncrypt.Decrypt(uid), out agentId) && agentId > 0)
                {
                    string account = new ProxyInfo().GetProxyAccount(agentId);
                    return string.IsNullOrEmpty(account) ? "" : account.Trim();
                }
            }
            catch (Exception)
            {
            }
            return "";
        }
    }
}
