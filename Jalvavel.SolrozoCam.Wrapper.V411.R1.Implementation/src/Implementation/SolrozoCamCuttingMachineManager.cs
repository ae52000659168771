/*
 * Manages standard cutting machines. It supplies the machine type key, the tool class key and,
 * unlike the 3D manager, the 3D machine type key, so both machine lists in the base class can load
 * here. It overrides the id lookup to return a CutMachine.
 */
#region Usings

using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;

#endregion

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// CuttingMachine Manager
    /// </summary>
    public class SolrozoCamCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {
        #region Contants

        private const string CutMachineTypeSolrozoCamKey = "_CUT_MACHINE_TYPE";
        private const string CutMachineToolClassSolrozoCamKey = "_CUT_MACHINE_TOOLCLASS";
        private const string Cut3DMachineTypeSolrozoCamKey = "_CUT3D_MACHINE_TYPE";

        #endregion

        #region Get entity keys

        public override string ToolClassKey => CutMachineToolClassSolrozoCamKey;
        public override string EntityTypeKey => CutMachineTypeSolrozoCamKey;
        /// <summary>
        /// This override lets CuttingMachine3DList on this manager query 3D machines even though
        /// the id lookup here only handles standard ones.
        /// </summary>
        public override string EntityType3DKey => Cut3DMachineTypeSolrozoCamKey;

        #endregion

        #region Constructeur

        public SolrozoCamCuttingMachineManager()
            : base()
        {
        }

        /// <summary>
        /// Nouvelle instance sur le gestionnaire de machines au trait
        /// </summary>
        /// <param name="solrozoCamContext"></param>
        public SolrozoCamCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
            : base(solrozoCamContext)
        {
        }

        #endregion

        #region Get entity

        public override ICutMachine GetCutMachine(long machineId)
        {
            // Without a context this returns null; otherwise the machine manager result for
            // machineId is wrapped in a CutMachine.
            return SolrozoCamContext == null ? null : new CutMachine(MachineManager.GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machineId));
        }

        #endregion
    }
}
