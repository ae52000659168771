// PlmParameters: the workstation parameter names that RobotSimulationNestingProcess reads and that no part holds; written from that caller.
namespace Jalvavel.Processes.Plm.Nesting
{
    public static class PlmParameters
    {
        /// <summary>The workstation parameter that holds the machine type of the robot simulation (read as text and
        /// converted to MachineType). Nothing shows its name: the constant's own suffix (chosen).</summary>
        public const string PRM_WSPARAM_EPP = "EPP";
    }
}
