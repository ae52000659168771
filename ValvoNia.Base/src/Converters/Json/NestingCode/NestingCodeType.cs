using System;

namespace ValvoNia.Base.Converters.Json.NestingCode
{
    /// <summary>
    /// Keys of the code generators of a nesting item (Jalvavel.Hmi LinearNesting reads the start offset and angles
    /// through them). Written here: the class did not come with the commit, nor did the key texts.
    /// </summary>
    public static class NestingCodeType
    {
        public static string DistanceFromR1 => throw new NotSupportedException("NestingCodeType.DistanceFromR1: its value did not come with the commit");
        public static string StartAngleWebHorizontal => throw new NotSupportedException("NestingCodeType.StartAngleWebHorizontal: its value did not come with the commit");
        public static string StartAngleFlangeVertical => throw new NotSupportedException("NestingCodeType.StartAngleFlangeVertical: its value did not come with the commit");
    }
}
