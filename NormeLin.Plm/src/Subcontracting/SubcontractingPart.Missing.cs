// SubcontractingPart: the column names of the subcontracted parts that the subcontracting screen (053) shows for its groupings, written from its callers; no query here gives these columns, so each read throws.
using System;

namespace NormeLin.Plm.Subcontracting
{
    public static class SubcontractingPart
    {
        public static string sArticle => throw new NotImplementedException("SubcontractingPart.sArticle: no query gives the article column");

        public static string sUsername => throw new NotImplementedException("SubcontractingPart.sUsername: no query gives the user column");

        public static string sNatureOp => throw new NotImplementedException("SubcontractingPart.sNatureOp: no query gives the operation kind column");
    }
}
