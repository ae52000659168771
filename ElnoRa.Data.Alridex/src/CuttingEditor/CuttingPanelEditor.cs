/*
 * Hosts an editor for the web and flange angles of a single CuttingValue, with Ok and Cancel
 * buttons that close the hosting TextBoxDropDown. InitializeComponent builds the controls and
 * binds both angle boxes to bdsData. The Value setter points bdsData at the edited object, so
 * typed angles go straight into that object. The ReadOnly setter passes its flag to both boxes
 * through ApplyReadOnly. DoTrad translates the visible texts, and both setters raise
 * PropertyChanged only when the stored value actually changes.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data.Alridex.Cad;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Production;
using ValvoNia.Base;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.UI;
using NormeLin.Plm.LinearNesting;
using Jalvavel.Forms.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex.CuttingEditor
{
    /// <summary>
    /// Value is marked as the default binding property, so a simple binding on this control targets
    /// the CuttingValue it edits.
    /// </summary>
    [DefaultBindingProperty("Value")]
    public class CuttingPanelEditor : SpUserControl, INotifyPropertyChanged, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly, ICustomTradItem

    {
       
        /// <summary>
        /// The editor passed to the constructor, which rejects null. Both buttons cast it to
        /// TextBoxDropDown to close the drop-down.
        /// </summary>
        CuttingEditor customPanel;
      
        /// <summary>
        /// Backing field for Value. Once the constructor has run it is never null, because the
        /// setter replaces null with a new instance.
        /// </summary>
        CuttingValue value;

        bool readOnly;
       
        public event PropertyChangedEventHandler PropertyChanged;

        System.ComponentModel.IContainer components;
      
        LabelX lblWebValue;

        TexteBoxMesure txtWebValue;
        TexteBoxMesure tbmFlangeValue;
       
        LabelX lblFlangeValue;
      
        /// <summary>
        /// The single binding source behind both angle boxes. Each time Value changes, its
        /// DataSource is replaced with the new CuttingValue.
        /// </summary>
        BindingSource bdsData;

        Panel pnlAction;
        Panel panel1;
        ButtonX btnOk;
        ButtonX btnCancel;

        [Browsable(true)]
        [Category("Contoso-Works")]
        [Description("Valeur d'une coupe d'une pièce.")]
        [Bindable(true)]
        public CuttingValue Value
        {
            get
            {
                return value;
            }
            set
            {
                // A null assignment is replaced by a fresh CuttingValue, so Value never returns
                // null and the binding source always has an object to edit.
                if(value == null)
                    value = new CuttingValue();
                // This compares references: assigning the same instance again neither rebinds nor
                // raises PropertyChanged.
                if(this.value != value)
                {
                    // The field is stored and bdsData repointed before the notification, so
                    // listeners find the binding source already holding the new object.
                    this.value = value;
                    this.bdsData.DataSource = this.value;
                    OnPropertyChanged("Value");
                }
            }
        }

        [Browsable(true)]
        [Category("Contoso-Works")]
        [Description("Indique si le contrôle est en état Lecture seul.")]
        [Bindable(true)]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                // Applied before the change check so the text boxes are brought into line even
                // when the stored flag already matches, as in the constructor's first call with
                // false.
                ApplyReadOnly(value);
                if(readOnly != value)
                {
                    readOnly = value;
                    this.OnPropertyChanged(nameof(ReadOnly));
                }
            }
        }

        public CuttingPanelEditor(CuttingEditor cuttingEditor)
        {
            if(cuttingEditor== null)
                throw new ArgumentNullException(nameof(cuttingEditor));
            this.customPanel = cuttingEditor;
            this.InitializeComponent();
            // Each angle is limited to the range −90 to 90 degrees, for example 45 on the web and
            // −30 on the flange.
            this.tbmFlangeValue.MinimumValue = -90;
            this.tbmFlangeValue.MaximumValue = 90;
            this.txtWebValue.MinimumValue = -90;
            this.txtWebValue.MaximumValue = 90;
            // Assigned after InitializeComponent because the setter writes to bdsData, which
            // exists only from that point.
            this.Value = new CuttingValue();
            // Both boxes end up editable. No ReadOnly notification is raised here, because the
            // field already holds false.
            this.ReadOnly = false;
        }

      
        /// <summary>
        /// Raises PropertyChanged with this control as sender. It does nothing when no handler is
        /// attached. The only callers are the Value and ReadOnly setters.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if(this.PropertyChanged != null)
            {
                this.PropertyChanged(this,
                    new PropertyChangedEventArgs(propertyName));
            }
        }
        #region SOLVEVANReadOnly
        /// <summary>
        /// Writes each box's ReadOnly flag only when it differs from the requested state, so a box
        /// already in that state is left untouched.
        /// </summary>
        void ApplyReadOnly(bool isreadonly)
        {
            #region Control
            if(this.tbmFlangeValue.ReadOnly != isreadonly)
                this.tbmFlangeValue.ReadOnly = isreadonly;
            if (this.txtWebValue.ReadOnly != isreadonly)
                this.txtWebValue.ReadOnly = isreadonly;
            #endregion
        }

      #endregion

        /// <summary>
        /// Closing relies on the editor passed to the constructor being a TextBoxDropDown; any
        /// other type makes this cast throw.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            ((TextBoxDropDown)this.customPanel).CloseDropDown();
        }

        /// <summary>
        /// Closing depends on the same TextBoxDropDown cast as Ok, and the zeroing happens before
        /// the drop-down closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel writes zero through the field editors rather than the bound value, so the
            // reset reaches the CuttingValue through the OnPropertyChanged bindings on
            // FlangeAngle and WebAngle.
            this.tbmFlangeValue.SP_Val = 0;
            this.txtWebValue.SP_Val = 0;
            ((TextBoxDropDown)this.customPanel).CloseDropDown();
        }
        /// <summary>
        /// Goes through the ReadOnly property, so ApplyReadOnly and the change notification run
        /// exactly as they do for a direct assignment.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            ReadOnly = value;
        }
     

        /// <summary>
        /// Returning false keeps translation to the labels and buttons handled in DoTrad.
        /// </summary>
        public bool TradSubItems
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Each text is translated from its current value, so a second call translates the already
        /// translated words.
        /// </summary>
        public void DoTrad()
        {
            this.lblFlangeValue.Text = Traduction.TradWord(this.lblFlangeValue.Text);
            this.lblWebValue.Text = Traduction.TradWord(this.lblWebValue.Text);
            this.btnOk.Text = Traduction.TradWord(this.btnOk.Text);
            this.btnCancel.Text = Traduction.TradWord(this.btnCancel.Text);
        }

        /// <summary>
        /// Disposing the components container also disposes bdsData, because bdsData was created
        /// with that container.
        /// </summary>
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
        }
        /// <summary>
        /// Binds SP_Val on the flange box to FlangeAngle and on the web box to WebAngle, with
        /// OnPropertyChanged update mode, so each edit is written to the bound object as soon as
        /// SP_Val changes. The typed DataSource set here only describes the binding shape until the
        /// constructor assigns Value. The Ok and Cancel click handlers are also wired here.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblFlangeValue = new DevComponents.DotNetBar.LabelX();
            this.lblWebValue = new DevComponents.DotNetBar.LabelX();
            this.tbmFlangeValue = new ElnoRa.TexteBoxMesure();
            this.bdsData = new System.Windows.Forms.BindingSource(this.components);
            this.txtWebValue = new ElnoRa.TexteBoxMesure();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.bdsData)).BeginInit();
            this.pnlAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFlangeValue
            // 
            this.lblFlangeValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFlangeValue.Location = new System.Drawing.Point(14, 44);
            this.lblFlangeValue.Name = "lblFlangeValue";
            this.lblFlangeValue.Size = new System.Drawing.Size(75, 23);
            this.lblFlangeValue.TabIndex = 0;
            this.lblFlangeValue.Text = "Bord: ";
            // 
            // lblWebValue
            // 
            this.lblWebValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWebValue.Location = new System.Drawing.Point(14, 15);
            this.lblWebValue.Name = "lblWebValue";
            this.lblWebValue.Size = new System.Drawing.Size(75, 23);
            this.lblWebValue.TabIndex = 1;
            this.lblWebValue.Text = "Âme:";
            // 
            // tbmFlangeValue
            // 
            this.tbmFlangeValue.BackColor = System.Drawing.Color.Transparent;
            this.tbmFlangeValue.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bdsData, "FlangeAngle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmFlangeValue.Location = new System.Drawing.Point(92, 46);
            this.tbmFlangeValue.Margin = new System.Windows.Forms.Padding(0);
            this.tbmFlangeValue.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmFlangeValue.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmFlangeValue.Name = "tbmFlangeValue";
            this.tbmFlangeValue.SP_Allow_Negatif = true;
            this.tbmFlangeValue.SP_Type = ValvoNia.Base.Enums.MeasurementType.Angle;
            this.tbmFlangeValue.SP_Type_Int = 13;
            this.tbmFlangeValue.Size = new System.Drawing.Size(113, 20);
            this.tbmFlangeValue.TabIndex = 3;
            this.tbmFlangeValue.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmFlangeValue.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // bdsData
            // 
            this.bdsData.DataSource = typeof(NormeLin.Plm.LinearNesting.LinearNestingBreakTooling);
            // 
            // txtWebValue
            // 
            this.txtWebValue.BackColor = System.Drawing.Color.Transparent;
            this.txtWebValue.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bdsData, "WebAngle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtWebValue.Location = new System.Drawing.Point(92, 17);
            this.txtWebValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtWebValue.MaximumSize = new System.Drawing.Size(1000, 20);
            this.txtWebValue.MinimumSize = new System.Drawing.Size(60, 20);
            this.txtWebValue.Name = "txtWebValue";
            this.txtWebValue.SP_Allow_Negatif = true;
            this.txtWebValue.SP_Type = ValvoNia.Base.Enums.MeasurementType.Angle;
            this.txtWebValue.SP_Type_Int = 13;
            this.txtWebValue.Size = new System.Drawing.Size(113, 20);
            this.txtWebValue.TabIndex = 2;
            this.txtWebValue.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtWebValue.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // pnlAction
            // 
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Controls.Add(this.panel1);
            this.pnlAction.Controls.Add(this.btnOk);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAction.Location = new System.Drawing.Point(0, 83);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Padding = new System.Windows.Forms.Padding(0, 0, 10, 10);
            this.pnlAction.Size = new System.Drawing.Size(200, 30);
            this.pnlAction.TabIndex = 6;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Location = new System.Drawing.Point(143, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(47, 20);
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(133, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(10, 20);
            this.panel1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(65, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 20);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CuttingPanelEditor
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlAction);
            this.Controls.Add(this.tbmFlangeValue);
            this.Controls.Add(this.txtWebValue);
            this.Controls.Add(this.lblWebValue);
            this.Controls.Add(this.lblFlangeValue);
            this.Name = "CuttingPanelEditor";
            this.Size = new System.Drawing.Size(200, 113);
            ((System.ComponentModel.ISupportInitialize)(this.bdsData)).EndInit();
            this.pnlAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
