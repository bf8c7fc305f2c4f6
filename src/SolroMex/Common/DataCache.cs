/*
 * A thin wrapper over the ASP.NET application cache.
 */
using System;
using System.Web;

namespace SolroMex.Common
{
    /// <summary>
    /// 缓存操作
    /// </summary>
    public class DataCache
    {
        public static object GetCache(string cacheKey)
        {
            // Gives null when the key was never set or has expired.
            return HttpRuntime.Cache[cacheKey];
        }

        /// <summary>
        /// 设置缓存，seconds 秒后过期
        /// </summary>
        public static void SetCacheSecond(string cacheKey, object objObject, int seconds, TimeSpan slidingExpiration)
        {
            // The absolute expiry is always set, so slidingExpiration must be
            // Cache.NoSlidingExpiration, or Insert throws ArgumentException.
            HttpRuntime.Cache.Insert(cacheKey, objObject, null, DateTime.Now.AddSeconds(seconds), slidingExpiration);
        }
    }
}
