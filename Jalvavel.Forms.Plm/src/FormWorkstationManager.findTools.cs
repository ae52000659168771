/*
 * Queries the current workstation's machine and shows the result in the form's connection text
 * box, and handles finished background jobs that return a machine configuration or tool lists.
 * findTools picks the client by machine kind: an HmiHelper status request for Rensaren or XBlade
 * CNC stations, or otherwise a MelbevanApi instance built from the station's IP address.
 * GetMachineConfig stores the machine type and a JSON copy of the configuration in the workstation
 * row. GetTools merges converted tool, plasma and oxy rows before passing them to FillTable, and
 * OpenActcutEditor shows a modal tool comparison form and reports whether it was saved.
 */
using Jalvavel.Forms.Plm.Actcut;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsHoleParamset;
using Jalvavel.Fnc.Tools;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using Jalvavel.Hmi.Processes;
using Jalvavel.Logic.Services.Melbevan;
using MachineType = ValvoNia.Base.Enums.MachineType;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Gestionnaire de formulaires
    /// </summary>
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        #region Methods

        /// <summary>
        /// Any exception thrown here, including one from a connection attempt, is caught by the
        /// empty catch, so the text box and buttons then keep their previous state.
        /// </summary>
        private void findTools()
        {
            try
            {
                // Both branches set this one flag, and the shared block at the end reads it to
                // show the failure text, re-enable Refresh and disable Dump Memory.
                bool connexionError = false;

                if (m_currentWorkstation.IsRensarenOrXBladeCnc)
                {
                    using (HmiHelper hmiHelper = new HmiHelper(m_currentWorkstation.WsRow.WS_IP_ADDRESS.ToString(), null, null, null, default(HmiServiceLifecycleStage)))
                    {
                        var ms = hmiHelper.GetMachineStatus();
                        // An empty or missing Rensaren version counts as a connection failure, even
                        // when a status object came back.
                        if (string.IsNullOrWhiteSpace(ms?.RensarenVersion))
                        {
                            connexionError = true;
                        }
                        else
                        {
#pragma warning disable CS0618 // Le type ou le membre est obsolète
                            InvokeMethod(() =>
#pragma warning restore CS0618 // Le type ou le membre est obsolète
                            {
                                // ms cannot be null at this point, because its Rensaren version
                                // passed the whitespace check above.
                                Form.tbConnexion.Text = "Rensaren : " + ms?.RensarenVersion + " - PlaCut :" + ms?.XBladeCncVersion + " - PlaEye :" + ms?.XBladeCPSVersion;
                            });
                        }
                    }
                }
                else
                {
                    string tang = null;
                    string tipo = null;

                    // GetInstance returning null is the only failure this branch detects; a null
                    // result from ReadTang or ReadTipo still counts as connected and concatenates
                    // as an empty string.
                    using (MelbevanApi melbevan = MelbevanApi.GetInstance(m_currentWorkstation.WsRow.WS_IP_ADDRESS.ToString(), 8500, 2))
                    {
                        if (melbevan is not null)
                        {
                            tang = melbevan.ReadTang();
                            tipo = melbevan.ReadTipo();
                        }
                        else
                        {
                            connexionError = true;
                        }
                    }

                    // The text box is set after the using block has disposed the client, from the
                    // values already copied into tang and tipo.
                    if (!connexionError)
                    {
#pragma warning disable CS0618 // Le type ou le membre est obsolète
                        InvokeMethod(() =>
#pragma warning restore CS0618 // Le type ou le membre est obsolète
                        {
                            Form.tbConnexion.Text = "Tang : " + tang + " - Tipo : " + tipo;
                        });
                    }
                }

                if (connexionError)
                {
#pragma warning disable CS0618 // Le type ou le membre est obsolète
                    InvokeMethod(() =>
#pragma warning restore CS0618 // Le type ou le membre est obsolète
                    {
                        Form.tbConnexion.Text = "Connexion  failed";
                        Form.btnRefresh.Enabled = true;
                        Form.btnDumpMemory.Enabled = false;
                    });
                }
            }
            catch
            {
            }
        }

        private void GetMachineConfig(Object sender, RunWorkerCompletedEventArgs result)
        {
            // A result of another type, or a configuration not read from the machine, leaves the
            // workstation row and parameters untouched.
            if (result.Result is GetMachineConfigProcessResult getConfig)
            {
                if (getConfig.FromMachine)
                {
                    decimal? fixedWire = getConfig.MachineConfiguration.Machine.FixedWire;
                    if (fixedWire.HasValue)
                    {
                        // FixedWire values 0 and 2 map to Rensaren and any other value maps to
                        // XblaCNC. When FixedWire is null, the stored type is left unchanged.
                        MachineType machineType = fixedWire.Value == 0 || fixedWire.Value == 2 ? MachineType.Rensaren : MachineType.XblaCNC;

                        SetParam(PLMMACHINE_Table.MACH_TYPE, (int)machineType);
                    }

                    // Comparing with true makes a null configuration or a null element list count
                    // as empty, so the import runs only when at least one local handling element
                    // exists.
                    if (getConfig.HandlingConfiguration?.LocalHandlingElements?.Any() == true)
                    {
                        ImportRmtConfig(getConfig.HandlingConfiguration);
                    }

                    var serializeObject = JsonConvert.SerializeObject(getConfig.MachineConfiguration);
                    // The JSON is encoded as UTF-16 by Encoding.Unicode, so anything reading
                    // WS_TELSAZO must decode it with the same encoding.
                    m_currentWorkstation.WsRow.WS_TELSAZO = System.Text.Encoding.Unicode.GetBytes(serializeObject);
                    m_currentWorkstation.WsRow.WS_CN_SERIAL = getConfig.MachineConfiguration.SerialNumber;
                }
            }
        }

        private void GetTools(Object sender, RunWorkerCompletedEventArgs result, bool allowWsCutParams)
        {
            // Rows are appended in a fixed order: tools first, then plasma, then oxy, and
            // FillTable receives them in that order.
            if (result.Result is GetToolsProcessResult res)
            {
                // Rows that fail conversion (null) are dropped. If ToolsDescriptions is null,
                // allTools starts as null.
                var allTools = res.ToolsDescriptions?.Select(t => Hmi.FncConvertion.Tools.Hmi2FncTool(t, res.PunchTable, res.DrillTable)).Where(ffr => ffr != null).ToList();

                // Plasma and oxy rows are cast to FncToolFileRow so they can share one list with
                // the converted tool rows.
                var ftPlasmaTools = res.PlasmaTable?.Select(r => (FncToolFileRow)Hmi.FncConvertion.Tools.Hmi2FncPlasma(r)).ToList();
                if (ftPlasmaTools != null && ftPlasmaTools.Count > 0)
                {
                    (allTools ??= new List<FncToolFileRow>()).AddRange(ftPlasmaTools);
                }

                var ftOxyTools = res.OxyTable?.Select(r => (FncToolFileRow)Hmi.FncConvertion.Tools.Hmi2FncOxy(r)).ToList();
                if (ftOxyTools != null && ftOxyTools.Count > 0)
                {
                    (allTools ??= new List<FncToolFileRow>()).AddRange(ftOxyTools);
                }

                // TotalToolCount is passed alongside the list and is not computed from it.
                FillTable(allTools, allowWsCutParams, res.TotalToolCount);
            }
        }

        private bool OpenActcutEditor(WorkstationViewRow workstationViewRow, WsHoleParamset_Table wsHoleParamsetTable)
        {
            bool retour = false;

            FormActcutCompareToolsManager formActcutCompareToolsManager = new FormActcutCompareToolsManager(workstationViewRow, wsHoleParamsetTable);
            // The tools menu is turned off before the form is shown modally.
            formActcutCompareToolsManager.SetUseToolsMenu(false);
            OpenModalManagedForm(formActcutCompareToolsManager, false);
            // A save made while the hole paramset tab is selected still returns false, so the
            // caller reacts only to saves made from other tabs.
            if (formActcutCompareToolsManager.Saved && Form.tsGeneral.SelectedTab != Form.tiWsHoleParamset)
            {
                retour = true;
            }

            return retour;
        }

        #endregion Methods
    }
}
