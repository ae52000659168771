/*
 * Provides a Windows Forms panel that edits a DstvToolingsExportOptions object entirely through
 * data binding. A root BindingSource holds the options object, and one child source per sub-object
 * (Contours, Cuts, Markings, Scribings, Holes, Chamfers, Foldings, Copes, Leadcuts) reaches it
 * through a DataMember. Controls bind Checked, Value or SelectedObject to properties of these
 * sources, mostly with OnPropertyChanged, so edits are written back as they happen. The
 * constructor builds the controls, fills the face-mode and tool-mode lists, and then binds a fresh
 * options object. After that, the Options setter swaps the root source and raises PropertyChanged.
 */
namespace ElnoRa.Data.Cad.Dstv.Export
{
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Cad.Dstv.Export;
    using ValvoNia.UI;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Settings panel for the DSTV export. Every checkbox and field binds to the sub-option objects
    /// exposed by a single DstvToolingsExportOptions instance.
    /// </summary>
    public class DstvToolingsExportOptionsControl : SpUserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The instance being edited. It is also the root binding source's DataSource, so both must
        /// be set together, as the constructor and the Options setter do.
        /// </summary>
        private DstvToolingsExportOptions options;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx pnlMain;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkContours;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkCuts;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkLeadcuts;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkCopes;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkFolds;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkHoles;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkScribing;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkMarkings;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkChamfers;
        private DevComponents.DotNetBar.Controls.GroupPanel gpContours;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkInlines;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkAllColumns;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOrientClockwise;
        private DevComponents.DotNetBar.Controls.GroupPanel gpToolings;
        internal SpComboBox cboFaceMode;
        private DevComponents.DotNetBar.LabelX lblFaceMode;
        /// <summary>
        /// Supplies the items of cboFaceMode only. The chosen item is written to Contours.FaceMode
        /// through the SelectedObject binding.
        /// </summary>
        internal BindingSource bsFaceMode;
        /// <summary>
        /// The root source. ReferenceLength and ToolMode bind to it directly, and every
        /// bsDstv*Options source chains from it.
        /// </summary>
        internal BindingSource bsDstvToolingsOptions;
        internal BindingSource bsDstvContoursOptions;
        internal BindingSource bsDstvCutsOptions;
        internal BindingSource bsDstvMarkingsOptions;
        internal BindingSource bsDstvScribingsOptions;
        internal BindingSource bsDstvHolesOptions;
        internal BindingSource bsDstvChamfersOptions;
        internal BindingSource bsDstvFoldingsOptions;
        internal BindingSource bsDstvCopesOptions;
        internal BindingSource bsDstvLeadcutsOptions;
        /// <summary>
        /// Value is bound to Scribings.Reference. The first radio inside it has the check value
        /// "OK" and starts checked.
        /// </summary>
        internal RadioButtonPanel rbpScribingBlock;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rdbScribingKO;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbScribingOK;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkRadius;
        /// <summary>
        /// Binds SP_ValeurMm, whereas tbmCutHelpGap binds SP_Mm, to the Scribings cut-help
        /// properties.
        /// </summary>
        private TexteBoxMesure tbmCutHelpLength;
        private TexteBoxMesure tbmCutHelpGap;
        private DevComponents.DotNetBar.LabelX lblCutHelpLength;
        private DevComponents.DotNetBar.LabelX lblCutHelpGap;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkCutHelp;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkScribingAsPointing;
        private DevComponents.DotNetBar.LabelX lblDigitNumber;
        /// <summary>
        /// Value is bound to ReferenceLength on the root source and starts at 2 until an options
        /// object is bound.
        /// </summary>
        private ElnoRa.SpIntegerInput iiDigitNumber;
        internal SpComboBox cboToolMode;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal BindingSource bsToolMode;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbMarkRot;
        /// <summary>
        /// Binds the same Leadcuts.IsContoursEnabled as chkLeadcuts, but uses the default update
        /// mode. Its value is therefore pushed on validation, not on each click.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOpenedLeadcuts;
        /// <summary>
        /// Hidden from the designer so that no options instance is serialized into form code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DstvToolingsExportOptions Options
        {
            // After null is assigned, this returns null while the root source still holds the
            // type.
            get { return this.options; }
            set
            {
                // Reference comparison. Assigning the same instance does nothing and raises no
                // event.
                if (this.options != value)
                {
                    this.options = value;
                    if (value != null)
                    {
                        // The other option binding sources use this source as their DataSource
                        // with a DataMember. Swapping it rebinds every child control at once.
                        this.bsDstvToolingsOptions.DataSource = value;
                    }
                    else
                    {
                        // On null, the type is kept as the schema so the member-based child
                        // bindings still resolve and do not throw.
                        this.bsDstvToolingsOptions.DataSource = typeof(DstvToolingsExportOptions);
                    }
                    // Raised only after the root source is rebound, so handlers see controls
                    // already showing the new object.
                    this.OnPropertyChanged("Options");
                }
            }
        }
        public DstvToolingsExportOptionsControl()
        {
            // Must run first, because it creates the binding sources and combos used below.
            this.InitializeComponent();
            // The lists are loaded before any options object is bound. GetAll must return at least
            // one item, because index 0 is read.
            FaceModeOptionCollection faceModes = FaceModeOptionCollection.GetAll();
            this.bsFaceMode.DataSource = faceModes;
            // Preselects the first item so the combo shows a value before any options object is
            // bound.
            this.cboFaceMode.SelectedItem = faceModes[0];
            ToolModeOptionCollection toolModes = ToolModeOptionCollection.GetAll();
            this.bsToolMode.DataSource = toolModes;
            this.cboToolMode.SelectedItem = toolModes[0];
            // The field is set directly, so no PropertyChanged fires during construction. The
            // bound FaceMode and ToolMode then drive the combos.
            this.options = new DstvToolingsExportOptions();
            // Replaces the type schema set in InitializeComponent with a real instance, which
            // fills every child source.
            this.bsDstvToolingsOptions.DataSource = this.options;
            // The unit is read once here. A later change to Param.Unite does not reach these
            // boxes.
            this.tbmCutHelpGap.SP_Unite = Param.Unite;
            // Both boxes take the same unit, so the gap and the length are shown consistently.
            this.tbmCutHelpLength.SP_Unite = Param.Unite;
        }

        /// <summary>
        /// Raised only by the Options setter, with the name "Options".
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, the notification is skipped.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The binding sources are created with this container, so they are disposed along with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base class cleanup runs and the container is left
            // alone.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and bindings. The ID digit count is limited to 0–2. Most controls bind
        /// Tag to IsAncestorComponentEnabled from their option group.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.lblDigitNumber = new DevComponents.DotNetBar.LabelX();
            this.iiDigitNumber = new ElnoRa.SpIntegerInput();
            this.bsDstvToolingsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.gpToolings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbMarkRot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsDstvMarkingsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.cboToolMode = new SpComboBox();
            this.bsToolMode = new System.Windows.Forms.BindingSource(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chkScribingAsPointing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsDstvScribingsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.tbmCutHelpLength = new TexteBoxMesure();
            this.tbmCutHelpGap = new TexteBoxMesure();
            this.lblCutHelpLength = new DevComponents.DotNetBar.LabelX();
            this.lblCutHelpGap = new DevComponents.DotNetBar.LabelX();
            this.chkCutHelp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbpScribingBlock = new RadioButtonPanel();
            this.rdbScribingOK = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbScribingKO = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkCuts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsDstvCutsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chkFolds = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsDstvFoldingsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chkMarkings = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkHoles = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsDstvHolesOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chkScribing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpContours = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkOpenedLeadcuts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsDstvLeadcutsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.bsDstvContoursOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chkRadius = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboFaceMode = new SpComboBox();
            this.bsFaceMode = new System.Windows.Forms.BindingSource(this.components);
            this.lblFaceMode = new DevComponents.DotNetBar.LabelX();
            this.chkAllColumns = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsDstvChamfersOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chkOrientClockwise = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkContours = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkInlines = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkLeadcuts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkChamfers = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkCopes = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsDstvCopesOptions = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiDigitNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvToolingsOptions)).BeginInit();
            this.gpToolings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvMarkingsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsToolMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvScribingsOptions)).BeginInit();
            this.rbpScribingBlock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvCutsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvFoldingsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvHolesOptions)).BeginInit();
            this.gpContours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvLeadcutsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvContoursOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFaceMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvChamfersOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvCopesOptions)).BeginInit();
            this.SuspendLayout();
            // pnlMain
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.lblDigitNumber);
            this.pnlMain.Controls.Add(this.iiDigitNumber);
            this.pnlMain.Controls.Add(this.gpToolings);
            this.pnlMain.Controls.Add(this.gpContours);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "ucMatCodThkConnectionDetailsOptions";
            this.pnlMain.Size = new System.Drawing.Size(703, 371);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 0;
            // lblDigitNumber
            this.lblDigitNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDigitNumber.Location = new System.Drawing.Point(9, 15);
            this.lblDigitNumber.Name = "lblDigitNumber";
            this.lblDigitNumber.Size = new System.Drawing.Size(119, 23);
            this.lblDigitNumber.TabIndex = 3;
            this.lblDigitNumber.Text = "Nombre de chiffre ID";
            // iiDigitNumber
            this.iiDigitNumber.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiDigitNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiDigitNumber.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiDigitNumber.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDstvToolingsOptions, "ReferenceLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiDigitNumber.Location = new System.Drawing.Point(140, 15);
            this.iiDigitNumber.LockUpdateCheckedObject = true;
            this.iiDigitNumber.MaxValue = 2;
            this.iiDigitNumber.MinValue = 0;
            this.iiDigitNumber.Name = "lblNbtoolsDigits";
            this.iiDigitNumber.ShowUpDown = true;
            this.iiDigitNumber.Size = new System.Drawing.Size(80, 20);
            this.iiDigitNumber.TabIndex = 2;
            this.iiDigitNumber.Value = 2;
            // bsDstvToolingsOptions
            this.bsDstvToolingsOptions.DataSource = typeof(ValvoNia.Cad.Dstv.Export.DstvToolingsExportOptions);
            // gpToolings
            this.gpToolings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpToolings.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpToolings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpToolings.Controls.Add(this.cbMarkRot);
            this.gpToolings.Controls.Add(this.cboToolMode);
            this.gpToolings.Controls.Add(this.labelX1);
            this.gpToolings.Controls.Add(this.chkScribingAsPointing);
            this.gpToolings.Controls.Add(this.tbmCutHelpLength);
            this.gpToolings.Controls.Add(this.tbmCutHelpGap);
            this.gpToolings.Controls.Add(this.lblCutHelpLength);
            this.gpToolings.Controls.Add(this.lblCutHelpGap);
            this.gpToolings.Controls.Add(this.chkCutHelp);
            this.gpToolings.Controls.Add(this.rbpScribingBlock);
            this.gpToolings.Controls.Add(this.chkCuts);
            this.gpToolings.Controls.Add(this.chkFolds);
            this.gpToolings.Controls.Add(this.chkMarkings);
            this.gpToolings.Controls.Add(this.chkHoles);
            this.gpToolings.Controls.Add(this.chkScribing);
            this.gpToolings.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpToolings.Location = new System.Drawing.Point(363, 55);
            this.gpToolings.Name = "GroupPanel1";
            this.gpToolings.Size = new System.Drawing.Size(337, 312);
            this.gpToolings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpToolings.Style.BackColorGradientAngle = 90;
            this.gpToolings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpToolings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpToolings.Style.BorderBottomWidth = 1;
            this.gpToolings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpToolings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpToolings.Style.BorderLeftWidth = 1;
            this.gpToolings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpToolings.Style.BorderRightWidth = 1;
            this.gpToolings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpToolings.Style.BorderTopWidth = 1;
            this.gpToolings.Style.CornerDiameter = 4;
            this.gpToolings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpToolings.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpToolings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpToolings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpToolings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpToolings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpToolings.TabIndex = 1;
            this.gpToolings.Text = "";
            // cbMarkRot
            this.cbMarkRot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbMarkRot.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvMarkingsOptions, "IsRotated", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbMarkRot.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvMarkingsOptions, "IsAncestorComponentEnabled", true));
            this.cbMarkRot.Location = new System.Drawing.Point(31, 95);
            this.cbMarkRot.Name = "cbMarkRot";
            this.cbMarkRot.Size = new System.Drawing.Size(138, 23);
            this.cbMarkRot.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMarkRot.TabIndex = 15;
            this.cbMarkRot.Text = "Marquage rotaté/vertical";
            // bsDstvMarkingsOptions
            this.bsDstvMarkingsOptions.DataMember = "Markings";
            this.bsDstvMarkingsOptions.DataSource = this.bsDstvToolingsOptions;
            // cboToolMode
            this.cboToolMode.DataBindings.Add(new System.Windows.Forms.Binding("SelectedObject", this.bsDstvToolingsOptions, "ToolMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboToolMode.DataSource = this.bsToolMode;
            this.cboToolMode.DisplayMember = "Text";
            this.cboToolMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboToolMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboToolMode.ForeColor = System.Drawing.Color.Black;
            this.cboToolMode.FormattingEnabled = true;
            this.cboToolMode.ItemHeight = 15;
            this.cboToolMode.Location = new System.Drawing.Point(128, 10);
            this.cboToolMode.Name = "cboToolMode";
            this.cboToolMode.Size = new System.Drawing.Size(177, 21);
            this.cboToolMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboToolMode.TabIndex = 14;
            this.cboToolMode.ValueMember = "Value";
            // bsToolMode
            this.bsToolMode.DataSource = typeof(ValvoNia.Cad.Dstv.Export.ToolModeOptionCollection);
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 8);
            this.labelX1.Name = "lblFaceMode";
            this.labelX1.Size = new System.Drawing.Size(119, 23);
            this.labelX1.TabIndex = 13;
            this.labelX1.Text = "Mode d'alésage";
            // chkScribingAsPointing
            this.chkScribingAsPointing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkScribingAsPointing.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvScribingsOptions, "AsPointing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkScribingAsPointing.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvScribingsOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkScribingAsPointing.Location = new System.Drawing.Point(31, 182);
            this.chkScribingAsPointing.Name = "chkScribingAsPointing";
            this.chkScribingAsPointing.Size = new System.Drawing.Size(138, 23);
            this.chkScribingAsPointing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkScribingAsPointing.TabIndex = 3;
            this.chkScribingAsPointing.Text = "Trait de coupe en pointillé";
            // bsDstvScribingsOptions
            this.bsDstvScribingsOptions.DataMember = "Scribings";
            this.bsDstvScribingsOptions.DataSource = this.bsDstvToolingsOptions;
            // tbmCutHelpLength
            this.tbmCutHelpLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmCutHelpLength.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurMm", this.bsDstvScribingsOptions, "CutHelpLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCutHelpLength.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvScribingsOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCutHelpLength.Location = new System.Drawing.Point(175, 265);
            this.tbmCutHelpLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCutHelpLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmCutHelpLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCutHelpLength.Name = "tmb_longueur_marquege";
            this.tbmCutHelpLength.Size = new System.Drawing.Size(132, 20);
            this.tbmCutHelpLength.TabIndex = 8;
            this.tbmCutHelpLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCutHelpLength.TextBoxForeColor = System.Drawing.Color.Black;
            // tbmCutHelpGap
            this.tbmCutHelpGap.BackColor = System.Drawing.Color.Transparent;
            this.tbmCutHelpGap.DataBindings.Add(new System.Windows.Forms.Binding("SP_Mm", this.bsDstvScribingsOptions, "CutHelpGap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCutHelpGap.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvScribingsOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCutHelpGap.Location = new System.Drawing.Point(175, 239);
            this.tbmCutHelpGap.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCutHelpGap.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmCutHelpGap.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCutHelpGap.Name = "tmb_Retrait_marquege";
            this.tbmCutHelpGap.Size = new System.Drawing.Size(132, 20);
            this.tbmCutHelpGap.TabIndex = 6;
            this.tbmCutHelpGap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCutHelpGap.TextBoxForeColor = System.Drawing.Color.Black;
            // lblCutHelpLength
            this.lblCutHelpLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutHelpLength.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvScribingsOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblCutHelpLength.Location = new System.Drawing.Point(59, 263);
            this.lblCutHelpLength.Name = "lblCutHelpLength";
            this.lblCutHelpLength.Size = new System.Drawing.Size(110, 23);
            this.lblCutHelpLength.TabIndex = 7;
            this.lblCutHelpLength.Text = "Longueur : ";
            // lblCutHelpGap
            this.lblCutHelpGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutHelpGap.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvScribingsOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblCutHelpGap.Location = new System.Drawing.Point(59, 238);
            this.lblCutHelpGap.Name = "lblCutHelpGap";
            this.lblCutHelpGap.Size = new System.Drawing.Size(113, 23);
            this.lblCutHelpGap.TabIndex = 5;
            this.lblCutHelpGap.Text = "Retrait : ";
            // chkCutHelp
            this.chkCutHelp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkCutHelp.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvScribingsOptions, "IsCutHelpEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCutHelp.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvScribingsOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCutHelp.Location = new System.Drawing.Point(31, 211);
            this.chkCutHelp.Name = "chkCutHelp";
            this.chkCutHelp.Size = new System.Drawing.Size(138, 23);
            this.chkCutHelp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkCutHelp.TabIndex = 4;
            this.chkCutHelp.Text = "Marquage debout";
            // rbpScribingBlock
            this.rbpScribingBlock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.rbpScribingBlock.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpScribingBlock.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbpScribingBlock.Controls.Add(this.rdbScribingOK);
            this.rbpScribingBlock.Controls.Add(this.rdbScribingKO);
            this.rbpScribingBlock.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvScribingsOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rbpScribingBlock.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDstvScribingsOptions, "Reference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rbpScribingBlock.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpScribingBlock.Location = new System.Drawing.Point(31, 153);
            this.rbpScribingBlock.Name = "gpbBlocage_Trace_Plie";
            this.rbpScribingBlock.Size = new System.Drawing.Size(129, 23);
            this.rbpScribingBlock.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpScribingBlock.Style.BackColorGradientAngle = 90;
            this.rbpScribingBlock.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbpScribingBlock.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpScribingBlock.Style.BorderBottomWidth = 1;
            this.rbpScribingBlock.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpScribingBlock.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpScribingBlock.Style.BorderLeftWidth = 1;
            this.rbpScribingBlock.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpScribingBlock.Style.BorderRightWidth = 1;
            this.rbpScribingBlock.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpScribingBlock.Style.BorderTopWidth = 1;
            this.rbpScribingBlock.Style.CornerDiameter = 4;
            this.rbpScribingBlock.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpScribingBlock.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpScribingBlock.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpScribingBlock.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpScribingBlock.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpScribingBlock.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpScribingBlock.TabIndex = 3;
            this.rbpScribingBlock.Value = 0;
            this.rbpScribingBlock.ValueObject = 0;
            // rdbScribingOK
            this.rdbScribingOK.BackColor = System.Drawing.Color.Transparent;
            this.rdbScribingOK.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbScribingOK.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbScribingOK.Checked = true;
            this.rdbScribingOK.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbScribingOK.CheckValue = "OK";
            this.rdbScribingOK.Location = new System.Drawing.Point(3, 1);
            this.rdbScribingOK.Name = "rdb_blocage_Trace";
            this.rdbScribingOK.Size = new System.Drawing.Size(54, 15);
            this.rdbScribingOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbScribingOK.TabIndex = 0;
            this.rdbScribingOK.Text = "Début";
            // rdbScribingKO
            this.rdbScribingKO.BackColor = System.Drawing.Color.Transparent;
            this.rdbScribingKO.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbScribingKO.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbScribingKO.Location = new System.Drawing.Point(63, 1);
            this.rdbScribingKO.Name = "rdbScribingKO";
            this.rdbScribingKO.Size = new System.Drawing.Size(54, 15);
            this.rdbScribingKO.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbScribingKO.TabIndex = 1;
            this.rdbScribingKO.TabStop = false;
            this.rdbScribingKO.Text = "Fin";
            // chkCuts
            this.chkCuts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkCuts.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvCutsOptions, "IsContoursEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCuts.Location = new System.Drawing.Point(3, 37);
            this.chkCuts.Name = "chkCuts";
            this.chkCuts.Size = new System.Drawing.Size(138, 23);
            this.chkCuts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkCuts.TabIndex = 0;
            this.chkCuts.Text = "Traits de coupe";
            // bsDstvCutsOptions
            this.bsDstvCutsOptions.DataMember = "Cuts";
            this.bsDstvCutsOptions.DataSource = this.bsDstvToolingsOptions;
            // chkFolds
            this.chkFolds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkFolds.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvFoldingsOptions, "IsContoursEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkFolds.Location = new System.Drawing.Point(175, 37);
            this.chkFolds.Name = "chkFolds";
            this.chkFolds.Size = new System.Drawing.Size(138, 23);
            this.chkFolds.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkFolds.TabIndex = 12;
            this.chkFolds.Text = "Pliures";
            // bsDstvFoldingsOptions
            this.bsDstvFoldingsOptions.DataMember = "Foldings";
            this.bsDstvFoldingsOptions.DataSource = this.bsDstvToolingsOptions;
            // chkMarkings
            this.chkMarkings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMarkings.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvMarkingsOptions, "IsContoursEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMarkings.Location = new System.Drawing.Point(3, 66);
            this.chkMarkings.Name = "chkMarkings";
            this.chkMarkings.Size = new System.Drawing.Size(138, 23);
            this.chkMarkings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkMarkings.TabIndex = 1;
            this.chkMarkings.Text = "Marquages";
            // chkHoles
            this.chkHoles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkHoles.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvHolesOptions, "IsContoursEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkHoles.Location = new System.Drawing.Point(175, 66);
            this.chkHoles.Name = "chkHoles";
            this.chkHoles.Size = new System.Drawing.Size(138, 23);
            this.chkHoles.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkHoles.TabIndex = 9;
            this.chkHoles.Text = "Perçages";
            // bsDstvHolesOptions
            this.bsDstvHolesOptions.DataMember = "Holes";
            this.bsDstvHolesOptions.DataSource = this.bsDstvToolingsOptions;
            // chkScribing
            this.chkScribing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkScribing.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvScribingsOptions, "IsContoursEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkScribing.Location = new System.Drawing.Point(3, 124);
            this.chkScribing.Name = "chkScribing";
            this.chkScribing.Size = new System.Drawing.Size(138, 23);
            this.chkScribing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkScribing.TabIndex = 2;
            this.chkScribing.Text = "Traîts de pointage";
            // gpContours
            this.gpContours.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpContours.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpContours.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpContours.Controls.Add(this.chkOpenedLeadcuts);
            this.gpContours.Controls.Add(this.chkRadius);
            this.gpContours.Controls.Add(this.cboFaceMode);
            this.gpContours.Controls.Add(this.lblFaceMode);
            this.gpContours.Controls.Add(this.chkAllColumns);
            this.gpContours.Controls.Add(this.chkOrientClockwise);
            this.gpContours.Controls.Add(this.chkContours);
            this.gpContours.Controls.Add(this.chkInlines);
            this.gpContours.Controls.Add(this.chkLeadcuts);
            this.gpContours.Controls.Add(this.chkChamfers);
            this.gpContours.Controls.Add(this.chkCopes);
            this.gpContours.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpContours.Location = new System.Drawing.Point(3, 55);
            this.gpContours.Name = "GroupPanel3";
            this.gpContours.Size = new System.Drawing.Size(354, 312);
            this.gpContours.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpContours.Style.BackColorGradientAngle = 90;
            this.gpContours.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpContours.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpContours.Style.BorderBottomWidth = 1;
            this.gpContours.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpContours.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpContours.Style.BorderLeftWidth = 1;
            this.gpContours.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpContours.Style.BorderRightWidth = 1;
            this.gpContours.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpContours.Style.BorderTopWidth = 1;
            this.gpContours.Style.CornerDiameter = 4;
            this.gpContours.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpContours.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpContours.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpContours.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpContours.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpContours.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpContours.TabIndex = 0;
            this.gpContours.Text = "Contour";
            // chkOpenedLeadcuts
            this.chkOpenedLeadcuts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkOpenedLeadcuts.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvLeadcutsOptions, "IsContoursEnabled", true));
            this.chkOpenedLeadcuts.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvLeadcutsOptions, "IsAncestorComponentEnabled", true));
            this.chkOpenedLeadcuts.Location = new System.Drawing.Point(55, 177);
            this.chkOpenedLeadcuts.Name = "chkOpenedLeadcuts";
            this.chkOpenedLeadcuts.Size = new System.Drawing.Size(138, 23);
            this.chkOpenedLeadcuts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkOpenedLeadcuts.TabIndex = 10;
            this.chkOpenedLeadcuts.Text = "Ouverts";
            // bsDstvLeadcutsOptions
            this.bsDstvLeadcutsOptions.DataMember = "Leadcuts";
            this.bsDstvLeadcutsOptions.DataSource = this.bsDstvToolingsOptions;
            // bsDstvContoursOptions
            this.bsDstvContoursOptions.DataMember = "Contours";
            this.bsDstvContoursOptions.DataSource = this.bsDstvToolingsOptions;
            // chkRadius
            this.chkRadius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkRadius.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvContoursOptions, "IsScribedRadiusCorner", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRadius.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvContoursOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRadius.Location = new System.Drawing.Point(195, 119);
            this.chkRadius.Name = "chkRadius";
            this.chkRadius.Size = new System.Drawing.Size(138, 23);
            this.chkRadius.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkRadius.TabIndex = 8;
            this.chkRadius.Text = "Rayon de cintrage";
            // cboFaceMode
            this.cboFaceMode.DataBindings.Add(new System.Windows.Forms.Binding("SelectedObject", this.bsDstvContoursOptions, "FaceMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboFaceMode.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvContoursOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboFaceMode.DataSource = this.bsFaceMode;
            this.cboFaceMode.DisplayMember = "Text";
            this.cboFaceMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFaceMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFaceMode.ForeColor = System.Drawing.Color.Black;
            this.cboFaceMode.FormattingEnabled = true;
            this.cboFaceMode.ItemHeight = 15;
            this.cboFaceMode.Location = new System.Drawing.Point(156, 34);
            this.cboFaceMode.Name = "cbm_modeAlesage";
            this.cboFaceMode.Size = new System.Drawing.Size(177, 21);
            this.cboFaceMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboFaceMode.TabIndex = 2;
            this.cboFaceMode.ValueMember = "Value";
            // bsFaceMode
            this.bsFaceMode.DataSource = typeof(ValvoNia.Cad.Dstv.Export.FaceModeOptionCollection);
            // lblFaceMode
            this.lblFaceMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFaceMode.Location = new System.Drawing.Point(31, 32);
            this.lblFaceMode.Name = "lblMethodeAlesage";
            this.lblFaceMode.Size = new System.Drawing.Size(119, 23);
            this.lblFaceMode.TabIndex = 1;
            this.lblFaceMode.Text = "Mode d\'alésage";
            // chkAllColumns
            this.chkAllColumns.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAllColumns.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvChamfersOptions, "IsAddSpecialContourEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAllColumns.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvContoursOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAllColumns.Location = new System.Drawing.Point(195, 90);
            this.chkAllColumns.Name = "chkAllColumns";
            this.chkAllColumns.Size = new System.Drawing.Size(138, 23);
            this.chkAllColumns.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkAllColumns.TabIndex = 6;
            this.chkAllColumns.Text = "CompléterColonnesAvecDefaut";
            // bsDstvChamfersOptions
            this.bsDstvChamfersOptions.DataMember = "Chamfers";
            this.bsDstvChamfersOptions.DataSource = this.bsDstvToolingsOptions;
            // chkOrientClockwise
            this.chkOrientClockwise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkOrientClockwise.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvContoursOptions, "IsAddSpecialColumnValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkOrientClockwise.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvContoursOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkOrientClockwise.Location = new System.Drawing.Point(195, 61);
            this.chkOrientClockwise.Name = "chkOrientClockwise";
            this.chkOrientClockwise.Size = new System.Drawing.Size(138, 23);
            this.chkOrientClockwise.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkOrientClockwise.TabIndex = 4;
            this.chkOrientClockwise.Text = "Orienter horaire toutes les perçages";
            // chkContours
            this.chkContours.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkContours.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvContoursOptions, "IsContoursEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkContours.Location = new System.Drawing.Point(3, 3);
            this.chkContours.Name = "chkContours";
            this.chkContours.Size = new System.Drawing.Size(138, 23);
            this.chkContours.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkContours.TabIndex = 0;
            this.chkContours.Text = "Tous les contours du détail";
            // chkInlines
            this.chkInlines.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkInlines.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvContoursOptions, "IsAutoScribingColumnsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkInlines.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvContoursOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkInlines.Location = new System.Drawing.Point(31, 61);
            this.chkInlines.Name = "chkInlines";
            this.chkInlines.Size = new System.Drawing.Size(138, 23);
            this.chkInlines.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkInlines.TabIndex = 3;
            this.chkInlines.Text = "Alignement intérieur";
            // chkLeadcuts
            this.chkLeadcuts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkLeadcuts.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvLeadcutsOptions, "IsContoursEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkLeadcuts.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvContoursOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkLeadcuts.Location = new System.Drawing.Point(31, 148);
            this.chkLeadcuts.Name = "chkLeadcuts";
            this.chkLeadcuts.Size = new System.Drawing.Size(138, 23);
            this.chkLeadcuts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkLeadcuts.TabIndex = 9;
            this.chkLeadcuts.Text = "Sécurités";
            // chkChamfers
            this.chkChamfers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkChamfers.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvChamfersOptions, "IsContoursEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkChamfers.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvContoursOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkChamfers.Location = new System.Drawing.Point(31, 90);
            this.chkChamfers.Name = "chkChamfers";
            this.chkChamfers.Size = new System.Drawing.Size(138, 23);
            this.chkChamfers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkChamfers.TabIndex = 5;
            this.chkChamfers.Text = "Chanfreins";
            // chkCopes
            this.chkCopes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkCopes.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDstvCopesOptions, "IsContoursEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCopes.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bsDstvContoursOptions, "IsAncestorComponentEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCopes.Location = new System.Drawing.Point(31, 119);
            this.chkCopes.Name = "chkCopes";
            this.chkCopes.Size = new System.Drawing.Size(138, 23);
            this.chkCopes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkCopes.TabIndex = 7;
            this.chkCopes.Text = "Coupe debout";
            // bsDstvCopesOptions
            this.bsDstvCopesOptions.DataMember = "Copes";
            this.bsDstvCopesOptions.DataSource = this.bsDstvToolingsOptions;
            // DstvToolingsExportOptionsControl
            this.Controls.Add(this.pnlMain);
            this.Name = "ucMatCodThkConnectionDetailsOptions";
            this.Size = new System.Drawing.Size(703, 371);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiDigitNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvToolingsOptions)).EndInit();
            this.gpToolings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvMarkingsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsToolMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvScribingsOptions)).EndInit();
            this.rbpScribingBlock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvCutsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvFoldingsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvHolesOptions)).EndInit();
            this.gpContours.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvLeadcutsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvContoursOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFaceMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvChamfersOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvCopesOptions)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
