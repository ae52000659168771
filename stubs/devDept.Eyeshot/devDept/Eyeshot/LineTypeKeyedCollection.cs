// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.ObjectModel;

namespace devDept.Eyeshot
{
    /// <summary>The line types, looked up by name.</summary>
    public class LineTypeKeyedCollection : KeyedCollection<string, LineType>
    {
        protected override string GetKeyForItem(LineType item)
        {
            return item.Name;
        }

        /// <summary>Adds a line type of the given name and dash pattern.</summary>
        public void Add(string name, float[] pattern)
        {
            Add(new LineType(name, pattern));
        }

        /// <summary>Adds the line type, replacing the one of the same name.</summary>
        public void AddOrReplace(LineType item)
        {
            if (Contains(item.Name))
                Remove(item.Name);
            Add(item);
        }
    }
}
