using System.Data.SqlClient;
using QNNetwork.BLL;
using QNNetwork.Common;
using QNNetwork.Model;
namespace OfficialWap.Web
{
    /// <summary>
    /// 文件cache 过期时间
    /// </summary>
    public enum FileCacheExpire
    {
        /// <summary>
        /// 首页新闻
        /// </summary>
        IndexNews = 900,
        /// <summary>
        /// 系统配置项
        /// </summary>
        SystemSetValue = 900,
        /// <summary>
        /// 首页新游戏
        /// </summary>
        IndexGames = 900
    }

    /// <summary>
    /// 文件 cache 类型
    /// </summary>
    public enum FileCacheType
    {
        //首页新闻
        IndexNews,
        //首页新游戏
        IndexGames
    }
}
