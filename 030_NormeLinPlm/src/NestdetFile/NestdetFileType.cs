namespace NormeLin.Plm.NestdetFile
{
    /// <summary>
    /// Stored as a byte, so there can be no more than 256 members.
    /// </summary>
    public enum NestdetFileType : byte
    {
        Xml3D,
        SvgPreview,
    }

}
