/*
 * Backs a dialog where the user reviews a mould export before it is stored or sent to the Infinity
 * system. The constructor builds the client and branch lookup from the export object's cache path,
 * copies the export object's values into the form, then adds and binds the part grid to the
 * dataset's SOLNEVEX_PART table. Button handlers open browse dialogs for client and branch codes,
 * apply costs to the selected parts, refresh tooling codes, or reset the data. The OK and Infinity
 * paths first copy the form's codes and checkboxes back into the export object through SaveData,
 * then save its dataset and close the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Interfaces.Cymerel.PrjExportData;
using MessageBox = System.Windows.Forms.MessageBox;


namespace Jalvavel.Interfaces.Cymerel.PrjExport
{
    public sealed class FormPrjExportGuiManager : FormBaseDialogManager<FormPrjExportGui>
    {
        /// <summary>
        /// Owns the export data the form edits; every handler reads or writes through it, and
        /// closing with OK saves its dataset.
        /// </summary>
        private PrjExportObj prjExportObj;
        /// <summary>
        /// Client (CLI) and branch (FIL) lookup built from the export object's cache path; it
        /// supplies browse lists and the description texts.
        /// </summary>
        private PrjExportRegistryDatatable prjExportRegistryDatatable;

        public FormPrjExportGuiManager(PrjExportObj prjExportObj)
        {
            this.prjExportObj = prjExportObj;
            // Created before LoadData because LoadData calls this lookup to fill the client and
            // branch description boxes.
            this.prjExportRegistryDatatable = new PrjExportRegistryDatatable(this.prjExportObj.CachePath);
            this.LoadData();
            // Columns are added by name before binding; each name must match a column of
            // SOLNEVEX_PART.
            this.BuildColumn();
            // The part grid is bound only when the dataset already holds the SOLNEVEX_PART table;
            // otherwise it stays empty until a LoadingDataAuto refresh finds the table.
            if (this.prjExportObj.ExportDataSet.Tables.Contains("SOLNEVEX_PART"))
            {
                var newBindingSource = new BindingSource();
                newBindingSource.DataSource = this.prjExportObj.ExportDataSet.Tables["SOLNEVEX_PART"];
                // The grid is bound through a BindingSource here, while the LoadingDataAuto
                // refresh binds the table directly.
                this.Form.dgvPart.DataSource = newBindingSource;
            }
            this.Form.tabStripOpt.SelectedTabIndex = 0;
            // Appends the StampCode value from the general data to the dialog title, with an empty
            // default when there is none; for example a title "Export" and code "A12" give "Export
            // - COD PLAST.: A12".
            string text = string.Format("{0} - COD PLAST.: {1}", this.Form.Text, this.prjExportObj.GetValueFromGeneralData(null, "StampCode", ""));
            this.Form.Text = text;
        }

        //---------------------------------------------------------------------
        protected override void HandleEvents()
        {
            // Each handler attached here is detached again in UnhandleEvents; both lists hold the
            // same eleven handlers, so a new handler must be added to both.
            base.HandleEvents();
            this.Form.btnOPTSendToInfinity.Click += this.BtnOPTSendToInfinityClick;
            this.Form.tabStripOpt.SelectedTabChanged += this.TabStripOptSelectedTabChanged;
            this.Form.btnOPTReset.Click += this.BtnOPTResetClick;
            this.Form.btnOPTReloadCLI.Click += this.BtnOPTReloadCLIClick;
            this.Form.btnFindFIL.Click += this.BtnFindFILClick;
            this.Form.btnCancel.Click += this.BtnCancelClick;
            this.Form.btnOk.Click += this.BtnOkClick;
            this.Form.btnSetCost.Click += this.BtnSetCostClick;
            this.Form.btnFindCLI.Click += this.BtnFindCLIClick;
            this.Form.btnOPTRefreshTooling.Click += this.BtnOPTRefreshToolingClick;
            this.Form.dgvPart.LoadingDataAuto += this.DgvPartLoadingDataAuto;
        }

        //---------------------------------------------------------------------
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnOk.Click -= this.BtnOkClick;
            this.Form.btnOPTSendToInfinity.Click -= this.BtnOPTSendToInfinityClick;
            this.Form.btnCancel.Click -= this.BtnCancelClick;
            this.Form.btnOPTReloadCLI.Click -= this.BtnOPTReloadCLIClick;
            this.Form.dgvPart.LoadingDataAuto -= this.DgvPartLoadingDataAuto;
            this.Form.btnFindCLI.Click -= this.BtnFindCLIClick;
            this.Form.btnOPTRefreshTooling.Click -= this.BtnOPTRefreshToolingClick;
            this.Form.tabStripOpt.SelectedTabChanged -= this.TabStripOptSelectedTabChanged;
            this.Form.btnOPTReset.Click -= this.BtnOPTResetClick;
            this.Form.btnFindFIL.Click -= this.BtnFindFILClick;
            this.Form.btnSetCost.Click -= this.BtnSetCostClick;
        }

        private void BtnOPTSendToInfinityClick(object o, EventArgs e)
        {
            if (MessageBox.Show("Confermi l'invio al gestionale Infinity?", "Export Stampo", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                // This check reads the codes held by the export object, which the browse dialogs
                // set, and runs before SaveData copies the text boxes back; the user must have
                // confirmed before it is reached.
                if (string.IsNullOrEmpty(this.prjExportObj.GenCodCli) || string.IsNullOrEmpty(this.prjExportObj.GenCodFil))
                {
                    MessageBox.Show("Selezionare CLI e FIL prima di esportare", "AtControl", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The form values are written into the export object before sending, so the send
                // uses the current checkbox states.
                this.SaveData();
                // On a false result no message is shown here and the dialog stays open, with the
                // dataset unsaved although SaveData has already updated the export object.
                if (this.prjExportObj.SendToInfinity())
                {
                    MessageBox.Show("Operazione completata", "Esportazione", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The dataset is saved only after a successful send, and the dialog then
                    // closes with OK.
                    this.prjExportObj.SaveDataset();
                    this.Form.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        //---------------------------------------------------------------------
    private void BtnOPTReloadCLIClick(object o, EventArgs e)
        {
            //BUTTON PER RICARICARE IL DATASET CLIENTI
            if (MessageBox.Show("Ricarico la lista dei clienti dalla cartella del server?", "AtControl",
                               MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                // Only the client cache is reset; the text boxes and codes already chosen keep
                // their values.
                this.prjExportRegistryDatatable.ResetCLICache();
                MessageBox.Show("Lista clienti aggiornata correttamente dal server", "AtControl",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //---------------------------------------------------------------------
        private void BtnOPTResetClick(object o, EventArgs e)
        {
            if (MessageBox.Show("Confermi l'azzeramento delle modifiche?", "AtControl",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                // The reset is followed by closing with Cancel, so a caller checking for OK does
                // not treat the reset data as confirmed.
                this.prjExportObj.ResetData();
                this.Form.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        //---------------------------------------------------------------------
        private void BtnOPTRefreshToolingClick(object o, EventArgs e)
        {
            try
            {
                // The wait cursor is restored in the finally block whether RefreshTooling returns
                // true, returns false or throws.
                Cursor.Current = Cursors.WaitCursor;
                if (this.prjExportObj.RefreshTooling())
                {
                    MessageBox.Show("Codici stampo aggiornati", "Esporta stampo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Errore durante l'aggiornamento", "Esporta stampo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // An exception is shown as its message instead of going to the caller, so a failed
                // refresh leaves the dialog open.
                MessageBox.Show(ex.Message, "Esporta stampo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        //---------------------------------------------------------------------
        

        private void BtnFindCLIClick(object o, EventArgs e)
        {
            //BUTTON PER RICERCARE I CLIENTI
            using (var dlg = new FormPrjExportBrowseManager(this.prjExportRegistryDatatable.GetDataCLI(), PrjVisualizationType.visCLI))
            {
                // The browse list is the full client table; its RetVal is the chosen client code.
                dlg.Load();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // A new client code clears the branch code and both branch text boxes, because
                    // the branch list is fetched per client code and the earlier branch would
                    // belong to the old client.
                    this.prjExportObj.GenCodCli = dlg.RetVal;
                    this.Form.tbCLIDesc.Text = this.prjExportRegistryDatatable.GetCLIDescriptions(this.prjExportObj.GenCodCli);
                    this.Form.tbCLICode.Text = dlg.RetVal;
                    this.prjExportObj.GenCodFil = string.Empty;
                    this.Form.tbFILCode.Text = string.Empty;
                    this.Form.tbFILDesc.Text = string.Empty;
                }
            }
        }

        //---------------------------------------------------------------------
        private void BtnFindFILClick(object o, EventArgs e)
        {
            //BUTTON PER RICERCARE I FILIALI
            using (var dlg = new FormPrjExportBrowseManager(this.prjExportRegistryDatatable.GetDataFIL(this.Form.tbCLICode.Text), PrjVisualizationType.visFIL))
            {
                dlg.Load();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.prjExportObj.GenCodFil = dlg.RetVal;
                    this.Form.tbFILCode.Text = dlg.RetVal;
                    // The branch description is looked up from the code just stored in the export
                    // object, not from the text box.
                    this.Form.tbFILDesc.Text = this.prjExportRegistryDatatable.GetFILDescriptions(this.prjExportObj.GenCodFil);
                }
            }
        }

        //---------------------------------------------------------------------
        private void BtnSetCostClick(object o, EventArgs e)
        {
            // Nothing happens when no part row is selected; the cost dialog opens only with a
            // selection.
            if (this.Form.dgvPart.SelectedRow != null)
            {
                using(var dlg = new FormPrjExportSetCostManager())
                {
                    dlg.Load();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Costs are applied by part identifier: each selected row's ID_MOU cell is
                        // converted to an int, so this column must exist in the grid and its
                        // values must convert.
                        var selIndexList = new List<int>();
                        foreach (DataGridViewRow dgvRow in this.Form.dgvPart.SelectedRow)
                        {
                            selIndexList.Add(dgvRow.Cells["ID_MOU"].Value.ToInt32());
                        }
                        // The same five cost values from the dialog go to every selected part at
                        // once.
                        this.prjExportObj.SetCostValue(selIndexList, dlg.CstMat, dlg.CstHol, dlg.CstSlt, dlg.CstRob, dlg.CstCut);
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        private void BtnOkClick(object o, EventArgs e)
        {
            if (MessageBox.Show("Confermi la memorizzazione dei dati MES?", "Export Stampo",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                // The same save sequence as the Infinity path, without sending: form values into
                // the object, dataset saved, dialog closed with OK.
                this.SaveData();
                this.prjExportObj.SaveDataset();
                this.Form.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        //---------------------------------------------------------------------
        private void BtnCancelClick(object o, EventArgs e)
        {
            if (MessageBox.Show("Confermi l'uscita senza memorizzazione dei dati MES?", "Export Stampo",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                // Leaving this way skips SaveData, so edits to the codes and checkboxes are not
                // copied back into the export object.
                this.Form.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        //---------------------------------------------------------------------
        private void DgvPartLoadingDataAuto(object o, LoadingDataAutoEventArgs args)
        {
            // When the table is missing the grid keeps its current binding.
            if (this.prjExportObj.ExportDataSet.Tables.Contains("SOLNEVEX_PART"))
            {
                // Clearing the source first makes the grid rebind even when the same table
                // instance is assigned again.
                this.Form.dgvPart.DataSource = null;
                this.Form.dgvPart.DataSource = this.prjExportObj.ExportDataSet.Tables["SOLNEVEX_PART"];
            }
        }

        //---------------------------------------------------------------------
        private void TabStripOptSelectedTabChanged(object o, TabStripTabChangedEventArgs e)
        {
            // Cost setting is available only while the tab named stTabPartProps is selected; on
            // any other tab the button is disabled.
            this.Form.btnSetCost.Enabled = (this.Form.tabStripOpt.SelectedTab.Name == "stTabPartProps");
        }

        //---------------------------------------------------------------------
        private void LoadData()
        {
            // Eight controls are filled from the export object, but SaveData copies back only the
            // two codes and two checkboxes; the order, delivery date, description and note are
            // only displayed here.
            this.Form.tbCLICode.Text = this.prjExportObj.GenCodCli;
            this.Form.chExtCut.Checked = this.prjExportObj.GenExtCut;
            this.Form.tbOrderDate.Text = this.prjExportObj.GenDatCom;
            this.Form.tbDescription.Text = this.prjExportObj.GenDesCom;
            this.Form.chExtHol.Checked = this.prjExportObj.GenExtHol;
            this.Form.tbFILCode.Text = this.prjExportObj.GenCodFil;
            this.Form.tbNote.Text = this.prjExportObj.GenNotCom;
            this.Form.tbDeliveryDate.Text = this.prjExportObj.GenDelCom;
            
            if (string.IsNullOrEmpty(this.prjExportObj.GenCodCli) == false)
            {
                if (string.IsNullOrEmpty(this.prjExportObj.GenCodFil) == false)
                {
                    this.prjExportRegistryDatatable.GetDataFIL(this.prjExportObj.GenCodCli);
                }
            }

            // Descriptions are looked up from the stored codes even when a code is empty, so the
            // result for an empty code is whatever the lookup returns for it.
            this.Form.tbCLIDesc.Text = this.prjExportRegistryDatatable.GetCLIDescriptions(this.prjExportObj.GenCodCli);
            this.Form.tbFILDesc.Text = this.prjExportRegistryDatatable.GetFILDescriptions(this.prjExportObj.GenCodFil);
        }

        //---------------------------------------------------------------------
        private void SaveData()
        {
            // Codes are taken from the text boxes, so a code typed by hand is stored without the
            // description lookup the browse dialogs perform.
            this.prjExportObj.GenCodCli = this.Form.tbCLICode.Text;
            this.prjExportObj.GenCodFil = this.Form.tbFILCode.Text;
            this.prjExportObj.GenExtCut = this.Form.chExtCut.Checked;
            this.prjExportObj.GenExtHol = this.Form.chExtHol.Checked;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Associa alla griglia moduli le colonne che voglio visualizzare
        /// </summary>
        private void BuildColumn()
        {
            // Seventeen text columns are added; ID_MOU, PART_CNT and PART_CNM get empty headers,
            // and the cost handler reads cells through the ID_MOU name.
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ID_MOU", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_UID", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_DES", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_MAT", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_IND", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_TRA", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_TRW", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_RIT", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_ESP", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_CNT", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_CNM", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_RGN", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_RGM", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_CDC", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_CDI", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_CDS", null));
            this.Form.dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_CDR", null));
            // Header texts are set by the same names used when adding, so renaming a column
            // requires changing both places.
            this.Form.dgvPart.Columns["ID_MOU"].HeaderText = "";
            this.Form.dgvPart.Columns["PART_UID"].HeaderText = "Codice parte";
            this.Form.dgvPart.Columns["PART_DES"].HeaderText = "Descrizione";
            this.Form.dgvPart.Columns["PART_MAT"].HeaderText = "Materiale";
            this.Form.dgvPart.Columns["PART_IND"].HeaderText = "Ind.Froz";
            this.Form.dgvPart.Columns["PART_TRA"].HeaderText = "Angolo Cut";
            this.Form.dgvPart.Columns["PART_TRW"].HeaderText = "Larg.troncato";
            this.Form.dgvPart.Columns["PART_RIT"].HeaderText = "Ritiro";
            this.Form.dgvPart.Columns["PART_ESP"].HeaderText = "Spessore";
            this.Form.dgvPart.Columns["PART_CNT"].HeaderText = "";
            this.Form.dgvPart.Columns["PART_CNM"].HeaderText = "";
            this.Form.dgvPart.Columns["PART_RGN"].HeaderText = "Regione";
            this.Form.dgvPart.Columns["PART_RGM"].HeaderText = "Regione esclusa";
            this.Form.dgvPart.Columns["PART_CDC"].HeaderText = "Codice cost.";
            this.Form.dgvPart.Columns["PART_CDI"].HeaderText = "Tempi Inieto.";
            this.Form.dgvPart.Columns["PART_CDS"].HeaderText = "Tempi Sali.";
            this.Form.dgvPart.Columns["PART_CDR"].HeaderText = "Tempi Rob.";
        }

    }
}
