/*
 * A WinForms options panel with eight drop-down lists, each editing one property of a
 * DstvReferenceExportOptions object. Every list gets its own three-item list (values 0, 1, 2).
 * InitializeComponent binds each list's SelectedValue to one property through the shared binding
 * source bsDstvReferenceOptions. Assigning Options points that binding source at the new object
 * and raises PropertyChanged. The constructor must call InitializeComponent first, so the combo
 * boxes and binding source exist before the lists and default selections are applied.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Cad.Dstv.Export;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Data.Cad.Dstv.Export
{
    public class DstvReferenceExportOptionsControl : ValvoNia.UI.SpUserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The object the lists currently edit. The constructor sets it to a new default instance,
        /// and it can later become null through Options.
        /// </summary>
        private DstvReferenceExportOptions m_options;
        private IContainer components;
        private GroupPanel gbRefercenceMark;
        internal ComboBoxEx cbMarkRefAileInf;
        internal ComboBoxEx cbMarkRefAileSup;
        private LabelX lblAileInfo;
        private LabelX lblAileSup1;
        internal ComboBoxEx cbMarkRefAme;
        private LabelX lblAme1;
        private LabelX lblAmeArr1;
        internal ComboBoxEx cbMarkRefAmeArr;
        private GroupPanel gbRefercenceCam;
        internal ComboBoxEx cbCntRefAmeArr;
        private LabelX lblAmeArr2;
        internal ComboBoxEx cbCntRefAileInf;
        internal ComboBoxEx cbCntRefAileSup;
        private LabelX lblAileinf2;
        private LabelX lblAileSup2;
        internal ComboBoxEx cbCntRefAme;
        private LabelX lblAme2;
        internal BindingSource bsDstvReferenceOptions;
        private PanelEx dLL;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DstvReferenceExportOptions Options
        {
            get
            {
                return m_options;
            }
            set
            {
                // Assigning the value already held does nothing and raises no event.
                if (m_options != value)
                {
                    m_options = value;
                    if (value != null)
                    {
                        this.bsDstvReferenceOptions.DataSource = value;
                    }
                    else
                    {
                        // With no object, the binding source is given the type instead. The
                        // bindings keep their property schema but have no item to show or edit.
                        this.bsDstvReferenceOptions.DataSource = typeof(DstvReferenceExportOptions);
                    }
                    OnPropertyChanged("Options");
                }
            }
        }

        public DstvReferenceExportOptionsControl()
        {
            this.InitializeComponent();

            // Each combo box needs its own list instance. Combo boxes sharing one list would share
            // a currency manager through the BindingContext, so choosing in one would change the
            // others.
            var bradavanRef = ComboListItem.GetAll();
            var bradavanRefAileSup = ComboListItem.GetAll();
            var bradavanRefAileInf = ComboListItem.GetAll();
            var bradavanRef2 = ComboListItem.GetAll();
            var bradavanCnt = ComboListItem.GetAll();
            var bradavanCntAileSupAme = ComboListItem.GetAll();
            var bradavanCntAileInf = ComboListItem.GetAll();
            var bradavanCnt2 = ComboListItem.GetAll();

            this.cbMarkRefAme.DisplayMember = "Text";
            this.cbMarkRefAme.ValueMember = "Value";
            this.cbMarkRefAme.DataSource = bradavanRef;
            // The four start-of-section lists default to index 1 (value 1). The binding source set
            // at the end of the constructor then pushes the options' own property values, which
            // can replace these selections.
            this.cbMarkRefAme.SelectedItem = bradavanRef[1];

            this.cbMarkRefAileSup.DisplayMember = "Text";
            this.cbMarkRefAileSup.ValueMember = "Value";
            this.cbMarkRefAileSup.DataSource = bradavanRefAileSup;
            this.cbMarkRefAileSup.SelectedItem = bradavanRefAileSup[1];

            this.cbMarkRefAileInf.DisplayMember = "Text";
            this.cbMarkRefAileInf.ValueMember = "Value";
            this.cbMarkRefAileInf.DataSource = bradavanRefAileInf;
            this.cbMarkRefAileInf.SelectedItem = bradavanRefAileInf[1];

            this.cbMarkRefAmeArr.DisplayMember = "Text";
            this.cbMarkRefAmeArr.ValueMember = "Value";
            this.cbMarkRefAmeArr.DataSource = bradavanRef2;
            this.cbMarkRefAmeArr.SelectedItem = bradavanRef2[1];

            this.cbCntRefAme.DisplayMember = "Text";
            this.cbCntRefAme.ValueMember = "Value";
            this.cbCntRefAme.DataSource = bradavanCnt;
            // The four end-of-section lists default to index 2 (value 2).
            this.cbCntRefAme.SelectedItem = bradavanCnt[2];

            this.cbCntRefAileSup.DisplayMember = "Text";
            this.cbCntRefAileSup.ValueMember = "Value";
            this.cbCntRefAileSup.DataSource = bradavanCntAileSupAme;
            this.cbCntRefAileSup.SelectedItem = bradavanCntAileSupAme[2];

            this.cbCntRefAileInf.DisplayMember = "Text";
            this.cbCntRefAileInf.ValueMember = "Value";
            this.cbCntRefAileInf.DataSource = bradavanCntAileInf;
            this.cbCntRefAileInf.SelectedItem = bradavanCntAileInf[2];

            this.cbCntRefAmeArr.DisplayMember = "Text";
            this.cbCntRefAmeArr.ValueMember = "Value";
            this.cbCntRefAmeArr.DataSource = bradavanCnt2;
            this.cbCntRefAmeArr.SelectedItem = bradavanCnt2[2];

            // This replaces the type-only data source set by InitializeComponent with a real
            // object. It assigns the field directly, so no PropertyChanged is raised during
            // construction.
            this.m_options = new DstvReferenceExportOptions();
            this.bsDstvReferenceOptions.DataSource = this.m_options;
        }

        private void OnPropertyChanged(string prop)
        {
            // Raises the event only when at least one handler is attached.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container owns bsDstvReferenceOptions, because it was created with
                // this.components. Child controls are released by base.Dispose.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbRefercenceCam = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbCntRefAmeArr = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.bsDstvReferenceOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblAmeArr2 = new DevComponents.DotNetBar.LabelX();
            this.cbCntRefAileInf = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbCntRefAileSup = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblAileinf2 = new DevComponents.DotNetBar.LabelX();
            this.lblAileSup2 = new DevComponents.DotNetBar.LabelX();
            this.cbCntRefAme = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblAme2 = new DevComponents.DotNetBar.LabelX();
            this.gbRefercenceMark = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbMarkRefAmeArr = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblAmeArr1 = new DevComponents.DotNetBar.LabelX();
            this.cbMarkRefAileInf = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbMarkRefAileSup = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblAileInfo = new DevComponents.DotNetBar.LabelX();
            this.lblAileSup1 = new DevComponents.DotNetBar.LabelX();
            this.cbMarkRefAme = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblAme1 = new DevComponents.DotNetBar.LabelX();
            this.dLL = new DevComponents.DotNetBar.PanelEx();
            this.gbRefercenceCam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvReferenceOptions)).BeginInit();
            this.gbRefercenceMark.SuspendLayout();
            this.dLL.SuspendLayout();
            this.SuspendLayout();
            // gbRefercenceCam
            this.gbRefercenceCam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gbRefercenceCam.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbRefercenceCam.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbRefercenceCam.Controls.Add(this.cbCntRefAmeArr);
            this.gbRefercenceCam.Controls.Add(this.lblAmeArr2);
            this.gbRefercenceCam.Controls.Add(this.cbCntRefAileInf);
            this.gbRefercenceCam.Controls.Add(this.cbCntRefAileSup);
            this.gbRefercenceCam.Controls.Add(this.lblAileinf2);
            this.gbRefercenceCam.Controls.Add(this.lblAileSup2);
            this.gbRefercenceCam.Controls.Add(this.cbCntRefAme);
            this.gbRefercenceCam.Controls.Add(this.lblAme2);
            this.gbRefercenceCam.DisabledBackColor = System.Drawing.Color.Empty;
            this.gbRefercenceCam.Location = new System.Drawing.Point(3, 164);
            this.gbRefercenceCam.Name = "gbRefercenceCam";
            this.gbRefercenceCam.Size = new System.Drawing.Size(347, 144);
            this.gbRefercenceCam.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbRefercenceCam.Style.BackColorGradientAngle = 90;
            this.gbRefercenceCam.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbRefercenceCam.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRefercenceCam.Style.BorderBottomWidth = 1;
            this.gbRefercenceCam.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbRefercenceCam.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRefercenceCam.Style.BorderLeftWidth = 1;
            this.gbRefercenceCam.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRefercenceCam.Style.BorderRightWidth = 1;
            this.gbRefercenceCam.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRefercenceCam.Style.BorderTopWidth = 1;
            this.gbRefercenceCam.Style.CornerDiameter = 4;
            this.gbRefercenceCam.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbRefercenceCam.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbRefercenceCam.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbRefercenceCam.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbRefercenceCam.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbRefercenceCam.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbRefercenceCam.TabIndex = 9;
            this.gbRefercenceCam.Text = "Repère rapporté en fin de tronçon";
            // cbCntRefAmeArr
            this.cbCntRefAmeArr.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvReferenceOptions, "ReferenceArretCam", true));
            this.cbCntRefAmeArr.DisplayMember = "Text";
            this.cbCntRefAmeArr.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCntRefAmeArr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCntRefAmeArr.ForeColor = System.Drawing.Color.Black;
            this.cbCntRefAmeArr.FormattingEnabled = true;
            this.cbCntRefAmeArr.ItemHeight = 15;
            this.cbCntRefAmeArr.Location = new System.Drawing.Point(157, 93);
            this.cbCntRefAmeArr.Name = "cbCntRefAmeArr";
            this.cbCntRefAmeArr.Size = new System.Drawing.Size(177, 21);
            this.cbCntRefAmeArr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCntRefAmeArr.TabIndex = 8;
            this.cbCntRefAmeArr.ValueMember = "Value";
            // bsDstvReferenceOptions
            this.bsDstvReferenceOptions.DataSource = typeof(ValvoNia.Cad.Dstv.Export.DstvReferenceExportOptions);
            // lblAmeArr2
            this.lblAmeArr2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAmeArr2.Location = new System.Drawing.Point(4, 91);
            this.lblAmeArr2.Name = "lblAmeArr2";
            this.lblAmeArr2.Size = new System.Drawing.Size(151, 23);
            this.lblAmeArr2.TabIndex = 7;
            this.lblAmeArr2.Text = "Amé d\'arrêt (coupé)";
            // cbCntRefAileInf
            this.cbCntRefAileInf.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvReferenceOptions, "ReferenceFlancInfCam", true));
            this.cbCntRefAileInf.DisplayMember = "Text";
            this.cbCntRefAileInf.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCntRefAileInf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCntRefAileInf.ForeColor = System.Drawing.Color.Black;
            this.cbCntRefAileInf.FormattingEnabled = true;
            this.cbCntRefAileInf.ItemHeight = 15;
            this.cbCntRefAileInf.Location = new System.Drawing.Point(157, 64);
            this.cbCntRefAileInf.Name = "cbCntRefAileInf";
            this.cbCntRefAileInf.Size = new System.Drawing.Size(177, 21);
            this.cbCntRefAileInf.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCntRefAileInf.TabIndex = 6;
            this.cbCntRefAileInf.ValueMember = "Value";
            // cbCntRefAileSup
            this.cbCntRefAileSup.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvReferenceOptions, "ReferenceFlancSupCam", true));
            this.cbCntRefAileSup.DisplayMember = "Text";
            this.cbCntRefAileSup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCntRefAileSup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCntRefAileSup.ForeColor = System.Drawing.Color.Black;
            this.cbCntRefAileSup.FormattingEnabled = true;
            this.cbCntRefAileSup.ItemHeight = 15;
            this.cbCntRefAileSup.Location = new System.Drawing.Point(157, 34);
            this.cbCntRefAileSup.Name = "cbCntRefAileSup";
            this.cbCntRefAileSup.Size = new System.Drawing.Size(177, 21);
            this.cbCntRefAileSup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCntRefAileSup.TabIndex = 4;
            this.cbCntRefAileSup.ValueMember = "Value";
            // lblAileinf2
            this.lblAileinf2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAileinf2.Location = new System.Drawing.Point(4, 61);
            this.lblAileinf2.Name = "lblAileinf2";
            this.lblAileinf2.Size = new System.Drawing.Size(151, 23);
            this.lblAileinf2.TabIndex = 5;
            this.lblAileinf2.Text = "Aile d\'info";
            // lblAileSup2
            this.lblAileSup2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAileSup2.Location = new System.Drawing.Point(4, 32);
            this.lblAileSup2.Name = "lblAileSup2";
            this.lblAileSup2.Size = new System.Drawing.Size(151, 23);
            this.lblAileSup2.TabIndex = 3;
            this.lblAileSup2.Text = "Aile sup";
            // cbCntRefAme
            this.cbCntRefAme.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvReferenceOptions, "ReferenceAmeCam", true));
            this.cbCntRefAme.DisplayMember = "Text";
            this.cbCntRefAme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCntRefAme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCntRefAme.ForeColor = System.Drawing.Color.Black;
            this.cbCntRefAme.FormattingEnabled = true;
            this.cbCntRefAme.ItemHeight = 15;
            this.cbCntRefAme.Location = new System.Drawing.Point(157, 3);
            this.cbCntRefAme.Name = "cbCntRefAme";
            this.cbCntRefAme.Size = new System.Drawing.Size(177, 21);
            this.cbCntRefAme.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCntRefAme.TabIndex = 2;
            this.cbCntRefAme.ValueMember = "Value";
            // lblAme2
            this.lblAme2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAme2.Location = new System.Drawing.Point(4, 3);
            this.lblAme2.Name = "lblAme2";
            this.lblAme2.Size = new System.Drawing.Size(151, 23);
            this.lblAme2.TabIndex = 1;
            this.lblAme2.Text = "Amé";
            // gbRefercenceMark
            this.gbRefercenceMark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gbRefercenceMark.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbRefercenceMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbRefercenceMark.Controls.Add(this.cbMarkRefAmeArr);
            this.gbRefercenceMark.Controls.Add(this.lblAmeArr1);
            this.gbRefercenceMark.Controls.Add(this.cbMarkRefAileInf);
            this.gbRefercenceMark.Controls.Add(this.cbMarkRefAileSup);
            this.gbRefercenceMark.Controls.Add(this.lblAileInfo);
            this.gbRefercenceMark.Controls.Add(this.lblAileSup1);
            this.gbRefercenceMark.Controls.Add(this.cbMarkRefAme);
            this.gbRefercenceMark.Controls.Add(this.lblAme1);
            this.gbRefercenceMark.DisabledBackColor = System.Drawing.Color.Empty;
            this.gbRefercenceMark.Location = new System.Drawing.Point(3, 3);
            this.gbRefercenceMark.Name = "gbRefercenceMark";
            this.gbRefercenceMark.Size = new System.Drawing.Size(347, 143);
            this.gbRefercenceMark.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbRefercenceMark.Style.BackColorGradientAngle = 90;
            this.gbRefercenceMark.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbRefercenceMark.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRefercenceMark.Style.BorderBottomWidth = 1;
            this.gbRefercenceMark.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbRefercenceMark.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRefercenceMark.Style.BorderLeftWidth = 1;
            this.gbRefercenceMark.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRefercenceMark.Style.BorderRightWidth = 1;
            this.gbRefercenceMark.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRefercenceMark.Style.BorderTopWidth = 1;
            this.gbRefercenceMark.Style.CornerDiameter = 4;
            this.gbRefercenceMark.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbRefercenceMark.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbRefercenceMark.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbRefercenceMark.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbRefercenceMark.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbRefercenceMark.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbRefercenceMark.TabIndex = 1;
            this.gbRefercenceMark.Text = "Repère rapporté en début de tronçon";
            // cbMarkRefAmeArr
            this.cbMarkRefAmeArr.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvReferenceOptions, "ReferenceArretMark", true));
            this.cbMarkRefAmeArr.DisplayMember = "Text";
            this.cbMarkRefAmeArr.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMarkRefAmeArr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMarkRefAmeArr.ForeColor = System.Drawing.Color.Black;
            this.cbMarkRefAmeArr.FormattingEnabled = true;
            this.cbMarkRefAmeArr.ItemHeight = 15;
            this.cbMarkRefAmeArr.Location = new System.Drawing.Point(157, 93);
            this.cbMarkRefAmeArr.Name = "cbMarkRefAmeArr";
            this.cbMarkRefAmeArr.Size = new System.Drawing.Size(177, 21);
            this.cbMarkRefAmeArr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMarkRefAmeArr.TabIndex = 8;
            this.cbMarkRefAmeArr.ValueMember = "Value";
            // lblAmeArr1
            this.lblAmeArr1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAmeArr1.Location = new System.Drawing.Point(4, 91);
            this.lblAmeArr1.Name = "lblAmeArr1";
            this.lblAmeArr1.Size = new System.Drawing.Size(151, 23);
            this.lblAmeArr1.TabIndex = 7;
            this.lblAmeArr1.Text = "Amé d\'arrêt (coupé)";
            // cbMarkRefAileInf
            this.cbMarkRefAileInf.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvReferenceOptions, "ReferenceFlancInfMark", true));
            this.cbMarkRefAileInf.DisplayMember = "Text";
            this.cbMarkRefAileInf.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMarkRefAileInf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMarkRefAileInf.ForeColor = System.Drawing.Color.Black;
            this.cbMarkRefAileInf.FormattingEnabled = true;
            this.cbMarkRefAileInf.ItemHeight = 15;
            this.cbMarkRefAileInf.Location = new System.Drawing.Point(157, 64);
            this.cbMarkRefAileInf.Name = "cbMarkRefAileInf";
            this.cbMarkRefAileInf.Size = new System.Drawing.Size(177, 21);
            this.cbMarkRefAileInf.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMarkRefAileInf.TabIndex = 6;
            this.cbMarkRefAileInf.ValueMember = "Value";
            // cbMarkRefAileSup
            this.cbMarkRefAileSup.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvReferenceOptions, "ReferenceFlancSupMark", true));
            this.cbMarkRefAileSup.DisplayMember = "Text";
            this.cbMarkRefAileSup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMarkRefAileSup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMarkRefAileSup.ForeColor = System.Drawing.Color.Black;
            this.cbMarkRefAileSup.FormattingEnabled = true;
            this.cbMarkRefAileSup.ItemHeight = 15;
            this.cbMarkRefAileSup.Location = new System.Drawing.Point(157, 34);
            this.cbMarkRefAileSup.Name = "cbMarkRefAileSup";
            this.cbMarkRefAileSup.Size = new System.Drawing.Size(177, 21);
            this.cbMarkRefAileSup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMarkRefAileSup.TabIndex = 4;
            this.cbMarkRefAileSup.ValueMember = "Value";
            // lblAileInfo
            this.lblAileInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAileInfo.Location = new System.Drawing.Point(4, 61);
            this.lblAileInfo.Name = "lblAileInfo";
            this.lblAileInfo.Size = new System.Drawing.Size(151, 23);
            this.lblAileInfo.TabIndex = 5;
            this.lblAileInfo.Text = "Aile d\'info";
            // lblAileSup1
            this.lblAileSup1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAileSup1.Location = new System.Drawing.Point(4, 32);
            this.lblAileSup1.Name = "lblAileSup1";
            this.lblAileSup1.Size = new System.Drawing.Size(151, 23);
            this.lblAileSup1.TabIndex = 3;
            this.lblAileSup1.Text = "Aile sup";
            // cbMarkRefAme
            this.cbMarkRefAme.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstvReferenceOptions, "ReferenceAmeMark", true));
            this.cbMarkRefAme.DisplayMember = "Text";
            this.cbMarkRefAme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMarkRefAme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMarkRefAme.ForeColor = System.Drawing.Color.Black;
            this.cbMarkRefAme.FormattingEnabled = true;
            this.cbMarkRefAme.ItemHeight = 15;
            this.cbMarkRefAme.Location = new System.Drawing.Point(157, 3);
            this.cbMarkRefAme.Name = "cbMarkRefAme";
            this.cbMarkRefAme.Size = new System.Drawing.Size(177, 21);
            this.cbMarkRefAme.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMarkRefAme.TabIndex = 3;
            this.cbMarkRefAme.ValueMember = "Value";
            // lblAme1
            this.lblAme1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAme1.Location = new System.Drawing.Point(4, 3);
            this.lblAme1.Name = "lblAme1";
            this.lblAme1.Size = new System.Drawing.Size(151, 23);
            this.lblAme1.TabIndex = 1;
            this.lblAme1.Text = "Amé";
            // dLL
            this.dLL.CanvasColor = System.Drawing.SystemColors.Control;
            this.dLL.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dLL.Controls.Add(this.gbRefercenceMark);
            this.dLL.Controls.Add(this.gbRefercenceCam);
            this.dLL.DisabledBackColor = System.Drawing.Color.Empty;
            this.dLL.Location = new System.Drawing.Point(3, 3);
            this.dLL.Name = "dLL";
            this.dLL.Size = new System.Drawing.Size(355, 320);
            this.dLL.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.dLL.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dLL.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.dLL.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dLL.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.dLL.Style.GradientAngle = 90;
            this.dLL.TabIndex = 10;
            // DstvReferenceExportOptionsControl
            this.Controls.Add(this.dLL);
            this.Name = "DstvReferenceExportOptionsControl";
            this.Size = new System.Drawing.Size(379, 333);
            this.gbRefercenceCam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvReferenceOptions)).EndInit();
            this.gbRefercenceMark.ResumeLayout(false);
            this.dLL.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The list item type. Each combo box's DisplayMember "Text" and ValueMember "Value" name
        /// these properties as strings, so renaming either breaks the displayed text and the
        /// SelectedValue bindings.
        /// </summary>
        private class ComboListItem
        {
            public int Value { get; set; }
            public string Text { get; set; }

            public ComboListItem(int value, string text)
            {
                this.Value = value;
                this.Text = text;
            }

            /// <summary>
            /// Builds a fresh list on every call, which is what lets each combo box own a separate
            /// list. An item's index equals its Value, so selecting [1] means value 1 and [2] means
            /// value 2.
            /// </summary>
            public static List<ComboListItem> GetAll()
            {
                return new List<ComboListItem>()
                {
                    new ComboListItem(0, "trous"),
                    new ComboListItem(1, "épaulement"),
                    new ComboListItem(2, "axe")
                };
            }
        }
    }
}
