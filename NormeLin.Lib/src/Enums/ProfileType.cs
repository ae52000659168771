namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Profile Type.
    /// </summary>
    public enum ProfileType
    {
        /// <summary>
        /// Unknown is zero, so unset types read as Unknown.
        /// </summary>
        Unknown = 0,
        Plate,
        Beam
    }
}
