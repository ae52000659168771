
namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// CountrySaveKeyList interface.
    /// </summary>
    public interface ICountrySaveKeyList : IKeyList<int, ICountrySave>
    {
    }

    /// <summary>
    /// Key list exclusively made for <c>ICountrySaveKeyList</c>.
    /// </summary>
    public class CountrySaveKeyList : KeyList<int, ICountrySave>, ICountrySaveKeyList
    {
        /// <summary>
        /// Gets the key from a <c>Country</c> object.
        /// </summary>
        /// <param name="countrySave"><c>Country</c> object</param>
        /// <returns>Key value</returns>
        protected override int GetKeyForItem(ICountrySave countrySave)
        {
            // The list is keyed by country Id, so two countries with the same Id cannot sit in one
            // list.
            return countrySave.Id;
        }

        /// <summary>
        /// Explicit interface indexer that forwards to the base lookup by key, so callers through
        /// the interface index by Id, not by position.
        /// </summary>
        ICountrySave IKeyList<int, ICountrySave>.this[int key]
        {
            get
            {
                return base[key];
            }
        }
    }
}
