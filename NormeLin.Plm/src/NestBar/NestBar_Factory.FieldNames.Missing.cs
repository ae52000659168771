namespace NormeLin.Plm.NestBar
{
    public static partial class NestBar_Factory
    {
        /// <summary>
        /// The bar identifier column of the nest bar rows (NestBar_Row.BAR_IDT), which 116's STEP export reads a bar's
        /// ventilation from (another version's name for it).
        /// </summary>
        public const string FN_BAR_IDT = "BAR_IDT";
    }
}
