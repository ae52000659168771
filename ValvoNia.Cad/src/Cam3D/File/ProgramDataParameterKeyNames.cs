namespace ValvoNia.Cad.Cam3D.File
{
    /// <summary>
    /// Keys of ProgramData.Parameters, the program that wrote a Cam3D file. Named by 100's Tekla4D export; no part
    /// holds them. The values are those 017's CAM3D export writes for the same two entries ("Program", "ProgramVersion").
    /// </summary>
    public static class ProgramDataParameterKeyNames
    {
        public const string ProgramDescription = "Program";
        public const string Version = "ProgramVersion";
    }
}
