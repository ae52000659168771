/*
 * Drives the feedback mismatch-fixing form. Three quarantine error tables are fetched on demand,
 * passed to a shared details master table, and kept in step with SpDatabase through one add/remove
 * routine. The constructor prepares controls and the lock before the base Open and AfterOpenAndNew
 * load summary, equivalence and layout data. HandleEvents and UnhandleEvents attach and detach the
 * same twelve control handlers. BeforeSave writes equivalence edits and flags zero-bar nesting
 * rows before the base save, and Cancel reloads everything while keeping the selected bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Base.Lock;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.FeedBackFbkError;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Feedback.FeedbackError;
using Jalvavel.Forms.Data;
using ZalneBex;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using ValvoNia.Base.Tools;
using System.ComponentModel.Design.Serialization;
using System.Windows.Input;
using NormeLin.Plm.Feedback;
using devDept.Graphics;
using Jalvavel.Edition;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Jalvavel.Forms.Plm.Ship;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
    {

        #region Fields

        #region Quarantine items tables

        /// <summary>
        /// Each table is added or removed only when it is non-null, and Contains is checked first,
        /// so repeated calls neither add a table twice nor remove one that is absent. Pass false
        /// before discarding the tables, as LoadQuarantineTables does.
        /// </summary>
        private void SetQuarantineTablesRegistration(bool register = true)
        {

            // The removal branch mirrors the add branch below, covering the same three tables.
            if (!register)
            {
                //REEVALUATING
                if (fbkErrorTable != null) if (SpDatabase.Contains(fbkErrorTable)) { SpDatabase.Remove(fbkErrorTable); }
                //LONE PARTS
                if (fbkErrorTableSecond != null) if (SpDatabase.Contains(fbkErrorTableSecond)) { SpDatabase.Remove(fbkErrorTableSecond); }
                //BUNDLES
                if (fbkErrorTableThird != null) if (SpDatabase.Contains(fbkErrorTableThird)) { SpDatabase.Remove(fbkErrorTableThird); }
            }
            else
            {
                //REEVALUATING
                if (fbkErrorTable != null) if (!SpDatabase.Contains(fbkErrorTable)) { SpDatabase.Add(fbkErrorTable); }
                //LONE PARTS
                if (fbkErrorTableSecond != null) if (!SpDatabase.Contains(fbkErrorTableSecond)) { SpDatabase.Add(fbkErrorTableSecond); }
                //BUNDLES
                if (fbkErrorTableThird != null) if (!SpDatabase.Contains(fbkErrorTableThird)) { SpDatabase.Add(fbkErrorTableThird); }
            }
        }

        /// <summary>
        /// Tables are fetched only while still null, so a normal call reuses what is already loaded
        /// and recycleAll forces a full refetch.
        /// </summary>
        private void LoadQuarantineTables(bool recycleAll = false)
        {
            // Tables are unregistered before being nulled; once the references are gone they can
            // no longer be found to remove from SpDatabase.
            if (recycleAll)
            {
                this.SetQuarantineTablesRegistration(false);
                this.fbkErrorTableSecond = this.fbkErrorTableThird = this.fbkErrorTable = null;
                if (this.ffeDetailsTable != null)
                {
                    // Clears the details table's references as well, so it does not keep the
                    // discarded tables.
                    this.ffeDetailsTable.NullTables();
                }
            }
            try
            {
                // -1 is passed to ToInt32 for the workspace key of the quarantine selector, and
                // that value goes to all three factory queries.
                int workSpaceId = base.Form.dbstbWsWithQrtFFE.ValeurCleInt.ToInt32(-1);

                //REEVALUATING
                if (base.Form.btnShowErrorsFFE.Checked)
                {
                    // Both the all-errors and lone-part tables depend on the errors toggle. With
                    // it unchecked they are not fetched, but tables loaded earlier keep their
                    // values.
                    if (this.fbkErrorTable == null)
                        this.fbkErrorTable = NormeLin.Plm.Feedback.FeedBackFbkError.FeedBackFbkError_Factory.GetQuarantineAllErrorBarsByCpyId(ValvoNia.Base.CurrentCompany.ID, workSpaceId);

                    //LONE PART
                    if (this.fbkErrorTableSecond == null)
                        this.fbkErrorTableSecond = NormeLin.Plm.Feedback.FeedBackFbkError.FeedBackFbkError_Factory.GetQuarantineLonePartsErrorByCpyId(ValvoNia.Base.CurrentCompany.ID, workSpaceId);
                }

                //BUNDLES
                if (base.Form.btnShowBundlesFFE.Checked)
                {
                    // The bundle table depends on its own toggle, separately from the two error
                    // tables.
                    if (this.fbkErrorTableThird == null)
                        this.fbkErrorTableThird = NormeLin.Plm.Feedback.FeedBackFbkError.FeedBackFbkError_Factory.GetQuarantineBundleErrorBarsByCpyId(ValvoNia.Base.CurrentCompany.ID, workSpaceId);
                }

                // Created once and reused, so later calls only swap the tables it points to.
                if (this.ffeDetailsTable == null)
                    this.ffeDetailsTable = new NormeLin.Plm.Feedback.FeedbackError.FeedbackErrorHMasterTable();

                // Any of these may be null when its toggle was never checked, and a null is
                // assigned as it is.
                this.ffeDetailsTable.AllErrorsTable = this.fbkErrorTable;
                this.ffeDetailsTable.LonePartWarnTable = this.fbkErrorTableSecond;
                this.ffeDetailsTable.BundleErrorsTable = this.fbkErrorTableThird;

                // Registration comes last so that only tables that now exist are added.
                this.SetQuarantineTablesRegistration();

            }
            catch (Exception exc)
            {
                // A failure in any fetch or assignment ends here, and the exception message is
                // shown with the translated text.
                ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Impossible to add to quarantine all selected items, an error has occured"), ValvoNia.Base.Traduction.TradWord("Unable to add same items list to quarantine"), ValvoNia.Base.Enums.SP_Message_Image.Error, exc.Message);
            }
        }


        #region Fields for FilterSort
        /// <summary>
        /// Empty text and -1 columns are the starting values of the filter and sort state.
        /// </summary>
        private string filterText = "";
        private string sortText = "";
        private int filterColumn = -1;
        private int sortColumn = -1;
        /// <summary>
        /// Its unit is set from the application parameter in the constructor.
        /// </summary>
        private UnitConverter unitConverter = new UnitConverter();
        #endregion


        #endregion Quarantine items tables

        #endregion

        #region Ctor

        public FormFixMissmatchManager()
        {
            // Hides the bar detail viewer and disables the period selector when the manager is
            // built, before any record is opened.
            base.Form.feedbackBarDetailViewer.Visible = false;
            knownKeys = new HashSet<string>();
            // The lock is built with the manager name and the "ModifyFeedback" action. Its key is
            // filled in later by Open.
            LockStandard = new LockStandard(base.Name, "ModifyFeedback");
            unitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
            base.Form.periodSelector.Enabled = false;
        }

        public FormFixMissmatchManager(FeedbackScreenDemand screenDemand) : this()
        {
            // Runs after the parameterless constructor, so all of its setup is already done.
            mLaunchScreen = screenDemand;
        }
        #endregion

        #region Jalvavel.Forms.Base.FormBaseManager Standard

        #region Creation - LOADING

        protected override void Open(string Key)
        {
            // The lock key is assigned before the base Open runs, so it is in place during that
            // call.
            this.LockStandard.Key = LockKey.Key(Key);
            base.Open(Key);
        }

        protected override void New(string Nom)
        {
            base.New(Nom);
        }

        /// <summary>
        /// Selects the consolidated tab, then loads the summary and equivalence data before the
        /// layouts and controls are initialised, and calls the base last.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.Form.stcMain.SelectedTab = base.Form.stiConsolide;

            this.ResetUpdating();
            this.LoadMissmatchSummary();
            this.LoadEquivalenceTables();
            this.InitializeLayout();
            this.InitFFELayout();
            this.InitializeControls();

            base.AfterOpenAndNew();
        }
        #endregion
        #endregion

        #region Jalvavel.Forms.Base.FormBaseManager HandleEvent
        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents. C# events invoke a
        /// handler once per +=, so a missing removal would make it fire twice after handling is set
        /// up again.
        /// </summary>
        protected override void HandleEvents()
        {
            base.Form.dgvxMissmatchSummary.CellFormatting += this.dgv_CellFormatting;
            // A single CellClick goes to the handler named dgv_CellDoubleClick.
            base.Form.dgvxMissmatchSummary.CellClick += this.dgv_CellDoubleClick;
            base.Form.lveUnmatched.MouseClick += this.lveUnmatched_MouseClick;
            base.Form.lveUnmatched.SelectedIndexChanged += this.lveUnmatched_SelectedIndexChanged;
            // Checking an item in the possible-match list reuses the unmatched list's ItemChecked
            // handler.
            base.Form.lvePossibleMatch.ItemChecked += this.lveUnmatched_ItemChecked;
            base.Form.lvePossibleMatch.MouseClick += this.matched_MouseClick;
            base.Form.ctxBtnDateV.PopupContainerLoad += this.productItem_PopupOpen;
            base.Form.ctxBtnDateV.PopupContainerUnload += this.form_OnPopupOk;
            base.Form.btnAddSuggestion.Click += this.form_OnPostValueChanged;
            base.Form.btnDiscardAll.Click += this.form_OnBtnAddMatchAllClick;
            base.Form.stcMain.SelectedTabChanged += this.tabs_SelectedTabChanged;
            base.Form.btnAddParts.Click += this.form_OnBtnMarkHMasterClick;

            this.SubscribeEvents();
            this.MapEvent();
            this.SubscribeManualEvents();

            base.HandleEvents();
        }
        #endregion Jalvavel.Forms.Base.FormBaseManager

        #region Jalvavel.Forms.Base.FormBaseManager UnHandleEvent
        /// <summary>
        /// Removes exactly the handlers added in HandleEvents, including the possible-match
        /// ItemChecked and the CellClick mappings.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.Form.dgvxMissmatchSummary.CellFormatting -= this.dgv_CellFormatting;
            base.Form.dgvxMissmatchSummary.CellClick -= this.dgv_CellDoubleClick;
            base.Form.lveUnmatched.MouseClick -= this.lveUnmatched_MouseClick;
            base.Form.lveUnmatched.SelectedIndexChanged -= this.lveUnmatched_SelectedIndexChanged;
            base.Form.lvePossibleMatch.MouseClick -= this.matched_MouseClick;
            base.Form.lvePossibleMatch.ItemChecked -= this.lveUnmatched_ItemChecked;
            base.Form.ctxBtnDateV.PopupContainerLoad -= this.productItem_PopupOpen;
            base.Form.ctxBtnDateV.PopupContainerUnload -= this.form_OnPopupOk;
            base.Form.btnAddSuggestion.Click -= this.form_OnPostValueChanged;
            base.Form.btnDiscardAll.Click -= this.form_OnBtnAddMatchAllClick;
            base.Form.stcMain.SelectedTabChanged -= this.tabs_SelectedTabChanged;
            base.Form.btnAddParts.Click -= this.form_OnBtnMarkHMasterClick;

            this.UnsubscribeEvents();
            this.UnMapEvent();
            this.UnsubscribeManualEvents();

            base.UnhandleEvents();
        }
        #endregion

        #region Jalvavel.Forms.Data.FormStandardManager SAVE - CANCEL

        /// <summary>
        /// Equivalence edits and nesting flags are written before base.BeforeSave, so they are done
        /// before the base save runs.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            //Save Equivalence
            this.HandleDateTimePicked(this.equivWorkstationTable, "WorkstationEquivalence");
            this.HandleDateTimePicked(this.equivProjectTable, "ProjectEquivalence");
            this.HandleDateTimePicked(this.equivDrawingTable, "DrawingEquivalence");
            this.HandleDateTimePicked(this.equivAssemblyTable, "AssemblyEquivalence");
            this.HandleDateTimePicked(this.equivPartTable, "PartEquivalence");
            this.HandleDateTimePicked(this.equivTreatmentTable, "TreatmentEquivalence");
            this.HandleDateTimePicked(this.equivEmployeeTable, "EmployeeEquivalence");
            this.HandleDateTimePicked(this.equivMefTable, "MefEquivalence");

            // The profile and material equivalences are applied after the eight date-picked
            // equivalence tables.
            this.ApplyProfileEquivalences();
            this.ApplyMaterialEquivalences();

            if (this.fbkRawTable != null)
            {
                // A row counts as a nesting error when FFR_BAR_MM converts to 0, and 0 is also
                // passed to ToInt32. Any keeps the factory from being called with an empty list.
                if (fbkRawTable.Count > 0 && (fbkRawTable.Any(f => f.FFR_BAR_MM.ToInt32(0) == 0)))
                {
                    // Sends the FFR_NEST value of each zero-bar row as a string. Rows with
                    // FFR_BAR_MM of 0, 0 and 12 would send two nest values.
                    NormeLin.Plm.Feedback.FeedbackFbkRaw.FeedbackFbkRaw_Factory.UpdateToIgnoreNestingError(
                        fbkRawTable.Where(f => f.FFR_BAR_MM.ToInt32(0) == 0).Select(n => n.FFR_NEST.ToString()).ToList());
                    // Marks the raw rows unchanged after the update, so their edits are no longer
                    // shown as pending.
                    fbkRawTable.AcceptChanges();
                }
            }
            base.BeforeSave(e);
        }

        protected override void Cancel()
        {
            base.Cancel();
            this.ResetUpdating();
            this.LoadMissmatchSummary();
            this.LoadEquivalenceTables();
            // Keeps the selected bar before the rebuild so the selection can be put back
            // afterwards.
            FeedbackHMasterRow oldBar = CurrentSelectedBar;

            if (feedbackHMasterTable != null) feedbackHMasterTable.BuildTable();

            base.Form.dgvRawFeedback.Refresh();
            CurrentSelectedBar = null;
            // The selection is set to null and then back to the old bar, so the reassignment is a
            // change from null rather than the same value again.
            CurrentSelectedBar = oldBar;

            // Reloads the FFE bar, moves focus to the grid and reloads the grid with true, all
            // after the selection is back in place.
            ReloadCurrentFFESelectedBar();
            FocusOnDataGrid();
            this.LoadDataGridView(true);
        }
        #endregion

    }
}
