namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>
    /// The configuration-file section that this version's check writes the engine's context name and version into, and the
    /// keys it writes them under (no piece of 4.1.0 holds them; chosen).
    /// </summary>
    public partial class SolrozoCamIniFile
    {
        private const string ContextSection = "CONTEXT";
    }
}
