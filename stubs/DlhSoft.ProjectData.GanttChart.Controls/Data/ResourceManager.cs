// Stand-in for DlhSoft.Windows.Data.ResourceManager of the DlhSoft Gantt chart library (not served by any registry):
// holds the resource items that tasks can be assigned to.
using System;
using System.Collections.Generic;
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

        /// <summary>The task managers built on this resource manager: their task items are what the resources' allocations are read from.</summary>
        internal List<TaskManager> TaskManagers { get; } = new List<TaskManager>();

        /// <summary>The resource of the item at the given index of ResourceItems.</summary>
        public Resource GetResourceAt(int index)
        {
            return new Resource(ResourceItems[index]) { Manager = this };
        }

        /// <summary>Holds no handle of its own: nothing to release.</summary>
        public void Dispose()
        {
        }
    }
}
