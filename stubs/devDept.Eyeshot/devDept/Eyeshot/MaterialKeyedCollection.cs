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
    }
}
