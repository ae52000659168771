using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Production
{
    public partial class PENestdetRow
    {
        /// <summary>
        /// The item order of the nested detail, another version's member that 082's legacy production tree
        /// (ProductionTreeHelperV1) matches nest items by. Read from the nested detail's ITM_ORD column when its table
        /// holds one; otherwise -1, which matches no item (chosen).
        /// </summary>
        public int PEN_ITM_ORD => NestdetRow != null && NestdetRow.DataRow.Table.Columns.Contains("ITM_ORD") ? NestdetRow.DataRow["ITM_ORD"].ToInt32(-1) : -1;
    }
}
