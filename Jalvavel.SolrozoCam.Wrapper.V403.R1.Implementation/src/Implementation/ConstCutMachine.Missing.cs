// The field-name table the nesting request (SolrozoCamUI.RemoteControl_NestingCompleted) reads a part's material by; written from its callers (no part holds it).
namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    internal static class ConstCutMachine
    {
        // The field this version's part manager keeps a part's material in (SolrozoCamPartManager.CLI_MATERIAL).
        internal const string MATERIAL = "_MATERIAL";
    }
}
