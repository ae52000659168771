// MissmatchFlag: the flag column-name formats of another version that the mismatch screen's date correction
// (FormFixMissmatchManager.HandleDateTimePicked) reads on a row; in no part, written from its callers. No table of this tree
// gives these columns, so each read throws.
using System;

namespace Jalvavel.Forms.Plm.Feedback
{
    internal static class MissmatchFlag
    {
        internal static string KHasMissmatch => throw new NotImplementedException("MissmatchFlag.KHasMissmatch: a column format of another version, in no part");
        internal static string KMissmatchDate => throw new NotImplementedException("MissmatchFlag.KMissmatchDate: a column format of another version, in no part");
    }
}
