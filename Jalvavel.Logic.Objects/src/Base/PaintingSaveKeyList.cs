/*
 * Keys painting saves by Id; the explicit indexer passes lookups through IPaintingSaveKeyList to
 * the inherited indexer.
 */
namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// PaintingSaveKeyList interface.
    /// </summary>
    public interface IPaintingSaveKeyList : IKeyList<int, IPaintingSave>
    {
    }

    public class PaintingSaveKeyList : KeyList<int, IPaintingSave>, IPaintingSaveKeyList
    {
        #region Methods

        /// <summary>
        /// Returns Id as the key, matching the int key the indexer takes.
        /// </summary>
        protected override int GetKeyForItem(IPaintingSave paintingSave)
        {
            return paintingSave.Id;
        }

        #endregion Methods

        IPaintingSave IKeyList<int, IPaintingSave>.this[int key]
        {
            get
            {
                return base[key];
            }
        }
    }
}
