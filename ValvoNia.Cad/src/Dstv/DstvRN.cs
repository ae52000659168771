namespace ValvoNia.Cad.Dstv
{
    /// <summary>
    /// Record endings of the DSTV bar files: a PI record (3D piece list) ends with a closing field
    /// separator.
    /// </summary>
    public static class DstvRN
    {
        public const string EOFpi3d = ";";
    }
}
