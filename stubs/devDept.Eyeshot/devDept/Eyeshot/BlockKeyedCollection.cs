// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.ObjectModel;

namespace devDept.Eyeshot
{
    /// <summary>The blocks, looked up by name.</summary>
    public class BlockKeyedCollection : KeyedCollection<string, Block>
    {
        protected override string GetKeyForItem(Block item)
        {
            return item.Name;
        }

        /// <summary>Adds the block, replacing the one of the same name.</summary>
        public void AddOrReplace(Block item)
        {
            if (Contains(item.Name))
                Remove(item.Name);
            Add(item);
        }
    }
}
