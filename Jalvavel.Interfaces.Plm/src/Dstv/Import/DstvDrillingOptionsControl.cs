/*
 * A WinForms user control that shows a list of drilling mapping rules in a grid and lets the user
 * edit it, with one editor column for each rule's Source and one for its Target. A caller supplies
 * the list through DrillingMappingRules. The setter links each rule to that list and rebinds the
 * binding source. On Load, the control binds again, takes the Target column's default unit from
 * the first rule, and hooks AddingNew so that each new row becomes a rule linked to the same list.
 * IsTransparent swaps the panel's background colors with copies saved at construction, and Verify
 * reports whether the grid has row errors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data.Alridex.DrillingEditor;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    public partial class DstvDrillingOptionsControl : ValvoNia.UI.SpUserControl, INotifyPropertyChanged
    {
        bool _isTransparent = false;
        /// <summary>
        /// Copies of the panel's two background colors as the designer set them, used by
        /// IsTransparent to restore the look when transparency is turned off.
        /// </summary>
        DevComponents.DotNetBar.ColorEx _backColor1;
        DevComponents.DotNetBar.ColorEx _backColor2;
        DrillingEditorColumn _dgcRefMultiList;
        DrillingEditorColumn _dgcOutputDrilling;
        /// <summary>
        /// Backing list for DrillingMappingRules, and also the list handed to every rule created
        /// through AddingNew.
        /// </summary>
        SortableBindingList<DrillingMappingRule> _drillingMappingRules;

        public event PropertyChangedEventHandler PropertyChanged;

        [System.ComponentModel.Description("Indique si le fond du contrôle est transparent.")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsTransparent
        {
            get
            {
                return _isTransparent;
            }
            set
            {
                // Setting the same value again does nothing, so the colors are reapplied only on a
                // real change.
                if (this._isTransparent != value)
                {
                    this._isTransparent = value;
                    if (this._isTransparent)
                    {
                        // Both the alpha and the color of each gradient end are cleared, so
                        // neither end paints a background.
                        this.panelExRule.Style.BackColor1.Alpha = 0;
                        this.panelExRule.Style.BackColor2.Alpha = 0;
                        this.panelExRule.Style.BackColor1.Color = System.Drawing.Color.Transparent;
                        this.panelExRule.Style.BackColor2.Color = System.Drawing.Color.Transparent;
                    }
                    else
                    {
                        // Restores the values saved in the constructor, not the current panel
                        // style, so any later change to the panel's colors is lost here.
                        this.panelExRule.Style.BackColor1.Alpha = (this._backColor1.Alpha);
                        this.panelExRule.Style.BackColor2.Alpha = (this._backColor2.Alpha);
                        this.panelExRule.Style.BackColor1.Color = this._backColor1.Color;
                        this.panelExRule.Style.BackColor2.Color = this._backColor2.Color;
                    }
                }
            }
        }

        [Description("Gets or sets the border sides that are displayed.")]
        [DefaultValue(DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Bottom)]
        public DevComponents.DotNetBar.eBorderSide BorderSide
        {
            get { return panelExRule.Style.BorderSide; }
            set { this.panelExRule.Style.BorderSide = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public SortableBindingList<DrillingMappingRule> DrillingMappingRules
        {
            get
            {
                return _drillingMappingRules;
            }
            set
            {
                // Assigning the same list reference again is a no-op and raises no
                // PropertyChanged.
                if (_drillingMappingRules != value)
                {
                    _drillingMappingRules = value;
                    if (value != null)
                    {
                        if (value.Count > 0)
                        {
                            // Every rule receives the whole list through SetList, so the rules in
                            // one list all share a reference to their collection.
                            foreach (DrillingMappingRule rule in value)
                            {
                                rule.SetList(value);
                            }
                        }
                        this.bsDrillingMappingRules.DataSource = value;
                    }
                    else
                    {
                        // Binding to the type with no list keeps the rule schema for the grid
                        // while showing no rows.
                        this.bsDrillingMappingRules.DataSource = typeof(DrillingMappingRule);
                    }
                    // Raised only when the reference actually changed, whether the new value is
                    // null or a list.
                    OnPropertyChanged(nameof(DrillingMappingRules));
                }
            }
        }
        #region Constructeur
        public DstvDrillingOptionsControl()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.InitializeComponent();
            // New ColorEx objects are built here so that later edits to the panel style do not
            // change the saved values.
            _backColor1 = new DevComponents.DotNetBar.ColorEx() { Alpha = this.panelExRule.Style.BackColor1.Alpha, Color = this.panelExRule.Style.BackColor1.Color };
            _backColor2 = new DevComponents.DotNetBar.ColorEx() { Alpha = this.panelExRule.Style.BackColor2.Alpha, Color = this.panelExRule.Style.BackColor2.Color };
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The Load handler is attached only when the control is not in design mode.
            if (!this.DesignMode)
            {
                InitEvents();
            }

            // Both columns use the same constructor flags and a fill weight of 50, so they split
            // the grid width evenly.
            _dgcRefMultiList = new DrillingEditorColumn(true, true, true, true, true);
            _dgcRefMultiList.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _dgcRefMultiList.DataPropertyName = "Source";
            _dgcRefMultiList.DefaultUnit = default(Unite);
            _dgcRefMultiList.FillWeight = 50f;
            _dgcRefMultiList.HeaderText = Traduction.TradWord("Source");
            _dgcRefMultiList.Name = "dgcSource";
            _dgcRefMultiList.ReadOnly = false;
            _dgcRefMultiList.Resizable = DataGridViewTriState.True;
            _dgcRefMultiList.SortMode = DataGridViewColumnSortMode.Automatic;
            _dgcRefMultiList.CanClear = false;
            dgvDrilling.Columns.Add(_dgcRefMultiList);

            _dgcOutputDrilling = new DrillingEditorColumn(true, true, true, true, true);
            _dgcOutputDrilling.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _dgcOutputDrilling.DataPropertyName = "Target";
            _dgcOutputDrilling.DefaultUnit = default(Unite);
            _dgcOutputDrilling.FillWeight = 50f;
            _dgcOutputDrilling.HeaderText = Traduction.TradWord("Target");
            _dgcOutputDrilling.Name = "dgcTarget";
            _dgcOutputDrilling.SortMode = DataGridViewColumnSortMode.Automatic;
            _dgcOutputDrilling.CanClear = false;
            dgvDrilling.Columns.Add(_dgcOutputDrilling);
        }
        #endregion Constructeur
        #region Méthodes

        void InitEvents()
        {
            this.Load += DstvDrillOptionsControlLoad;
        }

       
        /// <summary>
        /// Rebinds the source to the current list, which is null if none was set, and shows the
        /// wait cursor while doing so.
        /// </summary>
        void DstvDrillOptionsControlLoad(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            dgvDrilling.EnableWaitAnim = true;
            bsDrillingMappingRules.DataSource = DrillingMappingRules;
            if (DrillingMappingRules != null && DrillingMappingRules.Count>0)
            {
                if (DrillingMappingRules[0].Source != null)
                {
                    // Only the first rule is consulted. If that rule has, for example, a Source in
                    // millimetres, new targets default to millimetres. If the list is empty or
                    // that Source is null, the column keeps default(Unite).
                    _dgcOutputDrilling.DefaultUnit = DrillingMappingRules[0].Source.Unit;
                }
            }
            // From here on, rows the user adds in the grid are created by the handler below rather
            // than by the binding source's default construction.
            bsDrillingMappingRules.AddingNew += bsDrillingMappingRules_AddingNew;
            dgvDrilling.EnableWaitAnim = false;
            Cursor = Cursors.Arrow;
        }

        private void bsDrillingMappingRules_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Links the new rule to the same backing list that the property setter passes to
            // SetList, so added rows match the existing ones.
            e.NewObject = new DrillingMappingRule(_drillingMappingRules);
        }

        void RemoveEvents()
        {
            this.Load -= DstvDrillOptionsControlLoad;
        }

        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Méthodes

        /// <summary>
        /// Returns true when the grid reports zero rows with errors and false when it reports one
        /// or more.
        /// </summary>
        public bool Verify()
        {
            return dgvDrilling.HaveRowError().Count <= 0;
        }
    }
}
