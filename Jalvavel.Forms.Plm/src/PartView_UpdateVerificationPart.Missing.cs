// PartView_UpdateVerificationPart of another version: puts a part's new check state (Part_Factory.ValidatePart's result)
// on its grid row; the affair screen's validate worker (.ConvertPartsDoWork) calls it on the form's thread. In no part; written from that
// caller. No piece shows how a state is written on the row, so it throws.
using System;
using NormeLin.Plm.PartView;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm
{
    internal static class PartView_UpdateVerificationPart
    {
        public static void UpdateValidationState(PartView_Row row, PartCheckState state)
        {
            throw new NotImplementedException("PartView_UpdateVerificationPart.UpdateValidationState: no piece shows how the check state is put on the row");
        }
    }
}
