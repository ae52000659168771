/*
 * Stores EnumDescription items in order, reachable by position or looked up by Id.
 */
using System.Collections.ObjectModel;

namespace Jalvavel.DbUtils.Enums;

public class EnumCollection : KeyedCollection<int, EnumDescription>
{
    public EnumCollection() { }

    protected override int GetKeyForItem(EnumDescription item)
    {
        // Ids must be unique; adding a duplicate throws.
        return item.Id;
    }
}
