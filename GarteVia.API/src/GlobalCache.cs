/*
 * Keeps profile strings per id in the ASP.NET application cache, which all requests in the process
 * share. Both public methods use the key "SaveProfileInCache_{id}", and entries expire after an
 * hour without access.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Runtime.CompilerServices;
using System.Web.Caching;

namespace GarteVia.API
{
    public static class GlobalCache
    {
        private static Cache cache;

        static GlobalCache()
        {
            GlobalCache.cache = System.Web.HttpRuntime.Cache;
        }

        /// <summary>
        /// A key counts as present only while its cached value is non-null.
        /// </summary>
        static System.Boolean Contains(System.String key)
        {
            return GlobalCache.cache[key] != null;
        }

        /// <summary>
        /// Adds only when the key is absent, so writing an id that is already cached keeps the old
        /// value until it expires. The return value tells whether anything was added.
        /// </summary>
        private static System.Boolean Insert(System.String key, System.Object value)
        {
            if (Contains(key) == false)
            {
                GlobalCache.cache.Insert(key, value, null, Cache.NoAbsoluteExpiration, new TimeSpan(1, 0, 0));
                return true;
            }
            return false;
        }

        private static System.Object Value(System.String key)
        {
            return GlobalCache.cache[key];
        }

        public static System.String FetchProfileInCache(System.Int32 id)
        {
            Log.WriteLog(LogEventType.LogAlways, String.Format("FetchProfileInCache id {0}", id), typeof(GlobalCache).Name);
            try
            {
                // Reads key "SaveProfileInCache_{id}", the key SetSomethingInCache writes; a missing key
                // returns null.
                return (System.String)Value(String.Format("SaveProfileInCache_{0}", id));
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(LogEventType.Error, ex.Message, typeof(GlobalCache).Name);
                return null;
            }
        }

        public static void SetSomethingInCache(System.Int32 id, System.String foo)
        {
            Log.WriteLog(LogEventType.LogAlways, String.Format("SaveProfileInCache id {0}", id), typeof(GlobalCache).Name);
            Insert(String.Format("SaveProfileInCache_{0}", id), foo);
        }
    }
}
