/*
 * A list of filter expressions that ToString, or the implicit string conversion, joins with AND.
 * FromTables picks the filters that mention any of the given table names and joins them with OR.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Base.Collections
{
    public class FilterStringList : List<string>
    {
        /// <summary>
        /// This hides List&lt;string&gt;.Contains and tests substrings rather than exact equality,
        /// but calls through a List&lt;string&gt; reference still use the base exact match.
        /// </summary>
        public bool Contains(string table)
        {
            return ContainsTable(table);
        }
        public bool ContainsTable(string table)
        {
            return this.Any(filter => filter.Contains(table));
        }

        public string FromTables(params string[] tables)
        {
            List<string> parameters = new List<string>();
            foreach (string filter in this)
            {
                for (int i = 0; i < tables.Length; i++)
                {
                    // A filter that mentions two of the given tables is added once for each, so it
                    // appears twice in the OR list.
                    if (filter.Contains(tables[i]))
                    {
                        parameters.Add(filter);
                    }
                }
            }
            if (parameters.Count > 0)
                return string.Join(" OR ", parameters);

            // Returns null rather than an empty string when no filter matches.
            return null;
        }

        public override string ToString()
        {
            return string.Join(" AND ", (IEnumerable<string>)this);
        }

        public static implicit operator string(FilterStringList filterList)
        {
            // A null list converts to an empty string, not null.
            return filterList == null ? string.Empty : filterList.ToString();
        }
    }
}
