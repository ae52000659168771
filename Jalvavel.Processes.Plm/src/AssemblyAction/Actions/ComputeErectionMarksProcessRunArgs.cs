/*
 * Carries the inputs for computing erection marks: an assembly with its preview graphics, plus
 * positioning, limit and symbol settings that callers assign after construction.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Graphics;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public class ComputeErectionMarksProcessRunArgs
    {
        public Assembly Assembly { get; set; }

        public ProjectPreviewObject Graphics { get; set; }

        public double NorthPosition { get; set; }

        public ErectionMarkLocation MarkLocation { get; set; }

        public int MarkTargetValue { get; set; }

        public double MaxLengthToExtremity { get; set; }

        public double MaxAngleForColumn { get; set; }

        public ErectionMarkSymbol MarkSymbol { get; set; }

        /// <summary>
        /// Only Assembly and Graphics can be passed here, both defaulting to null; the numeric
        /// properties stay 0 and the enum properties keep their zero value until set.
        /// </summary>
        public ComputeErectionMarksProcessRunArgs(Assembly assembly = null, ProjectPreviewObject graphics = null)
        {
            Assembly = assembly;
            Graphics = graphics;
        }
    }
}
