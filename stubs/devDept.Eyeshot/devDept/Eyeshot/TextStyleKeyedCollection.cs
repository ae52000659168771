// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.ObjectModel;

namespace devDept.Eyeshot
{
    public class TextStyleKeyedCollection : KeyedCollection<string, TextStyle>
    {
        protected override string GetKeyForItem(TextStyle item)
        {
            return item.Name;
        }

        /// <summary>Adds the text style, replacing the one of the same name.</summary>
        public void AddOrReplace(TextStyle item)
        {
            if (Contains(item.Name))
                Remove(item.Name);
            Add(item);
        }
    }
}
