using System;

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Message texts that the rename of sub-assembly elements reads (another version's string resource). The resource
    /// did not come with the commit: reading a text throws.
    /// </summary>
    internal static class Res
    {
        internal static string Get(StringId id) => throw new NotSupportedException("Res.Get(" + id + "): its body did not come with the commit");
    }

    /// <summary>The message ids that the rename of sub-assembly elements asks Res for.</summary>
    internal enum StringId
    {
        PartNameIsTooLong,
        PartNameAlreadyExistsContinue,
    }
}
