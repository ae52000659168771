// BlpHBaseMasterTable.Cols: the error-info column names of another version's bar master table that the mismatch screen
// (FormFixMissmatchManager.CalculateMatIcon) reads on the selected bar; in no part, written from its callers. 030's
// FeedbackHMasterRow gives none of these columns, so each read throws.
using System;

namespace Jalvavel.Forms.Plm.Feedback
{
    internal static class BlpHBaseMasterTable
    {
        internal static class Cols
        {
            internal static string FFX_PRF_NUM => throw new NotImplementedException("BlpHBaseMasterTable.Cols.FFX_PRF_NUM: a column of another version, in no part");
            internal static string FFX_MAT_NUM => throw new NotImplementedException("BlpHBaseMasterTable.Cols.FFX_MAT_NUM: a column of another version, in no part");
            internal static string RENC_MK_NAM => throw new NotImplementedException("BlpHBaseMasterTable.Cols.RENC_MK_NAM: a column of another version, in no part");
            internal static string DEV_MK_NAM => throw new NotImplementedException("BlpHBaseMasterTable.Cols.DEV_MK_NAM: a column of another version, in no part");
        }
    }
}
