// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.ObjectModel;

namespace devDept.Eyeshot
{
    /// <summary>The layers, looked up by name.</summary>
    public class LayerKeyedCollection : KeyedCollection<string, Layer>
    {
        protected override string GetKeyForItem(Layer item)
        {
            return item.Name;
        }
    }
}
