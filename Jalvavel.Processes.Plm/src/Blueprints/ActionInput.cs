/*
 * Holds one action's outcome and comment, keyed by TacId; the debugger display shows all three.
 */
namespace Jalvavel.Processes.Plm.Blueprints
{
    [System.Diagnostics.DebuggerDisplay("[{TacId}] {Outcome} - {OutcomeComment} ")]
    internal class ActionInput
    {
        internal int TacId { get; set; }
        internal ActionOutcome Outcome { get; set; }
        internal string OutcomeComment { get; set; }
    }
}
