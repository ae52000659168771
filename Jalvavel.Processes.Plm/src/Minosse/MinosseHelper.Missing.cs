// Members of MinosseHelper that MinosseRobotSimulation calls and that no piece declares; written from that caller.
using System.IO;

namespace Jalvavel.Processes.Plm.Minosse
{
    public static partial class MinosseHelper
    {
        /// <summary>The process name of the running 3D robot simulator (its program file without the extension), the one
        /// MinosseRobotSimulation looks for among the running processes before starting a new one.</summary>
        public static string ProcessName => Path.GetFileNameWithoutExtension(MinosseRobotSimulation.robot3DProgramName);

        /// <summary>The project (contract) under which the checker logs the simulated part: the contract the simulation
        /// program is written with (MinosseRobotSimulation.GetFncFile).</summary>
        public const string LogFileProcessKeyword = "SP-FNC";

        /// <summary>The part under which the checker logs the simulated part: the mark the simulation program gives it.</summary>
        public const string LogFileSection = "PAR00001";
    }
}
