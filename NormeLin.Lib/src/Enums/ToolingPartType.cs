namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Type of parts to tool.
    /// </summary>
    public enum ToolingPartType
    {
        /// <summary>
        /// Tool all parts.
        /// </summary>
        AllParts = 0,

        /// <summary>
        /// Tool only master parts.
        /// </summary>
        MasterParts = 1,

        /// <summary>
        /// Tool only copies.
        /// </summary>
        OtherParts = 2,

        /// <summary>
        /// Tool only finished parts.
        /// </summary>
        FinishedParts = 3,

        /// <summary>
        /// Tool finished part or master parts.
        /// </summary>
        FinishedPartsOrMasterParts = 4
    }
}
