using System;

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Message texts that the rename of sub-assembly elements reads (another version's string resource). The resource
    /// did not come with the commit: each text its id's name in words (chosen).
    /// </summary>
    internal static class Res
    {
        internal static string Get(StringId id)
        {
            switch (id)
            {
                case StringId.PartNameIsTooLong: return "The part name is too long";
                case StringId.PartNameAlreadyExistsContinue: return "The part name already exists: continue?";
                default: throw new NotSupportedException("Res.Get(" + id + "): its text did not come with the commit");
            }
        }
    }

    /// <summary>The message ids that the rename of sub-assembly elements asks Res for.</summary>
    internal enum StringId
    {
        PartNameIsTooLong,
        PartNameAlreadyExistsContinue,
    }
}
