using System;

namespace SP.Solrozo.CADProducts
{
    /// <summary>
    /// The endings by which 186's SolrozoCam drafter tells an offcut's and a tube's entity from a part's. Nothing in the
    /// tree gives their values: each throws when read.
    /// </summary>
    internal static class Constants
    {
        public static string GUIDOFFCUT => throw new NotSupportedException("Constants.GUIDOFFCUT: its value did not come with the commit");

        public static string GUIDTUBE => throw new NotSupportedException("Constants.GUIDTUBE: its value did not come with the commit");
    }
}
