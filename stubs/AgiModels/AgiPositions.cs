// Stand-in for AgiModels.AgiPositions of the CAM program's automation API (no registry serves it); only the members the project calls.
using System.Collections.ObjectModel;

namespace AgiModels
{
    // The part positions of a nesting, by key.
    public class AgiPositions : KeyedCollection<string, AgiPosition>
    {
        protected override string GetKeyForItem(AgiPosition item)
        {
            return item.Key;
        }
    }
}
