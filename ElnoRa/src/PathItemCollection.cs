/*
 * Binding list of PathItem entries, searchable by their path text.
 */
using System;
using System.ComponentModel;
namespace ElnoRa
{
    [Serializable]
    [TypeConverter(typeof(CollectionConverter))]
    public class PathItemCollection : BindingList<PathItem>
    {
        public PathItemCollection()
        {

        }
        public PathItem FindPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;

            for (int i = 0; i < Count; i++)
            {
                // Both sides are trimmed, so " C:\a " matches "C:\a"; null texts are skipped and
                // the first match wins.
                if (this[i].PathText != null && this[i].PathText.Trim() == path.Trim())
                    return this[i];
            }

            return null;
        }
    }
}
