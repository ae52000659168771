using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Production
{
    public partial class PENestdetRow
    {
        /// <summary>
        /// Written (in no piece): the nesting the detail row belongs to, read as ProductionEntity_Bar.NestId reads its bar's
        /// (NES_ID, 0 when empty); 082's NewProductionTreeHelper matches a bar's detail rows by it.
        /// </summary>
        public int NestId => NestdetRow.NES_ID.ToInt32(0);
    }
}
