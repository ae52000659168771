/*
 * Supplies the 3D variant of the cutting machine manager. It overrides the two keys the base class
 * uses for its entity list queries, and it turns a machine id into a CutMachine3D. Loading and
 * caching the machine list stay in the base class, which also creates the MachineManager used here
 * on first access.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public class SolrozoCam3DCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {
        #region Constantes

        /// <summary>
        /// The base uses this entity type key to list 3D machines, and also as the field matched
        /// against machineId when it lists tool classes. The tool class key below has the same
        /// value as in the 2D manager.
        /// </summary>
        private const string MACHINE_FAMILY_EQUIVALENCE_KEY = "_CUT3D_MACHINE_TYPE";
        private const string TOOL_CLASS_KEY = "_CUT_MACHINE_TOOLCLASS";

        #endregion //Constantes

        #region Propriétés

        public override string ToolClassKey
        {
            get { return SolrozoCam3DCuttingMachineManager.TOOL_CLASS_KEY; }
        }

        public override string EntityTypeKey
        {
            get
            {
                return SolrozoCam3DCuttingMachineManager.MACHINE_FAMILY_EQUIVALENCE_KEY;
            }
        }

        #endregion // Propriétés

        #region Constructeurs

        public SolrozoCam3DCuttingMachineManager()
            : base()
        {

        }

        public SolrozoCam3DCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
            : base(solrozoCamContext)
        {

        }

        #endregion // Constructeurs

        #region Méthodes

        /// <summary>
        /// Returns null when no context is set. Otherwise it converts the context with
        /// SolrozoCamHelper.ToContext and wraps the machine loaded by the base's MachineManager.
        /// GetCutMachine(long) is not overridden here, so it still returns null for this class.
        /// </summary>
        public override ICut3DMachine GetCut3DMachine(long machineId)
        {
            if (SolrozoCamContext != null)
            {
                return new CutMachine3D(MachineManager.GetCut3DMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machineId));
            }
            return null;
        }

        #endregion // Méthodes
    }
}
