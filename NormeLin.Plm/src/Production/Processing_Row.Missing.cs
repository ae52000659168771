using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Production
{
    public partial class Processing_Row
    {
        /// <summary>
        /// The processing's kind, another version's column that Jalvavel.Processes.Plm's CheckProductionMef links
        /// plates by (kinds 0, 1 and 2: backing, step, bevel). Read as the row's optional columns are: when the
        /// row's table lacks the column, or it is empty, -1, no kind (chosen).
        /// </summary>
        public int PCS_KIND => ContainProperty("PCS_KIND") ? this["PCS_KIND"].ToInt32(-1) : -1;
    }
}
