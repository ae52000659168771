/*
 * Supplies the 2D variant of the cutting machine manager. It gives the base class the entity type
 * and tool class keys for its list queries, and it turns a machine id into a CutMachine wrapper.
 * Loading, caching and the MachineManager created on first use all live in the base class.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public class SolrozoCamCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {
        #region Constantes

        /// <summary>
        /// Entity type key for 2D machines. This is the only key that differs from the 3D manager,
        /// which shares the tool class key.
        /// </summary>
        private const string MACHINE_FAMILY_EQUIVALENCE_KEY = "_CUT_MACHINE_TYPE";
        private const string TOOL_CLASS_KEY = "_CUT_MACHINE_TOOLCLASS";

        #endregion //Constantes

        #region Propriétés

        public override string ToolClassKey
        {
            get { return TOOL_CLASS_KEY; }
        }

        public override string EntityTypeKey
        {
            get
            {
                return MACHINE_FAMILY_EQUIVALENCE_KEY;
            }
        }

        #endregion // Propriétés

        #region Constructeurs

        public SolrozoCamCuttingMachineManager()
            : base()
        {

        }

        public SolrozoCamCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
            : base(solrozoCamContext)
        {

        }

        #endregion // Constructeurs

        #region Méthodes

        /// <summary>
        /// Returns null when no context is set. Otherwise the context is converted with
        /// SolrozoCamHelper.ToContext, and the machine is loaded through the base's MachineManager
        /// and wrapped in CutMachine. GetCut3DMachine keeps the base's null result.
        /// </summary>
        public override ICutMachine GetCutMachine(long machineId)
        {
            if (SolrozoCamContext != null)
            {
                return new CutMachine(MachineManager.GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machineId));
            }
            return null;
        }

        #endregion // Méthodes
    }
}
