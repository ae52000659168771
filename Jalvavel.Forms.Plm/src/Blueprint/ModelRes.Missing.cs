// The text table ModelRes (in no part), declared from its caller FormSendTransmittalManager: its texts came with no
// part, so each read throws.
using System;

namespace Jalvavel.Forms.Plm.Blueprint
{
    internal static class ModelRes
    {
        internal static string Address => throw new NotImplementedException("ModelRes.Address: the text table ModelRes is in no part");
        internal static string ArgumentIsNullOrDataBaseNull => throw new NotImplementedException("ModelRes.ArgumentIsNullOrDataBaseNull: the text table ModelRes is in no part");
        internal static string UnknowTagType => throw new NotImplementedException("ModelRes.UnknowTagType: the text table ModelRes is in no part");
    }
}
