using System;

namespace NormeLin.Plm.Select_Part
{
    /// <summary>
    /// The ventilation lookups of a selection that 116's STEP export names its files from, and the column names it reads
    /// from them and from Fabdet_Factory's job lookups. They did not come with the commit and this version's ventilation
    /// queries name none of these columns: each one throws NotSupportedException when reached.
    /// </summary>
    public static partial class Select_Part_Factory
    {
        private static string MissingFieldName(string name)
        {
            throw new NotSupportedException("Select_Part_Factory." + name + ": its text did not come with the commit");
        }

        public static string FN_PRJ_CAL => MissingFieldName(nameof(FN_PRJ_CAL));
        public static string FN_PRJ_NAM => MissingFieldName(nameof(FN_PRJ_NAM));
        public static string FN_VENTILATION => MissingFieldName(nameof(FN_VENTILATION));
        public static string FN_PCE_LINK_NAM => MissingFieldName(nameof(FN_PCE_LINK_NAM));
        public static string FN_ASS_CAL => MissingFieldName(nameof(FN_ASS_CAL));
        public static string FN_ASS_LINK_NAM => MissingFieldName(nameof(FN_ASS_LINK_NAM));

        /// <summary>
        /// The part's ventilation in a selection, as Fabdet_Factory.GetPartVentilationByMefId gives it for a job; its body did
        /// not come with the commit.
        /// </summary>
        public static System.Data.DataTable GetPartVentilationBySelectId(int selectId, int pceId)
        {
            throw new NotSupportedException("Select_Part_Factory.GetPartVentilationBySelectId: its body did not come with the commit");
        }
    }
}
