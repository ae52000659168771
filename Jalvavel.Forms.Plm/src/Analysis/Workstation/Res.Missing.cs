// The feedback type texts (FFC_TYP) that the workstations feedback screen's quantity chart sums scraps and valid parts over; written from its callers.
using System;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    internal static class Res
    {
        // The scrap and valid-part feedback types; no part gives their texts, so each read throws.
        internal static string Feedback_Type_Scrap => throw new NotImplementedException("Res.Feedback_Type_Scrap: no part gives the feedback type text");
        internal static string Feedback_Type_Valid => throw new NotImplementedException("Res.Feedback_Type_Valid: no part gives the feedback type text");
    }
}
