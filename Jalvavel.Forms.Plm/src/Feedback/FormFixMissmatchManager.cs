/*
 * Drives the feedback-error tab of FormFixMissmatch. MapEvent wires the panel resize, the
 * workstation filter, the raw feedback grid and the buttons to handlers, and UnMapEvent removes
 * each of them again. A refresh click or a new workstation selection empties bsFeedbackFbkError
 * and asks dgvRawFeedbackFFE to reload. The grid's load events disable the filter and bar-detail
 * panels and set isLoadingFFE, load preferences and hand back the binding source, then re-enable
 * the panels and rebuild the workstation filter. The selected bar is held in
 * CurrentFFESelectedBar, whose setter refreshes the bar details only when the value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ElnoRa;
using Dt=NormeLin;
using Ext=DevComponents.DotNetBar;
using Fe=NormeLin.Plm.Feedback;
using Fed=NormeLin.Plm.Feedback;
namespace  Jalvavel.Forms.Plm.Feedback
{

    public partial class FormFixMissmatchManager : Jalvavel.Forms.Data.FormStandardManager<FormFixMissmatch>
    {
        /// <summary>
        /// True from BeginLoadDataAuto until LoadDataAutoCompleted, while the grid is reloading.
        /// </summary>
        bool isLoadingFFE;
        /// <summary>
        /// Backing field; assign through CurrentFFESelectedBar so the bar details stay in step.
        /// </summary>
        Dt::Plm.Feedback.FeedbackError.FeedbackErrorHMasterRow currentFFESelectedBar;

        public bool UpdateOnlyFFE
        {
            get { return updateOnlyFFE; }
            private set { updateOnlyFFE = value; }
        }

        /// <summary>
        /// Assigning the row already held does nothing, so ReloadCurrentFFESelectedBar passes
        /// through null to force UpdateFFEBarDetails to run again.
        /// </summary>
        internal Fe::FeedbackError.FeedbackErrorHMasterRow CurrentFFESelectedBar
        {
            get { return currentFFESelectedBar; }
            set
            {
                if (currentFFESelectedBar != value)
                {
                    currentFFESelectedBar = value;
                    UpdateFFEBarDetails();
                }
            }
        }

        Fe::FeedBackFbkError.FeedBackFbkError_Table fbkErrorTable = new Fe::FeedBackFbkError.FeedBackFbkError_Table();
        Fe::FeedBackFbkError.FeedBackFbkError_Table fbkErrorTableSecond = new Fe::FeedBackFbkError.FeedBackFbkError_Table();
        Fe::FeedBackFbkError.FeedBackFbkError_Table fbkErrorTableThird = new Fe::FeedBackFbkError.FeedBackFbkError_Table();
        Fe::FeedbackError.FeedbackErrorHMasterTable ffeDetailsTable;
        /// <summary>
        /// Read once per grid load in DgvRawFeedbackFFE_LoadingDataAuto and reset to false there,
        /// so a true value applies to the next load only.
        /// </summary>
        bool updateOnlyFFE = false;

        /// <summary>
        /// Pair each call with UnMapEvent; calling this twice without an unmap subscribes every
        /// handler twice, and each event would then run its handler twice.
        /// </summary>
        private void MapEvent()
        {
            ((Control)Form.pnlMainGridFFE).Resize += PnlMainGridFFE_Resize;
            Form.dbstbWsWithQrtFFE.PropertyChanged += DbstbWsWithQrtFFE_PropertyChanged;
            Form.dgvRawFeedbackFFE.BeginLoadDataAuto += DgvRawFeedbackFFE_BeginLoadDataAuto;
            Form.dgvRawFeedbackFFE.LoadingDataAuto += DgvRawFeedbackFFE_LoadingDataAuto;
            Form.dgvRawFeedbackFFE.LoadDataAutoCompleted += DgvRawFeedbackFFE_LoadDataAutoCompleted;
            Form.dgvRawFeedbackFFE.SelectionChanged += RowHeaderTableOTPlanifierChangeSelection;
            // The validate and ignore buttons share one handler, and so do the two view buttons
            // below.
            this.form.btnValidBarFFE.Click +=  RefreshFFEBarSelection;
            Form.btnIgnoreBarFFE.Click += RefreshFFEBarSelection;
            this.form.btnRefreshFFE.Click += BtnRefreshFFE_Click;
            this.form.btnShowErrorsFFE.Click += bcbShowItems_ItemClick;
            this.form.btnShowBundlesFFE.Click += bcbShowItems_ItemClick;
        }

        /// <summary>
        /// Removes each of the eleven handlers added in MapEvent; the order of removal has no
        /// effect.
        /// </summary>
        private void UnMapEvent()
        {
            ((Control)Form.pnlMainGridFFE).Resize -= PnlMainGridFFE_Resize;
            Form.dgvRawFeedbackFFE.SelectionChanged -= RowHeaderTableOTPlanifierChangeSelection;
            this.form.btnShowErrorsFFE.Click -= bcbShowItems_ItemClick;
            this.form.btnValidBarFFE.Click -= RefreshFFEBarSelection;
            Form.btnIgnoreBarFFE.Click -= RefreshFFEBarSelection;
            Form.dgvRawFeedbackFFE.LoadDataAutoCompleted -= DgvRawFeedbackFFE_LoadDataAutoCompleted;
            Form.dgvRawFeedbackFFE.BeginLoadDataAuto -= DgvRawFeedbackFFE_BeginLoadDataAuto;
            Form.dbstbWsWithQrtFFE.PropertyChanged -= DbstbWsWithQrtFFE_PropertyChanged;
            this.form.btnRefreshFFE.Click -= BtnRefreshFFE_Click;
            this.form.btnShowBundlesFFE.Click -= bcbShowItems_ItemClick;
            Form.dgvRawFeedbackFFE.LoadingDataAuto -= DgvRawFeedbackFFE_LoadingDataAuto;
        }

        private void PnlMainGridFFE_Resize(object sender, EventArgs e)
        {
            // Grid width is what the panel leaves after the bar-details minimum, capped at the
            // grid's maximum: a 1200 panel with a 400 minimum gives 800, cut to 700 if the maximum
            // width is 700.
            int a = Form.pnlMainGridFFE.Size.Width - Form.pnlBarDetailsFFE.MinimumSize.Width;
            if (a > Form.dgvRawFeedbackFFE.MaximumSize.Width) a = Form.dgvRawFeedbackFFE.MaximumSize.Width;
            
            // Size is assigned only when the width actually differs from the current one.
            if (a != Form.dgvRawFeedbackFFE.Size.Width)
                Form.dgvRawFeedbackFFE.Size = new System.Drawing.Size(a, Form.dgvRawFeedbackFFE.Size.Height);
        }
        private void BtnRefreshFFE_Click(object sender, EventArgs e)
        {
            // Emptying the binding source first means the grid shows no stale rows while the
            // reload runs.
            HideBundlesOfBundlesWithErr();
            Form.dgvRawFeedbackFFE.LoadDataAuto();
        }

        /// <summary>
        /// If no bar is selected, both assignments are null, neither changes the value, and no
        /// detail update runs.
        /// </summary>
        private void ReloadCurrentFFESelectedBar()
        {
            Fe::FeedbackError.FeedbackErrorHMasterRow curBar = this.CurrentFFESelectedBar;

            Form.dgvRawFeedbackFFE.Refresh();
            this.CurrentFFESelectedBar = null;
            this.CurrentFFESelectedBar = curBar;
        }

        private void DgvRawFeedbackFFE_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The data source is cleared before the preferences load and is set to
            // bsFeedbackFbkError only after it returns.
            e.DataSource = null;
            LoadFFEDataPreferences(this.UpdateOnlyFFE);
            // Reset right after use so a later refresh does a full load unless the flag is set
            // again.
            UpdateOnlyFFE = false;
            e.DataSource = Form.bsFeedbackFbkError;
        }

        private void DgvRawFeedbackFFE_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Filters and bar details stay disabled until LoadDataAutoCompleted re-enables them,
            // so they cannot be changed mid-load.
            Form.pnlTopFiltersFFE.Enabled = false;
            Form.pnlBarDetailsFFE.Enabled = false;
            isLoadingFFE = true;
        }

        private void DgvRawFeedbackFFE_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            HideLoadingImage();
            isLoadingFFE = false;
            // The workstation filter is rebuilt from the freshly loaded data before the panels are
            // enabled again.
            InitWsFilter();
            Form.pnlTopFiltersFFE.Enabled = true;
            Form.pnlBarDetailsFFE.Enabled = true;
        }

        /// <summary>
        /// Collapses the second split panel, applies the table styles, puts the view buttons back
        /// to errors-only and hides both decision panels.
        /// </summary>
        void InitFFELayout()
        {
            Form.collapsibleSplitContainer2.Panel2Collapsed = true;
            SetStylesFFBTable();
            ShowBundlesOfBundlesWithErr();
            InitPanelFeedbackDecisionFFE();
        }

        void ShowPanelIgnoreBarFFE(bool b=  true)
        {
            Form.pnlIgnoreBarFFE.Visible = b;
        }

        void ShowPanelValBar(bool b= true)
        {
            Form.gpValBarFFE.Visible = b;
        }

        /// <summary>
        /// Set only while ShowBundlesOfBundlesWithErr changes the Checked states, so code reading
        /// it can tell those changes came from there.
        /// </summary>
        bool isTogglingViewButtons = false;
        void ShowBundlesOfBundlesWithErr()
        {
            isTogglingViewButtons = true;
            // Errors view on, bundles view off: the two buttons are always set in opposite states
            // here.
            Form.btnShowErrorsFFE.Checked = true;
            Form.btnShowBundlesFFE.Checked = false;
            isTogglingViewButtons = false;
            HideLoadingImage();
        }

        /// <summary>
        /// Emptying the binding source clears the grid until the next load assigns it again.
        /// </summary>
        void HideBundlesOfBundlesWithErr()
        {           
            Form.bsFeedbackFbkError.DataSource = null;
         }

        void InitPanelFeedbackDecisionFFE()
        {
            ShowPanelIgnoreBarFFE(false);
            ShowPanelValBar(false);
        }

        /// <summary>
        /// Set to true when the workstation filter's selected item changes.
        /// </summary>
        bool wsFilterChanged;
        private void DbstbWsWithQrtFFE_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the selected workstation triggers a reload; other property changes
            // are ignored.
            if (e.PropertyName == "SelectedItem" )
            {
                wsFilterChanged = true;

                // Resets the view buttons, empties the grid, then reloads, the same path a refresh
                // click takes after the button reset.
                ShowBundlesOfBundlesWithErr();
                HideBundlesOfBundlesWithErr();
                Form.dgvRawFeedbackFFE.LoadDataAuto();
            }
        }
        Fe::FeedbackFbkRaw.FeedbackFbkRaw_Table fbkRawTable = new Fe::FeedbackFbkRaw.FeedbackFbkRaw_Table();
        ElnoRa.SP_ImageColumn colImage;
        ElnoRa.NodeColumn colNode;
        ElnoRa.DateTimeColumn colDate1;
        ElnoRa.DateTimeColumn colDate2;
        ElnoRa.SPTextBoxMesureColumn colMeasure1;
        ElnoRa.SPTextBoxMesureColumn colMeasure2;
        DataGridViewColumn colText1;
        DataGridViewColumn colText2;
        DataGridViewColumn colText3;
        DataGridViewColumn colText4;
        DataGridViewColumn colText5;
        DataGridViewColumn colText6;
        DataGridViewColumn colText7;
        Fe::Processing_Monitor_Man.Processing_Monitor_Man_Table processingMonitorTable;
        Dt::Base.Profile_Strict.Profile_Strict_Table profileStrictTable;
        Dt::Base.Material_Strict.Material_Strict_Table materialStrictTable;
        ValvoNia.Base.Enums.FbkConsolKind fbkConsolKind;
        Fed::FeedbackEquivProject.FeedbackEquivProject_Table equivProjectTable;

        Fed::FeedbackEquivDrawing.FeedbackEquivDrawing_Table equivDrawingTable;
        Fed::FeedbackEquivAssembly.FeedbackEquivAssembly_Table equivAssemblyTable;
        Fed::FeedbackEquivPart.FeedbackEquivPart_Table equivPartTable;
        Fed::FeedbackEquivWorkstation.FeedbackEquivWorkstation_Table equivWorkstationTable;
        Fed::FeedbackEquivProfile.FeedbackEquivProfile_Table equivProfileTable;
        Fed::FeedbackEquivMaterial.FeedbackEquivMaterial_Table equivMaterialTable;
        Fed::FeedbackEquivTreatment.FeedbackEquivTreatment_Table equivTreatmentTable;
        Fed::FeedbackEquivEmployee.FeedbackEquivEmployee_Table equivEmployeeTable;
        Fed::FeedbackEquivMef.FeedbackEquivMef_Table equivMefTable;

        private WorkstationSummary workstationSummary;
        HashSet<string> knownKeys;
        Dt::SOLVEVAN_Table spTable;
        /// <summary>
        /// These tables are created with the manager, whereas processingMonitorTable,
        /// profileStrictTable, the equivalence tables and similar fields above have no initializer
        /// and stay null until assigned.
        /// </summary>
        Dt::Plm.Ws.Ws_Table wsTable = new Dt::Plm.Ws.Ws_Table();
        Dt::Base.Profile.Profile_Table profileTable = new Dt::Base.Profile.Profile_Table();
        Dt::Base.Material.Material_Table materialTable = new Dt::Base.Material.Material_Table();

        Dt::Base.Treatment.Treatment_Table treatmentTable = new Dt::Base.Treatment.Treatment_Table();

        Dt::Plm.Fabjob.Fabjob_Table fabjobTable = new Dt::Plm.Fabjob.Fabjob_Table();
        Dt::Plm.Nesting.Nesting_Table nestingTable = new Dt::Plm.Nesting.Nesting_Table();
        Dt::Plm.NestBar.NestBar_Table nestBarTable = new Dt::Plm.NestBar.NestBar_Table();

        /// <summary>
        /// Four separate raw feedback tables plus fbkRawTable, each a distinct instance created
        /// with the manager.
        /// </summary>
        Fe::FeedbackFbkRaw.FeedbackFbkRaw_Table fbkRawTableA = new Fe::FeedbackFbkRaw.FeedbackFbkRaw_Table();
        Fe::FeedbackFbkRaw.FeedbackFbkRaw_Table fbkRawTableB = new Fe::FeedbackFbkRaw.FeedbackFbkRaw_Table();
        Fe::FeedbackFbkCsl.FeedbackFbkCsl_Table fbkCslTable = new Fe::FeedbackFbkCsl.FeedbackFbkCsl_Table();
        Fe::FeedbackFbkRaw.FeedbackFbkRaw_Table fbkRawTableC = new Fe::FeedbackFbkRaw.FeedbackFbkRaw_Table();
        Fe::FeedbackFbkRaw.FeedbackFbkRaw_Table fbkRawTableD = new Fe::FeedbackFbkRaw.FeedbackFbkRaw_Table();
     

        bool ffeFlag1 = false;
        FeedbackScreenDemand screenDemand;
        List<Fe::AssemblyTrackingInfo> assemblyTrackingInfos;

        bool ffeFlag2 = false;

        /// <summary>
        /// The table exists from construction, but the row starts null, so code reading
        /// feedbackHMasterRow must allow for null until a row is assigned.
        /// </summary>
        Fe::FeedbackHMasterTable feedbackHMasterTable = new Fe::FeedbackHMasterTable();
        Fe::FeedbackHMasterRow feedbackHMasterRow=null;


    }
}
