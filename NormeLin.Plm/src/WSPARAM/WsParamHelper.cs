namespace NormeLin.Plm.WSPARAM
{
    /// <summary>
    /// Names of workstation parameters of another version that BoolWsParamGetter reads. In no part;
    /// each value is its constant's name, as WsParamGetter's names are (FbkKeepCastInput = "FBK_KEEP_CAST_INPUT").
    /// </summary>
    public static class WsParamHelper
    {
        /// <summary>Feedback on the ordered outline only (145's workstation setting FbkOnlyOrderOutline).</summary>
        public const string ONLY_OUTLINE_ORDER = nameof(ONLY_OUTLINE_ORDER);
    }
}
