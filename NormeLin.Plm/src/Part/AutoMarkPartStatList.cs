using System.Data;

namespace NormeLin.Plm.Part {
    /// <summary>
    /// Liste de <see cref="AutoMarkPartStat"/>, indexée par l'ID de pièce.
    /// </summary>
    public class AutoMarkPartStatList : System.Collections.ObjectModel.KeyedCollection<int, AutoMarkPartStat> {
        /// <summary>
        /// Add throws ArgumentException when another item already has the same PceId, so duplicate
        /// part IDs are rejected rather than overwritten.
        /// </summary>
        public AutoMarkPartStatList() { }

        /// <summary>
        /// Retourne l'ID de pièce comme clé.
        /// </summary>
        protected override int GetKeyForItem(AutoMarkPartStat item) {
            // The key is read when an item is added. PceId has no public setter, so the key cannot
            // drift from the stored item.
            return item.PceId;
        }

        /// <summary>
        /// Génère une nouvelle instance de <see cref="AutoMarkPartStatList"/> à partir d'une table de nomenclature auto.
        /// </summary>
        public static AutoMarkPartStatList GetFromDataTable(DataTable partStats, bool withMultiCtrl) {
            // An empty table gives an empty list, not null.
            AutoMarkPartStatList list = new AutoMarkPartStatList();
            foreach (DataRow row in partStats.Rows) {
                // One entry per row. A second row with the same PCE_ID makes Add throw and
                // abandons the whole list. A row whose PCE_ID falls back to default(int) is keyed
                // as 0.
                list.Add(AutoMarkPartStat.GetFromDataRow(row, withMultiCtrl));
            }

            return list;
        }
    }
}
