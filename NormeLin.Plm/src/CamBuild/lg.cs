namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Names of the log and progress messages that BuildCams hands to lm.Comp. Nothing in the tree shows
    /// their text: each is named after itself (chosen).
    /// </summary>
    internal static class lg
    {
        internal static class PLM
        {
            public const string CAM = "CAM";
            public const string CamBuilding = "CamBuilding";
        }
    }
}
