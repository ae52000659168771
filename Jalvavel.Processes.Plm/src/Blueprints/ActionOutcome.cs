/*
 * Internal three-state result; Unknown is 0, so it is the default.
 */
namespace Jalvavel.Processes.Plm.Blueprints
{
    internal enum ActionOutcome
    {
        Unknown,
        OK,
        KO
    }
}
