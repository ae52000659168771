namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Names of the gap parameters of <see cref="GenericTechnoParams"/>, as CompareGapValues reports them.
    /// </summary>
    internal static class ParamNames
    {
        public const string DefaultGap = nameof(GenericTechnoParams.DefaultGap);
        public const string EdgeGapLeft = nameof(GenericTechnoParams.EdgeGapLeft);
        public const string EdgeGapRight = nameof(GenericTechnoParams.EdgeGapRight);
        public const string EdgeGapTop = nameof(GenericTechnoParams.EdgeGapTop);
        public const string EdgeGapBottom = nameof(GenericTechnoParams.EdgeGapBottom);
        public const string CommonCut = nameof(GenericTechnoParams.CommonCut);
        public const string SkeletonGap = nameof(GenericTechnoParams.SkeletonGap);
    }
}
