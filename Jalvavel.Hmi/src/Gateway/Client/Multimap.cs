// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using System.Collections.Generic;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// A dictionary that keeps every value added under a key.
    /// </summary>
    public class Multimap<TKey, TValue> : Dictionary<TKey, IList<TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            if (!TryGetValue(key, out var list))
            {
                list = new List<TValue>();
                base.Add(key, list);
            }
            list.Add(value);
        }

        public void Add(Multimap<TKey, TValue> add)
        {
            foreach (var kvp in add)
            {
                foreach (var value in kvp.Value) Add(kvp.Key, value);
            }
        }
    }
}
