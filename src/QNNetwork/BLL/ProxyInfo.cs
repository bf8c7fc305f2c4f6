/*
 * Looks agents up in the ProxyInfo table in both directions: account to id through GetModel, and
 * id back to account through GetProxyAccount.
 */
using System;
using SolroMex.Common;

namespace QNNetwork.BLL
{
    public class ProxyInfo
    {
        /// <summary>
        /// 按账号取代理商，无此代理商时为 null
        /// </summary>
        public QNNetwork.Model.ProxyInfo GetModel(string account)
        {
            object id = DbHelperSQLite.GetSingle("SELECT ProxyID FROM ProxyInfo WHERE Account = @account", "@account", account);
            return id == null ? null : new QNNetwork.Model.ProxyInfo { ProxyID = Convert.ToInt32(id) };
        }

        /// <summary>
        /// 按代理商ID取账号，无此代理商时为 null
        /// </summary>
        public string GetProxyAccount(int proxyId)
        {
            // Casting null to string succeeds, so a missing agent or a NULL account returns null
            // instead of throwing.
            return (string)DbHelperSQLite.GetSingle("SELECT Account FROM ProxyInfo WHERE ProxyID = @proxyId", "@proxyId", proxyId);
        }
    }
}
