/*
 * Partial part of the workstation form manager that covers machine macros, the post-processor
 * configuration menu, cut parameter lookups and the technology comparison dialogs. SearchFilePath
 * runs a background process against the machine's IP address and turns the returned macro ini
 * entries into paths under the temp folder. canInstMacBradavan filters the macros grid selection
 * by technology. The post-processor import and export handlers move one ini section in and out of
 * the XML stored in WS_POSTPRO_OPT. SetBtnDatasVsSettings decides whether those two handlers are
 * reachable from the config button. The selection handlers retarget the lookup columns whenever
 * the current cut parameter row changes.
 */
using Jalvavel.Forms.Plm.Actcut;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Single;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Typ;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsMacro;
using NormeLin.Plm.WsPlateGap;
using NormeLin.Plm.WorkstationView;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Cnc;
using ValvoNia.Cn;
using ValvoNia.UI.Cad;
using ValvoNia.Services.Cad;
using Jalvavel.Hmi.Processes;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Gestionnaire du formulaire des stations
    /// </summary>
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        private List<string> SearchFilePath()
        {
            // Entries are added only inside the completion handler below, so the list holds paths
            // only once that handler has run; if the process reports no macro, the list is
            // returned empty.
            var filePath = new List<string>();
            // Each MacroIniFileInfo.FilePath is combined with the user's temp folder, so the paths
            // are relative to it.
            var macroIniBaseFolder = Path.GetTempPath();
            try
            {
                // PreviousMacros is sent empty, and the images folder comes from the global Param.
                var getMacro = new GetMachineMacroProcessParams
                {
                    Ip = Form.ipAddressInput.Value,
                    PreviousMacros = string.Empty,
                    ImagesFolder = Param.sBaseFolder
                };

                using (var GetMachineMacroProcess = new GetMachineMacroProcess())
                using (FormProcess form = new FormProcess(GetMachineMacroProcess))
                {
                    // The handler is attached before RunWorkerAsync so that the completion of this
                    // run is caught.
                    form.RunWorkerCompleted += (o, c) =>
                        {
                            try
                            {
                                // The cast expects c.Result to be a List<MacroIniFileInfo>; a null
                                // or differently typed result throws here, only a trace is
                                // written, and the list stays as it was.
                                var s = (List<MacroIniFileInfo>)c.Result;
                                foreach (var ss in s)
                                {
                                    filePath.Add(Path.Combine(macroIniBaseFolder, ss.FilePath));
                                }
                            }
                            catch { ValvoNia.Base.Param.TrcMsg(); }
                        };
                    form.RunWorkerAsync(getMacro);
                }
            }
            catch (NoMachineMacroAvailableException)
            {
                // Only NoMachineMacroAvailableException is handled here; any other exception from
                // the process setup goes to the caller.
                ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Aucune macro trouvée"), ValvoNia.Base.Traduction.TradWord(Hmi.Processes.HmiText.Title), (SP_Message_Image)4, MessageBoxButtons.OK);
            }

            return filePath;
        }

        /// <summary>
        /// Collects the bound rows of the macros grid selection. With MacroTechnology.TECH_UNDEFINED every
        /// row is taken; otherwise only rows whose technologies include the given one are kept.
        /// </summary>
        private List<WsMacroViewInfo_Row> canInstMacBradavan(MacroTechnology macroTechnology = MacroTechnology.TECH_UNDEFINED)
        {
            WsMacroViewInfo_Row _row = null;

            System.Collections.Generic.List<WsMacroViewInfo_Row> toInstallMacBradavan = new System.Collections.Generic.List<WsMacroViewInfo_Row>();
            // The loop walks the grid's SelectedRow collection rather than the current row, so a
            // multi-row selection yields several rows. Rows whose DataBoundItem is not a
            // WsMacroViewInfo_Row are skipped.
            for (int j = 0; j < Form.dgvMacros.SelectedRow.Count; j++)
            {
                _row = Form.dgvMacros.SelectedRow[j].DataBoundItem as WsMacroViewInfo_Row;
                if (_row != null)
                {
                    if (macroTechnology == MacroTechnology.TECH_UNDEFINED)
                    {
                        toInstallMacBradavan.Add(_row);
                    }
                    else
                    {
                        if (_row.MacroTechnologies.Contains(macroTechnology))
                        {
                            toInstallMacBradavan.Add(_row);
                        }
                    }
                }
            }
            return toInstallMacBradavan;
        }




        public static bool CanCreateSite(int cpyId)
        {
            return true;
        }



        #region Evènements
        private void btnPostproConfig_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnPostproConfig);
            // Opens the post-processor options for the current workstation row. It passes both the
            // selected post-processor DLL and the selected transmission DLL, and isReadOnly
            // controls whether edits are allowed.
            CncDllFileHelper.OpenOptionsPostPro(m_currentWorkstation.WsRow, Form.cbDllPostpro.SelectedItem as ICncDllFile, Form.cbDllTrans.SelectedItem as ICncDllFile, isReadOnly);
        }

        /// <summary>
        /// Import d'une conf de poste
        /// </summary>
        private void btnOptionImport_Click(object sender, EventArgs e)
        {
            // Any failure, including an unreadable ini file, is shown to the user instead of being
            // thrown from the click handler.
            try
            {
                var dll = Form.cbDllPostpro.SelectedItem as ICncDllFile;
                // Import runs only when a post-processor DLL is selected and it has no LinkObject,
                // the same condition SetBtnDatasVsSettings uses to show this button.
                if (dll != null
                    && dll.LinkObject == null)
                {
                    OpenFileDialog _dialog = new OpenFileDialog();
                    _dialog.Filter = "ini |*.ini";

                    if (_dialog.ShowDialog() == DialogResult.OK)
                    {
                        IniFile iniFile = new IniFile();
                        iniFile.Open(_dialog.FileName);
                        using (var formManager = new FormSelectIniSectionManager(iniFile))
                        {
                            formManager.Load();
                            if (formManager.ShowDialog() == DialogResult.OK
                                && formManager.SelectedIniSection != null)
                            {
                                // The chosen section is copied into a new ini file under the
                                // section name Param.iniSectionPostproInWork, whatever it was
                                // called in the source file.
                                var nf = formManager.SelectedIniSection.ExtractInNewFile(Param.iniSectionPostproInWork);
                                // The target XML document is built from null, not from the current
                                // WS_POSTPRO_OPT. The selected section therefore becomes the whole
                                // new option set, and previous options are dropped.
                                var valeurPrec = XmlHelper.GetXmlDocument(null);
                                IniXmlManager.SaveIn(nf, valeurPrec);
                                // The row is only modified in memory here; nothing in this method
                                // writes it to the database.
                                m_currentWorkstation.WsRow.WS_POSTPRO_OPT = XmlHelper.SetXmlDocument(valeurPrec);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }



        /// <summary>
        /// Exportation de la conf d'un poste
        /// </summary>
        private void btnOptionExport_Click(object sender, EventArgs e)
        {
            try
            {
                var dll = Form.cbDllPostpro.SelectedItem as ICncDllFile;
                if (dll != null
                    && dll.LinkObject == null)
                {
                    var fb = new FolderBrowserDialog();
                    if (fb.ShowDialog() == DialogResult.OK)
                    {
                        // The stored post-processor options are parsed as XML, then written out as
                        // an ini file through IniXmlManager.
                        var xmlDoc = XmlHelper.GetXmlDocument(((object)m_currentWorkstation.WsRow.WS_POSTPRO_OPT).ToString());
                        var machName = ((object)m_currentWorkstation.WsRow.WS_NAM).ToString().Trim();
                        // Example: a WS_NAM of "  Laser1 " gives "Laser1.ini" in the chosen
                        // folder, while a blank name gives "Station.ini". An existing file of that
                        // name is handled by SaveAs.
                        if (string.IsNullOrEmpty(machName))
                        {
                            machName = "Station";

                        }
                        var destFilePath = Path.Combine(fb.SelectedPath, machName + ".ini");
                        var iniXmlManager = IniXmlManager.Open(xmlDoc);
                        iniXmlManager.SaveAs(destFilePath);

                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        private void SetBtnDatasVsSettings()
        {
            var dll = Form.cbDllPostpro.SelectedItem as ICncDllFile;
            // Import and export appear only for a SelbeRel user and a DLL with no LinkObject.
            bool isSelbeRel = dll != null && dll.LinkObject == null && Tools.IsUserSelbeRel(CurrentUser.Login);
            // The sub-items are cleared before being added again, so repeated calls never
            // duplicate the import and export entries.
            Form.btnPostproConfig.SubItems.Clear();
            if (isSelbeRel)
            {
                Form.btnPostproConfig.SubItems.Add(Form.btnOptionImport);
                Form.btnPostproConfig.SubItems.Add(Form.btnOptionExport);
            }
            // RecalcLayout and Refresh make the button's drop-down reflect the changed sub-items
            // at once.
            Form.btnPostproConfig.RecalcLayout();
            Form.btnPostproConfig.Refresh();
        }

        private void btnTransConfig_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnTransConfig);
            // This is the transmission counterpart of btnPostproConfig_Click, with the DLL
            // arguments passed in the opposite order.
            CncDllFileHelper.OpenOptionsTransmission(m_currentWorkstation.WsRow, Form.cbDllTrans.SelectedItem as ICncDllFile, Form.cbDllPostpro.SelectedItem as ICncDllFile, isReadOnly);
        }

        private void dgvWsCutParamset_SelectionChanged(object sender, EventArgs e)
        {
            // -1 means no material. A null, DBNull or zero MAT_ID also fails the matId > 0 test
            // below, which turns off query mode for the lookup column.
            var matId = -1;

            if (Form.dgvWsCutParamset.CurrentRow != null
                    && Form.dgvWsCutParamset.CurrentRow.DataBoundItem != null
                    && Form.dgvWsCutParamset.CurrentRow.DataBoundItem is WsCutParamset_Row)
            {
                var _cutParam = (WsCutParamset_Row)Form.dgvWsCutParamset.CurrentRow.DataBoundItem;
                if (!_cutParam.MAT_ID.IsNullOrDbNull()) { matId = _cutParam.MAT_ID.ToInt32(0); }
            }

            if (matId > 0)
            {
                // With a material selected, the lookup column lists that material's types, storing
                // MAT_TYP_ID and showing the thickness.
                m_lidMachineColumn.ModeRequete = true;
                m_lidMachineColumn.Requete = Material_Typ_Factory.GetQueryByMatId(matId);
                m_lidMachineColumn.ChampCle = NormeLin.Base.Material_Typ.Material_Typ_Table.Description.Fields.MAT_TYP_ID;
                m_lidMachineColumn.ChampAffiche = Material_TypColumns.Thk;
            }
            else
            {
                // Clearing Requete as well as ModeRequete keeps a query from a previously selected
                // row from being reused.
                m_lidMachineColumn.ModeRequete = false;
                m_lidMachineColumn.Requete = null;
            }
        }
        #endregion

        /// <summary>
        /// Works the other way round from dgvWsCutParamset_SelectionChanged: the row's material
        /// type drives a second lookup column that lists materials for that type, storing MAT_ID
        /// and showing the type.
        /// </summary>
        private void dgvWsCutParamset_SelectionChanged2(object sender, EventArgs e)
        {
            int matTypId = -1;

            if (Form.dgvWsCutParamset.CurrentRow != null && Form.dgvWsCutParamset.CurrentRow.DataBoundItem != null && Form.dgvWsCutParamset.CurrentRow.DataBoundItem is WsCutParamset_Row)
            {
                var _cutParam = (WsCutParamset_Row)Form.dgvWsCutParamset.CurrentRow.DataBoundItem;
                // A null or DBNull MAT_TYP_ID leaves -1, and ToInt32(0) maps values it cannot
                // convert to 0. In both cases query mode is turned off below.
                if (!_cutParam.MAT_TYP_ID.IsNullOrDbNull()) { matTypId = _cutParam.MAT_TYP_ID.ToInt32(0); }
            }

            if (matTypId > 0)
            {
                m_lidMachineColumn2.ModeRequete = true;
                m_lidMachineColumn2.Requete = Material_Factory.GetQueryByMatTypId(matTypId);
                m_lidMachineColumn2.ChampAffiche = MaterialColumns.Typ;
                m_lidMachineColumn2.ChampCle = NormeLin.Base.Material.Material_Table.Description.Fields.MAT_ID;
            }
            else
            {
                m_lidMachineColumn2.ModeRequete = false;
                m_lidMachineColumn2.Requete = null;
            }
        }

        private void ShowActcutCompare()
        {
            // The dialog gets the current workstation and the live plate gap table,
            // m_wsPlateGapTable. Only the saved copy, m_wsPlateGapSavedTable, is reloaded
            // afterwards.
            var formManager = new FormActcutCompareTechnoParamsManager(m_currentWorkstation, m_wsPlateGapTable);

            formManager.SetUseToolsMenu(false);
            OpenModalManagedForm(formManager, false);

            // If the dialog was closed without saving, the saved plate gap copy and the selected
            // tab are left unchanged.
            if (formManager.Saved == false) { return; }

            if (formManager.Saved)
            {
                try
                {
                    // The plate gap set is removed from the database list before being reloaded.
                    // The finally block adds m_wsPlateGapSavedTable back in every case, so if the reload throws, the
                    // previous set is added again.
                    SpDatabase.Remove(m_wsPlateGapSavedTable);
                    // The saved set is re-read from the database by workstation id. An id that
                    // cannot be converted becomes 0.
                    m_wsPlateGapSavedTable = WsPlateGap_Factory.GetByWsId(m_wsIdText.ToInt32(0));
                }
                catch { }
                finally { SpDatabase.Add(m_wsPlateGapSavedTable); }
                // After a save, the plate gap tab is brought to the front so that the reloaded
                // gaps are visible.
                if (Form.tsGeneral.SelectedTab != Form.tiPlateGap)
                {
                    Form.tsGeneral.SelectedTab = Form.tiPlateGap;
                }
            }
        }
        private void ShowActcutCompare3D()
        {
            // Same flow as ShowActcutCompare, but it opens the 3D comparison dialog.
            var formManager = new FormSolrozoCompare3DTechnoParamsManager(m_currentWorkstation, m_wsPlateGapTable);

            formManager.SetUseToolsMenu(false);
            OpenModalManagedForm(formManager, false);

            if (formManager.Saved == false) { return; }

            if (formManager.Saved)
            {
                try
                {
                    // The saved plate gap set is removed, re-read by workstation id and added back
                    // in the finally block, exactly as in ShowActcutCompare.
                    SpDatabase.Remove(m_wsPlateGapSavedTable);
                    m_wsPlateGapSavedTable = WsPlateGap_Factory.GetByWsId(m_wsIdText.ToInt32(0));
                }
                catch { }
                finally { SpDatabase.Add(m_wsPlateGapSavedTable); }
                if (Form.tsGeneral.SelectedTab != Form.tiPlateGap)
                {
                    Form.tsGeneral.SelectedTab = Form.tiPlateGap;
                }
            }
        }
    }
}
