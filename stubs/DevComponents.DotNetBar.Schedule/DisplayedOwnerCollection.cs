// Stand-in for DevComponents.DotNetBar.Schedule.DisplayedOwnerCollection of the DevComponents DotNetBar schedule
// library (not served by any registry): the owner keys whose entries a calendar view shows, in order.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Schedule
{
    public class DisplayedOwnerCollection : Collection<string>
    {
        /// <summary>Adds the given owner keys in order; a null list adds none.</summary>
        public void AddRange(string[] items)
        {
            if (items == null)
                return;
            foreach (string item in items)
                Add(item);
        }
    }
}
