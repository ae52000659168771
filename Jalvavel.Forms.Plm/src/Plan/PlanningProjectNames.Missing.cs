// The column-name and text classes of another version (in no part) that the provisional planning-project manager reads, written
// from that caller with only the names it reads. The row reads these columns through hidden strings and no query of this tree gives
// their names, so each name throws.
using System;

namespace Jalvavel.Forms.Plm.Plan
{
    internal static class Int
    {
        public static string PLP_STD => throw new NotImplementedException("Int.PLP_STD: the standard-plan column's name is a hidden string of the row; no query of this tree gives it");
    }

    internal static class PL_PLANNING_PROJECT
    {
        public static string PLP_PROD_CAPACITY_CUSTOMIZED => throw new NotImplementedException("PL_PLANNING_PROJECT.PLP_PROD_CAPACITY_CUSTOMIZED: the property name the row raises is a hidden string; no piece gives it");
    }

    internal static class Wording
    {
        public static string Confirmation => throw new NotImplementedException("Wording.Confirmation: a text table in no part");
    }
}
