using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.DrillingEditor
{
    /// <summary>
    /// The drop-down panel of DrillingEditor (and of DrillingPanelEditorItem): the hole type taken
    /// from DrillingTypeCollection, the diameter, the values V0 to V3 of the hole, the HD flag and
    /// the sloped angles of the edited DrillingValue. Ok raises SelectionValidated and closes the
    /// editor's drop-down, whose PopupClose takes the value; Clear (shown while CanClear) empties the
    /// value before closing. No part holds this panel; it is written from what its callers use.
    /// </summary>
    [DefaultBindingProperty("Value")]
    public class DrillingPanelEditor : SpUserControl, INotifyPropertyChanged
    {
        DrillingEditor customPanel;
        DrillingValue value;
        DrillingTypeCollection drillingTypeCollection;
        bool canClear = true;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler SelectionValidated;

        System.ComponentModel.IContainer components;
        BindingSource bdsData;
        LabelX lblType;
        ComboBoxEx cboType;
        LabelX lblDiameter;
        ElnoRa.TexteBoxMesure tbmDiameter;
        LabelX lblV0;
        ElnoRa.TexteBoxMesure tbmV0;
        LabelX lblV1;
        ElnoRa.TexteBoxMesure tbmV1;
        LabelX lblV2;
        ElnoRa.TexteBoxMesure tbmV2;
        LabelX lblV3;
        ElnoRa.TexteBoxMesure tbmV3;
        CheckBoxX chkHdHole;
        LabelX lblSlopedAngle;
        ElnoRa.TexteBoxMesure tbmSlopedAngle;
        LabelX lblSlopedAngleStart;
        ElnoRa.TexteBoxMesure tbmSlopedAngleStart;
        Panel pnlAction;
        ButtonX btnOk;
        ButtonX btnClear;

        public DrillingPanelEditor(DrillingEditor drillingEditor)
        {
            if (drillingEditor == null)
                throw new ArgumentNullException(nameof(drillingEditor));
            this.customPanel = drillingEditor;
            this.InitializeComponent();
            this.Value = new DrillingValue();
        }

        [Browsable(true)]
        [Bindable(true)]
        public DrillingValue Value
        {
            get
            {
                return value;
            }
            set
            {
                if (!ReferenceEquals(this.value, value))
                {
                    this.value = value;
                    this.bdsData.DataSource = (object)this.value ?? typeof(DrillingValue);
                    this.ApplyUnit();
                    this.SelectType();
                    OnPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// The hole types the combo offers; the selected one is written to Value.DrillingTypeInt.
        /// </summary>
        public DrillingTypeCollection DrillingTypeCollection
        {
            get
            {
                return drillingTypeCollection;
            }
            set
            {
                drillingTypeCollection = value;
                this.cboType.DataSource = null;
                this.cboType.DisplayMember = TradComboListItem.TradTextConstant;
                this.cboType.ValueMember = TradComboListItem.ValueConstant;
                this.cboType.DataSource = drillingTypeCollection;
                this.SelectType();
            }
        }

        public bool CanClear
        {
            get
            {
                return canClear;
            }
            set
            {
                canClear = value;
                this.btnClear.Visible = value;
            }
        }

        void SelectType()
        {
            if (this.value == null || this.drillingTypeCollection == null)
                return;
            TradComboListItem item = this.drillingTypeCollection.GetByValue(this.value.DrillingTypeInt);
            this.cboType.SelectedItem = item;
        }

        void ApplyUnit()
        {
            if (this.value == null)
                return;
            foreach (ElnoRa.TexteBoxMesure t in new[] { tbmDiameter, tbmV0, tbmV1, tbmV2, tbmV3 })
                t.SP_Unite = this.value.Unit;
        }

        void cboType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            TradComboListItem item = this.cboType.SelectedItem as TradComboListItem;
            if (this.value != null && item != null)
                this.value.DrillingTypeInt = item.Value;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnSelectionValidated(EventArgs e)
        {
            if (this.SelectionValidated != null)
                this.SelectionValidated(this, e);
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            this.Validate();
            this.OnSelectionValidated(EventArgs.Empty);
            this.customPanel.CloseDropDown();
        }

        void btnClear_Click(object sender, EventArgs e)
        {
            this.Value = null;
            this.customPanel.CloseDropDown();
        }

        /// <summary>
        /// Each text is translated from its current value, as CuttingPanelEditor does.
        /// </summary>
        public void DoTrad()
        {
            foreach (Control c in new Control[] { lblType, lblDiameter, lblV0, lblV1, lblV2, lblV3, chkHdHole, lblSlopedAngle, lblSlopedAngleStart, btnOk, btnClear })
                c.Text = Traduction.TradWord(c.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        ElnoRa.TexteBoxMesure NewMeasure(string name, string member, MeasurementType type, int top)
        {
            ElnoRa.TexteBoxMesure t = new ElnoRa.TexteBoxMesure();
            t.Name = name;
            t.SP_Type = type;
            t.SP_Allow_Negatif = type == MeasurementType.Angle;
            t.Location = new System.Drawing.Point(110, top);
            t.Size = new System.Drawing.Size(113, 20);
            t.DataBindings.Add(new Binding("SP_Val", this.bdsData, member, true, DataSourceUpdateMode.OnPropertyChanged));
            this.Controls.Add(t);
            return t;
        }

        LabelX NewLabel(string name, string text, int top)
        {
            LabelX l = new LabelX();
            l.Name = name;
            l.Text = text;
            l.Location = new System.Drawing.Point(10, top);
            l.Size = new System.Drawing.Size(95, 20);
            this.Controls.Add(l);
            return l;
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bdsData = new BindingSource(this.components);
            this.bdsData.DataSource = typeof(DrillingValue);
            this.SuspendLayout();
            this.lblType = NewLabel("lblType", "Type", 10);
            this.cboType = new ComboBoxEx();
            this.cboType.Name = "cboType";
            this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboType.Location = new System.Drawing.Point(110, 10);
            this.cboType.Size = new System.Drawing.Size(113, 20);
            this.cboType.SelectionChangeCommitted += new EventHandler(this.cboType_SelectionChangeCommitted);
            this.Controls.Add(this.cboType);
            this.lblDiameter = NewLabel("lblDiameter", "Diameter", 36);
            this.tbmDiameter = NewMeasure("tbmDiameter", "Diameter", MeasurementType.Distance, 36);
            this.lblV0 = NewLabel("lblV0", "V0", 62);
            this.tbmV0 = NewMeasure("tbmV0", "V0", MeasurementType.Distance, 62);
            this.lblV1 = NewLabel("lblV1", "V1", 88);
            this.tbmV1 = NewMeasure("tbmV1", "V1", MeasurementType.Distance, 88);
            this.lblV2 = NewLabel("lblV2", "V2", 114);
            this.tbmV2 = NewMeasure("tbmV2", "V2", MeasurementType.Distance, 114);
            this.lblV3 = NewLabel("lblV3", "V3", 140);
            this.tbmV3 = NewMeasure("tbmV3", "V3", MeasurementType.Distance, 140);
            this.chkHdHole = new CheckBoxX();
            this.chkHdHole.Name = "chkHdHole";
            this.chkHdHole.Text = "HD";
            this.chkHdHole.Location = new System.Drawing.Point(110, 166);
            this.chkHdHole.Size = new System.Drawing.Size(113, 20);
            this.chkHdHole.DataBindings.Add(new Binding("Checked", this.bdsData, "IsHdHole", true, DataSourceUpdateMode.OnPropertyChanged));
            this.Controls.Add(this.chkHdHole);
            this.lblSlopedAngle = NewLabel("lblSlopedAngle", "Sloped angle", 192);
            this.tbmSlopedAngle = NewMeasure("tbmSlopedAngle", "SlopedAngle", MeasurementType.Angle, 192);
            this.lblSlopedAngleStart = NewLabel("lblSlopedAngleStart", "Start angle", 218);
            this.tbmSlopedAngleStart = NewMeasure("tbmSlopedAngleStart", "SlopedAngleStart", MeasurementType.Angle, 218);
            this.pnlAction = new Panel();
            this.pnlAction.Dock = DockStyle.Bottom;
            this.pnlAction.Padding = new Padding(0, 0, 10, 10);
            this.pnlAction.Size = new System.Drawing.Size(235, 30);
            this.btnOk = new ButtonX();
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            this.btnOk.Dock = DockStyle.Right;
            this.btnOk.Size = new System.Drawing.Size(47, 20);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnClear = new ButtonX();
            this.btnClear.Name = "btnClear";
            this.btnClear.Text = "&Clear";
            this.btnClear.Dock = DockStyle.Left;
            this.btnClear.Size = new System.Drawing.Size(68, 20);
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.pnlAction.Controls.Add(this.btnClear);
            this.pnlAction.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlAction);
            this.BackColor = System.Drawing.Color.White;
            this.Name = "DrillingPanelEditor";
            this.Size = new System.Drawing.Size(235, 275);
            this.ResumeLayout(false);
        }
    }
}
