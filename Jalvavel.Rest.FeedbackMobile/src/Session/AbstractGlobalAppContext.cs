using System;
using System.Collections.Generic;
using System.Runtime.Caching;

namespace Jalvavel.Rest.FeedbackMobile.Session
{
	/// <summary>
	/// Abstract generic class to help to use a Cache mechanism. (cf. Singleton)
	/// </summary>
	/// <typeparam name="T">Entry type.</typeparam>
	public abstract class AbstractGlobalAppContext<T>
	{
		#region Attributes

		/// <summary>
		/// Static, so every subclass instance shares the same process-wide default cache and
		/// policy.
		/// </summary>
		private static ObjectCache		_cache;
		private static CacheItemPolicy	_cachePolicy;

		#endregion

		#region Abstract methods

		/// <summary>
		/// Abstract call back to launch when an entry is expired.
		/// </summary>
		/// <param name="arguments">Launch Arguments.</param>
		protected abstract void TimeoutEntryCallBack(CacheEntryRemovedArguments arguments);

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor of an abstract Cache.
		/// </summary>
		/// <param name="entryTimeOut">Timeout of the entry before deleted it.</param>
		protected AbstractGlobalAppContext(int entryTimeOut)
		{
			_cache	= MemoryCache.Default;

			_cachePolicy						= new CacheItemPolicy();
			// Sliding window in whole minutes: entryTimeOut 20 keeps an entry while it is read at
			// least every 20 minutes.
			_cachePolicy.SlidingExpiration		= new TimeSpan(0, entryTimeOut, 0);
			// Binds to the instance that was constructed last; every later entry reports removal
			// to that instance.
			_cachePolicy.RemovedCallback		= TimeoutEntryCallBack;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Get the entry corresponding with the key.
		/// </summary>
		/// <param name="key">Entry's key</param>
		/// <returns>The stored value</returns>
		protected static T Get(string key)
		{
			// Returns null for a missing key when T is a reference type; a value-type T would
			// throw here.
			return (T) _cache.Get(key);
		}

		/// <summary>
		/// Add am entry and associate it to its key.
		/// </summary>
		/// <param name="key">Entry's key</param>
		/// <param name="entry">Value to store</param>
		protected static void Add(string key, T entry)
		{
			// Set overwrites an existing key, which raises the removal callback with reason
			// Removed rather than Expired.
			_cache.Set(key, entry, _cachePolicy);
		}

		/// <summary>
		/// Remove an entry corresponding to a key.
		/// </summary>
		/// <param name="key">Entry's key</param>
		protected static T Remove(string key)
		{
			return (T) _cache.Remove(key);
		}

		/// <summary>
		/// Reset the item timeout.
		/// </summary>
		protected static void ChangeItemTimeout(string key, int timeout)
		{
			CacheItemPolicy	tmpPolicy				= new CacheItemPolicy();
			T				entry					= (T) _cache.Get(key);
			tmpPolicy.SlidingExpiration				= new TimeSpan(0, timeout, 0);
			// Keeps the same removal callback so expiry after a prolonged timeout still releases
			// leases.
			tmpPolicy.RemovedCallback				= _cachePolicy.RemovedCallback;

			if (entry != null)
			{
				_cache.Set(key, entry, tmpPolicy);
			}
		}

		#endregion
	}
}
