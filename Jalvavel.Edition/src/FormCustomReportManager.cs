/*
 * Drives the form for creating, opening and editing a custom report, together with its license row
 * and its filter lists. New or Open loads the report table and picks its row; AfterOpenAndNew then
 * binds that row, loads or creates the license row, registers both tables with SpDatabase, and
 * fills both filter grids. The editable filter grid is stored as XML in REP_PAR: InitFilterGrid
 * parses it on open and cancel, and CalculateParams writes it back just before a save. The report,
 * reportTable and licTable fields are shared by every later hook, so New or Open has to have run
 * before them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using NormeLin.Base.ReportPartialCommon;
using NormeLin.Base.ReportUgr;
using Jalvavel.Forms.Data;
using Jalvavel.Edition.Data;
using VelviLor;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Edition
{
    public class FormCustomReportManager : FormStandardManager<FormCustomReport>
    {
        #region Membres

        /// <summary>
        /// reportTable holds the result of one id query and report is the single row from it that
        /// the form edits.
        /// </summary>
        private ReportCRFull_Table reportTable;
        private ReportCRFull_Row   report;

        /// <summary>
        /// licTable holds the license rows of the current report; licRow is set only when
        /// AfterOpenAndNew has to create a default row.
        /// </summary>
        private ReportLic_Table licTable;
        private ReportLic_Row   licRow;

        /// <summary>
        /// Loaded only in Delete, to remove the user-group rows tied to the report.
        /// </summary>
        private ReportUgr_Table          ugrTable;
        private ReportModuleTypeCollection moduleTypes;
        private ExcelFormatExportCollection excelFormats;

        /// <summary>
        /// Cleared in Load and set through SetDefaultFile, so a value given before Load is lost;
        /// New uses it only when it is non-empty.
        /// </summary>
        private string defaultFile; // default report file name

        #endregion

        public FormCustomReportManager()
        {
            ChampObligatoire(Form.tbRepNam);
            ChampObligatoire(Form.tbRepFil);
            LockStandard = new LockStandard(Name, "CreationModification");

            excelFormats = ExcelFormatExportCollection.GetAll();

            // Display and value members are set before DataSource so the first binding already
            // shows each format's HashString and stores its Value.
            Form.cbExcelFormat.DisplayMember = "HashString";
            Form.cbExcelFormat.ValueMember   = "Value";

            Form.cbExcelFormat.DataSource = excelFormats;
        }

        public override void Load()
        {
            base.Load();

            Form.cbLicense.DisplayMember = "DescriptionArabe";
            // The license combo lists the module types built from Manager.ActiveModuleList, and
            // each item's value is IntValueOnActiveModule.
            Form.cbLicense.ValueMember   = "IntValueOnActiveModule";

            // Fetch list of license codes
            moduleTypes = ReportModuleTypeCollection.GetAll(Manager.ActiveModuleList);
            moduleTypes.DoTrad();
            Form.cbLicense.DataSource = moduleTypes;

            defaultFile = string.Empty;
        }


        /// <summary>
        /// Création ....
        /// </summary>
        protected override void New(string key1, string nom)
        {
            // Ouvrir la requête
            reportTable = ReportCRFull_Factory.GetById(-1);

            // Ajouter un élément à la table à la main
            report = new ReportCRFull_Row(reportTable.GetTable());
            // Names over 31 characters are cut, so a 40-character name keeps its first 31; a null
            // name passes through unchanged.
            if (nom != null && nom.Length > 31)
            {
                nom = nom.Substring(0, 31); // premier 31 caractères seulement
            }

            report.REP_NAM = nom;

            if (defaultFile != string.Empty)
            {
                report.REP_RPT_FILE = defaultFile;
            }

            reportTable.NewRow(report);
            // CPY_ID comes from key1 after the row is added; a key1 that is not numeric gives -1.
            report.CPY_ID = key1.ToInt32(-1);
        }

        /// <summary>
        /// Ouverture demandée
        /// </summary>
        protected override void Open(string key1, string key2)
        {
            // Query
            reportTable = ReportCRFull_Factory.GetById(key2.ToInt32(-1));

            report = reportTable.GetFirst();

            // For an existing report the lock key is its id; a new report gets its key in
            // AfterSave once saved.
            LockStandard.Key = LockKey.Key(report.REP_ID.ToString());
        }


        protected override void AfterOpenAndNew()
        {
            // Null company or report ids become 0 in the supersedable-reports query.
            Form.dbstbSupersedes.Requete = ReportPartialCommon_Factory.SupersedableReportsForCompany(report.CPY_ID.ToInt32(0), report.REP_ID.ToInt32(0));

            Form.bsReportCRFullRow.DataSource = report;

            licTable = ReportLic_Factory.GetById(report["REP_ID"].ToInt32(-1));

            // Both tables are added to SpDatabase so they take part in the form's database
            // operations.
            SpDatabase.Add(reportTable);
            SpDatabase.Add(licTable);

            // When the report has no license row, one is created with RFU_LIC -1 and RFU_IDX 1,
            // and only then is licTable's REP_ID declared dependent on reportTable's REP_ID.
            if (licTable.Count <= 0)
            {
                licRow = new ReportLic_Row(licTable.GetTable());
                licRow.REP_ID     = Convert.ToInt32(report["REP_ID"]);
                licRow.RFU_LIC    = -1;
                licRow.RFU_IDX    = 1;

                licTable.NewRow(licRow);
                SpDatabase.AddDependency(licTable, new[] {"REP_ID"}, reportTable, new[] {"REP_ID"}, "");
            }

            Form.bsReportLicTable.DataSource = licTable;

            // Both grids are rebuilt from the loaded REP_PAR and the current license selection.
            InitFilterGrid();
            InitFilterModuleGrid();

            // Standard reports cannot be deleted, and their general and CR spec groups are locked,
            // while the export group stays enabled.
            if (report != null && report.IsStandard)
            {
                DisableBtnDelete = true;

                Form.gpGeneralSpec.Enabled   = false;
                Form.gpCRSpecs.Enabled       = false;
                FermetureSurAutreSaisie      = true;


                Form.gpExport.Enabled = true;
            }
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // A custom report whose name matches a standard report is refused with an error and
            // the save is cancelled.
            if (!report.IsStandard)
            {
                if (ReportCRFull_Factory.GetByNamStandard(report.REP_NAM.ToString()).Count > 0)
                {
                    MessageBox.Show(Traduction.TradWord(af.ahq(20171)),
                                    Traduction.TradWord(af.ahq(20022)),
                                    SP_Message_Image.Error);
                    e.Cancel = true;
                }
            }

            // REP_PAR is rebuilt from the grid only when no earlier check has cancelled the save.
            if (!e.Cancel)
            {
                CalculateParams();
            }
        }

        protected override void AfterSave()
        {
            // A created report has its id only after the save, so the lock key is set here.
            if (bEnCreation)
            {
                LockStandard.Key = LockKey.Key(report.REP_ID.ToString());
            }
        }

        protected override void Delete(CancelEventArgs e)
        {
            // User-group rows are deleted only for a saved report with a positive id; for an
            // unsaved row that step is skipped, and the license and report rows are removed either
            // way.
            int i = report.REP_ID.ToInt32(-1);
            if (i > 0)
            {
                ugrTable = ReportUgr_Factory.GetByREP_ID(i);
                SpDatabase.Add(ugrTable);
                ugrTable.Delete(false);
            }

            licTable.DeleteRowCourant();
            reportTable.DeleteRowCourant();
        }

        protected override void Cancel()
        {
            // When cancelling leaves the edited row detached, such as a discarded new row, the
            // first row of the table is read again and rebound.
            if (report.State == DataRowState.Detached)
            {
                // Il faut remettre le datacource du composant

                report = reportTable.GetFirst();

                Form.bsReportCRFullRow.DataSource = report;
            }

            // to restore innitial values
            InitFilterGrid();
            InitFilterModuleGrid();
        }


        protected override void BeforeClose()
        {
            base.BeforeClose();

            // Poor fix : if saves throws file not found, the current row will be deleted from DataSet
            if (report != null &&
                report.State != DataRowState.Added &&
                report.State != DataRowState.Detached)
            {
                Retour = new FormRetour(report.REP_ID.ToString(), report.REP_NAM.ToString());
            }
        }

        #region Handles des events

        #region handles
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Each subscription here is removed in UnhandleEvents; a handler added only here would
            // be attached again on each call and run several times.
            Form.cbLicense.SelectionChangeCommitted += cbLicense_SelectionChangeCommitted;
            Form.btnCopyModuleParam.Click += btnCopyModuleParams_Click;
            Form.dgvFilters.UserDeletedRow += dgv_UserDeletedRow;
            Form.ecCle0.Enter += ecCle0_Enter;
            Form.ecCle1.Enter += ecCle1_Enter;
            Form.dgvFilters.CellBeginEdit += dgv_CellBeginEdit;
            Form.tbRepFil.ButtonCustomClick += tbRepFil_ButtonCustomClick;
            Form.ofdReportFile.FileOk += ofdRepotFile_FileOk;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.cbLicense.SelectionChangeCommitted -= cbLicense_SelectionChangeCommitted;
            Form.btnCopyModuleParam.Click -= btnCopyModuleParams_Click;
            Form.dgvFilters.UserDeletedRow -= dgv_UserDeletedRow;
            Form.ecCle0.Enter -= ecCle0_Enter;
            Form.ecCle1.Enter -= ecCle1_Enter;
            Form.dgvFilters.CellBeginEdit -= dgv_CellBeginEdit;
            Form.tbRepFil.ButtonCustomClick -= tbRepFil_ButtonCustomClick;
            Form.ofdReportFile.FileOk -= ofdRepotFile_FileOk;
        }
        #endregion

        #region Filtering

        private void ecCle0_Enter(object sender,
                                  EventArgs e)
        {
            // The company query is reassigned each time the field is entered.
            Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        private void ecCle1_Enter(object sender,
                                  EventArgs e)
        {
            // The report list depends on the company chosen in ecCle0; for a standard report it is
            // narrowed to that single report.
            Form.ecCle1.Requete = ReportPartialCommon_Factory.ReportsForCompany(Convert.ToInt32(Form.ecCle0.ValeurCle));
            if (report != null && report.IsStandard)
            {
                SetRepStandardQuery(report.REP_ID.ToInt32(0));
            }
        }

        #endregion

        private void tbRepFil_ButtonCustomClick(object sender,
                                                EventArgs e)
        {
            // Only the file name, not the full path, is written to the text box.
            Form.ofdReportFile.InitialDirectory = Path.Combine(Param.sBaseFolder, "File_PETS");
            if (Form.ofdReportFile.ShowDialog() == DialogResult.OK)
            {
                Form.tbRepFil.Text = Path.GetFileName(Form.ofdReportFile.FileName);
            }
        }

        private void ofdRepotFile_FileOk(object            sender,
                                         CancelEventArgs e)
        {
            // The chosen file must sit directly in the folder named by af.ahq(19490) under the
            // base folder; the full paths are compared without regard to case, and otherwise a
            // warning is shown and cancelling FileOk keeps the dialog open.
            string target = Path.Combine(Path.Combine(Param.sBaseFolder, af.ahq(19490) /* PETS */), Path.GetFileName(Form.ofdReportFile.FileName));
            if (Form.ofdReportFile.FileName.ToUpperInvariant() != target.ToUpperInvariant())
            {
                MessageBox.Show(af.ahq(19516) /* Le fichier rapport doit être placé dans le repertoire PETS de Smart Paste ! */,
                                af.ahq(19555) /* Avertissement ! */,
                                SP_Message_Image.Warning);
                e.Cancel = true;
            }
        }


        #region Data grids
        private void dgv_CellBeginEdit(object sender,
                                       DataGridViewCellCancelEventArgs e)
        {
            // Starting a cell edit or deleting a row marks the form as modified.
            ModificationRow();
        }

        #region Specific filters

        private void dgv_UserDeletedRow(object sender,
                                        DataGridViewRowEventArgs e)
        {
            ModificationRow();
        }

        #endregion
        #endregion

        #region Paramètres de modules

        private void cbLicense_SelectionChangeCommitted(object sender,
                                                        EventArgs e)
        {
            // Changing the license refills the module filter grid from the newly selected type.
            InitFilterModuleGrid();
        }

        private void btnCopyModuleParams_Click(object sender,
                                               EventArgs e)
        {
            // check if grid already contains filter combinations (table+field)
            bool   found = false;
            string table = string.Empty;
            string field = string.Empty;

            // Each module filter whose table and field pair is missing from dgvFilters is appended
            // to it. For example, a module row (T, F) next to a grid holding only (T, G) is added,
            // while a second (T, F) is not.
            foreach (DataGridViewRow row in Form.dgvModuleFilters.Rows)
            {
                table = row.Cells["FilterTable"].Value.ToString();
                field = row.Cells["FilterField"].Value.ToString();
                found = false;

                // The last grid row is left out, which is the new-row placeholder when the grid
                // allows adding rows.
                for (int i = 0;
                     i < Form.dgvFilters.Rows.Count - 1;
                     i++)
                {
                    if (Convert.ToString(Form.dgvFilters.Rows[i].Cells["TableName"].Value) == table &&
                        Convert.ToString(Form.dgvFilters.Rows[i].Cells["FieldName"].Value) == field)
                    {
                        found = true;
                    }
                }

                if (!found)
                {
                    Form.dgvFilters.Rows.Add(table, field);
                    ModificationRow();
                }
            }
        }

        #endregion

        /// <summary>
        /// Lire la chaîne xml de l'objet courant pour initialiser le tableau des filtres.
        /// </summary>
        private void InitFilterGrid()
        {
            Form.dgvFilters.Rows.Clear();

            // Only parameters with Ver 0 are shown; a null list leaves the grid empty.
            List<ReportParam> lReportsParams = ReportParam.ParseXML(report.REP_PAR.ToString());

            if (lReportsParams != null)
            {
                foreach (ReportParam p in lReportsParams)
                {
                    if (p.Ver == 0)
                    {
                        Form.dgvFilters.Rows.Add(p.TableName, p.Name);
                    }
                }
            }
        }

        /// <summary>
        /// on a la chaine de paramètres, on la rempli avec les infos saisie dans le tableau
        /// </summary>
        private void CalculateParams()
        {
            var lReportParams = new List<ReportParam>();

            foreach (DataGridViewRow row in Form.dgvFilters.Rows)
            {
                // Rows whose first cell is empty or blank, the placeholder row included, are
                // skipped; a null field becomes an empty name.
                if (row.Cells[0].Value != null &&
                    row.Cells[0].Value.ToString().Trim() != String.Empty)
                {
                    var rp = new ReportParam();
                    rp.Ver = 0;

                    if (row.Cells[0].Value != null)
                    {
                        rp.TableName = row.Cells[0].Value.ToString().Trim();
                    }

                    if (row.Cells[1].Value != null)
                    {
                        rp.Name = row.Cells[1].Value.ToString().Trim();
                    }
                    else
                    {
                        rp.Name = "";
                    }

                    lReportParams.Add(rp);
                }
            }

            // REP_PAR is replaced as a whole by the entries built here, all with Ver 0.
            report.REP_PAR = ReportParam.MakeXML(lReportParams);
        }


        /// <summary>
        /// Grille des filtres de module.
        /// </summary>
        private void InitFilterModuleGrid()
        {
            // With no selected item the grid is left as it is and the panel hidden; with an item,
            // the grid is refilled and the panel shown only when it has at least one filter field.
            ReportModuleType item = Form.cbLicense.SelectedItem as ReportModuleType;

            if (item != null)
            {
                // j'utilise toujours les filtres par default !
                Form.dgvModuleFilters.Rows.Clear();

                if (item.FilterFields.Count > 0)
                {
                    foreach (ReportModuleFilterField field in item.FilterFields)
                    {
                        Form.dgvModuleFilters.Rows.Add(field.FilterTable, field.FilterField);
                    }

                    Form.pnlModuleParams.Visible = true;
                    return;
                }
            }

            Form.pnlModuleParams.Visible = false;
        }

        public void SetDefaultFile(string name)
        {
            defaultFile = name;
        }

        public void SetRepStandardQuery(int repId)
        {
            // Restricts the ecCle1 lookup to the single report with this id.
            Form.ecCle1.Requete = ReportPartialCommon_Factory.OnlyOneReport(repId);
        }

        #endregion
    }
}
