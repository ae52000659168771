/*
 * Specialises the base cutting machine manager for 3D cutting machines. It supplies the 3D machine
 * type key and the tool class key, which the base class uses for its cached machine list, its name
 * lookup and its tool class query. It also overrides the id lookup to return a 3D machine.
 * GetCutMachine by id is not overridden, so on this manager it returns the base class's null.
 */
#region Usings

using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;

#endregion

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Cut3DMachineManager Manager
    /// </summary>
    public class SolrozoCam3DCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {
        #region Contants

        private const string Cut3DMachineTypeSolrozoCamKey = "_CUT3D_MACHINE_TYPE";
        private const string CutMachineToolClassSolrozoCamKey = "_CUT_MACHINE_TOOLCLASS";

        #endregion

        #region Get entity keys

        public override string ToolClassKey => CutMachineToolClassSolrozoCamKey;
        public override string EntityTypeKey => Cut3DMachineTypeSolrozoCamKey;

        #endregion

        #region Constructeur

        public SolrozoCam3DCuttingMachineManager()
            : base()
        {
        }

        /// <summary>
        /// Nouvelle instance sur le gestionnaire de machines au trait
        /// </summary>
        /// <param name="solrozoCamContext"></param>
        public SolrozoCam3DCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
            : base(solrozoCamContext)
        {
        }

        #endregion

        #region Get entity

        public override ICut3DMachine GetCut3DMachine(long machineId)
        {
            // Without a context this returns null and does not touch MachineManager; otherwise the
            // context is converted and the machine manager's result is wrapped in a CutMachine3D.
            return SolrozoCamContext == null ? null : new CutMachine3D(MachineManager.GetCut3DMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machineId));
        }

        #endregion
    }
}
