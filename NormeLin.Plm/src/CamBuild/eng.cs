namespace NormeLin.Plm.Processes.Base
{
    /// <summary>
    /// Log texts that CamBuilder.InitCam and PrintDr write. Nothing in the tree shows their text: each is named after itself (chosen).
    /// </summary>
    internal static class eng
    {
        internal static class f
        {
            public const string _11_EndPrintCam = "_11_EndPrintCam";
            public const string _47_InGenerationFilesCam = "_47_InGenerationFilesCam";
            public const string _48_StartWritingCam = "_48_StartWritingCam";
            public const string _53_StartInitFileCam = "_53_StartInitFileCam";
            public const string _54_EndInitFileCam = "_54_EndInitFileCam";
            public const string _8_StartPrintCam = "_8_StartPrintCam";
        }
    }
}
