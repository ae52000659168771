/*
 * An IList that reports whether moves are allowed and offers a Move call returning a bool.
 */
using System.Collections;

namespace ValvoNia.Base.Collections
{

    public interface IMovableItemList : IList
    {
        bool AllowMove { get; }

        bool Move(int index, int value);
    }
}
