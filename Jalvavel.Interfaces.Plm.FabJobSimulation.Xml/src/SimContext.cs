/*
 * Holds the state of one simulation job in settable properties: the deserialized run result, the
 * main and workload projects, and the paths of the project and the related files.
 */
namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
    internal class SimContext
    {
        public Deserialization.SimulationRun SimRet { get; set; }

        public Processes.Plm.ProductionTree.Serialization.Project SimProject { get; set; }

        public Processes.Plm.ProductionTree.Serialization.Project SimWorkloadProject { get; set; }

        /// <summary>
        /// Each string property starts as an empty string rather than null, until a caller assigns
        /// it.
        /// </summary>
        public string SimProjectPath { get; set; } = string.Empty;

        public string SimFile { get; set; } = string.Empty;

        public string SimRespFile { get; set; } = string.Empty;

        public string SimWorkloadFile { get; set; } = string.Empty;

        public string RunArgsFile { get; set; } = string.Empty;

        public string RunArgsFile2 { get; set; } = string.Empty;

        internal SimContext()
        {
        }

        /// <summary>
        /// Sets only the project path and project; the run result and workload project stay null
        /// and the file names stay empty.
        /// </summary>
        internal SimContext(string path, Processes.Plm.ProductionTree.Serialization.Project proj)
        {
            SimProjectPath = path;
            SimProject = proj;
        }
    }
}
