namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Bytes used to communicate to user (saw or other equipment) the start of a test.
    /// </summary>
    public enum StartTestMessage
    {
        /// <summary>
        /// Start macro saw.
        /// </summary>
        SawingMacro = 0x01,
        /// <summary>
        /// Start other.
        /// </summary>
        Macro = 0x02,
    }
}
