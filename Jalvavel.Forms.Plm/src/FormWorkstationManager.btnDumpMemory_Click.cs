/*
 * Handles several actions of the workstation manager form for the current workstation: saving a
 * memory dump, fetching robot and plate files, showing brand-specific panels when row properties
 * change, and loading feedback log settings. The button handlers read the selected workstation's
 * row (brand, IP address, ID) and entries of m_wsParamViewTable, put them into argument objects,
 * and pass those to a RunProcessManager or a FormProcess. LoadFeedbackConfig rebuilds
 * m_logTypeConfigs from four parameters before it reads the feedback configuration, so the start
 * dates it copies into each log type come from the current parameter table.
 */
using WsParamView = NormeLin.Plm.WsParamView;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.CncMessageCommand;
using Jalvavel.Processes.ProgramManager;
using Jalvavel.Processes.ProgramManager.Params;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model.Feedback;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LogTypeConfig = Jalvavel.RabbitMQ.Model.Feedback.FeedBackLogTypeConfig.LogTypeConfig;
using Core = ValvoNia;

namespace Jalvavel.Forms.Plm {
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation> {
        /// <summary>
        /// The dump runs only when the brand converts to 0 and the IP address text is longer than 8
        /// characters. A brand that cannot be converted becomes -1, so the click then does nothing.
        /// </summary>
        private void btnDumpMemory_Click(object sender, EventArgs e) {
            if ((m_currentWorkstation.WsRow.WS_BRAND.ToInt32(-1) == 0) && ((m_currentWorkstation.WsRow.WS_IP_ADDRESS).ToString().Length > 8)) {
                var dialog = new SaveFileDialog();
                dialog.DefaultExt = global::aps.aicm(106677);
                // The suggested name joins fixed text with the workstation name, the IP address
                // and the current time passed through a format string.
                dialog.FileName = global::aps.aicm(106626) + m_currentWorkstation.WS_NAM + global::aps.aicm(106639) + m_currentWorkstation.WsRow.WS_IP_ADDRESS + global::aps.aicm(106639) + string.Format(global::aps.aicm(106650), DateTime.Now) + global::aps.aicm(106693);
                // Cancelling returns before any button is disabled.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                Form.btnRefresh.Enabled = false;
                {
                    WsMemoryDumpArgs dumpArgs = new WsMemoryDumpArgs();
                    dumpArgs.FileName = dialog.FileName;
                    dumpArgs.IpAdresse = m_currentWorkstation.WsRow.WS_IP_ADDRESS.ToString();
                    Form.btnDumpMemory.Enabled = false;
                    using (RunProcessManager manager = new RunProcessManager()) {
                        ProgramManagerParam param = new ProgramManagerParam();
                        param.Processes.Add(dumpArgs);
                        // The dump is the only process in the parameter. The manager is disposed
                        // as soon as Start returns and the using block ends.
                        manager.Start(param, (int)ValvoNia.UI.Variables.SoftStyle, DisplayMode.InsideApps, false, false);
                    }
                }
            }
        }
        /// <summary>
        /// Only property-level changes carry a PropertyDescriptor, so list-level changes skip all
        /// three checks. Two property names trigger the IP panel check, one of them also drives the
        /// brand panel, and a third refreshes the workstation image.
        /// </summary>
        private void WorkstationRow_ListChanged(object sender, ListChangedEventArgs e) {
            // Once the inverted ternaries are reduced, this test means: the descriptor is set and
            // its name matches either of two names.
            if ((((e.PropertyDescriptor != null ? 0 : 1) == 0) && (((e.PropertyDescriptor.Name == global::aps.aicm(110385) ? 0 : 1) == 0) || (e.PropertyDescriptor.Name == global::aps.aicm(110339)))))
                Form.pnlTelsazoIp.Visible = ((m_currentWorkstation.WsRow.WS_BRAND.ToEnumType<WorkstationBrand>(WorkstationBrand.Undefined) == WorkstationBrand.Telsazo ? 0 : 1) == 0) && ((((m_currentWorkstation.WsRow.WS_IP_ADDRESS).ToString().Length > 8 ? 0 : 1) ^ 1) != 0);
            if ((((e.PropertyDescriptor != null ? 0 : 1) == 0) && ((e.PropertyDescriptor.Name == global::aps.aicm(110385) ? 0 : 1) == 0)))
                Form.pnlTelsazo.Visible = m_currentWorkstation.WsRow.WS_BRAND.ToEnumType<WorkstationBrand>(WorkstationBrand.Undefined) == WorkstationBrand.Telsazo;
            if ((((e.PropertyDescriptor != null ? 0 : 1) == 0) && ((e.PropertyDescriptor.Name == global::aps.aicm(110353) ? 0 : 1) == 0)))
                setPlmWorkstationImage();
        }
        /// <summary>
        /// The root directory comes from the parameter row whose name matches. If no row matches,
        /// it is passed as null. A WS_ID that cannot be converted is sent as 0.
        /// </summary>
        private void btnGetRobotFiles_Click(object sender, EventArgs e) {
            Form.btnGetRobotFiles.Enabled = false;
            using (CncGetRobotFilesProcess process = new CncGetRobotFilesProcess()) {
                using (FormProcess form = new FormProcess(process, true, false, false, false)) {
                    form.StartLogMode(false);
                    form.LogEnabled = true;
                    WsParamView.WsParamView_Row rootDirParam = m_wsParamViewTable.FirstOrDefault(item => item.Nam.ToString() == global::aps.aicm(114663));
                    string rootDir = (rootDirParam == null ? null : rootDirParam.Val.ToString());
                    CncGetRobotFilesProcessArgs args = new CncGetRobotFilesProcessArgs() { WsId = m_currentWorkstation.WsRow.WS_ID.ToInt32(0), WsTelsazoRootDir = rootDir };
                    try {
                        // An exception thrown while starting the worker is shown in a message box.
                        // The button is enabled again only after the form and the process have
                        // been disposed.
                        form.RunWorkerAsync(args);
                    } catch (Exception ex) {
                        ElnoRa.MessageBox.Show(ex);
                    }
                }
            }
            Form.btnGetRobotFiles.Enabled = true;
        }
        /// <summary>
        /// Plate files are fetched only when three conditions hold: the feature is authorised, the
        /// parameter's value converts to true, and its sub-parameter gives a non-empty destination
        /// path. If any of them fails, nothing runs and the button is simply enabled again.
        /// </summary>
        private void btnGetPlateFiles_Click(object sender, EventArgs e) {
            Form.btnGetPlateFiles.Enabled = false;
            string destPath = null;
            bool getPegaso = VelviLor.Manager.HaveAutorisation(Features.TTSTimer);
            if ((getPegaso)) {
                // This parameter row must exist when the feature is authorised, because its Val is
                // read without a null check.
                WsParamView.WsParamView_Row pegasoParam = m_wsParamViewTable.FindByNam(global::aps.aicm(110442));
                getPegaso = (pegasoParam.Val.ToBoolean(false));
                if ((getPegaso)) {
                    WsParamView.WsParamView_Row destPathParam = pegasoParam.SubParameter.FirstOrDefault(item => item.Nam == global::aps.aicm(114629));
                    destPath = (destPathParam == null ? null : destPathParam.Val.ToString());
                    getPegaso = (!string.IsNullOrEmpty(destPath));
                }
            }
            if ((getPegaso)) {
                using (CncGetPlateFilesProcess process = new CncGetPlateFilesProcess()) {
                    using (FormProcess form = new FormProcess(process, true, false, false, false)) {
                        form.StartLogMode(false);
                        form.LogEnabled = true;
                        // GetPegaso is always true at this point, since the outer if requires it.
                        CncGetPlateFilesProcessArgs args = new CncGetPlateFilesProcessArgs() { WsId = m_currentWorkstation.WsRow.WS_ID.ToInt32(0), GetPegaso = getPegaso, DestPath = destPath };
                        try {
                            form.RunWorkerAsync(args);
                        } catch (Exception ex) {
                            ElnoRa.MessageBox.Show(ex);
                        }
                    }
                }
            }
            Form.btnGetPlateFiles.Enabled = true;
        }
        /// <summary>
        /// Returns true only in New mode and only for Cut, Bending, MachinedPartsWorkstation or
        /// Gussetting types.
        /// </summary>
        private bool IsCreatableWorkstationType(Core.Base.WorkstationType.WorkstationType workstationType) {
            if (((m_formMode == FormWorkstationMode.New) && ((workstationType.Type == Core.Base.WorkstationType.WsType.Cut) || (workstationType.Type == Core.Base.WorkstationType.WsType.Bending) || (workstationType.Type == Core.Base.WorkstationType.WsType.MachinedPartsWorkstation) || (workstationType.Type == Core.Base.WorkstationType.WsType.Gussetting))))
                return true;
            return false;
        }
        /// <summary>
        /// The remote panel is disabled first. It is enabled again only when a LogConfig is present
        /// and the form is not read-only.
        /// </summary>
        private void LoadFeedbackConfig(string config, bool reload = false) {
            Form.pnlRemonte.Enabled = false;
            // The dictionary is reused and cleared, so the four Add calls below cannot fail on
            // duplicate keys when the method runs again.
            if ((m_logTypeConfigs == null ? 1 : 0) != 0)
                m_logTypeConfigs = new Dictionary<LogTypeConfig, LogTypeConfigInit>();
            else
                m_logTypeConfigs.Clear();
            WsParamView.WsParamView_Row param = m_wsParamViewTable.FindByNam(global::aps.aicm(110410));
            WsParamView.WsParamView_Row displayLogDate = (((param == null ? 0 : 1) == 0) ? null : param.SubParameter.FirstOrDefault(prm => prm.Nam.Equals(global::aps.aicm(114651))));
            WsParamView.WsParamView_Row dateParam = displayLogDate;
            // Each of the four entries is built the same way. The enabled flag is the parameter's
            // value converted to bool (false if that fails), or true when the parameter is
            // missing. The start date comes from the named sub-parameter, or is DateTime.MinValue
            // when the parameter or sub-parameter is missing. For example, a missing parameter
            // gives (true, DateTime.MinValue).
            m_logTypeConfigs.Add(LogTypeConfig.Log, new LogTypeConfigInit(((((param == null ? 0 : 1) == 0) ? 1 : 0) == 0 ? param.Val.ToBoolean(false) : true), ((((dateParam == null ? 0 : 1) == 0) ? 1 : 0) == 0 ? dateParam.Val.ToDateTime(true) : DateTime.MinValue)));
            param = m_wsParamViewTable.FindByNam(global::aps.aicm(110428));
            WsParamView.WsParamView_Row ftpDate = (((param == null ? 0 : 1) == 0) ? null : param.SubParameter.FirstOrDefault(prm => prm.Nam.Equals(global::aps.aicm(114226))));
            dateParam = ftpDate;
            m_logTypeConfigs.Add(LogTypeConfig.ModifyNomenclatureFTP, new LogTypeConfigInit(((((param == null ? 0 : 1) == 0) ? 1 : 0) == 0 ? param.Val.ToBoolean(false) : true), ((((dateParam == null ? 0 : 1) == 0) ? 1 : 0) == 0 ? dateParam.Val.ToDateTime(true) : DateTime.MinValue)));
            param = m_wsParamViewTable.FindByNam(global::aps.aicm(110512));
            WsParamView.WsParamView_Row dbDate = (((param == null ? 0 : 1) == 0) ? null : param.SubParameter.FirstOrDefault(prm => prm.Nam.Equals(global::aps.aicm(114201))));
            dateParam = dbDate;
            m_logTypeConfigs.Add(LogTypeConfig.ModifyNomenclatureDB, new LogTypeConfigInit(((((param == null ? 0 : 1) == 0) ? 1 : 0) == 0 ? param.Val.ToBoolean(false) : true), ((((dateParam == null ? 0 : 1) == 0) ? 1 : 0) == 0 ? dateParam.Val.ToDateTime(true) : DateTime.MinValue)));
            param = m_wsParamViewTable.FindByNam(global::aps.aicm(110480));
            WsParamView.WsParamView_Row rerunDate = (((param == null ? 0 : 1) == 0) ? null : param.SubParameter.FirstOrDefault(prm => prm.Nam.Equals(global::aps.aicm(114286))));
            dateParam = rerunDate;
            m_logTypeConfigs.Add(LogTypeConfig.ReRunProgrameTask, new LogTypeConfigInit(((((param == null ? 0 : 1) == 0) ? 1 : 0) == 0 ? param.Val.ToBoolean(false) : true), ((((dateParam == null ? 0 : 1) == 0) ? 1 : 0) == 0 ? dateParam.Val.ToDateTime(true) : DateTime.MinValue)));
            // CheckIfChange runs only on reload, after the dictionary is rebuilt and before the
            // configuration text is read.
            if ((reload))
                CheckIfChange();
            FeedbackConfig feedbackConfig = FeedbackConfig.Deserialize(config);
            // If the text cannot be read into a configuration, a default one is built from the
            // four entries just collected.
            if ((feedbackConfig == null))
                feedbackConfig = FeedbackConfig.Initialize(m_logTypeConfigs);
            if ((feedbackConfig.LogConfig != null)) {
                Form.pnlRemonte.Enabled = ((isReadOnly ? 0 : 1) != 0);
                foreach (FeedBackLogTypeConfig logType in feedbackConfig.LogConfig.FeedBackLogTypes) {
                    LogTypeConfigInit init;
                    // For matching log types, start dates from the parameter table replace the
                    // ones in the stored configuration. Log types without an entry keep their own
                    // dates.
                    if (((m_logTypeConfigs.TryGetValue(logType.LogType, out init) ? 0 : 1) == 0))
                        logType.StartDate = init.StartDate;
                    // The workstation counts as unavailable when its status is IdleNoReply or
                    // InError. The same flag is passed for every log type.
                    bool wsUnavailable = ((feedbackConfig.LogConfig.FeedbackWsStatus == FeedbackWsStatus.IdleNoReply) || (feedbackConfig.LogConfig.FeedbackWsStatus == FeedbackWsStatus.InError));
                    FillLogAlert(logType, wsUnavailable);
                }
            } else {
                Form.pnlRemonte.Enabled = false;
            }
        }
    }
}
