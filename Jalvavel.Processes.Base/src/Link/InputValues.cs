/*
 * Collects per-piece input values in a collection keyed by PcsId, so items can be looked up by id
 * and a second item with the same PcsId is rejected when it is added.
 */
using System.Collections.ObjectModel;

namespace Jalvavel.Processes.Base.Link
{
    public class InputValuesList:KeyedCollection<int,InputValues>
    {
        /// <summary>
        /// The key is read when the item is added, so changing PcsId afterwards does not change the
        /// key used for lookup.
        /// </summary>
        protected override int GetKeyForItem(InputValues item)
        {
            return item.PcsId;
        }
    }

    public class InputValues
    {
        public int PcsId { get; set; }
        public int Quantity { get; set; }
        public double Length { get; set; }
        public string HeatNumber { get; set; }
        public string Storage { get; set; }
        public string Location { get; set; }
        public int NewPcsId { get; set; }
    }
}
