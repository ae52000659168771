/*
 * Caches loader results per table name and entity. AddCache registers a name once, with its loader
 * delegate and an empty per-entity dictionary. GetTable then calls that loader only the first time
 * a given entity is requested under that name.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Jalvavel.Interfaces.Feedback.Fabtrol
{
	public class EntityCache<T>
	{
		public delegate DataTable GetData(T entity);

		private Dictionary<string, GetData> _getData = new Dictionary<string, GetData>();
		private Dictionary<string, Dictionary<T, DataTable>> _caches = new Dictionary<string, Dictionary<T, DataTable>>();

		public EntityCache()
		{
		}

		/// <summary>
		/// Throws InvalidOperationException for a name never passed to AddCache. A null table
		/// returned by the loader is stored too, so it is not loaded again.
		/// </summary>
		public DataTable GetTable(string tableName, T entity)
		{
			if (_getData.ContainsKey(tableName) && _caches.ContainsKey(tableName))
			{
				DataTable dt = null;

				if (_caches[tableName].ContainsKey(entity))
				{
					dt = _caches[tableName][entity];
				}
				else
				{
					dt = _getData[tableName].Invoke(entity);

					_caches[tableName].Add(entity, dt);
				}

				return dt;
			}
			else
			{
				throw new InvalidOperationException();
			}
		}

		public void AddCache(string tableName, GetData getData)
		{
			if (!_getData.ContainsKey(tableName))
			{
				_getData.Add(tableName, getData);

				_caches.Add(tableName, new Dictionary<T, DataTable>());
			}
			else
			{
				throw new InvalidOperationException();
			}
		}
	}
}
