/*
 * Answers queries about tools, technology parameters, styles, trap doors and machines by passing
 * them to the DorviLia remoting object. Most queries first set the remote current machine from the
 * current SolrozoCam technology. They then pass the remoting context and that machine to the
 * remote RscEditor or Part service, so each answer follows whichever technology is current at call
 * time. Trap doors come from the user parameters first and fall back to the machine definition
 * only when those are not usable.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.DorviLia.Loader;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Design.Serialization;

namespace Jalvavel.Solrozo.DorviLia
{
    partial class RscEditor : RscEditorApplication
    {
        private DorviLiaRemoting _dorviLiaRem;

        /// <summary>
        /// Resolved lazily and cached; a null from DorviLiaBase is looked up again on the next
        /// access.
        /// </summary>
        private DorviLiaRemoting DorviLiaRem { get { if (_dorviLiaRem == null) _dorviLiaRem = DorviLiaBase.DorviLiaRemoting; return _dorviLiaRem; } }

        public override string ExeName
        {
            get
            {
                return "RSC_Editor.exe";
            }
        }

        public override ActcutVersion Version
        {
            get
            {
                return ActcutVersion.SolrozoCam;
            }
        }

        public override GenericToolList GetToolList(params ToolType[] toolTypes)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Get tools from DorviLia RscEditor...", "", "");
            // Sets the remote current machine before the call so that the tool list matches the
            // current technology.
            DorviLiaRem.SetCurrentMachine(SolrozoHelper.CurrentSolrozoCamTechnology);
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "DorviLia technology is null, call SetCurrentMachine...", "", "");
            return DorviLiaRem.RscEditor.GetToolList(DorviLiaRem.Context, DorviLiaRem.CurrentMachine, toolTypes);
        }

        public override GenericTechnoParamsList GetTechnoParametersList()
        {
            // Parameter queries set the machine first because the remote call reads the parameters
            // of CurrentMachine.
            DorviLiaRem.SetCurrentMachine(SolrozoHelper.CurrentSolrozoCamTechnology);
            return DorviLiaRem.RscEditor.GetTechnoParametersList(DorviLiaRem.Context, DorviLiaRem.CurrentMachine);
        }

        public override string GetUserParameter(string parameterKey)
        {
            DorviLiaRem.SetCurrentMachine(SolrozoHelper.CurrentSolrozoCamTechnology);
            return DorviLiaRem.RscEditor.GetUserParameter(DorviLiaRem.Context, DorviLiaRem.CurrentMachine, parameterKey);
        }

        public override string GetParameter(string parameterKey)
        {
            DorviLiaRem.SetCurrentMachine(SolrozoHelper.CurrentSolrozoCamTechnology);
            return DorviLiaRem.RscEditor.GetParameter(DorviLiaRem.Context, DorviLiaRem.CurrentMachine, parameterKey);
        }

        public override TechnoStyleList GetTechnoStyleList()
        {
            DorviLiaRem.SetCurrentMachine(SolrozoHelper.CurrentSolrozoCamTechnology);
            return DorviLiaRem.RscEditor.GetTechnoStyleList(DorviLiaRem.Context, DorviLiaRem.CurrentMachine);
        }

        public override Dictionary<string, List<RemoteTool>> GetDprToolsCount(params string[] partGuidList)
        {
            Dictionary<string, List<RemoteTool>> dprToolDictionary = null;
            // A null or empty GUID list returns null without contacting the remote side; otherwise
            // the tools come from the Part service rather than the RscEditor service.
            if (partGuidList != null && partGuidList.Length > 0)
            {
                DorviLiaRem.SetCurrentMachine(SolrozoHelper.CurrentSolrozoCamTechnology);
                dprToolDictionary = DorviLiaRem.Part.GetToolList(DorviLiaRem.Context, DorviLiaRem.CurrentMachine, partGuidList);
            }
            return dprToolDictionary;
        }

        public override TrapDoor GetEvacuationTrapDoor()
        {
            TrapDoor trapDoor = null;
            try
            {
                // A trap door built from the MIN_TRAP and MAX_TRAP user parameters takes
                // precedence; the machine's own trap door is fetched only when both of those do
                // not parse.
                trapDoor = this.GetPPCTrapDoor();
                if (trapDoor == null)
                {
                    DorviLiaRem.SetCurrentMachine(SolrozoHelper.CurrentSolrozoCamTechnology);
                    trapDoor = DorviLiaRem.RscEditor.GetMachineTrapDoor(DorviLiaRem.Context, DorviLiaRem.CurrentMachine);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return trapDoor;
        }

        public override List<string> GetCutMachineList(bool forceReload)
        {
            List<string> technoList = new List<string>();

            // 2D machine names are added in upper case with no duplicate check, and 3D names are
            // added only when not already present, so 2D 'laser1' with 3D 'Laser1' and 'tube'
            // gives LASER1, TUBE.
            foreach (var item in DorviLiaRem.CuttingMachineList)
            {
                string machineName = item.Name.ToUpper();
                technoList.Add(machineName);
            }

            foreach (var item in DorviLiaRem.CuttingMachine3DList)
            {
                string machineName = item.Name.ToUpper();
                if (!technoList.Contains(machineName))
                    technoList.Add(machineName);
            }
            return technoList;
        }

        public override bool IsSlaveToolPresent(string parentIdentString, params ToolType[] toolTypes)
        {
            DorviLiaRem.SetCurrentMachine(SolrozoHelper.CurrentSolrozoCamTechnology);
            return DorviLiaRem.RscEditor.IsSlaveToolPresent(DorviLiaRem.Context, DorviLiaRem.CurrentMachine, parentIdentString, toolTypes);
        }

        public override bool CheckMachineConfiguration(bool fixValue)
        {
            DorviLiaRem.SetCurrentMachine(SolrozoHelper.CurrentSolrozoCamTechnology);
            return DorviLiaRem.RscEditor.CheckMachineConfiguration(DorviLiaRem.Context, DorviLiaRem.CurrentMachine, fixValue);
        }

        public override bool CheckMachineUserParamConfiguration(bool fixValue, string paramFile)
        {
            DorviLiaRem.SetCurrentMachine(SolrozoHelper.CurrentSolrozoCamTechnology);
            return DorviLiaRem.RscEditor.CheckMachineUserParamConfiguration(DorviLiaRem.Context, DorviLiaRem.CurrentMachine, fixValue, paramFile);
        }

        protected TrapDoor GetPPCTrapDoor()
        {
            var start = -1;
            var end = -1;

            // Both values must parse as integers, and MAX_TRAP is not read when MIN_TRAP fails;
            // each lookup goes through GetUserParameter, which sets the current machine again.
            // With MIN_TRAP 300 and MAX_TRAP 1200, the trap door gets MinLength 300 and Length
            // 1200.
            if (int.TryParse(GetUserParameter("MIN_TRAP"), out start) && int.TryParse(GetUserParameter("MAX_TRAP"), out end))
            {
                return new TrapDoor
                {
                    Key = "PPC_TRP",
                    Length = end,
                    Name = "ppctrp",
                    Number = 11,
                    Position = 1,
                    Width = 2500,
                    MinLength = start
                };
            }
            // Null tells GetEvacuationTrapDoor to ask the machine definition instead.
            return null;
        }

    }
}
