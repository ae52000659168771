/*
 * Loads quarantined feedback data for the mismatch-correction window and displays it in a grid.
 * LoadData fetches a table for each checked category: manual bars, error bars, lone-part errors,
 * good bars and a consolidated comparison table. It keeps them in fields and passes them, with bar
 * details found through GetWsDependantIds, to a FeedbackHMasterTable. NullTables removes the
 * manual, error and lone-part tables from SpDatabase before a full reload and adds them back
 * afterwards. LoadDataGridView builds the columns once, then asks the master table to show or hide
 * each category and binds it the first time. SetWorkshopQuery supplies the workshop search box,
 * whose key filters every fetch in LoadData.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlTypes;
using System.Text;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// Classe permettant de gerer le general de la fenetre du formulaire.
    /// </summary>
    public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
    {
        /// <summary>
        /// Load Data.
        /// </summary>
        private void LoadData(bool importOrRefresh = false)
        {
            // When importOrRefresh is false, every cached table is discarded so the checks below
            // fetch fresh data. When true, tables already loaded are kept and only categories
            // whose field is still null are fetched.
            if (importOrRefresh == false)
            {
                // This must run before the fields are nulled, because NullTables(false) finds the
                // tables to remove from SpDatabase through these same references.
                NullTables(false);

                this.fbkRawTableA = null;
                this.fbkRawTableB = null;
                this.fbkCslTable = null;
                this.fbkCslTable = null;
                this.fbkRawTableC = null;
                this.fbkRawTableD = null;

                // The master table object itself is kept. Only its inner tables are cleared
                // through its own NullTables.
                if (this.feedbackHMasterTable != null)
                    this.feedbackHMasterTable.NullTables();
            }


            // Any exception from the fetches or the master-table setup ends up in the catch below.
            // Fields assigned before the failure keep their new values.
            try
            {
                // Pour mettre -1 si ValeurCleInt = null
                int wsId = base.Form.dbstbWsWithQrt.ValeurCleInt.ToInt32(-1);

                // Manuals
                if (base.Form.btnShowManual.Checked == true)
                {
                    // Each category is fetched only when its toggle is checked and its field is
                    // null. An unchecked toggle leaves the field null after a full reset, or as
                    // previously loaded after a refresh.
                    if (this.fbkRawTableA == null)
                        this.fbkRawTableA = FeedbackFbkRaw_Factory.GetQuarantineManualBarsByCpyId(CurrentCompany.ID, wsId);
                }

                // Errors
                if (base.Form.btnShowErrors.Checked == true)
                {
                    // The Errors toggle drives two tables, all error bars (C) and lone-part errors
                    // (D). Both use the current company id and wsId, which is -1 when the search
                    // box has no key.
                    if (this.fbkRawTableC == null)
                        this.fbkRawTableC = FeedbackFbkRaw_Factory.GetQuarantineAllErrorBarsByCpyId(CurrentCompany.ID, wsId);

                    if (this.fbkRawTableD == null)
                        this.fbkRawTableD = FeedbackFbkRaw_Factory.GetQuarantineLonePartsErrorByCpyId(CurrentCompany.ID, wsId);
                }

                // Good
                if (base.Form.btnShowGood.Checked == true)
                {
                    // Good bars (B) are fetched by the same company and workshop filter as the
                    // other categories.
                    if (this.fbkRawTableB == null)
                        fbkRawTableB = FeedbackFbkRaw_Factory.GetQuarantineGoodBarsByCpyId(CurrentCompany.ID, wsId);

                    // The consolidated table is tied to the Good toggle. Its date window comes
                    // from GetDateMinMax, which receives n and s by reference.
                    if (this.fbkCslTable == null)
                    {
                        SqlDateTime sqlDateTime;
                        System.DateTime n, s;

                        fbkRawTableB = FeedbackFbkRaw_Factory.GetQuarantineGoodBarsByCpyId(CurrentCompany.ID, wsId);

                        // SqlDateTime.MaxValue and MinValue are the largest and smallest values
                        // the SQL Server datetime type accepts, converted to DateTime through
                        // Value.
                        sqlDateTime = SqlDateTime.MaxValue;
                        n = sqlDateTime.Value;

                        sqlDateTime = SqlDateTime.MinValue;
                        s = sqlDateTime.Value;

                        // n starts at SqlDateTime.MaxValue and s at SqlDateTime.MinValue, so any
                        // value GetDateMinMax writes back replaces an extreme that SQL Server can still
                        // store. The consolidated comparison table is fetched only when GetDateMinMax
                        // returns true. Otherwise fbkCslTable stays null and the next load tries again.
                        if (GetDateMinMax(ref n, ref s))
                            this.fbkCslTable = FeedbackFbkCsl_Factory.GetForQuarantineCompareByCpyId(CurrentCompany.ID, n, s, wsId);
                    }
                }

                // Created once and reused on later loads, so the binding source set in
                // LoadDataGridView keeps pointing to the same object.
                if (this.feedbackHMasterTable == null)
                    this.feedbackHMasterTable = new FeedbackHMasterTable();

                // Aller chercher les bars qui vont apparaître dans le grid.
                var dataTable = NestBar_Factory.GetDetailsBars(GetWsDependantIds(new SOLVEVAN_Table[] { this.fbkRawTableB, this.fbkCslTable, this.fbkRawTableA, this.fbkRawTableC, this.fbkRawTableD }), null, false);

                // Every category is assigned, including those left null because their toggle is
                // unchecked. ShowGood, ShowManual and ShowErrors later decide what is displayed.
                this.feedbackHMasterTable.GoodFFRTable = this.fbkRawTableB;
                this.feedbackHMasterTable.GoodFFCTable = this.fbkCslTable;
                this.feedbackHMasterTable.ManualFFRTable = this.fbkRawTableA;
                this.feedbackHMasterTable.AllErrorsTable = this.fbkRawTableC;
                this.feedbackHMasterTable.LonePartWarnTable = this.fbkRawTableD;
                this.feedbackHMasterTable.BarDetailDataTable = dataTable;

                // Re-registers tables A, C and D with SpDatabase now that they may have been
                // replaced. A table is skipped when it is null or already present, so repeated
                // calls do not add it twice.
                NullTables(true);

                return;
            }
            catch (Exception exc)
            {
                // The error is only shown, not rethrown, so callers of LoadData continue as if it
                // had completed.
                MessageBox.Show(Traduction.TradWord("Problème au niveau du chargement de la page Correction des écarts"), Traduction.TradWord("Information"), SP_Message_Image.Error, exc.Message, null);
            }
        }

        /// <summary>
        /// Ajoute ou retire les tableaux de la base de données de la fenêtre.
        /// </summary>
        /// <param name="addToDatabase">true pour ajouter les tableaux, false pour les retirer.</param>
        private void NullTables(bool addToDatabase = true)
        {
            // Only the manual (A), all-errors (C) and lone-part (D) tables are handled. The good
            // table and the consolidated table are left as they are. Each table is checked for
            // null and for membership before Remove or Add.
            if (addToDatabase == false)
            {
                if (this.fbkRawTableA != null && SpDatabase.Contains(this.fbkRawTableA) == true)
                    SpDatabase.Remove(this.fbkRawTableA);

                if (this.fbkRawTableC != null && SpDatabase.Contains(this.fbkRawTableC) == true)
                    SpDatabase.Remove(this.fbkRawTableC);

                if (this.fbkRawTableD != null && SpDatabase.Contains(this.fbkRawTableD) == true)
                    SpDatabase.Remove(this.fbkRawTableD);
            }

            else
            {
                if (this.fbkRawTableA != null && SpDatabase.Contains(this.fbkRawTableA) == false)
                    SpDatabase.Add(this.fbkRawTableA);

                if (this.fbkRawTableC != null && SpDatabase.Contains(this.fbkRawTableC) == false)
                    SpDatabase.Add(this.fbkRawTableC);

                if (this.fbkRawTableD != null && SpDatabase.Contains(this.fbkRawTableD) == false)
                    SpDatabase.Add(this.fbkRawTableD);
            }
        }

        /// <summary> Affiche les données correspondantes à la page souhaiter. </summary>
        private void LoadGrid()
        {
            // ffeFlag2 is raised only while the three toggles are set here, so that they are changed
            // as a group. On reset the view shows errors only.
            ffeFlag2 = true;
            // On reset, Errors is turned on and Manual and Good are turned off. The grid is then
            // redrawn without clearing the master table's rows (nulledTables false).
            base.Form.btnShowErrors.Checked = true;
            base.Form.btnShowManual.Checked = false;
            base.Form.btnShowGood.Checked = false;
            ffeFlag2 = false;
            LoadDataGridView(false);
        }

        /// <summary> Vider la source des données dans le dataGridView. </summary>
        private void ClearDataGridView()
        {
            // Unbinding matters because LoadDataGridView assigns the master table only while
            // DataSource is null, so its next run binds it again.
            base.Form.bsRawFeedback.DataSource = null;
        }

        /// <summary>
        /// Loads the data grid view.
        /// </summary>
        /// <param name="nulledTables">Vide la table maîtresse avant l'affichage.</param>
        private void LoadDataGridView(bool nulledTables = false)
        {
            // Columns are built before any rows are shown. After the first call, SetUpDataGridView
            // does nothing because the grid already has columns.
            SetUpDataGridView();

            try
            {
                // If LoadData has not created the master table, nothing is shown and the grid
                // stays as it is.
                if (feedbackHMasterTable != null)
                {
                    // The cast to Collection<FeedbackHBaseRow> reaches its Clear, emptying all
                    // rows before the three Show calls fill it again.
                    if (nulledTables == true)
                        ((Collection<FeedbackHBaseRow>)feedbackHMasterTable).Clear();

                    // Fetched once per grid load and shared by all three Show calls below.
                    Dictionary<int, DateTime> dictionary = FeedbackFbkRaw_Factory.GetLatestWsBarDatetime();

                    // Load Good
                    feedbackHMasterTable.ShowGood(base.Form.btnShowGood.Checked, dictionary);

                    // Load Manual
                    feedbackHMasterTable.ShowManual(base.Form.btnShowManual.Checked, dictionary);

                    // Load Error
                    feedbackHMasterTable.ShowErrors(base.Form.btnShowErrors.Checked, dictionary);

                    // Handle Datasource
                    if (base.Form.bsRawFeedback.DataSource == null)
                        base.Form.bsRawFeedback.DataSource = feedbackHMasterTable;
                }
            }
            catch (Exception exc)
            {
                // Errors from the display steps are shown to the user and swallowed, leaving the
                // grid partly filled if a Show call failed.
                MessageBox.Show(exc);
            }
        }


        /// <summary> Load en aval ce qu'on va avoir a consulter. </summary>
        private void LoadDbSearchTextBox()
        {
            // Get tables from factories
            this.wsTable = Ws_Factory.GetAll();
            // Profiles, materials, treatments and workshops come from GetAll with no company
            // argument. Fabjobs, nestings and nest bars are fetched by CurrentCompany.ID.
            this.profileTable = Profile_Factory.GetAll();
            this.materialTable = Material_Factory.GetAll();
            this.treatmentTable = Treatment_Factory.GetAll();
            this.fabjobTable = Fabjob_Factory.GetByCpyId(CurrentCompany.ID);
            this.nestingTable = Nesting_Factory.GetByCpyIdForDbSearchTextBox(CurrentCompany.ID);
            this.nestBarTable = NestBar_Factory.GetByCpyId(CurrentCompany.ID);
        }

        /// <summary> Setup le datagrid view </summary>
        private void SetUpDataGridView()
        {
            // Columns are created only while the grid has none, so later calls from
            // LoadDataGridView leave the existing columns and their settings untouched.
            if (base.Form.dgvRawFeedback.Columns.Count <= 0)
            {
                // The fix panel is hidden only during this first setup, not on later grid loads.
                ShowPanelFixPrfMatTrt(false);

                // Each column is kept in a field so other code can refer to it after the grid is
                // built. Most are made through SP_DataGridViewColumn helpers.
                colImage = SP_DataGridViewColumn.AddImageColumn("imgkcol", SP_ImageColumnType.ListEven, true);
                colText1 = SP_DataGridViewColumn.AddTextBoxColumn("ckcolDelete", "Supprimer le Code-barres", true);
                ((DataGridViewTextBoxColumn)colText1).ValueType = typeof(string);
                colNode = SP_DataGridViewColumn.AddNodeColumn();
                colNode.IndentNextColumnText = true;
                // Unlike the others, the TYHZ column is built directly as a
                // DataGridViewTextBoxColumn. It binds to kcolTyhz with a fixed width of 280.
                colText2 = new DataGridViewTextBoxColumn() { DataPropertyName = "kcolTyhz", HeaderText = Traduction.TradWord("TYHZ"), Name = "kcolTyhz", Width = 280, ValueType = typeof(string) };
                colDate1 = SP_DataGridViewColumn.AddDateTimeColumn("kcolTyhzDate", "ttcol", true);
                colDate1.HeaderText = Traduction.TradWord("Date TYHZ");
                colDate1.Width = 120;
                colDate2 = SP_DataGridViewColumn.AddDateTimeColumn("kcolStartEvent", "ttcol", true);
                colDate2.HeaderText = Traduction.TradWord("Date de départ NestEvent");
                colDate2.Width = 120;
                colText3 = SP_DataGridViewColumn.AddTextBoxColumn("kcolFixing", "ttcol", true);
                colText3.HeaderText = Traduction.TradWord("Correction");
                ((DataGridViewTextBoxColumn)colText3).ValueType = typeof(string);
                colText4 = SP_DataGridViewColumn.AddTextBoxColumn("kcolNestRef", "ttcol", true);
                colText4.HeaderText = Traduction.TradWord("Référence d'imbrication");
                ((DataGridViewTextBoxColumn)colText4).ValueType = typeof(string);
                colText5 = SP_DataGridViewColumn.AddTextBoxColumn("kcolComputWgt", "ttcol", true);
                colText5.HeaderText = Traduction.TradWord("Poids théo");
                ((DataGridViewTextBoxColumn)colText5).ValueType = typeof(string);
                // Both weight columns are measure columns formatted with Param.Unite as a weight,
                // and VideSiZero is set on each.
                colMeasure1 = SP_DataGridViewColumn.AddTextBoxMesureColumn("kcolEstimWgt", "ttcol", Param.Unite, MeasurementType.Weight, true);
                ((DataGridViewColumn)colMeasure1).HeaderText = Traduction.TradWord("Poids initial");
                colMeasure1.VideSiZero = true;
                colMeasure2 = SP_DataGridViewColumn.AddTextBoxMesureColumn("kcolFnalWgt", "ttcol", Param.Unite, MeasurementType.Weight, true);
                ((DataGridViewColumn)colMeasure2).HeaderText = Traduction.TradWord("Poids final");
                colMeasure2.VideSiZero = true;
                colText6 = SP_DataGridViewColumn.AddTextBoxColumn("kcolFbkNote", "ttcol", true);
                colText6.HeaderText = Traduction.TradWord("Note de réception");
                ((DataGridViewTextBoxColumn)colText6).ValueType = typeof(string);
                colText7 = SP_DataGridViewColumn.AddTextBoxColumn("kcolNote", "ttcol", true);
                colText7.HeaderText = Traduction.TradWord("Note");
                ((DataGridViewTextBoxColumn)colText7).ValueType = typeof(string);

                // Add columns
                base.Form.dgvRawFeedback.Columns.Add(colImage);
                // The order of these Add calls is the column order on screen. colNode, which has
                // IndentNextColumnText set, is added immediately before colText2.
                base.Form.dgvRawFeedback.Columns.Add(colText1);
                base.Form.dgvRawFeedback.Columns.Add(colNode);
                base.Form.dgvRawFeedback.Columns.Add(colText2);
                base.Form.dgvRawFeedback.Columns.Add(colDate1);
                base.Form.dgvRawFeedback.Columns.Add(colDate2);
                base.Form.dgvRawFeedback.Columns.Add(colText3);
                base.Form.dgvRawFeedback.Columns.Add(colText4);
                base.Form.dgvRawFeedback.Columns.Add(colText5);
                base.Form.dgvRawFeedback.Columns.Add(colMeasure1);
                base.Form.dgvRawFeedback.Columns.Add(colMeasure2);
                base.Form.dgvRawFeedback.Columns.Add(colText6);
                base.Form.dgvRawFeedback.Columns.Add(colText7);
            }
        }

        /// <summary>
        ///     Construit la requête de sélection des ateliers.
        /// </summary>
        private void SetWorkshopQuery()
        {
            // Builds the SQL text for the workshop search box. It selects workshops of the current
            // company, ordered by name, with at least one quarantined FeedbackFbkRaw row in any of
            // the four UNION branches below.
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendLine("SELECT DISTINCT ws.*");
            stringBuilder.AppendLine("FROM Ws ws");
            stringBuilder.AppendLine("WHERE ws.id IN");
            stringBuilder.AppendLine("(");
            stringBuilder.AppendLine("    --Manual");
            stringBuilder.AppendLine("    SELECT fm.wsId FROM FeedbackFbkRaw fm");
            stringBuilder.AppendLine("    WHERE fm.isManual = 1");
            stringBuilder.AppendLine("    AND fm.isQuarantine = 1");
            stringBuilder.AppendLine("");
            stringBuilder.AppendLine("    UNION");
            stringBuilder.AppendLine("    --Good");
            // Good rows are quarantined rows that are not manual, not errors and not lone parts,
            // so they do not overlap the manual and lone-part branches.
            stringBuilder.AppendLine("    SELECT fr.wsId FROM FeedbackFbkRaw fr");
            stringBuilder.AppendLine("    WHERE fr.isQuarantine = 1");
            stringBuilder.AppendLine("    AND fr.isManual = 0");
            stringBuilder.AppendLine("    AND fr.isError = 0");
            stringBuilder.AppendLine("    AND fr.isLonePart = 0");
            stringBuilder.AppendLine("    AND fr.cpyId = ws.cpyId");
            stringBuilder.AppendLine("");
            stringBuilder.AppendLine("    UNION");
            stringBuilder.AppendLine("    --Errors");
            stringBuilder.AppendLine("    SELECT fr.wsId FROM FeedbackFbkRaw fr");
            stringBuilder.AppendLine("    WHERE fr.isQuarantine = 1");
            stringBuilder.AppendLine("    AND fr.isError = 1");
            stringBuilder.AppendLine("    AND fr.cpyId = ws.cpyId");
            stringBuilder.AppendLine("");
            stringBuilder.AppendLine("    UNION");
            stringBuilder.AppendLine("    --Lone parts");
            // Lone-part rows count only when they are not manual and carry isWarning = 1.
            stringBuilder.AppendLine("    SELECT fr.wsId FROM FeedbackFbkRaw fr");
            stringBuilder.AppendLine("    WHERE fr.isLonePart = 1");
            stringBuilder.AppendLine("    AND fr.isQuarantine = 1");
            stringBuilder.AppendLine("    AND fr.isManual = 0");
            stringBuilder.AppendLine("    AND fr.isWarning = 1");
            stringBuilder.AppendLine("    AND fr.cpyId = ws.cpyId");
            stringBuilder.AppendLine(")");
            // The current company id is appended as text to restrict the outer workshop rows.
            stringBuilder.AppendLine("AND ws.cpyId = " + CurrentCompany.ID.ToString());
            stringBuilder.AppendLine("ORDER BY");
            stringBuilder.AppendLine("    ws.name");

            // Assigning Requete sets the query the search box runs. Its selected key,
            // ValeurCleInt, is what LoadData turns into wsId.
            base.Form.dbstbWsWithQrt.Requete = stringBuilder.ToString();
        }
    }
}
