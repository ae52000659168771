// Stand-in for DevComponents.Schedule.Model.OwnerCollection of the DevComponents DotNetBar schedule library
// (not served by any registry): the owners of a calendar model.
using System.Collections.ObjectModel;

namespace DevComponents.Schedule.Model
{
    public class OwnerCollection : Collection<Owner>
    {
        /// <summary>The owner with the given key, or null when none has it.</summary>
        public Owner this[string key]
        {
            get
            {
                foreach (Owner owner in this)
                {
                    if (owner.Key == key)
                        return owner;
                }
                return null;
            }
        }
    }
}
