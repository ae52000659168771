/*
 * Provides an editing panel for an EwxConverterOptions object. Every edit goes through one
 * BindingSource, bsOptions: the designer code binds the child controls to members of its
 * DataSource, and the constructor or the Options setter supplies the actual instance. A checkbox
 * and two measure boxes edit flat members of the object directly. Two nested option controls
 * receive the TappingOptions and AutoMarkOptions sub-objects through their own Options property.
 * Any ListChanged raised by bsOptions after the setter has subscribed is re-published as a single
 * PropertyChanged named "Options.Dossier".
 */
#region using directives

using System.Windows.Forms;
using Eyeshot = devDept.Eyeshot;
using EyeshotEntities = devDept.Eyeshot.Entities;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad;
using System.ComponentModel.Design;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.Cad.DDX;

#endregion

namespace ValvoNia.UI.Cad.Controls.Export.DDX {
    /// <summary>
    /// Implements INotifyPropertyChanged so a host can observe edits as one property change instead
    /// of subscribing to each bound control.
    /// </summary>
    public class DDXExportOptionControl : SpUserControl, System.ComponentModel.INotifyPropertyChanged {
        #region private attributes

        /// <summary>
        /// Holds the instance currently shown; the constructor fills it with a default object, so
        /// it is null only after a caller assigns null to Options.
        /// </summary>
        private EwxConverterOptions options_;

        #endregion

        #region public properties

        /// <summary>
        /// Hidden from serialization and from the property grid, so the designer never writes an
        /// Options value into a hosting form's generated code; the instance is supplied only at run
        /// time.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable (false)]
        public EwxConverterOptions Options {
            get { return options_; }
            set {
                // Reassigning the same reference is ignored, so the DataSource is not rebound and
                // ListChanged is not re-raised for no change.
                if ((options_ != value)) {
                    options_ = value;
                    // A non-null instance becomes the DataSource and the handler is removed before
                    // being added, which keeps exactly one subscription however many times Options
                    // is set. Because DataSource is assigned before the handler is attached, the
                    // reset caused by that assignment reaches Dossier_PropertyChanged only if a
                    // previous assignment had already subscribed it. On null, the DataSource falls
                    // back to the type itself, so the bindings keep a schema to resolve their
                    // member names against while nothing is edited.
                    if ((value != null)) {
                        bsOptions.DataSource = options_;
                        bsOptions.ListChanged -= Dossier_PropertyChanged;
                        bsOptions.ListChanged += Dossier_PropertyChanged;
                    }
                    else
                        bsOptions.DataSource = typeof(EwxConverterOptions);
                }
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// InitializeComponent must run first because it creates bsOptions and every binding; the
        /// data source is swapped only afterwards.
        /// </summary>
        public DDXExportOptionControl () : base () {
            //This call is required by the Windows Form Designer.
            this.InitializeComponent ();

            // A default instance means the control is editable as soon as it is created, before
            // any caller sets Options. This replaces the type-only DataSource set by the designer
            // code.
            options_ = new EwxConverterOptions ();

            //Add any initialization after the InitializeComponent() call
            bsOptions.DataSource = options_;
        }

        #endregion

        #region event

        /// <summary>
        /// Raised by NotifyOnPropertyChanged, always with this control as the sender.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Méthode permettant de lever la notification à vue
        /// </summary>
        /// <param name="v_info">information sur la propriété changée</param>
        private void NotifyOnPropertyChanged (string v_info) {
            // With no subscriber the event is null and nothing is raised.
            if ((PropertyChanged != null))
                PropertyChanged (this, new System.ComponentModel.PropertyChangedEventArgs (v_info));
        }

        #endregion

        #region private methods


        /// <summary>
        /// Listens to bsOptions.ListChanged and ignores the change kind and index, so an item
        /// change, a reset or any other list notification all produce the same property name.
        /// </summary>
        private void Dossier_PropertyChanged (object p_sender, System.ComponentModel.ListChangedEventArgs p_e) {
            // The name is a fixed string, not the member that actually changed, so subscribers
            // cannot tell which option was edited.
            this.NotifyOnPropertyChanged ("Options.Dossier");
        }


        #endregion

        #region auto generated

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing) {
            // Only the components container is disposed here, and bsOptions lives in it because it
            // was constructed with that container. The child controls are disposed through
            // base.Dispose.
            if ((disposing)) {
                if ((components != null))
                    components.Dispose ();
            }
            // Runs on both the disposing and the finalizer path, after the container has been
            // released.
            base.Dispose (disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fills the whole control and hosts the three group panels, which are placed by absolute
        /// location rather than by docking.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx pnlHost;
        /// <summary>
        /// Despite its name, this panel is titled "Profil" and hosts autoMarkProfileOptions.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpgGeneral;
        /// <summary>
        /// Internal rather than private, so other code in the assembly can reach the binding source
        /// directly.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        /// <summary>
        /// Bound through SP_Val to ToolHolderDiameter.
        /// </summary>
        internal ElnoRa.TexteBoxMesure tbmToolHolderDiam;
        internal DevComponents.DotNetBar.LabelX lblToolHolderDiam;
        /// <summary>
        /// Bound through SP_Val to EdgeGap.
        /// </summary>
        internal ElnoRa.TexteBoxMesure tbmEdgeGap;
        internal DevComponents.DotNetBar.LabelX lblEdgeGap;
        /// <summary>
        /// Bound through Checked to RemoveBackWebToolings.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkRemoveBackWeb;
        /// <summary>
        /// Despite its name, this panel is titled "Retouches Pannes" and hosts tappingControl1.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpgAutoMarkProfil;
        /// <summary>
        /// Edits the AutoMarkOptions sub-object as a whole through its Options property.
        /// </summary>
        internal AutoMarkProfileOptions autoMarkProfileOptions;
        /// <summary>
        /// Despite its name, this panel is titled "Options" and hosts the checkbox and the two
        /// measure boxes, not the tapping control.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpdTapping;
        /// <summary>
        /// Edits the TappingOptions sub-object as a whole through its Options property.
        /// </summary>
        private Tapping.TappingOptionControl tappingControl1;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent () {
            // The container is created before bsOptions because bsOptions registers itself in it;
            // Dispose depends on that.
            this.components = new System.ComponentModel.Container ();
            this.pnlHost = new DevComponents.DotNetBar.PanelEx ();
            this.gpgAutoMarkProfil = new DevComponents.DotNetBar.Controls.GroupPanel ();
            this.tappingControl1 = new Tapping.TappingOptionControl ();
            // The designer later gives this source only the EwxConverterOptions type as
            // DataSource, so the member names used by the bindings below resolve before any
            // instance exists.
            this.bsOptions = new System.Windows.Forms.BindingSource (this.components);
            this.gpgGeneral = new DevComponents.DotNetBar.Controls.GroupPanel ();
            this.autoMarkProfileOptions = new AutoMarkProfileOptions ();
            this.gpdTapping = new DevComponents.DotNetBar.Controls.GroupPanel ();
            this.chkRemoveBackWeb = new DevComponents.DotNetBar.Controls.CheckBoxX ();
            this.tbmToolHolderDiam = new ElnoRa.TexteBoxMesure ();
            this.lblToolHolderDiam = new DevComponents.DotNetBar.LabelX ();
            this.tbmEdgeGap = new ElnoRa.TexteBoxMesure ();
            this.lblEdgeGap = new DevComponents.DotNetBar.LabelX ();
            // Layout is suspended on every container before children and properties are set, and
            // resumed at the end, so the controls are not re-laid out after each assignment.
            this.pnlHost.SuspendLayout ();
            this.gpgAutoMarkProfil.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit ();
            this.gpgGeneral.SuspendLayout ();
            this.gpdTapping.SuspendLayout ();
            // BeginInit on bsOptions, just above, defers its initialization until the matching
            // EndInit near the end of this method.
            this.SuspendLayout ();
            // 
            // pnlHost
            // 
            this.pnlHost.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHost.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // Two columns share the host panel. The left column at x=3 is 624 wide and ends at
            // 627; the right column starts at 633, leaving a 6-pixel gap.
            this.pnlHost.Controls.Add (this.gpgAutoMarkProfil);
            this.pnlHost.Controls.Add (this.gpgGeneral);
            this.pnlHost.Controls.Add (this.gpdTapping);
            this.pnlHost.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHost.Location = new System.Drawing.Point (0, 0);
            this.pnlHost.Name = "pnlHost";
            // Matches the control's own size of 1171 by 456, and Dock Fill keeps the two sizes
            // equal when the host resizes.
            this.pnlHost.Size = new System.Drawing.Size (1171, 456);
            // 
            // 
            // 
            this.pnlHost.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHost.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlHost.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlHost.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHost.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHost.Style.GradientAngle = 90;
            this.pnlHost.TabIndex = 4;
            // 
            // gpgAutoMarkProfil
            // 
            this.gpgAutoMarkProfil.BackColor = System.Drawing.Color.White;
            this.gpgAutoMarkProfil.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpgAutoMarkProfil.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpgAutoMarkProfil.Controls.Add (this.tappingControl1);
            this.gpgAutoMarkProfil.DisabledBackColor = System.Drawing.Color.Empty;
            // Right column: y=7 plus a height of 443 ends at 450, the same bottom edge as
            // gpgGeneral at 123 plus 327.
            this.gpgAutoMarkProfil.Location = new System.Drawing.Point (633, 7);
            this.gpgAutoMarkProfil.Name = "gpgAutoMarkProfil";
            this.gpgAutoMarkProfil.Size = new System.Drawing.Size (532, 443);
            // 
            // 
            // 
            this.gpgAutoMarkProfil.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpgAutoMarkProfil.Style.BackColorGradientAngle = 90;
            this.gpgAutoMarkProfil.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpgAutoMarkProfil.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpgAutoMarkProfil.Style.BorderBottomWidth = 1;
            this.gpgAutoMarkProfil.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpgAutoMarkProfil.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpgAutoMarkProfil.Style.BorderLeftWidth = 1;
            this.gpgAutoMarkProfil.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpgAutoMarkProfil.Style.BorderRightWidth = 1;
            this.gpgAutoMarkProfil.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpgAutoMarkProfil.Style.BorderTopWidth = 1;
            this.gpgAutoMarkProfil.Style.CornerDiameter = 4;
            this.gpgAutoMarkProfil.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpgAutoMarkProfil.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpgAutoMarkProfil.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpgAutoMarkProfil.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpgAutoMarkProfil.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpgAutoMarkProfil.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpgAutoMarkProfil.TabIndex = 4;
            // The tapping control inside this panel is bound to TappingOptions with
            // OnPropertyChanged. A new sub-object it publishes through Options is written back to
            // the parent immediately, not on validation.
            this.gpgAutoMarkProfil.Text = "Retouches Pannes";
            // 
            // tappingControl1
            // 
            this.tappingControl1.DataBindings.Add (new System.Windows.Forms.Binding ("Options", this.bsOptions, "TappingOptions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // Fill docking sizes it to the group panel's client area, so the fixed Size below is
            // only a designer starting value.
            this.tappingControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tappingControl1.Location = new System.Drawing.Point (0, 0);
            this.tappingControl1.Name = "tappingControl1";
            this.tappingControl1.Size = new System.Drawing.Size (526, 422);
            this.tappingControl1.TabIndex = 0;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ValvoNia.Cad.DDX.EwxConverterOptions);
            // 
            // gpgGeneral
            // 
            this.gpgGeneral.BackColor = System.Drawing.Color.White;
            this.gpgGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpgGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpgGeneral.Controls.Add (this.autoMarkProfileOptions);
            this.gpgGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            // Placed directly under gpdTapping, whose top of 3 plus height 117 ends at 120,
            // leaving a 3-pixel gap before 123.
            this.gpgGeneral.Location = new System.Drawing.Point (3, 123);
            this.gpgGeneral.Name = "gpgGeneral";
            this.gpgGeneral.Size = new System.Drawing.Size (624, 327);
            // 
            // 
            // 
            this.gpgGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpgGeneral.Style.BackColorGradientAngle = 90;
            this.gpgGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpgGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpgGeneral.Style.BorderBottomWidth = 1;
            this.gpgGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpgGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpgGeneral.Style.BorderLeftWidth = 1;
            this.gpgGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpgGeneral.Style.BorderRightWidth = 1;
            this.gpgGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpgGeneral.Style.BorderTopWidth = 1;
            this.gpgGeneral.Style.CornerDiameter = 4;
            this.gpgGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpgGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpgGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpgGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpgGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpgGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpgGeneral.TabIndex = 3;
            // The hosted autoMarkProfileOptions is bound to AutoMarkOptions in the same
            // immediate-update mode as the tapping control.
            this.gpgGeneral.Text = "Profil";
            // 
            // autoMarkProfileOptions
            // 
            this.autoMarkProfileOptions.DataBindings.Add (new System.Windows.Forms.Binding ("Options", this.bsOptions, "AutoMarkOptions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // Fill docking makes the nested control follow this panel's client area.
            this.autoMarkProfileOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoMarkProfileOptions.Location = new System.Drawing.Point (0, 0);
            this.autoMarkProfileOptions.Name = "autoMarkProfileOptions";
            this.autoMarkProfileOptions.Size = new System.Drawing.Size (618, 306);
            this.autoMarkProfileOptions.TabIndex = 3;
            // 
            // gpdTapping
            // 
            this.gpdTapping.BackColor = System.Drawing.Color.White;
            this.gpdTapping.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpdTapping.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // These five controls are the only ones bound to flat members of EwxConverterOptions;
            // the other two bindings target whole sub-objects.
            this.gpdTapping.Controls.Add (this.chkRemoveBackWeb);
            this.gpdTapping.Controls.Add (this.tbmToolHolderDiam);
            this.gpdTapping.Controls.Add (this.lblToolHolderDiam);
            this.gpdTapping.Controls.Add (this.tbmEdgeGap);
            this.gpdTapping.Controls.Add (this.lblEdgeGap);
            this.gpdTapping.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpdTapping.Location = new System.Drawing.Point (3, 3);
            this.gpdTapping.Name = "gpdTapping";
            // 117 pixels high, enough for two label-and-box rows at y=18/21 and y=47/50.
            this.gpdTapping.Size = new System.Drawing.Size (624, 117);
            // 
            // 
            // 
            this.gpdTapping.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpdTapping.Style.BackColorGradientAngle = 90;
            this.gpdTapping.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpdTapping.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpdTapping.Style.BorderBottomWidth = 1;
            this.gpdTapping.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpdTapping.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpdTapping.Style.BorderLeftWidth = 1;
            this.gpdTapping.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpdTapping.Style.BorderRightWidth = 1;
            this.gpdTapping.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpdTapping.Style.BorderTopWidth = 1;
            this.gpdTapping.Style.CornerDiameter = 4;
            this.gpdTapping.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpdTapping.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpdTapping.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpdTapping.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpdTapping.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpdTapping.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // Lowest tab index among the three panels (0, 3, 4), so keyboard focus enters this
            // panel first.
            this.gpdTapping.TabIndex = 0;
            this.gpdTapping.Text = "Options";
            // 
            // chkRemoveBackWeb
            // 
            // 
            // 
            // 
            this.chkRemoveBackWeb.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // OnPropertyChanged writes the flag into the options object as soon as the box is
            // toggled, and that write can then show up on bsOptions.ListChanged.
            this.chkRemoveBackWeb.DataBindings.Add (new System.Windows.Forms.Binding ("Checked", this.bsOptions, "RemoveBackWebToolings", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRemoveBackWeb.Location = new System.Drawing.Point (257, 21);
            this.chkRemoveBackWeb.Name = "chkRemoveBackWeb";
            this.chkRemoveBackWeb.Size = new System.Drawing.Size (219, 23);
            this.chkRemoveBackWeb.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkRemoveBackWeb.TabIndex = 19;
            this.chkRemoveBackWeb.Text = "Supprimer Semelle aux extrémités";
            // 
            // tbmToolHolderDiam
            // 
            this.tbmToolHolderDiam.BackColor = System.Drawing.Color.Transparent;
            // Formatting is enabled, so the binding converts between the type of SP_Val and the
            // type of ToolHolderDiameter in both directions.
            this.tbmToolHolderDiam.DataBindings.Add (new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "ToolHolderDiameter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmToolHolderDiam.Location = new System.Drawing.Point (144, 50);
            this.tbmToolHolderDiam.Margin = new System.Windows.Forms.Padding (0);
            this.tbmToolHolderDiam.MaximumSize = new System.Drawing.Size (1000, 20);
            this.tbmToolHolderDiam.MinimumSize = new System.Drawing.Size (60, 20);
            // Both measure boxes carry the same MinimumValue of 0.
            this.tbmToolHolderDiam.MinimumValue = 0;
            this.tbmToolHolderDiam.Name = "tbmToolHolderDiam";
            this.tbmToolHolderDiam.Size = new System.Drawing.Size (98, 20);
            this.tbmToolHolderDiam.TabIndex = 17;
            this.tbmToolHolderDiam.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmToolHolderDiam.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblToolHolderDiam
            // 
            this.lblToolHolderDiam.Location = new System.Drawing.Point (3, 47);
            // 
            // 
            // 
            this.lblToolHolderDiam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblToolHolderDiam.Name = "lblToolHolderDiam";
            this.lblToolHolderDiam.Size = new System.Drawing.Size (98, 23);
            this.lblToolHolderDiam.TabIndex = 18;
            this.lblToolHolderDiam.Text = "Diamètre Porte-Outil";
            // 
            // tbmEdgeGap
            // 
            this.tbmEdgeGap.BackColor = System.Drawing.Color.Transparent;
            // Bound the same way as the tool holder diameter, on the row above at y=21.
            this.tbmEdgeGap.DataBindings.Add (new System.Windows.Forms.Binding ("SP_Val", this.bsOptions, "EdgeGap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmEdgeGap.Location = new System.Drawing.Point (144, 21);
            this.tbmEdgeGap.Margin = new System.Windows.Forms.Padding (0);
            this.tbmEdgeGap.MaximumSize = new System.Drawing.Size (1000, 20);
            this.tbmEdgeGap.MinimumSize = new System.Drawing.Size (60, 20);
            this.tbmEdgeGap.MinimumValue = 0;
            this.tbmEdgeGap.Name = "tbmEdgeGap";
            this.tbmEdgeGap.Size = new System.Drawing.Size (98, 20);
            // Tab order inside the panel runs edge gap (15), its label (16), tool holder diameter
            // (17), its label (18), then the checkbox (19).
            this.tbmEdgeGap.TabIndex = 15;
            this.tbmEdgeGap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmEdgeGap.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblEdgeGap
            // 
            // 
            // 
            // 
            this.lblEdgeGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEdgeGap.Location = new System.Drawing.Point (3, 18);
            this.lblEdgeGap.Name = "lblEdgeGap";
            this.lblEdgeGap.Size = new System.Drawing.Size (98, 23);
            this.lblEdgeGap.TabIndex = 16;
            this.lblEdgeGap.Text = "Distance au bord";
            // 
            // DDXExportOptionControl
            // 
            this.Controls.Add (this.pnlHost);
            // The control's size equals pnlHost's, so the designer view shows the full two-column
            // layout.
            this.Name = "DDXExportOptionControl";
            this.Size = new System.Drawing.Size (1171, 456);
            // Layout is resumed without an immediate re-layout; the pending layout runs when the
            // control is next shown or resized.
            this.pnlHost.ResumeLayout (false);
            this.gpgAutoMarkProfil.ResumeLayout (false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit ();
            // EndInit on bsOptions, just above, closes its BeginInit before the remaining panels
            // resume layout.
            this.gpgGeneral.ResumeLayout (false);
            this.gpdTapping.ResumeLayout (false);
            this.ResumeLayout (false);

        }

        #endregion

        #endregion
    }
}
