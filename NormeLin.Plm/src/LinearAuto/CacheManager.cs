/*
 * Get memoizes the result of each func under the calling member's name, but only while a Cache is
 * attached through SetCache. When that Cache raises Disposed, the reference and stored values are
 * cleared, and Get goes back to calling func each time. Stored values live in a copy-on-write
 * dictionary: readers take the volatile field without locking, while writers build a copy under
 * the lock and publish it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NormeLin.Plm.LinearAuto
{
    public class CacheManager
    {
        private Cache cacheReference;
        private volatile Dictionary<string, object> cacheData;
        private readonly object _lock = new object();

        public CacheManager(ICacheObject cacheObject)
        {
        }

        public void SetCache(Cache value)
        {
            // Only one Cache can be attached at a time, and a null value also throws. After the
            // attached Cache is disposed, a new one may be set.
            if (this.cacheReference != null || value == null)
            {
                throw new InvalidOperationException();
            }

            this.cacheReference = value;
            this.cacheReference.Disposed += this.HandleValueDisposed;
            this.cacheData = new Dictionary<string, object>();
        }

        public T Get<T>(Func<T> func, [CallerMemberName] string caller = null)
        {
            if (this.cacheReference == null)
            {
                return func();
            }

            if (caller == null)
            {
                throw new ArgumentNullException("identifier");
            }

            // This lock-free path is valid because a published dictionary is never modified
            // afterwards. The snapshot is read once, so a concurrent dispose cannot null it
            // mid-check.
            var snapshot = this.cacheData;
            if (snapshot != null && snapshot.TryGetValue(caller, out object res))
            {
                return (T)res;
            }

            lock (_lock)
            {
                var cache = this.cacheData;

                if (cache == null)
                {
                    return func();
                }

                if (cache.TryGetValue(caller, out res))
                {
                    return (T)res;
                }


                T value = func();

                // The copy is completed before it is published, so fast-path readers never see a
                // dictionary while it is being modified.
                var newCache = new Dictionary<string, object>(cache);
                newCache.Add(caller, value);
                this.cacheData = newCache;

                return value;
            }
        }

        private void HandleValueDisposed(object sender, EventArgs e)
        {
            this.cacheReference = null;
            this.cacheData = null;
        }
    }
}
