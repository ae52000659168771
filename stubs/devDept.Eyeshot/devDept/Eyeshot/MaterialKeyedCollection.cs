// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.ObjectModel;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    /// <summary>The materials, by name.</summary>
    public class MaterialKeyedCollection : KeyedCollection<string, Material>
    {
        protected override string GetKeyForItem(Material item)
        {
            return item.Name;
        }

        /// <summary>Adds the material, replacing the one of the same name.</summary>
        public void AddOrReplace(Material item)
        {
            if (Contains(item.Name))
                Remove(item.Name);
            Add(item);
        }
    }
}
