/*
 * Displays a set of WorkstationFeedbackKpi controls in an auto-scrolling flow panel, which sits
 * docked inside a styled DotNetBar panel. Two collections are kept side by side: _kpiList, which
 * backs the name lookups, and the flow panel's Controls, which holds what is shown. AddKpi and
 * LoadKpiList add to both, and ClearKpi empties both. LoadKpiList throws once the loaded flag is
 * set, and UpdateKpiList throws until it is set. Dispose clears the flag and drops the list.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Analysis
{
    /// <summary>
    /// Provides a containter used to display a list of Workstation Feedback System KPIs.
    /// </summary>
    public class WorkstationFeedbackKpiContainer : SpUserControl
    {
        /// <summary>
        /// Set only by a successful LoadKpiList and cleared only in Dispose; ClearKpi leaves it
        /// set, so after one load LoadKpiList keeps throwing.
        /// </summary>
        private bool _isLoaded;
        #region Fields (6) 

        private List<WorkstationFeedbackKpi> _kpiList;
        private PanelEx _panel;
        private ImageList _imageList;
        private IContainer components;
        private SP_FlowLayoutPanel _flowLayoutPanel;

        #endregion Fields 

        #region Instance	Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkstationFeedbackKpiContainer"/> class.
        /// </summary>
        public WorkstationFeedbackKpiContainer()
        {
            InitializeComponent();

            this._kpiList = new List<WorkstationFeedbackKpi>();
        }

        #endregion Instance	Constructors 

        #region Indexers (1) 

        public int KpiCount
        {
            get
            {
                // Counts the flow panel's child controls rather than _kpiList, so it matches the
                // list only while controls are added through this class.
                return (this._flowLayoutPanel.Controls.Count);
            }
        }

        #endregion Indexers 

        #region Instance Methods (7) 

        /// <summary>
        /// Adds the specified <see cref="WorkstationFeedbackKpi"/>.
        /// </summary>
        /// <param name="item">The <see cref="WorkstationFeedbackKpi"/>.</param>
        public void AddKpi(WorkstationFeedbackKpi item)
        {
            this._kpiList.Add(item);
            AddKpiControl(item);
        }

        /// <summary>
        /// Determines whether the specified <see cref="String"/> is in this <see cref="WorkstationFeedbackKpiContainer"/>.
        /// </summary>
        /// <param name="kpiName">The name of the KPI.</param>
        /// <returns>True if the specified <see cref="String"/> is in this <see cref="WorkstationFeedbackKpiContainer"/>; otherwise, false.</returns>
        public bool Contains(string kpiName)
        {
            // String == is an ordinal, case-sensitive match, and Find stops at the first hit, so
            // only the earliest of any duplicate names is seen.
            return (this._kpiList.Find(kpi => kpi.KpiName == kpiName) != null);
        }

        /// <summary>
        /// Gets the KPI with the specified <see cref="String"/> KPI name.
        /// </summary>
        /// <param name="kpiName">The name of the KPI.</param>
        /// <returns>The <see cref="WorkstationFeedbackKpi"/> if found; otherwise, <value>null</value>.</returns>
        public WorkstationFeedbackKpi GetKpi(string kpiName)
        {
            // Returns null when no name matches; with duplicate names, the first one added wins.
            return (this._kpiList.Find(kpi => kpi.KpiName == kpiName));
        }

        /// <summary>
        /// Clears the KPI
        /// </summary>
        public void ClearKpi()
        {
            this._kpiList.Clear();
            // Suspending layout makes the panel reflow once after all its controls are removed,
            // not once per control.
            this._flowLayoutPanel.SuspendLayout();
            this._flowLayoutPanel.Controls.Clear();
            this._flowLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Loads the specified <see cref="WorkstationFeedbackKpi"/> list.
        /// </summary>
        /// <param name="bradavanWsFbkKpiCollection">The collection of <see cref="WorkstationFeedbackKpi"/>s.</param>
        public void LoadKpiList(List<WorkstationFeedbackKpi> bradavanWsFbkKpiCollection)
        {
            if (this._isLoaded)
            {
                throw (new InvalidOperationException("Methods cannot be called during painting!"));
            }

            // Stores the caller's list reference itself, so the caller's later changes to it
            // affect Contains and GetKpi but not the controls shown; controls already in the panel
            // stay there.
            this._kpiList = bradavanWsFbkKpiCollection;

            // Both layouts are suspended so that adding many controls triggers a single layout
            // pass at the end.
            this.SuspendLayout();
            this._flowLayoutPanel.SuspendLayout();
            foreach (WorkstationFeedbackKpi kpi in this._kpiList)
            {
                AddKpiControl(kpi);
            }
            this._flowLayoutPanel.ResumeLayout();
            this.ResumeLayout();
            this._isLoaded = true;
        }

        /// <summary>
        /// Redraws the KPIs.
        /// </summary>
        public void UpdateKpiList()
        {
            if (!this._isLoaded)
            {
                throw (new InvalidOperationException("Methods cannot be called during painting!"));
            }
            foreach (WorkstationFeedbackKpi kpi in this._kpiList)
            {
                // Only KPIs in _kpiList are updated; these are the same control instances that
                // were added to the panel.
                kpi.Update();
            }
        }

        /// <summary>
        /// Adds the specified KPI to the <see cref="WorkstationFeedbackKpiContainer"/>
        /// </summary>
        /// <param name="kpi"></param>
        private void AddKpiControl(WorkstationFeedbackKpi kpi)
        {
            if (kpi == null)
            {
                throw new ArgumentNullException();
            }
            // The suffix is the panel's control count plus one: with two controls present, KpiName
            // "Cycle" becomes "KPI_Cycle3". The count restarts after ClearKpi.
            kpi.Name = string.Format("KPI_{0}{1}", kpi.KpiName, this._flowLayoutPanel.Controls.Count + 1);
            // Every KPI is forced to the shared minimum size, replacing any size it had.
            kpi.Size = WorkstationFeedbackKpi.KpiMinimumSize;
            this._flowLayoutPanel.Controls.Add(kpi);
        }

        #endregion Instance Methods 

        #region Overridden Methods (1) 

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
            // These are reset after base.Dispose, so Contains and GetKpi have no list afterwards.
            this._isLoaded = false;
            this._kpiList = null;
        }

        #endregion Overridden Methods 

        #region Private Methods (1) 
        /// <summary>
        /// The flow panel fills the outer panel inside its 1-pixel padding, and AutoScroll lets
        /// KPIs beyond the visible area be reached. The image list is loaded from the control's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkstationFeedbackKpiContainer));
            this.components = new System.ComponentModel.Container();
            this._panel = new DevComponents.DotNetBar.PanelEx();
            this._flowLayoutPanel = new SP_FlowLayoutPanel();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // __panel_1
            // 
            this._panel.CanvasColor = System.Drawing.SystemColors.Control;
            this._panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._panel.Controls.Add(this._flowLayoutPanel);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.DisabledBackColor = System.Drawing.Color.Empty;
            this._panel.Location = new System.Drawing.Point(0, 0);
            this._panel.Name = "__panel_1";
            this._panel.Padding = new System.Windows.Forms.Padding(1);
            this._panel.Size = new System.Drawing.Size(745, 503);
            this._panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._panel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this._panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._panel.Style.GradientAngle = 90;
            this._panel.TabIndex = 2;
            // 
            // __flowLayoutPanel_1
            // 
            this._flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._flowLayoutPanel.Location = new System.Drawing.Point(1, 1);
            this._flowLayoutPanel.Name = "__flowLayoutPanel_1";
            this._flowLayoutPanel.Size = new System.Drawing.Size(743, 501);
            this._flowLayoutPanel.TabIndex = 0;
            this._flowLayoutPanel.AutoScroll = true;
            // 
            // __imageList_1
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("__imageList_1.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageList.Images.SetKeyName(0, "Alert.ico");
            // 
            // WorkstationFeedbackKpiContainer
            // 
            this.Controls.Add(this._panel);
            this.Name = "WorkstationFeedbackKpiContainer";
            this.Size = new System.Drawing.Size(745, 503);
            this.DoubleBuffered = true;
            this._panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Private Methods 
    }
}
