/*
 * Hosts four background-loading charts in dock tabs (alarms by workstation, by day, by type, and
 * alarm hours) and keeps the dock layout in the user configuration file. Initialize applies the
 * saved layout once and translates the chart measure list, and Dispose writes the current layout
 * back. Load and save both go through GetDashboardLayoutSection, which finds or creates a section
 * group and section keyed on the control's Name. Callers reach the charts through the read-only
 * Bgw properties.
 */
using ElnoRa;
using ElnoRa.Data.Alridex.Dashboard.Config;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using Jalvavel.Processes.Plm.Analysis;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace Jalvavel.Forms.Plm.Analysis
{
    public partial class AlarmsAndMessagesControl : SpUserControl
    {
        #region Fields

        /// <summary>
        /// Guards Initialize so the saved layout and the translations are applied once per
        /// instance, even if Initialize is called again.
        /// </summary>
        private bool _Initialized = false;
        /// <summary>
        /// Built on the first energy data point and reused afterwards, so its measurement type and
        /// Param.Unite are read once and not refreshed later.
        /// </summary>
        private UnitConverter _cnvEnergy = null;

        #endregion Fields

        #region Proprietes Publics

        /// <summary>
        /// The chart properties are hidden from the property grid and from designer serialization,
        /// so the designer never writes them into InitializeComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BackgroundWorkerChart BgwNbAlrByWs { get { return bkwNbAlrByWs; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BackgroundWorkerChart BgwNbAlrByDay { get { return bkwNbAlrByDay; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BackgroundWorkerChart BgwNbAlrByType { get { return bkwNbAlrByType; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BackgroundWorkerChart BgwNbHoursAlr { get { return bkwNbHoursAlr; } }

        public bool IsBusy
        {
            get
            {
                return false;
            }
        }

        #endregion Proprietes Publics

        #region Constructors

        public AlarmsAndMessagesControl()
        {
            InitializeComponent();
            // The designer leaves tab 3 selected; resetting to 0 opens the control on the first
            // dock item, "Alarmes par postes".
            this.dckContainers.SelectedDockTab = 0;
        }

        #endregion Constructors

        #region dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Sauvegarde
            this.SaveDashboardLayout();

            // The layout is saved above for both values of disposing; only the managed components
            // are released when disposing is true.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion dispose

        #region Methods

        private void LoadDashboardLayout()
        {
            System.Configuration.Configuration config = SpConfiguration.UserConfigFile;
            DashboardSection section = GetDashboardLayoutSection(config);
            if (section != null)
            {
                // Any failure applying the stored definition is swallowed, and an empty definition
                // is skipped, so the designer layout stays in place in both cases.
                try
                {
                    string definitionString = section.DefinitionString;
                    if (!string.IsNullOrEmpty(definitionString))
                    {
                        this.bkmSurchage.LayoutDefinition = definitionString;
                    }
                }
                catch
                {
                }
            }
            // Closed whether or not a section was found, so the configuration opened above is
            // released on every path.
            SpConfiguration.Close(ref config);
        }

        private void SaveDashboardLayout()
        {
            DashboardSection section = GetDashboardLayoutSection(SpConfiguration.UserConfigFile);
            if (section != null)
            {
                // With no bars the stored definition becomes empty, which LoadDashboardLayout
                // skips next time, so the designer layout comes back.
                if (bkmSurchage.Bars != null && bkmSurchage.Bars.Count > 0)
                {
                    section.DefinitionString = bkmSurchage.LayoutDefinition;
                }
                else
                {
                    section.DefinitionString = string.Empty;
                }
            }
            // Called even when no section could be obtained.
            SpConfiguration.Save();
        }

        private DashboardSection GetDashboardLayoutSection(System.Configuration.Configuration config)
        {
            // The key comes from Name, so instances with the same Name share one stored layout;
            // Name "AlarmsAndMessagesControl" gives group "AlarmsAndMessagesControl" and section
            // "AlarmsAndMessagesControl.Section".
            string groupName = this.Name;

            string sectionName = groupName + ".Section";
            if (config != null)
            {
                try
                {
                    System.Configuration.ConfigurationSectionGroup group = config.GetSectionGroup(groupName);
                    if (group == null)
                    {
                        group = new System.Configuration.ConfigurationSectionGroup();
                        config.SectionGroups.Add(groupName, group);
                    }

                    // If a section with this name exists but is another type, the cast throws and
                    // the catch returns null, so neither load nor save touches it.
                    DashboardSection section = (DashboardSection)group.Sections.Get(sectionName);
                    if (section == null)
                    {
                        section = new DashboardSection();
                        // MachineToLocalUser allows the section to live in the per-user local
                        // configuration, and ForceSave makes a newly added section get written
                        // even before its value changes.
                        section.SectionInformation.AllowExeDefinition = System.Configuration.ConfigurationAllowExeDefinition.MachineToLocalUser;
                        group.Sections.Add(sectionName, section);

                        section.SectionInformation.ForceSave = true;
                    }

                    return section;
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        private void ConfigDevComponentSystem(DevComponents.DotNetBar.Bar bar)
        {
            // BeginInit and EndInit wrap the settings so the bar applies them together;
            // AlwaysDisplayDockTab is set twice and the later false value is the one that holds.
            bar.BeginInit();
            bar.AccessibleDescription = "DotNetBar Bar (dockWs)";
            bar.AccessibleName = "DotNetBar Bar";
            bar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            bar.AlwaysDisplayDockTab = true;
            bar.CanCustomize = false;
            bar.CanDockBottom = false;
            bar.CanDockDocument = true;
            bar.CanDockLeft = false;
            bar.CanDockRight = false;
            bar.CanDockTop = false;
            bar.CanHide = true;
            bar.CanUndock = false;
            bar.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            bar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bar.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            bar.Stretch = true;
            bar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            bar.TabIndex = 0;
            bar.TabStop = false;
            bar.AutoSyncBarCaption = true;
            bar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Office2003;
            bar.AlwaysDisplayDockTab = false;
            bar.Visible = true;
            bar.EndInit();
        }

        private void BgwNbHoursAlr_RunWorkerCompleted(object sender, BilanAnalysisLoaderResult result)
        {
            IBilanAnalysisLoaderWorker worker = (IBilanAnalysisLoaderWorker)sender;
            BilanAnalysisLoader process = (BilanAnalysisLoader)worker.LoaderProcess;
            // Results of a cancelled run are ignored; otherwise every exception collected in the
            // result is wrapped in one AggregateException and shown in a single message.
            if (!worker.IsCancellationRequested)
            {
                if (result != null)
                {
                    if (result.Exceptions != null && result.Exceptions.Count > 0)
                    {
                        ElnoRa.MessageBox.Show(new AggregateException(result.Exceptions));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the point label from the measure: energy gets a converted value with its unit
        /// label, time in seconds gets a formatted duration, and any other measure gets no unit
        /// text.
        /// </summary>
        private void SetDataPointValueFull(DataPoint dataPoint, double sVal, ChartMeasure uMeasure, Color lineColor)
        {
            string unit = "";

            if (uMeasure == ChartMeasure.Energie)
            {
                if (_cnvEnergy == null)
                {
                    _cnvEnergy = new UnitConverter();
                    _cnvEnergy.SP_Type = MeasurementType.Poids;
                    _cnvEnergy.SP_Unite = Param.Unite;
                }
                unit = _cnvEnergy.SetVal(sVal) + " " + _cnvEnergy.sLibUnit();
            }
            else if (uMeasure == ChartMeasure.TimeSeconds)
            {
                // Zero or negative durations get no text; for example 90 becomes
                // TimeSpan.FromSeconds(90) and is formatted by ConversionFunctions.
                if (sVal > 0)
                    unit = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(sVal), true, false, false);
                else
                    unit = "";
            }

            dataPoint.BorderColor = lineColor;
            // The chart replaces #VALY with the point's Y value and #PERCENT{P} with its share of
            // the series total, formatted as a percentage.
            dataPoint.Label = "#VALY " + unit + " (#PERCENT{P})";
        }

        /// <summary>
        /// Traduit les éléments dont la traduction ne peut pas se faire sur l'arborescence
        /// </summary>
        private void TradItems()
        {
            // Mesures des graphiques
            TradComboList<ChartMeasureItem> CbcChartMeasure = ChartMeasureCollection.GetWithoutTime();
            // The translated list is local to this method and is not stored in any field.
            CbcChartMeasure.DoTrad();
        }

        private void LoadChartWorkStation()
        {
            LoadChartWorkStation((DataTable)null);
        }

        private void LoadChartWorkStation(DataTable table)
        {

        }

        private void LoadChartWarningDay(DataTable table)
        {

        }

        #region Pilotage des waits animations

        public void EnableAllWaitAnim()
        {
        }

        public void StopAllWaitAnim()
        {
        }

        #endregion Pilotage des waits animations

        #region Dask Management - [methods public]

        /// <summary>
        /// Call once the control's Name is final, because the layout section is looked up by that
        /// name; the layout is applied before the translations.
        /// </summary>
        public void Initialize()
        {
            if (!_Initialized)
            {
                LoadDashboardLayout();
                TradItems();

                _Initialized = true;
            }
        }

        #endregion Dask Management - [methods public]

        #region Data Load - [Events]

        public void StartLoad(BilanAnalysisLoaderArgs args)
        {

        }
        #endregion Data Load - [Events]

        public void CancelLoading()
        {

        }

        #endregion
    }
}
