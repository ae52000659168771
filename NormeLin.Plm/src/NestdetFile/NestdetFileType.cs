namespace NormeLin.Plm.NestdetFile
{
    /// <summary>
    /// Stored as a byte, so there can be no more than 256 members.
    /// </summary>
    public enum NestdetFileType : byte
    {
        Xml3D,
        SvgPreview,
        // Other-version members: the nest file and its log that 053's 3D cutting screen stores for a nest detail; own values (chosen).
        NestFile,
        NestLogFile,
    }

}
