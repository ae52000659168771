
/*
 * Keeps IAddressSave items in a keyed list indexed by each item's Id. GetKeyForItem supplies the
 * key, and the interface indexer forwards lookups to the base indexer.
 */
namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// AddressSaveKeyList interface.
    /// </summary>
    public interface IAddressSaveKeyList : IKeyList<int, IAddressSave>
    {
    }

    public class AddressSaveKeyList : KeyList<int, IAddressSave>, IAddressSaveKeyList
    {
        protected override int GetKeyForItem(IAddressSave addressSave)
        {
            return addressSave.Id;
        }

        IAddressSave IKeyList<int, IAddressSave>.this[int key]
        {
            get { return base[key]; }
        }
    }
}
