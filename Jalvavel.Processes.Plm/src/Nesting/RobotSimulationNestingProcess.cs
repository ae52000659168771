/*
 * Runs a bar-mode robot simulation for one optimize-cutting row. OnRun loads all workstations and
 * picks the workstation id from WS_ID, or from WS_ID_SEC when that is set. It reads that
 * workstation's TypSim and EPP parameters and builds a MinosseRobotSimulation from them. It
 * disposes the simulation after StartRobotSimulation, even when that call throws.
 */
using Data = NormeLin;
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Nesting
{
    public class RobotSimulationNestingProcess : Jalvavel.Processes.ApplicationProcess<NormeLin.Plm.OptimizeCuttingView.OptimizeCutting, object>
    {
        #region override methods
        public override string Name => "RobotSimulationNesting";
        public override string Text => "Robot Simulation Nesting";

        public RobotSimulationNestingProcess()
        {

        }

        protected override void OnRun(RunParam<NormeLin.Plm.OptimizeCuttingView.OptimizeCutting, object> param)
        {
            Data.Plm.Ws.Ws_Factory.GetAll(null);

            NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting = null;
            Int32 newWs_Id = 0;

            optimizeCutting = param.Args as NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;
            // WS_ID falls back to 0 when it does not convert. When WS_ID_SEC is set, it replaces
            // that id, and the row is swapped for its trim-cut sub-bar, so both the parameters and
            // the simulation use the secondary workstation.
            newWs_Id = ((NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewRow)optimizeCutting).WS_ID.ToInt32(0);

            if (optimizeCutting.WS_ID_SEC.IsNullOrDbNull() == false)
            {
                newWs_Id = ((NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewRow)optimizeCutting).WS_ID_SEC.ToInt32();
                optimizeCutting = optimizeCutting.GetOptimizeCuttingTrimCutSubBar();
            }
            // Both values come from the workstation parameter table of the row's view table for
            // newWs_Id. EPP is parsed into MachineType, falling back to default(MachineType).
            var TypSim = ((NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewRow)optimizeCutting).OptimizeCuttingViewTable.WsParamTable.
                GetParameterValue(newWs_Id, "TypSim", NormeLin.Plm.WSPARAM.WsParamType.String).ToString();
            var SimType = ((NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewRow)optimizeCutting).OptimizeCuttingViewTable.WsParamTable.
                GetParameterValue(newWs_Id, PlmParameters.PRM_WSPARAM_EPP, NormeLin.Plm.WSPARAM.WsParamType.String);

            Jalvavel.Processes.Plm.Minosse.MinosseRobotSimulation robotSimulationProcess = new Jalvavel.Processes.Plm.Minosse.MinosseRobotSimulation(
                TypSim,
                ValvoNia.Base.Variables.LocalSettings.GlobalOptions.SimulationRobot3DFolder,
                SimType.ToEnumType<MachineType>(default(MachineType)),
                null,
                Processes.Plm.Minosse.SimulationMode.Bar
               );

            // Disposal is in finally so the simulation object is released whether or not the
            // simulation throws.
            try
            {
                robotSimulationProcess.StartRobotSimulation(optimizeCutting);
            }
            finally
            {
                if (robotSimulationProcess != null)
                    ((IDisposable)robotSimulationProcess).Dispose();
            }
        }
        #endregion
    }
}
