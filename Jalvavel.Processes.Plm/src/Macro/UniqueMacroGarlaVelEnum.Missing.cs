// The prefix that imported unique macro codes carry (MacroFileReference.LoadFromDataBase strips it), which did not come with the
// commit: its comment's example ("12000NRI002C" becomes NRI002) shows it.
namespace Jalvavel.Processes.Plm.Macro
{
    internal static class UniqueMacroGarlaVelEnum
    {
        public const string SyteviaCommonPrefix = "12000";
    }
}
