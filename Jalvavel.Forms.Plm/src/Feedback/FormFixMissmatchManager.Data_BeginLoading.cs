/*
 * Loads the not-yet-processed processing monitor rows for the chosen period, employee and
 * workshop, and lets the user edit their tracking cell through a traceability dialog. A reload
 * runs in order: Data_BeginLoading unregisters the previous table from SpDatabase, Data_Loading
 * builds the query, and Data_LoadDataCompleted stores the new table in mdtFbkMan, registers it,
 * then refreshes the controls, the row count and the graph. The grid's PMM_CST column is drawn as
 * an underlined link on editable rows. Clicking it opens the dialog, and the chosen tracking
 * numbers are joined back into that cell.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ElnoRa.Data.Alridex.Plan;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Feedback.Processing_Monitor_Man;
using Jalvavel.Forms.Data;
using ZalneBex;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
    {

        #region Fields

        /// <summary>
        /// Holds the table added to SpDatabase by the last successful load, so the next load can
        /// remove exactly that table before adding its replacement.
        /// </summary>
        private Processing_Monitor_Man_Table mdtFbkMan;
        /// <summary>
        /// When set, turning the graph panel on also reloads the graph.
        /// </summary>
        private bool mFlagGrpTraceability;
        /// <summary>
        /// Picks which tab LaunchField selects.
        /// </summary>
        private FeedbackScreenDemand mLaunchScreen;
        /// <summary>
        /// Traceability list handed to the dialog and read back from it; it is kept between clicks
        /// on different rows.
        /// </summary>
        private List<AssemblyTrackingInfo> mListTraceability;

        #endregion Fields

        #region Methods - Events

        #region Loading

        /// <summary>
        /// Unregisters the previous table first, so that SpDatabase does not hold both the old
        /// table and the one added when this load completes.
        /// </summary>
        private void Data_BeginLoading(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            this.RefreshControlState();

            if (null != this.mdtFbkMan)
            {
                SpDatabase.Remove(this.mdtFbkMan);
            }

        }

        private void Data_Loading(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // -1 is passed when no employee or workshop is selected; a selected key that fails to
            // convert becomes 0.
            int workShopId = -1;
            int employeeId = -1;

            if (!this.Form.dbstbEmployee.ValeurCleInt.IsNullOrDbNull())
                employeeId = this.Form.dbstbEmployee.ValeurCleInt.ToInt32(0);

            if (!this.Form.dbstbFbkManWs.ValeurCleInt.IsNullOrDbNull())
                workShopId = this.Form.dbstbFbkManWs.ValeurCleInt.ToInt32(0);

            Processing_Monitor_Man_Table input
                = Processing_Monitor_Man_Factory.GetNotProcessed(
                      this.Form.barPeriodFilter.StartDate, this.Form.barPeriodFilter.EndDate,
                      employeeId, workShopId);

            // The table handed on here reaches Data_LoadDataCompleted as e.DataSource.
            e.DataSource = input;
        }

        private void Data_LoadDataCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {

            if (e.Error != null)
            {

                // On error mdtFbkMan keeps its old reference, which Data_BeginLoading has already
                // unregistered.
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {

                // The as-cast yields null for any other source type, in which case nothing is
                // registered.
                this.mdtFbkMan = e.DataSource as Processing_Monitor_Man_Table;

                if (null != this.mdtFbkMan)
                {

                    SpDatabase.Add(this.mdtFbkMan);
                }
            }

            // These three steps run after both success and error, so the controls unlock and the
            // status and graph reflect whatever is loaded.
            this.RefreshControlState();

            this.SetStateString();

            this.LoadGraph();

        }
        #endregion Loading


        // Made once and released with the screen, so formatting passes do not each leave a font behind.
        private Font underlineFont;

        public override bool Dispose()
        {
            // The base screen is disposed first; the font is null if no cell was ever formatted.
            bool result = base.Dispose();
            underlineFont?.Dispose();
            return result;
        }

        private void dgvFbkMan_CellFormatting(object sender, ElnoRa.NormeLinGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex >= 0)
            {
                // A negative row index is the header row, which has no bound item.
                if (e.RowIndex >= 0 && e.ColumnIndex == base.Form.dgvFbkMan.Columns["PMM_CST"].Index)
                {
                    Processing_Monitor_Man_Row row = this.form.dgvFbkMan.Rows[e.RowIndex].DataBoundItem as Processing_Monitor_Man_Row;
                    if (row != null && row.IsAssPPTrackingIdEditable())
                    {
                        // A blank tracking value is replaced on screen by a translated prompt; the
                        // bound value stays blank.
                        if (string.IsNullOrWhiteSpace(row.PMM_CST.ToTrim()))
                            e.Value = Traduction.TradWord("Cliquez pour affecter un tracking");
                        if (base.Form.dgvFbkMan.EditGrid)
                            e.CellStyle.ForeColor = Color.Blue;

                        // The underlined font is built once from the first formatted cell's font
                        // and reused for every later cell.
                        e.CellStyle.Font = underlineFont ?? (underlineFont = new Font(e.CellStyle.Font, FontStyle.Underline));
                    }
                }
            }
        }

        private void dgvFbkMan_rptrGridCellContentClicked(object sender, DataGridViewCellEventArgs e)
        {

            // Clicks only act in edit mode and on editable PMM_CST cells of data rows.
            if (this.Form.dgvFbkMan.EditGrid && e.ColumnIndex >= 0)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == this.Form.dgvFbkMan.Columns["PMM_CST"].Index)
                {

                    Processing_Monitor_Man_Row row = this.form.dgvFbkMan.Rows[e.RowIndex].DataBoundItem as Processing_Monitor_Man_Row;
                    if (row != null && row.IsAssPPTrackingIdEditable())
                    {


                        if (this.mListTraceability == null)
                            this.mListTraceability = new List<AssemblyTrackingInfo>();
                        // With a blank cell, the list left from the previous dialog is passed in;
                        // otherwise the row's own list replaces it.
                        if (!string.IsNullOrWhiteSpace(row.PMM_CST.ToTrim()))
                        {
                            this.mListTraceability = row.GetTraceabilityList();
                        }
                            



                        using (FormTraceabilityManager frmTraceability = new FormTraceabilityManager(this.mListTraceability, false))
                        {

                            frmTraceability.Load();
                            // On Cancel, neither the row nor the kept list changes.
                            if (frmTraceability.ShowDialog() == DialogResult.OK)
                            {
                                this.mListTraceability = frmTraceability.ListTraceability;
                                if (mListTraceability != null && mListTraceability.Count > 0)
                                {
                                    var trackingNumber = string.Empty;
                                    foreach (var track in mListTraceability)
                                    {
                                        // Numbers are joined with " ," between them: A1 and B2
                                        // give "A1 ,B2".
                                        if (trackingNumber != string.Empty)
                                            trackingNumber += @" ,";
                                        trackingNumber += track.TrackingNumber;
                                    }


                                    row.PMM_CST = trackingNumber;
                                }
                                else
                                {
                                    // An empty or null result clears the cell to a database null.
                                    row.PMM_CST = DBNull.Value;
                                }
                                 

                            }
                        }
                    }
                }
            }
        }

        private void ChangeDate(object sender, EventArgs e)
        {
            CalendarView viewCalendar = this.Form.periodSelector.Value;

        }

        /// <summary>
        /// Marks each selected row's bound item as validated.
        /// </summary>
        private void validateCell()
        {
            foreach (DataGridViewRow row in this.Form.dgvFbkMan.SelectedRow)
            {
                Processing_Monitor_Man_Row trackingData = row.DataBoundItem as Processing_Monitor_Man_Row;
                trackingData.Validate();
            }
        }

        /// <summary>
        /// Marks each selected row's bound item as invalidated.
        /// </summary>
        private void invalidateCell()
        {
            foreach (DataGridViewRow row in this.Form.dgvFbkMan.SelectedRow)
            {
                Processing_Monitor_Man_Row trackingData = row.DataBoundItem as Processing_Monitor_Man_Row;
                trackingData.Invalidate();
            }
        }
        /// <summary>
        /// Flips each selected row on its own, so a selection with one validated and one
        /// invalidated row ends with the two swapped.
        /// </summary>
        private void validateInvalidatCell()
        {
            foreach (DataGridViewRow row in this.Form.dgvFbkMan.SelectedRow)
            {
                Processing_Monitor_Man_Row trackingData = row.DataBoundItem as Processing_Monitor_Man_Row;
                if (trackingData.IsValidated())
                    trackingData.Invalidate();
                else
                    trackingData.Validate();
            }
        }
        /// <summary>
        /// Shows a count such as "12 Ligne(s)", with the word translated; the status text is left
        /// unchanged when the binding source does not hold a processing monitor table.
        /// </summary>
        private void SetStateString()
        {
            Processing_Monitor_Man_Table rows;
            StringBuilder state = null;

            rows = this.form.bsFbkMan.DataSource as Processing_Monitor_Man_Table;

            if (rows != null)
            {
                state = new StringBuilder();
                state.AppendFormat("{0} {1}", rows.Count, Traduction.TradWord("Ligne(s)"));

                this.SetStateString(state.ToString());
            }
        }

        /// <summary>
        /// Showing the graph makes the splitter expandable before expanding it and initializes the
        /// control. Hiding it saves the graph's configuration, then collapses the splitter before
        /// making it non-expandable.
        /// </summary>
        private void RefreshGraphVisibility()
        {

            if (this.Form.btnGraphics.Checked)
            {
                this.Form.expandableSplitter1.Expandable = true;
                this.Form.expandableSplitter1.ExpandActionClick = true;
                this.Form.expandableSplitter1.Expanded = true;
                this.Form.pmmGraphControl1.Visible = true;
                this.Form.pmmGraphControl1.Initialize();

                if (this.mFlagGrpTraceability)
                {
                    this.LoadGraph();
                }
            }
            else
            {
                this.Form.pmmGraphControl1.SaveConfigFileInfo();
                this.Form.expandableSplitter1.Expanded = false;
                this.Form.expandableSplitter1.ExpandActionClick = false;
                this.Form.expandableSplitter1.Expandable = false;
            }


        }



        #endregion Events

        #region Methods

        /// <summary>
        /// The ribbon tabs, period bar and filter panel are locked while data is modified or Save
        /// is enabled, so the loaded rows cannot be replaced while edits are pending.
        /// </summary>
        private void RefreshControlState()
        {
            bool enabled = !this.IsDataModified() && !this.Form.tsBtnSave.Enabled;

            base.RibbonToolPanel.TabEnabled = enabled;
            this.Form.barPeriodFilter.Enabled = enabled;
            this.Form.pnlFbkManFilters.Enabled = enabled;
        }


        private void LaunchField()
        {

            // NotConsolidated opens the stiConsolide tab and Quarantine opens stiConsistence; any
            // other value leaves the selected tab unchanged.
            switch (this.mLaunchScreen)
            {

                case FeedbackScreenDemand.NotConsolidated:
                    {
                        base.Form.stcMain.SelectedTab = this.form.stiConsolide;
                        break;
                    }

                case FeedbackScreenDemand.Quarantine:
                    {
                        base.Form.stcMain.SelectedTab = this.form.stiConsistence;
                        break;
                    }

                default:
                    break;
            }
        }



        /// <summary>
        /// Get the workshop list affected by the list of SOLVEVAN_Table objects
        /// </summary>
        private static HashSet<int> GetWsDependantIds(params SOLVEVAN_Table[] vObjsDpd)
        {

            // The set merges ids from every table passed in, so an id found in several tables
            // appears once. Table types other than raw or consolidated tables add nothing, and no
            // arguments give an empty set.
            HashSet<int> output = new HashSet<int>();

            for (int i = 0; i < vObjsDpd.Length; i++)
            {
                SOLVEVAN_Table table = vObjsDpd[i];

                if (table is FeedbackFbkRaw_Table)
                {
                    output.UnionWith(GetRawWsDependantIds((FeedbackFbkRaw_Table)table));
                }
                else if (table is FeedbackFbkCsl_Table)
                {
                    output.UnionWith(GetCommonRawConcatenateInCsl((FeedbackFbkCsl_Table)table));
                }
            }

            return output;
        }


        /// <summary>
        /// Collects the distinct positive BAR_ID values of a raw table. Null rows are skipped, and
        /// an id that converts to 0 or less is dropped: a null BAR_ID falls back to 0 and is left
        /// out.
        /// </summary>
        private static HashSet<int> GetRawWsDependantIds(FeedbackFbkRaw_Table vRaw)
        {
            HashSet<int> output = new HashSet<int>();
            int intEntityId;
            foreach (FeedbackFbkRaw_Row rowRaw in vRaw)
            {
                if (rowRaw != null)
                {
                    intEntityId = rowRaw.BAR_ID.ToInt32(0);

                    if (intEntityId > 0)
                    {
                        output.Add(intEntityId);
                    }
                }
            }

            return output;
        }

        #endregion

    }
}
