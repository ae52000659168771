// The workstation-parameter column names NormeLin.Plm.WSPARAM.WSPARAM_Base_Fields (another version's class, in no part) that the
// linear nesting manager's check messages read, written from that caller (FormLinearNestingManager.ErrorSynthese). WS_ID is the column's
// own name, which 030's WSPARAM rows read (chosen).
namespace NormeLin.Plm.WSPARAM
{
    internal static class WSPARAM_Base_Fields
    {
        public const string WS_ID = "WS_ID"; // chosen
    }
}
