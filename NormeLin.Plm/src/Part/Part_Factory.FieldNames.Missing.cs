namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// The project id column of the part rows, which 116's STEP export filters its part table by ("PRJ_ID = {0}", another
        /// version's name for it).
        /// </summary>
        public const string FN_PRJ_ID = "PRJ_ID";
    }
}
