// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.ObjectModel;

namespace devDept.Eyeshot
{
    /// <summary>The layers, looked up by name.</summary>
    public class LayerKeyedCollection : KeyedCollection<string, Layer>
    {
        /// <summary>The workspace whose layers these are; none for a file's layer table.</summary>
        internal Control.Workspace Owner { get; set; }

        /// <summary>Removes the owner's entities that lie on the named layer; the layer itself stays.</summary>
        public void Empty(string layerName)
        {
            if (Owner == null)
                return;
            Owner.Entities.RemoveAll(entity => entity.LayerName == layerName);
        }

        protected override string GetKeyForItem(Layer item)
        {
            return item.Name;
        }

        /// <summary>Adds the layer, replacing the one of the same name.</summary>
        public void AddOrReplace(Layer item)
        {
            if (Contains(item.Name))
                Remove(item.Name);
            Add(item);
        }

        /// <summary>Adds a layer of the given name and colour.</summary>
        public void Add(string name, System.Drawing.Color color)
        {
            Add(new Layer(name, color));
        }

        /// <summary>The layer of the given name, if there is one.</summary>
        public bool TryGetValue(string name, out Layer layer)
        {
            layer = Contains(name) ? this[name] : null;
            return layer != null;
        }
    }
}
