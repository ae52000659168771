using System;

namespace NormeLin.Base.Painting
{
    /// <summary>
    /// The sources the painting factory reads from; their names did not come with the commit.
    /// </summary>
    internal static partial class _Param
    {
        public static string SPPainting_All => throw new NotSupportedException("_Param.SPPainting_All: its body did not come with the commit");

        public static string SPPainting_AllbyTyp => throw new NotSupportedException("_Param.SPPainting_AllbyTyp: its body did not come with the commit");

        public static string SPPainting_ById => throw new NotSupportedException("_Param.SPPainting_ById: its body did not come with the commit");

        public static string SPPainting_ByScope => throw new NotSupportedException("_Param.SPPainting_ByScope: its body did not come with the commit");
    }
}
