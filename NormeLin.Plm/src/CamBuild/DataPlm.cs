namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// The pre-assembly (MEF) table command suffix and key column that CamBuilder.GetMefTable uses. Nothing in the tree shows their names: each constant is named after itself (chosen).
    /// </summary>
    internal static class DataPlm
    {
        public const string AffaireCutMef = "AffaireCutMef";
        public const string MMF2AsoID = "MMF2AsoID";
    }
}
