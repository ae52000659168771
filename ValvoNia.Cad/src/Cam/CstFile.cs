namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Line breaks of the CAM text files (CCam.Lire splits on them; Ecrire ends its lines with CR LF).
    /// </summary>
    public static class CstFile
    {
        public const string CST_CR = "\r";
        public const string CST_CR_LF = "\r\n";
        // File reference line that Lire takes as a piece comment (chosen: 6 characters, as Lire compares).
        public const string CST_CAM_FILE_REF = "[FILE]";
    }
}
