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
            // On import or refresh the cached tables are kept. Because of the null checks below,
            // only tables still null are fetched from the factories.
            if (importOrRefresh == false)
            {
                // Tables must leave SpDatabase before their fields are nulled below, because
                // NullTables finds them through those same fields. Once a field is null its table
                // can no longer be removed.
                NullTables(false);

                this.adxi = null;
                this.adxj = null;
                this.adxk = null;
                this.adxk = null;
                this.adxl = null;
                this.adxm = null;

                if (this.adxn != null)
                    this.adxn.NullTables();
            }


            try
            {
                // Pour mettre -1 si ValeurCleInt = null
                int wsId = base.Form.dbstbWsWithQrt.ValeurCleInt.ToInt32(-1);

                // Manuals
                if (base.Form.btnShowManual.Checked == true)
                {
                    if (this.adxi == null)
                        this.adxi = FeedbackFbkRaw_Factory.GetQuarantineManualBarsByCpyId(CurrentCompany.ID, wsId);
                }

                // Errors
                if (base.Form.btnShowErrors.Checked == true)
                {
                    if (this.adxl == null)
                        this.adxl = FeedbackFbkRaw_Factory.GetQuarantineAllErrorBarsByCpyId(CurrentCompany.ID, wsId);

                    if (this.adxm == null)
                        this.adxm = FeedbackFbkRaw_Factory.GetQuarantineLonePartsErrorByCpyId(CurrentCompany.ID, wsId);
                }

                // Good
                if (base.Form.btnShowGood.Checked == true)
                {
                    if (this.adxj == null)
                        adxj = FeedbackFbkRaw_Factory.GetQuarantineGoodBarsByCpyId(CurrentCompany.ID, wsId);

                    if (this.adxk == null)
                    {
                        SqlDateTime sqlDateTime;
                        System.DateTime n, s;

                        adxj = FeedbackFbkRaw_Factory.GetQuarantineGoodBarsByCpyId(CurrentCompany.ID, wsId);

                        sqlDateTime = SqlDateTime.MaxValue;
                        n = sqlDateTime.Value;

                        sqlDateTime = SqlDateTime.MinValue;
                        s = sqlDateTime.Value;

                        // n starts at SqlDateTime.MaxValue and s at SqlDateTime.MinValue, so any
                        // value aebt writes back replaces an extreme that SQL Server can still
                        // store. The consolidated comparison table is fetched only when aebt
                        // returns true. Otherwise adxk stays null and the next load tries again.
                        if (aebt(ref n, ref s))
                            this.adxk = FeedbackFbkCsl_Factory.GetForQuarantineCompareByCpyId(CurrentCompany.ID, n, s, wsId);
                    }
                }

                if (this.adxn == null)
                    this.adxn = new FeedbackHMasterTable();

                // Aller chercher les bars qui vont apparaître dans le grid.
                var dataTable = NestBar_Factory.GetDetailsBars(aede(new SOLVEVAN_Table[] { this.adxj, this.adxk, this.adxi, this.adxl, this.adxm }), null, false);

                this.adxn.GoodFFRTable = this.adxj;
                this.adxn.GoodFFCTable = this.adxk;
                this.adxn.ManualFFRTable = this.adxi;
                this.adxn.AllErrorsTable = this.adxl;
                this.adxn.LonePartWarnTable = this.adxm;
                this.adxn.BarDetailDataTable = dataTable;

                // This re-registers only the manual, all-errors and lone-part tables in
                // SpDatabase. The good raw and consolidated tables are never added or removed
                // here. If an exception is thrown above, this line is skipped and the tables stay
                // out of SpDatabase.
                NullTables(true);

                return;
            }
            catch (Exception exc)
            {
                // Any load failure is shown in a message that includes the exception text. The
                // master table then keeps whatever it held before.
                MessageBox.Show(Traduction.TradWord("Problème au niveau du chargement de la page Correction des écarts"), Traduction.TradWord("Information"), SP_Message_Image.Error, exc.Message, null);
            }
        }

        /// <summary>
        /// Ajoute ou retire les tableaux de la base de données de la fenêtre.
        /// </summary>
        /// <param name="addToDatabase">true pour ajouter les tableaux, false pour les retirer.</param>
        private void NullTables(bool addToDatabase = true)
        {
            if (addToDatabase == false)
            {
                if (this.adxi != null && SpDatabase.Contains(this.adxi) == true)
                    SpDatabase.Remove(this.adxi);

                if (this.adxl != null && SpDatabase.Contains(this.adxl) == true)
                    SpDatabase.Remove(this.adxl);

                if (this.adxm != null && SpDatabase.Contains(this.adxm) == true)
                    SpDatabase.Remove(this.adxm);
            }

            else
            {
                if (this.adxi != null && SpDatabase.Contains(this.adxi) == false)
                    SpDatabase.Add(this.adxi);

                if (this.adxl != null && SpDatabase.Contains(this.adxl) == false)
                    SpDatabase.Add(this.adxl);

                if (this.adxm != null && SpDatabase.Contains(this.adxm) == false)
                    SpDatabase.Add(this.adxm);
            }
        }

        /// <summary> Affiche les données correspondantes à la page souhaiter. </summary>
        private void LoadGrid()
        {
            // adyd is raised only while the three toggles are set here, so that they are changed
            // as a group. On reset the view shows errors only.
            adyd = true;
            base.Form.btnShowErrors.Checked = true;
            base.Form.btnShowManual.Checked = false;
            base.Form.btnShowGood.Checked = false;
            adyd = false;
            // false keeps the master table rows already loaded.
            LoadDataGridView(false);
        }

        /// <summary> Vider la source des données dans le dataGridView. </summary>
        private void ClearDataGridView()
        {
            base.Form.bsRawFeedback.DataSource = null;
        }

        /// <summary>
        /// Loads the data grid view.
        /// </summary>
        /// <param name="nulledTables">Vide la table maîtresse avant l'affichage.</param>
        private void LoadDataGridView(bool nulledTables = false)
        {
            SetUpDataGridView();

            try
            {
                if (adxn != null)
                {
                    // Clear is reached through the Collection base so the master table drops its
                    // rows. A false argument keeps the existing rows.
                    if (nulledTables == true)
                        ((Collection<FeedbackHBaseRow>)adxn).Clear();

                    // One lookup keyed by int is fetched once and shared by the three Show calls.
                    // The good, manual and error views are therefore compared against the same
                    // latest datetimes.
                    Dictionary<int, DateTime> dictionary = FeedbackFbkRaw_Factory.GetLatestWsBarDatetime();

                    // Load Good
                    adxn.ShowGood(base.Form.btnShowGood.Checked, dictionary);

                    // Load Manual
                    adxn.ShowManual(base.Form.btnShowManual.Checked, dictionary);

                    // Load Error
                    adxn.ShowErrors(base.Form.btnShowErrors.Checked, dictionary);

                    // Handle Datasource
                    if (base.Form.bsRawFeedback.DataSource == null)
                        base.Form.bsRawFeedback.DataSource = adxn;
                }
            }
            catch (Exception exc)
            {
                // Grid loading errors are reported, not thrown, so the form stays open.
                MessageBox.Show(exc);
            }
        }


        /// <summary> Load en aval ce qu'on va avoir a consulter. </summary>
        private void LoadDbSearchTextBox()
        {
            // Get tables from factories
            this.adxb = Ws_Factory.GetAll();
            // Each lookup table is loaded whole, once per call. Company-scoped tables are filtered
            // by CurrentCompany.
            this.adxc = Profile_Factory.GetAll();
            this.adxd = Material_Factory.GetAll();
            this.adxe = Treatment_Factory.GetAll();
            this.adxf = Fabjob_Factory.GetByCpyId(CurrentCompany.ID);
            this.adxg = Nesting_Factory.GetByCpyIdForDbSearchTextBox(CurrentCompany.ID);
            this.adxh = NestBar_Factory.GetByCpyId(CurrentCompany.ID);
        }

        /// <summary> Setup le datagrid view </summary>
        private void SetUpDataGridView()
        {
            // Columns are built only when the grid has none, so repeated loads never duplicate
            // them.
            if (base.Form.dgvRawFeedback.Columns.Count <= 0)
            {
                aebo(false);

                // Each column field is kept so it can be referred to after it is added to the
                // grid.
                adxp = SP_DataGridViewColumn.AddImageColumn("imgkcol", SP_ImageColumnType.ListEven, true);
                adxq = SP_DataGridViewColumn.AddTextBoxColumn("ckcolDelete", "Supprimer le Code-barres", true);
                ((DataGridViewTextBoxColumn)adxq).ValueType = typeof(string);
                adxr = SP_DataGridViewColumn.AddNodeColumn();
                adxr.IndentNextColumnText = true;
                adxs = new DataGridViewTextBoxColumn() { DataPropertyName = "kcolTyhz", HeaderText = Traduction.TradWord("TYHZ"), Name = "kcolTyhz", Width = 280, ValueType = typeof(string) };
                adxt = SP_DataGridViewColumn.AddDateTimeColumn("kcolTyhzDate", "ttcol", true);
                adxt.HeaderText = Traduction.TradWord("Date TYHZ");
                adxt.Width = 120;
                adxu = SP_DataGridViewColumn.AddDateTimeColumn("kcolStartEvent", "ttcol", true);
                adxu.HeaderText = Traduction.TradWord("Date de départ NestEvent");
                adxu.Width = 120;
                adxv = SP_DataGridViewColumn.AddTextBoxColumn("kcolFixing", "ttcol", true);
                adxv.HeaderText = Traduction.TradWord("Correction");
                ((DataGridViewTextBoxColumn)adxv).ValueType = typeof(string);
                adxw = SP_DataGridViewColumn.AddTextBoxColumn("kcolNestRef", "ttcol", true);
                adxw.HeaderText = Traduction.TradWord("Référence d'imbrication");
                ((DataGridViewTextBoxColumn)adxw).ValueType = typeof(string);
                adxx = SP_DataGridViewColumn.AddTextBoxColumn("kcolComputWgt", "ttcol", true);
                adxx.HeaderText = Traduction.TradWord("Poids théo");
                ((DataGridViewTextBoxColumn)adxx).ValueType = typeof(string);
                adxy = SP_DataGridViewColumn.AddTextBoxMesureColumn("kcolEstimWgt", "ttcol", Param.Unite, MeasurementType.Weight, true);
                ((DataGridViewColumn)adxy).HeaderText = Traduction.TradWord("Poids initial");
                adxy.VideSiZero = true;
                adxz = SP_DataGridViewColumn.AddTextBoxMesureColumn("kcolFnalWgt", "ttcol", Param.Unite, MeasurementType.Weight, true);
                ((DataGridViewColumn)adxz).HeaderText = Traduction.TradWord("Poids final");
                adxz.VideSiZero = true;
                adya = SP_DataGridViewColumn.AddTextBoxColumn("kcolFbkNote", "ttcol", true);
                adya.HeaderText = Traduction.TradWord("Note de réception");
                ((DataGridViewTextBoxColumn)adya).ValueType = typeof(string);
                adyb = SP_DataGridViewColumn.AddTextBoxColumn("kcolNote", "ttcol", true);
                adyb.HeaderText = Traduction.TradWord("Note");
                ((DataGridViewTextBoxColumn)adyb).ValueType = typeof(string);

                // Add columns
                base.Form.dgvRawFeedback.Columns.Add(adxp);
                base.Form.dgvRawFeedback.Columns.Add(adxq);
                base.Form.dgvRawFeedback.Columns.Add(adxr);
                base.Form.dgvRawFeedback.Columns.Add(adxs);
                base.Form.dgvRawFeedback.Columns.Add(adxt);
                base.Form.dgvRawFeedback.Columns.Add(adxu);
                base.Form.dgvRawFeedback.Columns.Add(adxv);
                base.Form.dgvRawFeedback.Columns.Add(adxw);
                base.Form.dgvRawFeedback.Columns.Add(adxx);
                base.Form.dgvRawFeedback.Columns.Add(adxy);
                base.Form.dgvRawFeedback.Columns.Add(adxz);
                base.Form.dgvRawFeedback.Columns.Add(adya);
                base.Form.dgvRawFeedback.Columns.Add(adyb);
            }
        }

        /// <summary>
        ///     Construit la requête de sélection des ateliers.
        /// </summary>
        private void cclp()
        {
            StringBuilder stringBuilder = new StringBuilder();

            // DISTINCT with UNION ensures each workshop appears once, even when it has quarantined
            // rows in several categories.
            stringBuilder.AppendLine("SELECT DISTINCT ws.*");
            stringBuilder.AppendLine("FROM Ws ws");
            stringBuilder.AppendLine("WHERE ws.id IN");
            stringBuilder.AppendLine("(");
            // These four branches match the categories the screen loads: manual, good, errors and
            // lone-part warnings.
            stringBuilder.AppendLine("    --Manual");
            stringBuilder.AppendLine("    SELECT fm.wsId FROM FeedbackFbkRaw fm");
            stringBuilder.AppendLine("    WHERE fm.isManual = 1");
            stringBuilder.AppendLine("    AND fm.isQuarantine = 1");
            stringBuilder.AppendLine("");
            stringBuilder.AppendLine("    UNION");
            stringBuilder.AppendLine("    --Good");
            // A good row is one in quarantine that is not manual, not in error and not a lone
            // part.
            stringBuilder.AppendLine("    SELECT fr.wsId FROM FeedbackFbkRaw fr");
            stringBuilder.AppendLine("    WHERE fr.isQuarantine = 1");
            stringBuilder.AppendLine("    AND fr.isManual = 0");
            stringBuilder.AppendLine("    AND fr.isError = 0");
            stringBuilder.AppendLine("    AND fr.isLonePart = 0");
            // This limits raw rows to the company of the workshop.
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
            stringBuilder.AppendLine("    SELECT fr.wsId FROM FeedbackFbkRaw fr");
            stringBuilder.AppendLine("    WHERE fr.isLonePart = 1");
            stringBuilder.AppendLine("    AND fr.isManual = 0");
            stringBuilder.AppendLine("    AND fr.isWarning = 1");
            stringBuilder.AppendLine("    AND fr.cpyId = ws.cpyId");
            stringBuilder.AppendLine(")");
            // The company ID is an int and is written straight into the SQL text.
            stringBuilder.AppendLine("AND ws.cpyId = " + CurrentCompany.ID.ToString());
            // Workshops are listed by name.
            stringBuilder.AppendLine("ORDER BY");
            stringBuilder.AppendLine("    ws.name");

            // The search box runs this text as its query, so it must stay a single SELECT on Ws.
            base.Form.dbstbWsWithQrt.Requete = stringBuilder.ToString();
        }
    }
}
