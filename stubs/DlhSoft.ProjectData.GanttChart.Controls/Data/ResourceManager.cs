// Stand-in for DlhSoft.Windows.Data.ResourceManager of the DlhSoft Gantt chart library (not served by any registry):
// holds the resource items that tasks can be assigned to.
using System;
using System.Collections.ObjectModel;

namespace DlhSoft.Windows.Data
{
    public class ResourceManager : IDisposable
    {
        public ResourceManager(ObservableCollection<ResourceItem> resourceItems)
        {
            ResourceItems = resourceItems ?? new ObservableCollection<ResourceItem>();
        }

        public ObservableCollection<ResourceItem> ResourceItems { get; private set; }

        /// <summary>Holds no handle of its own: nothing to release.</summary>
        public void Dispose()
        {
        }
    }
}
