/*
 * Feeds the workstation form's feedback and CNC panels from the current workstation and its
 * log-type settings. FillLogAlert writes one log type's state into controls found by prefix plus
 * log-type name, and CheckIfChange compares those controls with m_logTypeConfigs and reloads the
 * feedback configuration when they differ. The event handlers push post-processing parameters to
 * the CNC, import a palletising layout or CNC macros, and run the long operations through a modal
 * FormProcess. The two import handlers act only once no edit is pending, calling ForceUserToSave
 * first when the cancel button shows unsaved changes.
 */
namespace Jalvavel.Forms.Plm
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Extensions;
	using ValvoNia.Base.Tools;
	using Jalvavel.Forms.Data;
	using Ini = ValvoNia.Base.Ini;
	using Location = NormeLin.Base.Location;
	using MessageBox = ElnoRa.MessageBox;
	using WsParamView = NormeLin.Plm.WsParamView;
	using Ws_Storage = NormeLin.Plm.Ws_Storage;
	using Core = ValvoNia;

	public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        #region Feedback

        /// <summary>
        /// Refreshes every control tied to one log type; status enables or disables the sort
        /// checkboxes and the last-log labels, while the parameter checkboxes are always left
        /// disabled.
        /// </summary>
        private void FillLogAlert(Jalvavel.RabbitMQ.Model.Feedback.FeedBackLogTypeConfig config, bool status)
        {
            var logtype = config.LogType;
            // The enum name is the suffix of each control name, so every Find below matches
            // controls named prefix plus this text anywhere in the form's control tree.
            string searchType = logtype.ToString();
            System.Windows.Forms.Control[] allMatch = Form.Controls.Find(FormWorkstation.CHECKBOX_PREFIX + searchType, true); // On recup tous les checkbox de tri
            for (int i = 0; i < allMatch.Length; i++)
            {
                var selected = allMatch[i];
                selected.Enabled = status;

                // With the alert option off, the error provider is not touched here, so any error
                // already set on these controls stays as it was.
                if (Param.FbkAlert)
                {
                    // Raise the stale-feed alert only for a real log date: MinValue means no log
                    // was ever received and MaxValue means the PLM is off, so neither is flagged.
                    // Example: with FbkAlertDelay = 4 and a last log six hours lorsaza, the cutoff of
                    // now minus four hours is later than the last log, so the error shows.
                    if (config.LastLog != DateTime.MinValue && config.LastLog != DateTime.MaxValue && DateTime.Now.AddHours(-Param.FbkAlertDelay) > config.LastLog)
                    {
                        Form.errorProviderFbk.SetError(selected, Traduction.TradWord("Pas de remontée récente"));
                    }
                    else
                    {
                        // An empty string clears the error icon, so a control flagged earlier
                        // loses it once a recent log arrives or the date becomes a sentinel.
                        Form.errorProviderFbk.SetError(selected, "");
                    }
                }
            }

            string title = Traduction.TradWord("Alerte");
            allMatch = Form.Controls.Find(FormWorkstation.CHECKBOX_PARAM_PREFIX + searchType, true); // On recup tous les checkbox de valeur des parametre
            for (int i = 0; i < allMatch.Length; i++)
            {
                var selected = allMatch[i];
                // These checkboxes only display state; the Tag keeps the log type so the control
                // can be mapped back to its configuration entry.
                selected.Enabled = false;
                selected.Tag = config.LogType;
                var ck = selected as DevComponents.DotNetBar.Controls.CheckBoxX;
                if (ck != null)
                {
                    // The checked state comes from the stored m_logTypeConfigs entry for this log
                    // type rather than from the config argument, which is the value CheckIfChange
                    // later compares against.
                    ck.Checked = m_logTypeConfigs[config.LogType].IsActive;
                }
            }

            allMatch = Form.Controls.Find(FormWorkstation.LABEL_LOG + searchType, true);
            for (int i = 0; i < allMatch.Length; i++)
            {
                var selected = allMatch[i];
                selected.Enabled = status;
                var lb = selected as DevComponents.DotNetBar.LabelX;

                if (lb != null)
                {
                    // The two DateTime sentinels get text of their own so they never display as a
                    // raw extreme date.
                    if (config.LastLog == DateTime.MinValue)
                    {
                        lb.Text = string.Format("{0} {1}", title, Traduction.TradWord("Never"));
                    }
					else if (config.LastLog == DateTime.MaxValue)
					{
						lb.Text = string.Format("{0} {1}", title, Traduction.TradWord("PLM is off"));
					}
					else
                    {
                        lb.Text = string.Format("{0} {1}", title, config.LastLog.ToString());
                    }
                }
            }

            allMatch = Form.Controls.Find(FormWorkstation.CTRL_TAG_PREFIX + searchType, true);
            for (int i = 0; i < allMatch.Length; i++)
            {
                var selected = allMatch[i];
                var lb = selected as DevComponents.DotNetBar.LabelX;
                if (lb != null)
                {
                    // The start date is stored in the Tag so it can be read back as a DateTime
                    // without parsing the display text; MinValue stands for an alert that is
                    // disabled.
                    lb.Tag = config.StartDate;
                    if (config.StartDate != DateTime.MinValue)
                    {
                        lb.Text = string.Format("{0} {1}", Traduction.TradWord("Alerte:"), config.StartDate.ToShortDateString());
                    }
                    else
                    {
                        lb.Text = string.Format("{0} {1}", Traduction.TradWord("Alerte:"), Traduction.TradWord("Disabled"));
                    }
                }

            }
        }

        /// <summary>
        /// Stops at the first log type whose checkbox state or label date differs from
        /// m_logTypeConfigs; a control that is not found or is of another type counts as unchanged.
        /// </summary>
        private void CheckIfChange()
        {
            bool init = false;
            foreach (var item in m_logTypeConfigs.Keys)
            {
                var chkbox = Form.Controls.Find(FormWorkstation.CHECKBOX_PARAM_PREFIX + item.ToString(), true).FirstOrDefault() as DevComponents.DotNetBar.Controls.CheckBoxX;
                if (chkbox != null)
                {
                    if (chkbox.Checked != m_logTypeConfigs[item].IsActive)
                    {
                        init = true;
                        break;
                    }
                }
                var filed = Form.Controls.Find(FormWorkstation.CHECKBOX_STARTDATE + item.ToString(), true).FirstOrDefault() as DevComponents.DotNetBar.LabelX;
                if (filed != null)
                {
                    // The Tag goes through ToDateTime before the comparison with StartDate, so
                    // this depends on the Tag holding a date such as the one FillLogAlert stores.
                    if (filed.Tag.ToDateTime(true) != m_logTypeConfigs[item].StartDate)
                    {
                        init = true;
                        break;
                    }
                }
            }
            if (init)
            {
                string json;
                // Only Rensaren or XBlade CNCs get the configuration; on other workstations a
                // detected change is not sent.
                if (this.m_currentWorkstation.IsRensarenOrXBladeCnc)
                {
                    // The whole set of log-type configurations is serialised and fed back through
                    // LoadFeedbackConfig with false, then the feedback panel is enabled.
                    json = Jalvavel.RabbitMQ.Model.Feedback.FeedbackConfig.Serialize(Jalvavel.RabbitMQ.Model.Feedback.FeedbackConfig.Initialize(m_logTypeConfigs));
                    LoadFeedbackConfig(json, false);
                    Form.pnlRemonte.Enabled = true;
                }
            }
        }

		#endregion

		#region Load Evt

        /// <summary>
        /// Sends the post-processing prefix, file count and DB number to the CNC for the DLL chosen
        /// in the combo box; nothing runs when no ICncDllFile is selected or its type is Null or
        /// Unknown.
        /// </summary>
        private void cbDllPostpro_SelectedIndexChanged()
        {
            WsParamView.WsParamView_Row row;
            int numDb = 0;
            Processes.Plm.Cnc.ICncDllFile file = Form.cbDllPostpro.SelectedItem as Processes.Plm.Cnc.ICncDllFile;
            if (file != null)
            {
                if (file.Type == Processes.Plm.Cnc.CncDllType.Null || file.Type == Processes.Plm.Cnc.CncDllType.Unknown)
                    return;

                // The workstation's post-processing options are XML and are read through the INI
                // API, so a missing key falls back to the given default, an empty prefix or 0
                // files.
                Ini.IniFile ini = Ini.IniXmlManager.Open(XmlHelper.GetXmlDocument(m_currentWorkstation.WsRow.WS_POSTPRO_OPT.ToString()));
                string postprocessingPrefix = ini.GetString("Options", "PrefixPrgName", "");
                int filesCount = ini.GetInt("Options", "FilesCount", default);

                // Only this exact handler file supplies a DB number; for any other handler, or
                // when the row is missing, numDb stays 0.
                row = m_wsParamViewTable.FindByNam("Handler"); 
                if (row != null && row.Val.ToString() == "SP_Handler_v135.5.txt") 
                {
                    var row1 = row.SubParameter.Where(wp => wp.Nam == "Num DB");
                    // A missing "Num DB" sub-parameter gives null to TryParse, which fails and
                    // leaves numDb at 0, as does a non-numeric value.
                    int.TryParse(row1.FirstOrDefault()?.Val.ToString(), out numDb);
                }

                using (Processes.Plm.CncMessageCommand.CncSetPPCParamsProcess ppcParamsProcess = new Processes.Plm.CncMessageCommand.CncSetPPCParamsProcess())
                {
                    Processes.Plm.CncMessageCommand.CncSetPPCParamsProcessArgs ppcParamsProcessArgs = new Processes.Plm.CncMessageCommand.CncSetPPCParamsProcessArgs
                    {
                        WsId = m_currentWorkstation.WsRow.WS_ID.ToInt32(default),
                        PrefixPack = postprocessingPrefix,
                        SecPos = filesCount,
                        IpAddress = m_currentWorkstation.WsRow.WS_IP_ADDRESS.ToString(),
                        NumDB = numDb,
                        WsType = (int)m_currentWorkstation.GetWorkstationType().Type,
                    };

                    using (FormProcess form = new FormProcess(ppcParamsProcess, false, true, false, false))
                    {
                        try
                        {
                            // The process runs inside the modal FormProcess; an exception it
                            // raises is shown to the user instead of escaping the event handler.
                            form.RunWorkerAsync(ppcParamsProcessArgs);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Imports a palletising layout file, applies it to the dimensioner editor, stores the
        /// result in the workstation parameters and then refreshes the storage data.
        /// </summary>
        private void btnLaunch_Click(object sender, EventArgs e)
        {
            string configFile = string.Empty;
            Palletizing.Model.ConfigLayout config;

            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            // The cancel button is checked again after ForceUserToSave, so the file dialog opens
            // only once the pending edits were really saved.
            if (!this.Form.tsBtnCancel.Enabled && this.Form.ofdPalletisingConfigFile.ShowDialog() == DialogResult.OK)
            {
                if (LoadConfigurationFile(this.Form.ofdPalletisingConfigFile.FileName, out config)) //if configuration file is well formated
                {
                    configFile = string.Empty;

                    try
                    {
                        // Binding is suspended while the editor rewrites the configuration; the
                        // finally block resets the flag so an exception cannot leave binding
                        // suspended.
                        SuspendBindingNormeLinBase = true;

                        // Invoke runs the delegate on the form's thread and waits for it, so
                        // configFile is already set when the code below reads it.
                        Form.Invoke((Action)delegate
                        {
                            //update Dimensioner configuration
                            configFile = Form.PalletisingEditorControl.UpdateDimensionerConfiguration(ref config);

                            //show the preview
                            Form.PalletisingEditorControl.SwitchEditorMode(2);
                        });
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.Data.MessageBox.Show(ex);
                    }
                    finally
                    {
                        SuspendBindingNormeLinBase = false;
                    }

                    // An empty result means the editor update failed or produced nothing, so the
                    // parameters, the storage tables and the selected tab are left as they were.
                    if (!string.IsNullOrEmpty(configFile))
                    {
                        WsParamView.WsParamView_Row row = m_wsParamViewTable.FindByNam("Dimensioner configurtion");

                        if (row != null)
                        {
                            // The value is written only when it differs, so an identical
                            // configuration is not assigned again.
                            if (!row.Val.Equals(configFile))
                                row.Val = configFile;
                        }

                        // The location and storage tables are reloaded before
                        // MigratePalletTemplateOnStorage runs, so the migration works on the
                        // current workstation's storage.
                        m_trashLocationTable = Location.Location_Factory.GetStorageAndLocation(m_companyId);

                        m_wsStorageTable = Ws_Storage.Ws_Storage_Factory.GetByWsId(m_currentWorkstation.WS_ID.ToInt32(default));
                        MigratePalletTemplateOnStorage();

                        if (Form.tsGeneral.SelectedTab != Form.tiStorage)
                        {
                            Form.tsGeneral.SelectedTab = Form.tiStorage;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// newConfig is always assigned, even when Load returns false, so the caller must check the
        /// return value before using it.
        /// </summary>
        private bool LoadConfigurationFile(string configFile, out Palletizing.Model.ConfigLayout newConfig)
		{
			newConfig = new Palletizing.Model.ConfigLayout(configFile);

			return newConfig.Load();

		}

		/// <summary>
		/// Imports one or more macro files for the current CNC, reporting each file's result and
		/// refreshing the macro grid, then updates the plugin configuration once at the end.
		/// </summary>
		private void btnLoadMacroC35_Click(object sender, EventArgs e)
        {
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            if (!this.Form.tsBtnCancel.Enabled)
            {
                List<string> allFilesCandidat = null;

                if (m_currentWorkstation.IsRensarenCnc)
                {
                    // Rensaren CNCs take a list of files; other CNCs pick a single file, and a
                    // cancelled dialog leaves a null entry that the loop below skips.
                    allFilesCandidat = SearchFilePath();
                }
                else
                {
                    string fileName = null;
                    OpenFileDialog dlg = new OpenFileDialog();

                    if (m_currentWorkstation.IsXBladeCnc)
                    {
                        // XBlade macros are .tpl templates, while every other non-Rensaren CNC
                        // takes a plain .txt macro.
                        dlg.Filter = "Fichier texte macro XBlade|*.tpl";
                    }
                    else
                    {
                        dlg.Filter = "Fichier texte macro|*.txt";
                    }
                    dlg.CheckFileExists = true;
                    if (dlg.ShowDialog() == DialogResult.OK)
                        fileName = dlg.FileName;
                    dlg.Dispose();

                    allFilesCandidat = new List<string>
                    {
                        fileName
                    };
                }

                foreach (var file in allFilesCandidat)
                {
					if (!string.IsNullOrEmpty(file))
					{
						int wsId = this.m_currentWorkstation.WS_ID.ToInt32(default);
						string operationName = "Réception de la macro";

						Processes.Plm.Macro.MacroFileImporterArgs iArgs = new Processes.Plm.Macro.MacroFileImporterArgs(file, wsId, true, m_currentWorkstation.IsPegasoCnc(true));
						Processes.Plm.Macro.MacroFileImporterProcess agentImport = new Processes.Plm.Macro.MacroFileImporterProcess(false);

						bool succes = false;

						// The macro rows already loaded are removed from the database before each
						// file is imported, and the grid is reloaded to show that.
						if (m_wsMacroTable != null)
						{
							m_wsMacroTable.RemoveFromDataBase();
							this.form.dgvMacros.LoadDataAuto();
						}

						using (FormProcess form = new FormProcess(agentImport, true, true, false, false))
						{
							form.Text = operationName;
							// The process result is unboxed to bool, so RunWorkerAsync must return
							// a boxed bool here.
							succes = (bool)form.RunWorkerAsync(iArgs);
						}

						if (!succes)
						{
							// A cancelled import reports the error with the exception text as
							// details and moves on to the next file without reloading the grid.
							if (agentImport.Exception is Core.Base.Exceptions.UserCanceledOperationException)
							{
								MessageBox.Show(Traduction.TradWord("Erreur pendant l'import de la macro(Cnc)") + Environment.NewLine + Traduction.TradWord("Details:") + Environment.NewLine, operationName, SP_Message_Image.Error, agentImport.Exception.Message, null);
								continue;
							}
						}
						if (!succes)
						{
							// A failure with any other exception is reported and the next file is
							// taken; a failure with no exception falls through to the warning or
							// success message below.
							if (agentImport.Exception != null)
							{
								MessageBox.Show(Traduction.TradWord("Erreur pendant l'import de la macro(Cnc)") + Environment.NewLine + agentImport.Exception.Message, operationName, SP_Message_Image.Error);
								this.form.dgvMacros.LoadDataAuto();
								continue;
							}
						}
						string[] agentImportErrorMessages = agentImport.WarningAndErrorMessages;

						// Warnings and errors gathered by the importer are joined one per line
						// into a single warning; with none, a success message is shown.
						if (agentImportErrorMessages != null && agentImportErrorMessages.Count() > 0)
						{
							MessageBox.Show(Traduction.TradWord("Erreur pendant l'import de la macro(Cnc)") + Environment.NewLine, operationName, SP_Message_Image.Warning, string.Join(Environment.NewLine, agentImport.WarningAndErrorMessages), null);
							this.form.dgvMacros.LoadDataAuto();
							
						}
						else
						{
							MessageBox.Show(Traduction.TradWord("Import macro terminé(Cnc)") + Environment.NewLine, operationName, SP_Message_Image.Information);						
							this.form.dgvMacros.LoadDataAuto();

						}
					}
                }
                // This runs after the loop even when no file was chosen or every import failed.
                UpdateMMPluginConfig();
            }
        }

        #endregion
    }
}
