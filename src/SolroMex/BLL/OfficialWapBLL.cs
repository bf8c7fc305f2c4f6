/*
 * Read-only queries behind the site's news and game pages, each returning a DataSet from
 * DbHelperSQLite. News can be paged and filtered, and a game's name and introduction come from a
 * join of GameKinds and GameIntroductions.
 */
using System.Data;
using SolroMex.Common;

namespace SolroMex.BLL
{
    public class OfficialWapBLL
    {
        /// <summary>
        /// 新闻分页列表，按更新时间倒序；classId、status 为 null 时不筛选
        /// </summary>
        public DataSet GetNewsList(int pageIndex, int pageSize, int? classId, int? status)
        {
            // A null filter is bound as DBNull, which makes "@x IS NULL" true and turns that
            // filter off. The offset is (pageIndex - 1) * pageSize, so page 2 of size 5 skips 5
            // rows. Id DESC breaks ties between equal UpdateTime values.
            return DbHelperSQLite.Query("SELECT Id, Title, ClassID, Status, UpdateTime FROM News"
                + " WHERE (@classId IS NULL OR ClassID = @classId) AND (@status IS NULL OR Status = @status)"
                + " ORDER BY UpdateTime DESC, Id DESC LIMIT @pageSize OFFSET @offset",
                "@classId", classId, "@status", status, "@pageSize", pageSize, "@offset", (pageIndex - 1) * pageSize);
        }

        public DataSet GetNewsById(int id)
        {
            return DbHelperSQLite.Query("SELECT Id, Title, Body, UpdateTime FROM News WHERE Id = @id", "@id", id);
        }

        public DataSet GetAllKinds()
        {
            return DbHelperSQLite.Query("SELECT KindID, KindName FROM GameKinds ORDER BY KindID");
        }

        public DataSet GetGameIntroductionByGameId(int id)
        {
            // This is an inner join, so a kind with no introduction row gives an empty table.
            return DbHelperSQLite.Query("SELECT k.KindName AS GameName, g.GameIntroduce FROM GameKinds k"
                + " JOIN GameIntroductions g ON g.KindID = k.KindID WHERE k.KindID = @id", "@id", id);
        }
    }
}
