/*
 * Pulls a workstation's setup from a remote machine and from tool files into the workstation
 * manager's tables. ImportParam reads the machine's handling configuration at the address typed in
 * the form, and its completion handler passes the result to ImportRmtConfig, which rebuilds the
 * bench table. ImportParam then fetches feasibility binaries, tools and a fixed set of
 * task-strategy parameters. ChooseFnc parses a user-chosen tool file, keeps only the rows this
 * workstation type and cutting technology accept, and hands them to ImportProgram. All of it works
 * on shared state: the current workstation, the workstation types and the parameter, bench and
 * material tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsBench;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsParamParamset;
using NormeLin.Plm.WsParamView;
using Jalvavel.Fnc.Enums;
using Jalvavel.Fnc.Tools;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using Jalvavel.Hmi.Gateway.Api.Model;
using Jalvavel.Hmi.Gateway.Model;
using Jalvavel.Hmi.Processes;
using Jalvavel.Processes.Plm.Fnc;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        #region Private Methods
        /// <summary>
        /// Replaces every bench row with one row per local handling element, keyed by the element's
        /// name. WSB_PMIN and WSB_WID take the minimum and maximum position limits and WSB_LEN
        /// takes the pieces' maximum length. A null configuration throws before any existing row is
        /// deleted.
        /// </summary>
        private void ImportRmtConfig(PlantHandlingConfiguration plantConfig)
        {
            if (plantConfig == null)
                throw new ArgumentNullException(nameof(plantConfig));

            // The delete is only issued when there are rows, so an empty table is left untouched.
            if (m_wsBenchTable.Count > 0)
                m_wsBenchTable.Delete(false);

            foreach (KeyValuePair<string, HandlingElementConfiguration> current in plantConfig.LocalHandlingElements)
            {
                WsBench_Row rowBench = new WsBench_Row(m_wsBenchTable.GetTable());
                rowBench.WSB_PMIN = current.Value.PositionLimits.Min;
                rowBench.WSB_COD = current.Value.IndHdl;
                rowBench.WSB_LIB = current.Key;
                rowBench.WSB_WID = current.Value.PositionLimits.Max;
                rowBench.WSB_LEN = current.Value.Pieces.MaxLength;
                float[] arms = current.Value.Arms;
                // The flag and num steps below give the same result as arms != null && arms.Any():
                // a null or empty Arms array leaves WSB_POS_ROLLS unset.
                bool? flag = ((arms != null) ? new bool?(arms.Any<float>()) : null);
                bool valueOrDefault;
                int num;
                if (flag.HasValue)
                {
                    valueOrDefault = flag.GetValueOrDefault();
                    num = (valueOrDefault ? 1 : 0);
                }
                else
                    num = 0;
                if (num != 0)
                    rowBench.WSB_POS_ROLLS = string.Join(@";", current.Value.Arms);
                rowBench.WSB_TYP = 3;
                m_wsBenchTable.NewRow(rowBench);
            }
        }
        /// <summary>
        /// Lets the user pick a tool file, then filters its rows in two passes. Rows that survive
        /// both passes go to ImportProgram. If none survive, a warning is shown and nothing is
        /// imported.
        /// </summary>
        private void ChooseFnc()
        {
            if (Form.ofdFncFile.ShowDialog() != DialogResult.OK)
                return;
            FncToolFile fncToolFile = new FncToolFile(Form.ofdFncFile.FileName);
            fncToolFile.Parse();
            WorkstationType workstationType = m_workstationTypes[m_currentWorkstation.WS_TYP.ToInt32(0)];
            WsParamView_Row rowCuttingTechnoValue = m_wsParamViewTable.FindByNam(@"_INTERNAL_WsParamEN_CuttingTechnology");
            // A missing cutting-technology parameter counts as Undefined, which the filter below
            // treats as accepting every oxy row.
            WksCuttingTechno wsCuttingTechno = (rowCuttingTechnoValue != null) ? (WksCuttingTechno)rowCuttingTechnoValue.Val.ToInt32(0) : WksCuttingTechno.Undefined;

            List<FncToolFileRow> allRows = new List<FncToolFileRow>();
            if (fncToolFile.Rows != null && fncToolFile.Rows.Count > 0)
            {
                // Built lazily on the first plasma row that reaches the material check, then
                // reused for the rest of the file.
                List<FncMaterialCode> materialCodes = null;
                for (int i = 0; i < fncToolFile.Rows.Count; i++)
                {
                    var row = fncToolFile.Rows[i];

                    // Punch/drill rows are always kept and any other non-oxy row is dropped, so
                    // the technology rules below only ever see FncToolFileRowOxy rows.
                    if (!(row is FncToolFileRowOxy))
                    {
                        if (row is FncToolFileRowPunchDrill)
                            allRows.Add(row);
                        continue;
                    }

                    // Despite its name, a true value here means the row is kept, subject to the
                    // plasma material checks further down.
                    bool shouldByPass = false;

                    if (workstationType.Type == WsType.Friction || workstationType.Type == WsType.Laser || workstationType.Type == WsType.Plaser)
                    {
                        // For example, technology Laser keeps non-plasma oxy rows and drops plasma
                        // rows, and technology Plasma keeps plasma rows only. Oxycutting or
                        // Undefined keep every oxy row.
                        shouldByPass = wsCuttingTechno == WksCuttingTechno.Undefined
                        || wsCuttingTechno == WksCuttingTechno.Oxycutting
                        || (!(row is FncToolFileRowPlasma) && (wsCuttingTechno == WksCuttingTechno.Laser))
                        || ((row is FncToolFileRowPlasma) && (wsCuttingTechno == WksCuttingTechno.Plasma));
                    }
                    else if (workstationType.Type == WsType.Plasma)
                    {
                        // On a plasma workstation, plasma rows are dropped. Other oxy rows are
                        // kept only when their kerf is under 0.1, so a kerf of 0.05 is kept and
                        // 0.2 is dropped.
                        if (!(row is FncToolFileRowPlasma))
                            shouldByPass = ((row as FncToolFileRowOxy).Kerf.ToDouble(0) < 0.1);
                    }
                    else
                    {
                        // Every other workstation type keeps all oxy rows.
                        shouldByPass = true;
                    }
                    if (!shouldByPass)
                        continue;
                    var rowSimple = row as FncToolFileRowPlasma;

                    if (rowSimple != null)
                    {
                        if (materialCodes == null)
                        {
                            if (m_materialTypTable != null && m_materialTypTable.Count > 0)
                            {
                                // Takes the distinct material code types declared in the material
                                // type table and collects the FNC material codes for each of them.
                                var matTypes = m_materialTypTable.Where(matTyp => !matTyp.MAT_TYP_COD_TYP.IsNullOrDbNull()).Select(matTyp => matTyp.MAT_TYP_COD_TYP.ToEnumType<MaterialCodeType>(MaterialCodeType.Nothing)).Distinct().ToList();
                                if (matTypes.Any())
                                {
                                    materialCodes = new List<FncMaterialCode>();
                                    foreach (var matType in matTypes)
                                        materialCodes.AddRange(FncFileHelper.GetMaterialCodesByMaterialType(matType));
                                }
                            }

                            // Falls back to the default material codes when the table is missing,
                            // empty or declares no type.
                            if (materialCodes == null)
                                materialCodes = new List<FncMaterialCode>(FncFileHelper.GetDefaultMaterialCode());
                        }

                        // A plasma row with a non-zero Mk is skipped. A null Mk or a zero Mk
                        // passes.
                        if (rowSimple.Mk != DBNull.Value && (int)rowSimple.Mk != 0)
                            continue;
                        // A plasma row whose Cm is set must map to one of the collected material
                        // codes. A row with a null Cm is kept.
                        if (rowSimple.Cm != DBNull.Value)
                            if (!materialCodes.Contains(rowSimple.Cm.ToEnumType<FncMaterialCode>(FncMaterialCode.Undefined)))
                                continue;
                    }
                    allRows.Add(row);
                }
            }

            bool hasDeviceRows = false;
            if (allRows.Count > 0)
            {
                // Second pass: on a workstation that is not a cutting workstation, every oxy row
                // is removed, which leaves only punch/drill rows. On a cutting workstation,
                // nothing is removed, and the first oxy row found sets hasDeviceRows and ends the
                // scan.
                var allWSCanHandle = IsCuttingWorkstation(m_currentWorkstation.GetWorkstationType());
                List<FncToolFileRow> forDevices = new List<FncToolFileRow>();
                foreach (var row in allRows)
                {
                    if (!(row is FncToolFileRowOxy))
                        continue;
                    if ((!allWSCanHandle))
                        forDevices.Add(row);
                    else
                    {
                        hasDeviceRows = true;
                        break;
                    }
                }

                if (forDevices.Count > 0)
                {
                    foreach (var row in forDevices)
                        allRows.Remove(row);
                }
            }

            if (allRows.Count > 0)
            {
                // The third argument is the row count of the whole parsed file, not of the
                // filtered list.
                this.ImportProgram(allRows, hasDeviceRows, fncToolFile.Rows.Count);
            }
            else
            {
                MessageBox.Show(Traduction.TradWord("Cette table ne contient pas d'outils pour cette station"), Traduction.TradWord("Remarque"), SP_Message_Image.Warning, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Sets the value of a workstation parameter found by name. Nothing changes when no
        /// parameter has that name.
        /// </summary>
        private void SetParam(string name, object value)
        {
            var row = m_wsParamViewTable.FindByNam(name);
            if (row != null)
                row.Val = value;
        }
        /// <summary>
        /// Runs four imports in order against the address in the form: handling configuration,
        /// feasibility binaries, tools, then HMI task parameters. Only a missing machine
        /// configuration stops the sequence. Failures in the later steps show a message and let the
        /// remaining steps run.
        /// </summary>
        private void ImportParam()
        {
            bool allowWsCutParams = IsCuttingWorkstation(m_currentWorkstation.GetWorkstationType());

            var ipRmt = new GetMachineConfigProcessParams
            {
                Ip = Form.ipAddressInput.Value,
                PreviousConfig = string.Empty
            };

            try
            {
                using (GetMachineConfigProcess machineConfigProcess = new GetMachineConfigProcess())
                using (BackGroundWorkerForm formGenAffaire = new FormProcess(machineConfigProcess))
                {
                    // The bench table is rebuilt only when the worker completes. The result is
                    // cast with as, so a result of any other type reaches ImportRmtConfig as null.
                    formGenAffaire.RunWorkerCompleted += (s, e) =>
                    {
                        var handlingConfig = e.Result as PlantHandlingConfiguration;
                        this.ImportRmtConfig(handlingConfig);
                    };
                    formGenAffaire.RunWorkerAsync(ipRmt);
                }
            }
            catch (NoMachineConfigAvailableException rmtNoPlantAvailable)
            {
                MessageBox.Show(Traduction.TradWord("Aucune configuration rmt à cette adresse IP:"), Traduction.TradWord("Erreur"), SP_Message_Image.Warning, MessageBoxButtons.OK);
                // Returning here skips the feasibility, tools and HMI parameter steps.
                return;
            }

            #region Feasibility

            const string feasibilityBinariesDestionationFolderParamName = "_INTERNAL_WsParamEN_FeasibilityBinariesDestinationFolder";
            // SingleOrDefault yields null when the parameter is absent and throws if more than one
            // parameter has this name. A blank or missing folder skips the feasibility download.
            var feasibilityBinariesParam = WSPARAM_Factory.GetParamNam(feasibilityBinariesDestionationFolderParamName).SingleOrDefault();
            var destinationFolder = feasibilityBinariesParam?.WPM_C?.ToString();
            if (!string.IsNullOrWhiteSpace(destinationFolder))
            {
                var ipFeasibility = new GetFeasibilityBinariesProcessParams
                {
                    Ip = Form.ipAddressInput.Value,
                    DestinationFolder = destinationFolder
                };
                try
                {
                    using (GetFeasibilityBinariesProcess feasibilityProcess = new GetFeasibilityBinariesProcess())
                    using (BackGroundWorkerForm formGenAffaire = new FormProcess(feasibilityProcess))
                    {
                        formGenAffaire.RunWorkerCompleted += (s, result) =>
                        {
                            // No need to do anything
                        };
                        formGenAffaire.RunWorkerAsync(ipFeasibility);
                    }
                }
                catch (Exception)
                {   // Never fail
                    // Any exception from this step is caught, so the tools and HMI steps still run
                    // afterwards.
                    MessageBox.Show(Traduction.TradWord("Erreur lors de la copie des fichiers de faisabilité."), Traduction.TradWord("Erreur"), SP_Message_Image.Warning, MessageBoxButtons.OK);
                }
            }

            #endregion

            var processToolsParams = new GetToolsProcessParams
            {
                Ip = Form.ipAddressInput.Value
            };
            try
            {
                using (GetToolsProcess toolsProcess = new GetToolsProcess())
                using (BackGroundWorkerForm formGenAffaire = new FormProcess(toolsProcess))
                {
                    formGenAffaire.RunWorkerCompleted += (s, e) =>
                    {
                    };
                    // The tools step only triggers the download and processes no result in this
                    // form. A NoToolReadException shows a message and the import goes on.
                    formGenAffaire.RunWorkerAsync(processToolsParams);
                }
            }
            catch (NoToolReadException)
            {
                MessageBox.Show(Traduction.TradWord("Aucune configuration outillage à cette adresse IP:"), Traduction.TradWord("Erreur"), SP_Message_Image.Warning, MessageBoxButtons.OK);
            }
            try
            {
                // Only these seven task-strategy keys are requested from the HMI.
                var HMI_parameters = new HashSet<string>();
                HMI_parameters.Add(@"TASK_STRATEGY_SHOW_PRP");      
                HMI_parameters.Add(@"TASK_STRATEGY_SHOW_MANU");     
                HMI_parameters.Add(@"TASK_STRATEGY_SHOW_HITACHI");  
                HMI_parameters.Add(@"TASK_STRATEGY_SHOW_CONTAINER");
                HMI_parameters.Add(@"TASK_STRATEGY_SHOW_OPTIMUM");  
                HMI_parameters.Add(@"TASK_STRATEGY_SHOW_OP");       
                HMI_parameters.Add(@"TASK_STRATEGY_SHOW_NESTING");
                using (HmiHelper hmiHelper = new HmiHelper(Form.ipAddressInput.Value))
                {
                    var data = hmiHelper.PatchMachineParameters(HMI_parameters);
                    if (data != null && data.Count > 0)
                    {
                        // The stored parameter sets of this workstation are deleted, and the table
                        // is rebuilt from the returned data only when the HMI returns at least one
                        // parameter. An empty or null answer leaves the stored rows as they were.
                        m_wsParamParamsetTable = WsParamParamset_Factory.GetEmptyTable();
                        WsParamParamset_Factory.DeleteByWsId(m_currentWorkstation.WsRow.WS_ID.ToInt32(0));
                        foreach (KeyValuePair<string, MachineParameter> item in data)
                        {
                            // Each returned entry becomes one row holding its key, category, value
                            // and minimum and maximum values.
                            WsParamParamset_Row row = new WsParamParamset_Row(m_wsParamParamsetTable.GetTable())
                            {
                                WS_ID = m_currentWorkstation.WsRow.WS_ID,
                                WSPP_KEY = item.Key,
                                WSPP_CAT = item.Value.Category,
                                WSPP_VAL = item.Value.Value,
                                WSPP_V_MIN = item.Value.MinimumValue,
                                WSPP_V_MAX = item.Value.MaximumValue
                            };
                            m_wsParamParamsetTable.NewRow(row);
                        }
                        m_wsParamParamsetTable.FactorySave();
                    }
                }
            }
            catch
            {
                // Any failure while reading, deleting or saving the HMI parameters ends here with
                // this single message.
                MessageBox.Show(Traduction.TradWord("Echec de la récupération des paramètres de la tâche depuis le HMI."), Traduction.TradWord("Erreur"), SP_Message_Image.Warning, MessageBoxButtons.OK);
            }
        
        }
        #endregion
    }
}
