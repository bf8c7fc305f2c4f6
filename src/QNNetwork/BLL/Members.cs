/*
 * Reads and writes the Members table through DbHelperSQLite. Exists and GetModel look a member up
 * by account, AddMemberToGameUser inserts a row and returns its new id, and GetModelInfo loads
 * whole rows. Each call opens its own connection, so no state is shared between the methods.
 */
using System;
using System.Data;
using SolroMex.Common;

namespace QNNetwork.BLL
{
    public class Members
    {
        public bool Exists(string account)
        {
            // The query selects the constant 1, so any matching row gives a non-null result and
            // true; a missing account gives null and false.
            return DbHelperSQLite.GetSingle("SELECT 1 FROM Members WHERE Account = @account", "@account", account) != null;
        }

        /// <summary>
        /// 按账号取会员，无此会员时为 null
        /// </summary>
        public QNNetwork.Model.Members GetModel(string account)
        {
            object agent = DbHelperSQLite.GetSingle("SELECT BelongsAgent FROM Members WHERE Account = @account", "@account", account);
            // Only the owning agent id is filled in. A NULL BelongsAgent also reads as no member,
            // because GetSingle turns DBNull into null.
            return agent == null ? null : new QNNetwork.Model.Members { belongsAgent = Convert.ToInt32(agent) };
        }

        /// <summary>
        /// 注册会员（密码已为MD5），返回游戏用户ID
        /// </summary>
        public int AddMemberToGameUser(string account, string password, string realName, string nickName, string idCard, int sex,
            int belongsAgent, string registerIP, string email, string mobile, string mac)
        {
            // The insert and last_insert_rowid() run as one batch on the same connection, so the
            // scalar returned is the rowid of the row just added.
            return Convert.ToInt32(DbHelperSQLite.GetSingle("INSERT INTO Members (Account, Password, RealName, Sex, BelongsAgent, RegisterIP, MAC)"
                + " VALUES (@account, @password, @realName, @sex, @belongsAgent, @registerIP, @mac); SELECT last_insert_rowid();",
                "@account", account, "@password", password, "@realName", realName, "@sex", sex, "@belongsAgent", belongsAgent,
                "@registerIP", registerIP, "@mac", mac));
        }

        /// <summary>
        /// 按ID或账号取会员信息
        /// </summary>
        public DataSet GetModelInfo(int userId, string account)
        {
            // A row matching either the id or the account is returned, so one call can yield two
            // different rows.
            return DbHelperSQLite.Query("SELECT * FROM Members WHERE UserID = @userId OR Account = @account", "@userId", userId, "@account", account);
        }
    }
}
