// Stand-in for DevComponents.DotNetBar.BackgroundColorBlendCollection of the DevComponents DotNetBar
// control library (not served by any registry): the stops of a background gradient.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class BackgroundColorBlendCollection : Collection<BackgroundColorBlend>
    {
        public void AddRange(BackgroundColorBlend[] blends)
        {
            foreach (BackgroundColorBlend blend in blends)
                Add(blend);
        }
    }
}
