/*
 * A WinForms user control that edits a DstvBarNestingExportOptions object: two symmetry combo
 * boxes, a rotation combo box, a check box and a two-choice radio panel are all bound through one
 * BindingSource to the SymetrieX, SymetrieY, Rotation, TecInvert and Mode properties. The
 * constructor builds the layout, creates a default options object, gives each combo box its own
 * three-item list, then points the BindingSource at that object. Assigning Options rebinds every
 * control and raises PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.UI;

namespace ElnoRa.Data.Cad.Dstv.Export
{
    public class DstvBarNestingExportOptionsControl : SpUserControl, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// The object being edited; the constructor sets it, and the Options setter replaces it.
        /// </summary>
        DstvBarNestingExportOptions _options;

        private IContainer components;
        private PanelEx pnlMain;
        private GroupPanel gpOptions;
        private GroupPanel gpTec;
        internal BindingSource bsDstvBarNestingOptions;
        private LabelX lblSymetrieX;
        internal ComboBoxEx cbSymetrieX;
        private LabelX lblRotation;
        private LabelX lblSymetrieY;
        internal ComboBoxEx cbRotation;
        internal ComboBoxEx cbSymetrieY;
        internal CheckBoxX chkTecInvert;
        private LabelX labelX1;
        private RadioButtonPanel rbpMode;
        private CheckBoxX rbModeSecond;
        private CheckBoxX rbModeFirst;

        #endregion

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DstvBarNestingExportOptions Options
        {
            get { return _options; }
            set
            {
                // Assigning the same instance again skips the rebind and the notification.
                if (_options != value)
                {
                    _options = value;

                    if (value != null)
                    {
                        bsDstvBarNestingOptions.DataSource = value;
                    }
                    else
                    {
                        // Binding to the type instead of an instance keeps the bound property
                        // names known while there is no object to edit.
                        bsDstvBarNestingOptions.DataSource = typeof(DstvBarNestingExportOptions);
                    }

                    FirePropertyChanged(nameof(Options));
                }
            }
        }
        #endregion

        #region Methods
        public DstvBarNestingExportOptionsControl()
        {
            InitializeComponent();

            _options = new DstvBarNestingExportOptions();

            // Each combo box gets a separate list, so the three share no list position and
            // selecting in one does not move the others.
            var symetriesX = ComboListItem.GetAll();
            var symetriesY = ComboListItem.GetAll();
            var rotations = ComboListItem.GetAll();

            cbSymetrieX.DataSource = symetriesX;
            cbSymetrieY.DataSource = symetriesY;

            cbRotation.DataSource = rotations;

            cbSymetrieX.ValueMember = nameof(ComboListItem.Value);
            cbSymetrieY.ValueMember = nameof(ComboListItem.Value);
            cbRotation.ValueMember = nameof(ComboListItem.Value);

            cbSymetrieX.DisplayMember = nameof(ComboListItem.Text);
            cbSymetrieY.DisplayMember = nameof(ComboListItem.Text);
            cbRotation.DisplayMember = nameof(ComboListItem.Text);

            // Items are picked by index, and index equals Value here: symetriesY[1] has Value 1
            // and rotations[2] has Value 2.
            cbSymetrieX.SelectedItem = symetriesX[0];
            cbSymetrieY.SelectedItem = symetriesY[1];
            cbRotation.SelectedItem = rotations[2];
            // This replaces the type placeholder set in InitializeComponent, so the controls now
            // read and write the new default object.
            bsDstvBarNestingOptions.DataSource = _options;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only when at least one handler is attached.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns the BindingSource, so disposing it also releases the binding.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlMain = new PanelEx();
            this.gpTec = new GroupPanel();
            this.chkTecInvert = new CheckBoxX();
            this.bsDstvBarNestingOptions = new BindingSource(this.components);
            this.gpOptions = new GroupPanel();
            this.rbpMode = new RadioButtonPanel();
            this.rbModeSecond = new CheckBoxX();
            this.rbModeFirst = new CheckBoxX();
            this.labelX1 = new LabelX();
            this.cbRotation = new ComboBoxEx();
            this.cbSymetrieY = new ComboBoxEx();
            this.lblRotation = new LabelX();
            this.lblSymetrieY = new LabelX();
            this.cbSymetrieX = new ComboBoxEx();
            this.lblSymetrieX = new LabelX();
            this.pnlMain.SuspendLayout();
            this.gpTec.SuspendLayout();
            ((ISupportInitialize)this.bsDstvBarNestingOptions).BeginInit();
            this.gpOptions.SuspendLayout();
            this.rbpMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.gpTec);
            this.pnlMain.Controls.Add(this.gpOptions);
            this.pnlMain.DisabledBackColor = Color.Empty;
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(354, 320);
            this.pnlMain.Style.Alignment = StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 0;
            // 
            // gpTec
            // 
            this.gpTec.BackColor = Color.FromArgb(255, 255, 255);
            this.gpTec.CanvasColor = SystemColors.Control;
            this.gpTec.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpTec.Controls.Add(this.chkTecInvert);
            this.gpTec.DisabledBackColor = Color.Empty;
            this.gpTec.Location = new Point(5, 158);
            this.gpTec.Name = "gpTec";
            this.gpTec.Size = new Size(346, 58);
            this.gpTec.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpTec.Style.BackColorGradientAngle = 90;
            this.gpTec.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpTec.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpTec.Style.BorderBottomWidth = 1;
            this.gpTec.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpTec.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpTec.Style.BorderLeftWidth = 1;
            this.gpTec.Style.BorderRight = eStyleBorderType.Solid;
            this.gpTec.Style.BorderRightWidth = 1;
            this.gpTec.Style.BorderTop = eStyleBorderType.Solid;
            this.gpTec.Style.BorderTopWidth = 1;
            this.gpTec.Style.CornerDiameter = 4;
            this.gpTec.Style.CornerType = eCornerType.Rounded;
            this.gpTec.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpTec.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpTec.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpTec.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpTec.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpTec.TabIndex = 7;
            this.gpTec.Text = "TEC";
            // 
            // chkTecInvert
            // 
            this.chkTecInvert.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkTecInvert.DataBindings.Add(new Binding("Checked", this.bsDstvBarNestingOptions, "TecInvert", true));
            this.chkTecInvert.Location = new Point(4, 3);
            this.chkTecInvert.Name = "chkTecInvert";
            this.chkTecInvert.Size = new Size(112, 23);
            this.chkTecInvert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkTecInvert.TabIndex = 8;
            this.chkTecInvert.Text = "Invert";
            // 
            // bsDstvBarNestingOptions
            // 
            this.bsDstvBarNestingOptions.DataSource = typeof(DstvBarNestingExportOptions);
            // 
            // gpOptions
            // 
            this.gpOptions.BackColor = Color.FromArgb(255, 255, 255);
            this.gpOptions.CanvasColor = SystemColors.Control;
            this.gpOptions.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpOptions.Controls.Add(this.rbpMode);
            this.gpOptions.Controls.Add(this.labelX1);
            this.gpOptions.Controls.Add(this.cbRotation);
            this.gpOptions.Controls.Add(this.cbSymetrieY);
            this.gpOptions.Controls.Add(this.lblRotation);
            this.gpOptions.Controls.Add(this.lblSymetrieY);
            this.gpOptions.Controls.Add(this.cbSymetrieX);
            this.gpOptions.Controls.Add(this.lblSymetrieX);
            this.gpOptions.DisabledBackColor = Color.Empty;
            this.gpOptions.Location = new Point(4, 3);
            this.gpOptions.Name = "gpOptions";
            this.gpOptions.Size = new Size(346, 149);
            this.gpOptions.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpOptions.Style.BackColorGradientAngle = 90;
            this.gpOptions.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpOptions.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpOptions.Style.BorderBottomWidth = 1;
            this.gpOptions.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpOptions.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpOptions.Style.BorderLeftWidth = 1;
            this.gpOptions.Style.BorderRight = eStyleBorderType.Solid;
            this.gpOptions.Style.BorderRightWidth = 1;
            this.gpOptions.Style.BorderTop = eStyleBorderType.Solid;
            this.gpOptions.Style.BorderTopWidth = 1;
            this.gpOptions.Style.CornerDiameter = 4;
            this.gpOptions.Style.CornerType = eCornerType.Rounded;
            this.gpOptions.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpOptions.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpOptions.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpOptions.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpOptions.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpOptions.TabIndex = 0;
            this.gpOptions.Text = "Rotation";
            // 
            // rbpMode
            // 
            this.rbpMode.BackColor = Color.White;
            this.rbpMode.CanvasColor = SystemColors.Control;
            this.rbpMode.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.rbpMode.Controls.Add(this.rbModeSecond);
            this.rbpMode.Controls.Add(this.rbModeFirst);
            this.rbpMode.DataBindings.Add(new Binding("Value", this.bsDstvBarNestingOptions, "Mode", true, DataSourceUpdateMode.OnPropertyChanged));
            this.rbpMode.DisabledBackColor = Color.Empty;
            this.rbpMode.Location = new Point(157, 90);
            this.rbpMode.Name = "rbpMode";
            this.rbpMode.Size = new Size(177, 25);
            this.rbpMode.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.rbpMode.Style.BackColorGradientAngle = 90;
            this.rbpMode.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.rbpMode.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.rbpMode.Style.BorderLeftWidth = 1;
            this.rbpMode.Style.BorderRightWidth = 1;
            this.rbpMode.Style.BorderTopWidth = 1;
            this.rbpMode.Style.CornerDiameter = 4;
            this.rbpMode.Style.CornerType = eCornerType.Rounded;
            this.rbpMode.Style.TextAlignment = eStyleTextAlignment.Center;
            this.rbpMode.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.rbpMode.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.rbpMode.StyleMouseDown.CornerType = eCornerType.Square;
            this.rbpMode.StyleMouseOver.CornerType = eCornerType.Square;
            this.rbpMode.TabIndex = 8;
            this.rbpMode.Value = 0;
            this.rbpMode.ValueObject = 0;
            // 
            // rbModeSecond
            // 
            this.rbModeSecond.BackColor = Color.Transparent;
            this.rbModeSecond.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbModeSecond.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbModeSecond.Location = new Point(72, 2);
            this.rbModeSecond.Name = "rbModeSecond";
            this.rbModeSecond.Size = new Size(73, 21);
            this.rbModeSecond.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbModeSecond.TabIndex = 1;
            this.rbModeSecond.TabStop = false;
            this.rbModeSecond.Text = "Mode 2";
            // 
            // rbModeFirst
            // 
            this.rbModeFirst.BackColor = Color.Transparent;
            this.rbModeFirst.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbModeFirst.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbModeFirst.Checked = true;
            this.rbModeFirst.CheckState = CheckState.Checked;
            this.rbModeFirst.CheckValue = "0";
            this.rbModeFirst.Location = new Point(4, 1);
            this.rbModeFirst.Name = "rbModeFirst";
            this.rbModeFirst.Size = new Size(44, 21);
            this.rbModeFirst.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbModeFirst.TabIndex = 0;
            this.rbModeFirst.Text = "Mode 1";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(4, 90);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(151, 23);
            this.labelX1.TabIndex = 8;
            this.labelX1.Text = "Mode:";
            // 
            // cbRotation
            // 
            this.cbRotation.DataBindings.Add(new Binding("SelectedValue", this.bsDstvBarNestingOptions, "Rotation", true));
            this.cbRotation.DisplayMember = "Value";
            this.cbRotation.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbRotation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRotation.ForeColor = Color.Black;
            this.cbRotation.FormattingEnabled = true;
            this.cbRotation.ItemHeight = 15;
            this.cbRotation.Location = new Point(157, 64);
            this.cbRotation.Name = "cbRotation";
            this.cbRotation.Size = new Size(177, 21);
            this.cbRotation.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbRotation.TabIndex = 6;
            this.cbRotation.ValueMember = "Value";
            // 
            // cbSymetrieY
            // 
            this.cbSymetrieY.DataBindings.Add(new Binding("SelectedValue", this.bsDstvBarNestingOptions, "SymetrieY", true));
            this.cbSymetrieY.DisplayMember = "Value";
            this.cbSymetrieY.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbSymetrieY.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSymetrieY.ForeColor = Color.Black;
            this.cbSymetrieY.FormattingEnabled = true;
            this.cbSymetrieY.ItemHeight = 15;
            this.cbSymetrieY.Location = new Point(157, 34);
            this.cbSymetrieY.Name = "cbSymetrieY";
            this.cbSymetrieY.Size = new Size(177, 21);
            this.cbSymetrieY.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbSymetrieY.TabIndex = 4;
            this.cbSymetrieY.ValueMember = "Value";
            // 
            // lblRotation
            // 
            this.lblRotation.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblRotation.Location = new Point(4, 61);
            this.lblRotation.Name = "lblRotation";
            this.lblRotation.Size = new Size(151, 23);
            this.lblRotation.TabIndex = 5;
            this.lblRotation.Text = "Rotation";
            // 
            // lblSymetrieY
            // 
            this.lblSymetrieY.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblSymetrieY.Location = new Point(4, 32);
            this.lblSymetrieY.Name = "lblSymetrieY";
            this.lblSymetrieY.Size = new Size(151, 23);
            this.lblSymetrieY.TabIndex = 3;
            this.lblSymetrieY.Text = "Symmetry Y:";
            // 
            // cbSymetrieX
            // 
            this.cbSymetrieX.DataBindings.Add(new Binding("SelectedValue", this.bsDstvBarNestingOptions, "SymetrieX", true));
            this.cbSymetrieX.DisplayMember = "Value";
            this.cbSymetrieX.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbSymetrieX.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSymetrieX.ForeColor = Color.Black;
            this.cbSymetrieX.FormattingEnabled = true;
            this.cbSymetrieX.ItemHeight = 15;
            this.cbSymetrieX.Location = new Point(157, 3);
            this.cbSymetrieX.Name = "cbSymetrieX";
            this.cbSymetrieX.Size = new Size(177, 21);
            this.cbSymetrieX.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbSymetrieX.TabIndex = 2;
            this.cbSymetrieX.ValueMember = "Value";
            // 
            // lblSymetrieX
            // 
            this.lblSymetrieX.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblSymetrieX.Location = new Point(4, 3);
            this.lblSymetrieX.Name = "lblSymetrieX";
            this.lblSymetrieX.Size = new Size(151, 23);
            this.lblSymetrieX.TabIndex = 1;
            this.lblSymetrieX.Text = "Symmetry X:";
            // 
            // DstvBarNestingExportOptionsControl
            // 
            this.Controls.Add(this.pnlMain);
            this.Name = "DstvBarNestingExportOptionsControl";
            this.Size = new Size(354, 320);
            this.pnlMain.ResumeLayout(false);
            this.gpTec.ResumeLayout(false);
            ((ISupportInitialize)this.bsDstvBarNestingOptions).EndInit();
            this.gpOptions.ResumeLayout(false);
            this.rbpMode.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A combo box entry: Value is the integer written to the bound option property, and Text
        /// is what the list shows.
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
            /// Builds a new list on every call, with Values 0, 1 and 2 and their texts taken from
            /// resources.
            /// </summary>
            public static List<ComboListItem> GetAll()
            {
                return new List<ComboListItem>()
                {
                    new ComboListItem(0, Properties.Resources.DstvBarNestingExportOption_NoSymmetry_ItemText),
                    new ComboListItem(1, Properties.Resources.DstvBarNestingExportOption_Symmetry_ItemText),
                    new ComboListItem(2, Properties.Resources.DstvBarNestingExportOption_Rotation_ItemText)
                };
            }
        }
        #endregion
    }
}
