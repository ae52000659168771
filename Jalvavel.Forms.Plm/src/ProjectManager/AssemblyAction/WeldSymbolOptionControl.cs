/*
 * Edits one WeldingSymbolComputationOptions object through WinForms data binding, with its five
 * measure text boxes and three combo boxes bound by property name to the bsWeldingSymbolOptions
 * binding source. A new object arrives either directly or as text that is deserialized, and both
 * paths go through the WeldingSymbolOptions setter. That setter moves the event subscription,
 * rebinds with the current unit and raises change notifications. Each change the options object
 * reports is passed on as a change of both public properties, so an outer binding on the text
 * property reads a fresh serialization. The constructor needs InitializeComponent to run before it
 * fills the combo lists.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction
{
    /// <summary>
    /// Contrôle utilisateur réutilisable dédié à l'édition des options de calcul
    /// des symboles de soudure (WeldingSymbolComputationOptions).
    /// </summary>
    [DefaultBindingProperty(nameof(WeldingSymbolOptionsBindable))]
    public class WeldSymbolOptionControl : ValvoNia.UI.SpUserControl, INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Holds the instance currently shown and subscribed to. It stays null until the first
        /// assignment and should only change through the WeldingSymbolOptions setter, so that it
        /// stays in step with the event subscription.
        /// </summary>
        private WeldingSymbolComputationOptions _weldingSymbolOptions;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx pnlMain;
        /// <summary>
        /// Bindings name the option properties as strings ("Precision", "FontHeight", "EdgeGap",
        /// "Deflection", "FontWidth", "Location", "WeldingSymbolPrecisionLevel",
        /// "RepresentationMode"), so renaming one of them on the options type is not caught by the
        /// compiler.
        /// </summary>
        private System.Windows.Forms.BindingSource bsWeldingSymbolOptions;
        private DevComponents.DotNetBar.Controls.GroupPanel grpOptions;
        internal ElnoRa.TexteBoxMesure tbxPrecision;
        private DevComponents.DotNetBar.LabelX lblPrecision;
        internal ElnoRa.TexteBoxMesure tbxTextHeight;
        internal ElnoRa.TexteBoxMesure tbxEdgeGap;
        /// <summary>
        /// Bound to the Deflection property and captioned "Deflection", despite its field name.
        /// </summary>
        internal ElnoRa.TexteBoxMesure tbxMaxDistance;
        internal ElnoRa.TexteBoxMesure tbxTextWidth;
        private DevComponents.DotNetBar.LabelX lblTextHeight;
        private DevComponents.DotNetBar.LabelX lblTextWidth;
        private DevComponents.DotNetBar.LabelX lblText;
        private DevComponents.DotNetBar.LabelX lblMaximumDistance;
        private DevComponents.DotNetBar.LabelX lblEdgeGap;
        internal ElnoRa.SpComboBox cboDetails;
        private DevComponents.DotNetBar.LabelX lblDetails;
        private DevComponents.DotNetBar.LabelX lblMode;
        /// <summary>
        /// These three list sources feed the combo boxes, which show each item's Key and write its
        /// Value into the bound option.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsWeldingSymbolPrecisionLevel;
        internal System.Windows.Forms.BindingSource bsWeldingSymbolRepresentationMode;
        internal ElnoRa.SpComboBox cboMode;
        private DevComponents.DotNetBar.LabelX lblLocation;
        internal ElnoRa.SpComboBox cboLocation;
        internal System.Windows.Forms.BindingSource bsWeldingSymbolLocation;

        #endregion


        #region Properties

        /// <summary>
        /// Options de calcul/affichage des symboles de soudure.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public WeldingSymbolComputationOptions WeldingSymbolOptions
        {
            // Returns null until an options object has been assigned.
            get { return _weldingSymbolOptions; }
            set
            {
                // Equality here is whatever WeldingSymbolComputationOptions defines for ==, so
                // assigning the same instance is a no-op: no rebinding and no change notification.
                if (_weldingSymbolOptions == value)
                    return;

                // Detach from the outgoing instance first, so edits to an options object that is
                // no longer shown do not keep raising this control's PropertyChanged.
                if (_weldingSymbolOptions != null)
                    _weldingSymbolOptions.PropertyChanged -= WeldingSymbolOptions_PropertyChanged;

                _weldingSymbolOptions = value;
                // The field is set before rebinding so the binding source picks up the new
                // instance. Units are reapplied on every assignment, so a change to Param.Unite
                // takes effect at the next assignment.
                InitDataBinding();

                // The new instance is hooked only after rebinding, and a null value leaves no
                // subscription in place.
                if (_weldingSymbolOptions != null)
                    _weldingSymbolOptions.PropertyChanged += WeldingSymbolOptions_PropertyChanged;

                // Both names are raised because the bindable string is derived from the options
                // object and changes whenever it does.
                OnPropertyChanged(nameof(WeldingSymbolOptions));
                OnPropertyChanged(nameof(WeldingSymbolOptionsBindable));
            }
        }

        /// <summary>
        /// Représentation textuelle des options (Bindable).
        /// </summary>
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Configuration des symboles de soudure (Bindable -> Valeur texte).")]
        [Bindable(true)]
        public string WeldingSymbolOptionsBindable
        {
            // The text is rebuilt by serialization on every read. It is never cached, so it always
            // reflects the current option values.
            get { return WeldingSymbolComputationOptions.Serialize(WeldingSymbolOptions); }
            // The setter goes through WeldingSymbolOptions so that event unhooking, rebinding and
            // notification happen exactly as for a direct assignment.
            set { WeldingSymbolOptions = WeldingSymbolComputationOptions.Deserialize(value); }
        }

        #endregion

        #region Event

        /// <summary>
        /// Raised only with the names WeldingSymbolOptions and WeldingSymbolOptionsBindable, from
        /// the setter and from the relay handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


        #region Constructors

        public WeldSymbolOptionControl()
        {
            // Must come first, because the binding sources filled below are created there.
            InitializeComponent();

            // Remplissage des combobox.
            bsWeldingSymbolLocation.DataSource = ValvoNia.Cad.Cam3D.TradComboList.WeldingSymbolLocationCollection.GetAll();
            // These lists replace the type-only data sources set by the designer. The combo boxes
            // then hold real items whose Value matches the bound option.
            bsWeldingSymbolRepresentationMode.DataSource = ValvoNia.Cad.Cam3D.TradComboList.WeldingSymbolRepresentationModeOptionCollection.GetAll();
            // Until WeldingSymbolOptions is assigned, the options binding source still holds only
            // the designer's type, so the fields have no values to show.
            bsWeldingSymbolPrecisionLevel.DataSource = ValvoNia.Cad.Cam3D.TradComboList.WeldingSymbolPrecisionLevelOptionCollection.GetAll();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Applique l'unité courante aux champs de mesure et lie les contrôles aux options.
        /// </summary>
        private void InitDataBinding()
        {
            // Param.Unite is read at each call, so the unit shown is the one current when the
            // options were last assigned.
            tbxPrecision.SP_Unite = Param.Unite;
            tbxMaxDistance.SP_Unite = Param.Unite;
            tbxEdgeGap.SP_Unite = Param.Unite;
            tbxTextWidth.SP_Unite = Param.Unite;
            tbxTextHeight.SP_Unite = Param.Unite;
            // Replacing the data source makes every bound field and selected value read again from
            // the new instance.
            bsWeldingSymbolOptions.DataSource = _weldingSymbolOptions;
        }

        /// <summary>
        /// Any edit inside the options, including one made through the bound fields, is reported as
        /// a change of both public properties so that outer bindings refresh.
        /// </summary>
        private void WeldingSymbolOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(WeldingSymbolOptions));
            OnPropertyChanged(nameof(WeldingSymbolOptionsBindable));
        }

        /// <summary>
        /// With no subscribers, the null-conditional call makes this a no-op.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected override void Dispose(bool disposing)
        {
            // On the finalizer path (disposing false), neither the container nor the event
            // subscription is touched.
            if (disposing)
            {
                // The container owns the four binding sources created with it, so disposing it
                // releases them.
                components?.Dispose();
                // Unhooking stops the options object, which may outlive the control, from holding
                // a reference to it through the handler.
                if (_weldingSymbolOptions != null)
                    _weldingSymbolOptions.PropertyChanged -= WeldingSymbolOptions_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every binding uses formatting and DataSourceUpdateMode.OnPropertyChanged, so a typed
        /// value or a selection is written to the options object as soon as the control's property
        /// changes, not when it is validated.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.grpOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cboLocation = new ElnoRa.SpComboBox();
            this.bsWeldingSymbolOptions = new System.Windows.Forms.BindingSource(this.components);
            this.bsWeldingSymbolLocation = new System.Windows.Forms.BindingSource(this.components);
            this.lblLocation = new DevComponents.DotNetBar.LabelX();
            this.tbxPrecision = new ElnoRa.TexteBoxMesure();
            this.lblPrecision = new DevComponents.DotNetBar.LabelX();
            this.tbxTextHeight = new ElnoRa.TexteBoxMesure();
            this.tbxEdgeGap = new ElnoRa.TexteBoxMesure();
            this.tbxMaxDistance = new ElnoRa.TexteBoxMesure();
            this.tbxTextWidth = new ElnoRa.TexteBoxMesure();
            this.lblTextHeight = new DevComponents.DotNetBar.LabelX();
            this.lblTextWidth = new DevComponents.DotNetBar.LabelX();
            this.lblText = new DevComponents.DotNetBar.LabelX();
            this.lblMaximumDistance = new DevComponents.DotNetBar.LabelX();
            this.lblEdgeGap = new DevComponents.DotNetBar.LabelX();
            this.cboDetails = new ElnoRa.SpComboBox();
            this.bsWeldingSymbolPrecisionLevel = new System.Windows.Forms.BindingSource(this.components);
            this.lblDetails = new DevComponents.DotNetBar.LabelX();
            this.cboMode = new ElnoRa.SpComboBox();
            this.bsWeldingSymbolRepresentationMode = new System.Windows.Forms.BindingSource(this.components);
            this.lblMode = new DevComponents.DotNetBar.LabelX();
            this.pnlMain.SuspendLayout();
            this.grpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolPrecisionLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolRepresentationMode)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.grpOptions);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(469, 382);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 0;
            // 
            // grpOptions
            // 
            this.grpOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpOptions.Controls.Add(this.cboLocation);
            this.grpOptions.Controls.Add(this.lblLocation);
            this.grpOptions.Controls.Add(this.tbxPrecision);
            this.grpOptions.Controls.Add(this.lblPrecision);
            this.grpOptions.Controls.Add(this.tbxTextHeight);
            this.grpOptions.Controls.Add(this.tbxEdgeGap);
            this.grpOptions.Controls.Add(this.tbxMaxDistance);
            this.grpOptions.Controls.Add(this.tbxTextWidth);
            this.grpOptions.Controls.Add(this.lblTextHeight);
            this.grpOptions.Controls.Add(this.lblTextWidth);
            this.grpOptions.Controls.Add(this.lblText);
            this.grpOptions.Controls.Add(this.lblMaximumDistance);
            this.grpOptions.Controls.Add(this.lblEdgeGap);
            this.grpOptions.Controls.Add(this.cboDetails);
            this.grpOptions.Controls.Add(this.lblDetails);
            this.grpOptions.Controls.Add(this.cboMode);
            this.grpOptions.Controls.Add(this.lblMode);
            this.grpOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpOptions.Location = new System.Drawing.Point(29, 30);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(410, 308);
            this.grpOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpOptions.Style.BackColorGradientAngle = 90;
            this.grpOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderBottomWidth = 1;
            this.grpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderLeftWidth = 1;
            this.grpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderRightWidth = 1;
            this.grpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOptions.Style.BorderTopWidth = 1;
            this.grpOptions.Style.CornerDiameter = 4;
            this.grpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOptions.TabIndex = 0;
            // 
            // cboLocation
            // 
            this.cboLocation.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsWeldingSymbolOptions, "Location", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboLocation.DataSource = this.bsWeldingSymbolLocation;
            this.cboLocation.DisplayMember = "Key";
            this.cboLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocation.FormattingEnabled = true;
            this.cboLocation.ItemHeight = 15;
            this.cboLocation.Location = new System.Drawing.Point(200, 61);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(159, 21);
            this.cboLocation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboLocation.TabIndex = 5;
            this.cboLocation.ValueMember = "Value";
            // 
            // bsWeldingSymbolOptions
            // 
            this.bsWeldingSymbolOptions.DataSource = typeof(Jalvavel.Processes.Plm.AssemblyAction.Actions.WeldingSymbolComputationOptions);
            // 
            // bsWeldingSymbolLocation
            // 
            this.bsWeldingSymbolLocation.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.WeldingSymbolLocationCollection);
            // 
            // lblLocation
            // 
            this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocation.Location = new System.Drawing.Point(3, 61);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(191, 23);
            this.lblLocation.TabIndex = 4;
            this.lblLocation.Text = "Location";
            // 
            // tbxPrecision
            // 
            this.tbxPrecision.BackColor = System.Drawing.Color.Transparent;
            this.tbxPrecision.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWeldingSymbolOptions, "Precision", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxPrecision.Location = new System.Drawing.Point(200, 151);
            this.tbxPrecision.Margin = new System.Windows.Forms.Padding(0);
            this.tbxPrecision.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxPrecision.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxPrecision.Name = "tbxPrecision";
            this.tbxPrecision.Size = new System.Drawing.Size(159, 20);
            this.tbxPrecision.TabIndex = 11;
            this.tbxPrecision.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // lblPrecision
            // 
            this.lblPrecision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrecision.Location = new System.Drawing.Point(3, 148);
            this.lblPrecision.Name = "lblPrecision";
            this.lblPrecision.Size = new System.Drawing.Size(191, 23);
            this.lblPrecision.TabIndex = 10;
            this.lblPrecision.Text = "Precision";
            // 
            // tbxTextHeight
            // 
            this.tbxTextHeight.BackColor = System.Drawing.Color.Transparent;
            this.tbxTextHeight.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWeldingSymbolOptions, "FontHeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxTextHeight.Location = new System.Drawing.Point(200, 238);
            this.tbxTextHeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbxTextHeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxTextHeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxTextHeight.Name = "tbxTextHeight";
            this.tbxTextHeight.Size = new System.Drawing.Size(159, 20);
            this.tbxTextHeight.SP_Nb_Decimale = 0;
            this.tbxTextHeight.TabIndex = 16;
            this.tbxTextHeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbxEdgeGap
            // 
            this.tbxEdgeGap.BackColor = System.Drawing.Color.Transparent;
            this.tbxEdgeGap.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWeldingSymbolOptions, "EdgeGap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxEdgeGap.Location = new System.Drawing.Point(200, 93);
            this.tbxEdgeGap.Margin = new System.Windows.Forms.Padding(0);
            this.tbxEdgeGap.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxEdgeGap.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxEdgeGap.Name = "tbxEdgeGap";
            this.tbxEdgeGap.Size = new System.Drawing.Size(159, 20);
            this.tbxEdgeGap.TabIndex = 7;
            this.tbxEdgeGap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbxMaxDistance
            // 
            this.tbxMaxDistance.BackColor = System.Drawing.Color.Transparent;
            this.tbxMaxDistance.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWeldingSymbolOptions, "Deflection", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMaxDistance.Location = new System.Drawing.Point(200, 122);
            this.tbxMaxDistance.Margin = new System.Windows.Forms.Padding(0);
            this.tbxMaxDistance.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxMaxDistance.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxMaxDistance.Name = "tbxMaxDistance";
            this.tbxMaxDistance.Size = new System.Drawing.Size(159, 20);
            this.tbxMaxDistance.TabIndex = 9;
            this.tbxMaxDistance.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbxTextWidth
            // 
            this.tbxTextWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbxTextWidth.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWeldingSymbolOptions, "FontWidth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxTextWidth.Location = new System.Drawing.Point(200, 209);
            this.tbxTextWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbxTextWidth.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxTextWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxTextWidth.Name = "tbxTextWidth";
            this.tbxTextWidth.Size = new System.Drawing.Size(159, 20);
            this.tbxTextWidth.SP_Nb_Decimale = 0;
            this.tbxTextWidth.TabIndex = 14;
            this.tbxTextWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // lblTextHeight
            // 
            this.lblTextHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTextHeight.Location = new System.Drawing.Point(35, 235);
            this.lblTextHeight.Name = "lblTextHeight";
            this.lblTextHeight.Size = new System.Drawing.Size(159, 23);
            this.lblTextHeight.TabIndex = 15;
            this.lblTextHeight.Text = "TextHeight";
            // 
            // lblTextWidth
            // 
            this.lblTextWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTextWidth.Location = new System.Drawing.Point(35, 206);
            this.lblTextWidth.Name = "lblTextWidth";
            this.lblTextWidth.Size = new System.Drawing.Size(159, 23);
            this.lblTextWidth.TabIndex = 13;
            this.lblTextWidth.Text = "TextWidth";
            // 
            // lblText
            // 
            this.lblText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblText.Location = new System.Drawing.Point(3, 177);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(191, 23);
            this.lblText.TabIndex = 12;
            this.lblText.Text = "Text";
            // 
            // lblMaximumDistance
            // 
            this.lblMaximumDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaximumDistance.Location = new System.Drawing.Point(3, 119);
            this.lblMaximumDistance.Name = "lblMaximumDistance";
            this.lblMaximumDistance.Size = new System.Drawing.Size(191, 23);
            this.lblMaximumDistance.TabIndex = 8;
            this.lblMaximumDistance.Text = "Deflection";
            // 
            // lblEdgeGap
            // 
            this.lblEdgeGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEdgeGap.Location = new System.Drawing.Point(3, 90);
            this.lblEdgeGap.Name = "lblEdgeGap";
            this.lblEdgeGap.Size = new System.Drawing.Size(191, 23);
            this.lblEdgeGap.TabIndex = 6;
            this.lblEdgeGap.Text = "EdgeGap";
            // 
            // cboDetails
            // 
            this.cboDetails.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsWeldingSymbolOptions, "WeldingSymbolPrecisionLevel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboDetails.DataSource = this.bsWeldingSymbolPrecisionLevel;
            this.cboDetails.DisplayMember = "Key";
            this.cboDetails.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDetails.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDetails.FormattingEnabled = true;
            this.cboDetails.ItemHeight = 15;
            this.cboDetails.Location = new System.Drawing.Point(200, 34);
            this.cboDetails.Name = "cboDetails";
            this.cboDetails.Size = new System.Drawing.Size(159, 21);
            this.cboDetails.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboDetails.TabIndex = 3;
            this.cboDetails.ValueMember = "Value";
            // 
            // bsWeldingSymbolPrecisionLevel
            // 
            this.bsWeldingSymbolPrecisionLevel.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.WeldingSymbolPrecisionLevelOptionCollection);
            // 
            // lblDetails
            // 
            this.lblDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDetails.Location = new System.Drawing.Point(3, 32);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(191, 23);
            this.lblDetails.TabIndex = 2;
            this.lblDetails.Text = "Details";
            // 
            // cboMode
            // 
            this.cboMode.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsWeldingSymbolOptions, "RepresentationMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMode.DataSource = this.bsWeldingSymbolRepresentationMode;
            this.cboMode.DisplayMember = "Key";
            this.cboMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.FormattingEnabled = true;
            this.cboMode.ItemHeight = 15;
            this.cboMode.Location = new System.Drawing.Point(200, 5);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(159, 21);
            this.cboMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboMode.TabIndex = 1;
            this.cboMode.ValueMember = "Value";
            // 
            // bsWeldingSymbolRepresentationMode
            // 
            this.bsWeldingSymbolRepresentationMode.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.WeldingSymbolRepresentationModeOptionCollection);
            // 
            // lblMode
            // 
            this.lblMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMode.Location = new System.Drawing.Point(3, 3);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(191, 23);
            this.lblMode.TabIndex = 0;
            this.lblMode.Text = "Mode";
            // 
            // WeldSymbolOptionControl
            // 
            this.Controls.Add(this.pnlMain);
            this.Name = "WeldingSymbolOptionsControl";
            this.Size = new System.Drawing.Size(469, 382);
            this.pnlMain.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolPrecisionLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolRepresentationMode)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
