using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex.ChamferEditor
{
    /// <summary>
    /// The drop-down panel of ChamferEditor: the chamfer type and side and the sizes of the edited
    /// ChamferValue (angles, heel, radius, reductions). Ok keeps the edit and closes the drop-down;
    /// Cancel, or a click outside the panel, brings back the value the panel was opened with
    /// (ResetOnOutsideClick, which the editor calls first on close). No part holds this panel; it
    /// is written from what ChamferEditor uses, in the form of CuttingPanelEditor.
    /// </summary>
    [DefaultBindingProperty("Value")]
    public class ChamferPanelEditor : SpUserControl, INotifyPropertyChanged
    {
        ChamferEditor customPanel;
        ChamferValue value;
        ChamferValue openedValue;
        bool validated;

        public event PropertyChangedEventHandler PropertyChanged;

        System.ComponentModel.IContainer components;
        BindingSource bdsData;
        LabelX lblType;
        ComboBoxEx cboType;
        LabelX lblSide;
        ComboBoxEx cboSide;
        LabelX[] sizeLabels;
        Panel pnlAction;
        ButtonX btnOk;
        ButtonX btnCancel;

        static readonly string[] SizeNames = { "Angle", "Angle2", "HeelWidth", "HeelHeight", "HeelPosition", "Radius", "ReducAngle1", "ReducAngle2", "ReducHeight1", "ReducHeight2" };

        public ChamferPanelEditor(ChamferEditor chamferEditor)
        {
            if (chamferEditor == null)
                throw new ArgumentNullException(nameof(chamferEditor));
            this.customPanel = chamferEditor;
            this.InitializeComponent();
            this.Value = null;
        }

        /// <summary>
        /// The edited value; null is shown as a new value (type Unknown), which the editor takes
        /// as no chamfer.
        /// </summary>
        [Browsable(true)]
        [Bindable(true)]
        public ChamferValue Value
        {
            get
            {
                return value;
            }
            set
            {
                this.openedValue = value;
                this.validated = false;
                this.value = value != null ? value.Copy() : new ChamferValue();
                this.bdsData.DataSource = this.value;
                this.cboType.SelectedItem = this.value.ChamferType;
                this.cboSide.SelectedItem = this.value.ChamferSide;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Unless Ok closed the panel, the value it was opened with comes back.
        /// </summary>
        public void ResetOnOutsideClick()
        {
            if (!this.validated)
                this.Value = this.openedValue;
            this.validated = false;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        void cboType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.cboType.SelectedItem is ChamferModificationType type)
                this.value.ChamferType = type;
        }

        void cboSide_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.cboSide.SelectedItem is PartChamferSide side)
                this.value.ChamferSide = side;
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            this.Validate();
            this.validated = true;
            this.customPanel.CloseDropDown();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.validated = false;
            this.customPanel.CloseDropDown();
        }

        /// <summary>
        /// Each text is translated from its current value, as CuttingPanelEditor does.
        /// </summary>
        public void DoTrad()
        {
            this.lblType.Text = Traduction.TradWord(this.lblType.Text);
            this.lblSide.Text = Traduction.TradWord(this.lblSide.Text);
            foreach (LabelX label in this.sizeLabels)
                label.Text = Traduction.TradWord(label.Text);
            this.btnOk.Text = Traduction.TradWord(this.btnOk.Text);
            this.btnCancel.Text = Traduction.TradWord(this.btnCancel.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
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

        ComboBoxEx NewCombo(string name, Array items, int top, EventHandler committed)
        {
            ComboBoxEx c = new ComboBoxEx();
            c.Name = name;
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Location = new System.Drawing.Point(110, top);
            c.Size = new System.Drawing.Size(113, 20);
            foreach (object item in items)
                c.Items.Add(item);
            c.SelectionChangeCommitted += committed;
            this.Controls.Add(c);
            return c;
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bdsData = new BindingSource(this.components);
            this.bdsData.DataSource = typeof(ChamferValue);
            this.SuspendLayout();
            this.lblType = NewLabel("lblType", "Type", 10);
            this.cboType = NewCombo("cboType", Enum.GetValues(typeof(ChamferModificationType)), 10, this.cboType_SelectionChangeCommitted);
            this.lblSide = NewLabel("lblSide", "Side", 36);
            this.cboSide = NewCombo("cboSide", Enum.GetValues(typeof(PartChamferSide)), 36, this.cboSide_SelectionChangeCommitted);
            this.sizeLabels = new LabelX[SizeNames.Length];
            for (int i = 0; i < SizeNames.Length; i++)
            {
                int top = 62 + (26 * i);
                this.sizeLabels[i] = NewLabel("lbl" + SizeNames[i], SizeNames[i], top);
                ElnoRa.TexteBoxMesure t = new ElnoRa.TexteBoxMesure();
                t.Name = "tbm" + SizeNames[i];
                t.SP_Type = SizeNames[i].Contains("Angle") ? MeasurementType.Angle : MeasurementType.Distance;
                t.SP_Allow_Negatif = SizeNames[i].Contains("Angle");
                t.Location = new System.Drawing.Point(110, top);
                t.Size = new System.Drawing.Size(113, 20);
                t.DataBindings.Add(new Binding("SP_Val", this.bdsData, SizeNames[i], true, DataSourceUpdateMode.OnPropertyChanged));
                this.Controls.Add(t);
            }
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
            this.btnCancel = new ButtonX();
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Size = new System.Drawing.Size(68, 20);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlAction);
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ChamferPanelEditor";
            this.Size = new System.Drawing.Size(235, 62 + (26 * SizeNames.Length) + 35);
            this.ResumeLayout(false);
        }
    }
}
