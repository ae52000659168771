/*
 * Keyed collection of heats: GetKeyForItem uses each heat's Id as its key, and the collection is
 * exposed through the IHeatKeyList interface.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// HeatKeyList interface.
    /// </summary>
    public interface IHeatKeyList : IKeyList<int, IHeat>
    {
    }

    public class HeatKeyList : KeyList<int, IHeat>, IHeatKeyList
    {
        protected override int GetKeyForItem(IHeat heat)
        {
            return heat.Id;
        }

        /// <summary>
        /// implements IKeyList
        /// </summary>
        IHeat IKeyList<int, IHeat>.this[int key]
        {
            // This explicit interface indexer passes the key straight to the base lookup.
            get { return base[key]; }
        }
    }
}
