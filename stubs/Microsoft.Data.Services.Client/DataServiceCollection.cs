// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>The collection a navigation property holds.</summary>
    public class DataServiceCollection<T> : ObservableCollection<T>
    {
        /// <summary>An empty collection.</summary>
        public DataServiceCollection()
        {
        }

        /// <summary>A collection holding the given items (none when null).</summary>
        public DataServiceCollection(IEnumerable<T> items, TrackingMode trackingMode)
        {
            if (items != null)
            {
                foreach (T item in items)
                {
                    this.Add(item);
                }
            }
        }
    }
}
