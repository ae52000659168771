// Stand-in for Microsoft.Owin.ReadableStringCollection (Microsoft.Owin, not served): form or query values by name.
using System;
using System.Collections.Generic;

namespace Microsoft.Owin
{
    public class ReadableStringCollection : IReadableStringCollection
    {
        private readonly IDictionary<string, string[]> store;

        public ReadableStringCollection(IDictionary<string, string[]> store)
        {
            this.store = new Dictionary<string, string[]>(store, StringComparer.OrdinalIgnoreCase);
        }

        public string this[string key] => store.TryGetValue(key, out string[] values) ? string.Join(",", values) : null;
    }
}
