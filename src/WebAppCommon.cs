/*
 * Builds HTML fragments for the home page's news list and game list, and reads system setting
 * values by key, caching each result so later calls skip the data layer. Each method checks its
 * cache entry first and queries the shared business-layer instances only on a miss, then caches
 * the fresh markup or value for a number of seconds taken from FileCacheExpire. Any exception in a
 * method is swallowed and turns into an empty string.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using SolroMex.BLL;
using SolroMex.Model;
using System.Text;
using SolroMex.Common;
using System.IO;
using System.Web.Caching;

namespace OfficialWap.Web
{
    public class WebAppCommon
    {
        /// <summary>
        /// Created once by the static constructor and shared by every request; the methods below
        /// make all their data calls through these two instances.
        /// </summary>
        public static QPOtherBaseBll otherBaseBll = null;
        public static OfficialWapBLL officialWap = null;

        static WebAppCommon()
        {
            otherBaseBll = new QPOtherBaseBll();
            officialWap = new OfficialWapBLL();
        }

        /// <summary>
        /// 获取资讯频道数据
        /// </summary>
        /// <returns></returns>
        public static string GetIndexNewsForCache()
        {
            try
            {
                string indexnews = string.Empty;
                // A cached copy is returned as is, so changes to the news list show up only after
                // the entry expires.
                object newslist = DataCache.GetCache(FileCacheType.IndexNews.ToString());
                if (newslist != null)
                {
                    return newslist.ToString();
                }

                // Fetches the first page of five news rows with no filter values.
                DataSet ds = officialWap.GetNewsList(1, 5, null, null);
                DataRowCollection rowlist = ds.Tables[0].Rows;
                StringBuilder strnews = new StringBuilder();
                // With no rows nothing is cached and an empty string is returned, so the next call
                // queries again.
                if (rowlist.Count > 0)
                {
                    // Always emits five list items and pads with empty ones, e.g. three rows give
                    // three links and two blank items. The row whose Id is 1 is shown in red.
                    for (int i = 0; i < 5; i++)
                    {
                        if (i + 1 <= rowlist.Count)
                        {
                            DataRow row = rowlist[i];
                            strnews.Append(string.Format("<li class='con_item'><a href='News.aspx?id={0}' style='{1}'>{2}</a><span>{3}</span></li>", row["Id"], row["Id"].ToString() == "1" ? "color:#cc0000;" : "", row["Title"], Convert.ToDateTime(row["UpdateTime"]).ToString("MM-dd")));
                        }
                        else
                        {
                            strnews.Append("<li class='con_item'></li>");
                        }
                    }
                    indexnews = strnews.ToString();
                    DataCache.SetCacheSecond(FileCacheType.IndexNews.ToString(), indexnews, (int)FileCacheExpire.IndexNews, Cache.NoSlidingExpiration);
                }
                return indexnews;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取系统配置信息
        /// </summary>
        /// <returns></returns>
        public static string GetSystemSetValueForCache(string systemSetKey)
        {
            try
            {
                string returnValue = string.Empty;
                // Any failure here or in the lookup, such as running outside a request, yields an
                // empty string that is not cached.
                object o = HttpContext.Current.Cache.Get(systemSetKey);
                if (o != null)
                {
                    returnValue = o.ToString();
                }
                else
                {
                    returnValue = otherBaseBll.GetSystemSetValueByName(systemSetKey);
                    DataCache.SetCacheSecond(systemSetKey, returnValue, (int)FileCacheExpire.SystemSetValue, Cache.NoSlidingExpiration);
                }
                return returnValue;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取游戏码头频道栏目数据
        /// </summary>
        /// <returns></returns>
        public static string GetIndexGamesForCache()
        {
            try
            {
                string indexgames = string.Empty;
                object o = DataCache.GetCache(FileCacheType.IndexGames.ToString());
                if (o != null)
                {
                    return o.ToString();
                }

                DataSet ds = officialWap.GetAllKinds();
                StringBuilder strgames = new StringBuilder();
                string itemformat = ResourceStrings.Decoder.GetString(412);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRowCollection rows = ds.Tables[0].Rows;
                    // Targets nine slots. A row is listed only if the file at its mapped link path
                    // exists; each skipped row raises maxnum by one so the loop looks one row
                    // further. With five rows and one missing file, maxnum becomes 10, giving four
                    // items and five placeholders, still nine slots in all.
                    int maxnum = 9;
                    string linkurlformat = ResourceStrings.Decoder.GetString(638);
                    for (int i = 0; i < maxnum; i++)
                    {
                        if (rows.Count > i)
                        {
                            DataRow row = rows[i];
                            string linkurl = string.Format(linkurlformat, row["kindname"]);
                            if (File.Exists(HttpContext.Current.Server.MapPath(linkurl)))
                            {
                                strgames.AppendFormat(itemformat, row["kindid"], row["kindname"]);
                            }
                            else
                            {
                                maxnum++;
                            }
                        }
                        else
                        {
                            strgames.Append(ResourceStrings.Decoder.GetString(714));
                        }
                    }
                    indexgames = strgames.ToString();
                    DataCache.SetCacheSecond(FileCacheType.IndexGames.ToString(), indexgames, (int)FileCacheExpire.IndexGames, Cache.NoSlidingExpiration);
                    return indexgames;
                }

                // An empty table yields nine placeholder items, and this markup is not cached.
                for (int r = 0; r < 9; r++)
                {
                    strgames.Append(ResourceStrings.Decoder.GetString(714));
                }
                indexgames = strgames.ToString();
                return indexgames;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
