namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    /// <summary>
    /// The texts this version's stock manager names and holds no piece of (values chosen: nothing shows them).
    /// </summary>
    public partial class SolrozoCamStockManager
    {
        // The prefixes put before an offcut's (chute's) number in its file name; the push strips them to find the offcut's stock record by name.
        private const string constDefaultChuteFileNamePerfix = "CHUTE_";
        private const string constOffcutFileNamePerfix = "OFFCUT_";
        // The separator between the parts of an error message on the engine's entities.
        private const string wpmSeparatorSignSpaced = " - ";
    }
}
