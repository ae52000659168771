using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Cut Machine
    /// </summary>
    internal class CutMachine : InterfaceSolrozoCam.ICutMachine
    {
        /// <summary>
        /// Property
        /// </summary>
        private Actcut.ResourceManager.ICutMachine cutMachine;

        /// <summary>
        /// Get  Internal Cut Machine
        /// </summary>
        public object InternalCutMachine => cutMachine;

        /// <summary>
        /// Create Cut Machine
        /// </summary>
        /// <param name="cutMachine">Solrozo Component</param>
        public CutMachine(Actcut.ResourceManager.ICutMachine cutMachine)
        {
            // Kept as given, possibly null; InternalCutMachine hands back this same instance as
            // object so the interface stays free of Actcut types.
            this.cutMachine = cutMachine;
        }
    }

    /// <summary>
    /// Cut 3D Machine
    /// </summary>
    internal class CutMachine3D : InterfaceSolrozoCam.ICut3DMachine
    {
        /// <summary>
        /// Property
        /// </summary>
        private Actcut.ResourceManager.ICut3DMachine cutMachine;

        /// <summary>
        /// Get Internal Cut 3d Machine
        /// </summary>
        public object InternalCutMachine => cutMachine;

        /// <summary>
        /// Create Cut Machine
        /// </summary>
        /// <param name="cutMachine">Solrozo Component</param>
        public CutMachine3D(Actcut.ResourceManager.ICut3DMachine cutMachine)
        {
            // Same pattern as CutMachine, for the 3D machine type; the two wrappers are separate
            // because the underlying Actcut interfaces differ.
            this.cutMachine = cutMachine;
        }
    }
}
