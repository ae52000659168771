namespace ValvoNia.Single
{
    /// <summary>
    /// Names of the local graphic settings that the processes load (082's ConvertNestbarToWebGL); no part holds
    /// this class, so the name is the setting's own (chosen).
    /// </summary>
    public static class DirNames
    {
        public const string GraphicMainAppDef = "GraphicMainAppDef";
    }
}
