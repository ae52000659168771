/*
 * Wraps the ASP.NET runtime cache with static helpers that store and read a string for an integer
 * id. Each key is built by formatting the id into a key template. Both public methods write a
 * trace log line first. Entries use sliding expiration.
 */
using ValvoNia.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Handling;
using System;
using System.Linq;
using System.Web;
using System.Web.Caching;


namespace GarteVia.Cn.API
{
    public static class GlobalCache
    {
        private static System.Web.Caching.Cache cache;

        static GlobalCache()
        {
            cache = HttpRuntime.Cache;
        }

        /// <summary>
        /// Checks if the cache contains an item with the specified key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static bool Contains(string key)
        {
            // An entry that expired or was removed reads as null, so it counts as absent.
            return cache[key] != null;
        }

        /// <summary>
        /// Inserts an item into the cache.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool Insert(string key, object value)
        {
            // An existing key is left as it is and false is returned, so a second insert for the
            // same key does not replace the stored value.
            if (!Contains(key))
            {
                // Sliding expiration of one hour with no absolute expiry: each access pushes
                // expiry back, and an entry left untouched for an hour is dropped.
                cache.Insert(key, value, null, Cache.NoAbsoluteExpiration, new TimeSpan(1, 0, 0));
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Gets the value from the cache.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static object Value(string key)
        {
            return cache[key];
        }

        public static string FetchProfileInCache(int id)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, string.Format(af.fx(6701), id), af.fx(6835), "");

            try
            {
                // A missing entry casts to null. A non-string entry makes the cast throw, which is
                // logged and also turns into null.
                return (string)Value(string.Format(af.fx(6837), id));
            }
            catch (Exception x)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, x.Message, af.fx(6835), "");
                return null;
            }
        }

        public static void SetSomethingInCache(int id, string foo)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, string.Format(af.fx(6820), id), af.fx(6875), "");

            // The result of Insert is dropped, so the caller cannot tell whether the value was
            // stored or an earlier one was kept.
            Insert(string.Format(af.fx(6877), id), foo);
        }
    }
}
