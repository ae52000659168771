/*
 * Builds an options page of check boxes, measurement boxes and a colour picker in two group
 * panels, all bound through one BindingSource whose data source is the ImportOptions type, so the
 * editors have no object to write to until an instance is assigned. Three change handlers check
 * the NURBS, precision and colour editors and set or clear their message on the shared error
 * provider. Most bindings update on property change, so edits reach the bound object while typing.
 */
#region Using Directives

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives

namespace Jalvavel.Interfaces.Plm.Autocad2D.Import.FormOptions
{
	/// <summary>
	/// Options page for the AutoCAD import; every editor is bound to an ImportOptions instance
	/// through bsOptions, and invalid entries get an error icon beside the field.
	/// </summary>
	public class AutocadOptionControl : SpUserControl
	{
		#region Fields

		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Shared by all three handlers; a null message clears a field's icon.
		/// </summary>
		public ElnoRa.ErrorProvider errorProvider;
		public PanelEx pnlOptions;
		public GroupPanel grpGraphicOpt;
		public LabelX lblSelectionScale;
		public TexteBoxMesure tbSelectionScale;
		public LabelX lblSelectionColor;
		public SpColorPicker cpSelectionColor;
		public GroupPanel grpOptions;
		public CheckBoxX cbAutoAnalysis;
		public TexteBoxMesure tbmDefaultScale;
		public LabelX lblDefaultScale;
		public CheckBoxX cbAutoWeb;
		public CheckBoxX cbManageOpened;
		public TexteBoxMesure tbNurbs;
		public TexteBoxMesure tbPrecision;
		public LabelX lblPrecision;
		public LabelX lblNurbsLength;
		public CheckBoxX cbShowFormImport;
		/// <summary>
		/// AllowNew is false, so the source does not create new ImportOptions items itself.
		/// </summary>
		public BindingSource bsOptions;
		public TexteBoxMesure texteBoxMesure1;
		public LabelX labelX1;

		#endregion Fields

		#region Constructors

		public AutocadOptionControl()
		{
			// Creates the fields and attaches the handlers, so it must run before any handler
			// fires.
			InitializeComponent();
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Flags the NURBS field while its value is not above 0, so 0 is flagged but 0.5 passes;
		/// clearing the message once valid removes the icon.
		/// </summary>
		private void UIPaint_TexteBoxMesureNurbsLength_ValueChanged(object sender, EventArgs e)
		{
			if (tbNurbs.SP_Val <= 0)
			{
				errorProvider.SetError(tbNurbs, "Longueur des splines approximées doit être > 0!");
				return;
			}
			errorProvider.SetError(tbNurbs, null);
		}

		/// <summary>
		/// Only negative values are flagged; zero is accepted for the ACIS precision.
		/// </summary>
		private void UIPaint_TexteBoxMesurePrecision_ValueChanged(object sender, EventArgs e)
		{
			if (tbPrecision.SP_Val < 0)
			{
				errorProvider.SetError(tbPrecision, "Précision points ACIS doit être >= 0!");
				return;
			}
			errorProvider.SetError(tbPrecision, null);
		}

		/// <summary>
		/// Fires on any picker property change, so the colour is rechecked on each one.
		/// </summary>
		private void UIPaint_cpSelectionColor_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Zero means no colour is chosen, which is also the picker's initial value and what it
			// holds after being cleared.
			if (cpSelectionColor.Value == 0)
			{
				errorProvider.SetError(cpSelectionColor, "Veuillez sélectionnez une couleur pour les éléments sélectionnés!");
				return;
			}
			errorProvider.SetError(cpSelectionColor, null);
		}

		/// <summary>
		/// Returns true without reading the error provider's messages.
		/// </summary>
		public bool Verify()
		{
			return true;
		}

		/// <summary>
		/// Frees the designer components before the base control disposes itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Begin and end calls bracket the setup so bindings and layout apply once, after every
		/// property is set.
		/// </summary>
		private void InitializeComponent()
		{
			bsOptions = new BindingSource();
			errorProvider = new ElnoRa.ErrorProvider();
			pnlOptions = new DevComponents.DotNetBar.PanelEx();
			grpOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
			texteBoxMesure1 = new ElnoRa.TexteBoxMesure();
			labelX1 = new DevComponents.DotNetBar.LabelX();
			cbAutoAnalysis = new DevComponents.DotNetBar.Controls.CheckBoxX();
			tbmDefaultScale = new ElnoRa.TexteBoxMesure();
			lblDefaultScale = new DevComponents.DotNetBar.LabelX();
			cbAutoWeb = new DevComponents.DotNetBar.Controls.CheckBoxX();
			cbManageOpened = new DevComponents.DotNetBar.Controls.CheckBoxX();
			tbNurbs = new ElnoRa.TexteBoxMesure();
			tbPrecision = new ElnoRa.TexteBoxMesure();
			lblPrecision = new DevComponents.DotNetBar.LabelX();
			lblNurbsLength = new DevComponents.DotNetBar.LabelX();
			cbShowFormImport = new DevComponents.DotNetBar.Controls.CheckBoxX();
			grpGraphicOpt = new DevComponents.DotNetBar.Controls.GroupPanel();
			lblSelectionScale = new DevComponents.DotNetBar.LabelX();
			tbSelectionScale = new ElnoRa.TexteBoxMesure();
			lblSelectionColor = new DevComponents.DotNetBar.LabelX();
			cpSelectionColor = new ElnoRa.SpColorPicker();
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.pnlOptions.SuspendLayout();
			this.grpOptions.SuspendLayout();
			this.grpGraphicOpt.SuspendLayout();
			this.SuspendLayout();
			// bsOptions
			this.bsOptions.AllowNew = false;
			this.bsOptions.DataSource = typeof(ImportOptions);
			// errorProvider
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// tbmDefaultScale
			this.tbmDefaultScale.BackColor = System.Drawing.Color.Transparent;
			this.tbmDefaultScale.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "DefaultScale_Double", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbmDefaultScale.Location = new System.Drawing.Point(444, 135);
			this.tbmDefaultScale.Margin = new System.Windows.Forms.Padding(0);
			this.tbmDefaultScale.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbmDefaultScale.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmDefaultScale.MinimumValue = 0D;
			this.tbmDefaultScale.Name = "tbmDefaultScale";
			this.tbmDefaultScale.ObjectValue = 1D;
			this.tbmDefaultScale.Size = new System.Drawing.Size(146, 20);
			this.tbmDefaultScale.SP_Type = ValvoNia.Base.Enums.MeasurementType.Unitaire;
			this.tbmDefaultScale.SP_Type_Int = 8;
			this.tbmDefaultScale.SP_Val = 1D;
			this.tbmDefaultScale.TabIndex = 7;
			this.tbmDefaultScale.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmDefaultScale.TextBoxForeColor = System.Drawing.Color.Black;
			// lblDefaultScale
			this.lblDefaultScale.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDefaultScale.Location = new System.Drawing.Point(290, 132);
			this.lblDefaultScale.Name = "lblDefaultScale";
			this.lblDefaultScale.Size = new System.Drawing.Size(95, 23);
			this.lblDefaultScale.TabIndex = 11;
			this.lblDefaultScale.Text = "Echelle pan et zoom ";
			// cbAutoWeb
			this.cbAutoWeb.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbAutoWeb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "AutomaticLoadWebBrowser", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbAutoWeb.Location = new System.Drawing.Point(3, 132);
			this.cbAutoWeb.Name = "cbAutoWeb";
			this.cbAutoWeb.Size = new System.Drawing.Size(244, 23);
			this.cbAutoWeb.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbAutoWeb.TabIndex = 3;
			this.cbAutoWeb.Text = "Afficher une page d'information lors de l'import AutoCAD";
			// cbManageOpened
			this.cbManageOpened.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbManageOpened.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "DestroyOldAutocadViews", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbManageOpened.Location = new System.Drawing.Point(3, 74);
			this.cbManageOpened.Name = "cbManageOpened";
			this.cbManageOpened.Size = new System.Drawing.Size(244, 23);
			this.cbManageOpened.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbManageOpened.TabIndex = 1;
			this.cbManageOpened.Text = "Supprimer les anciennes vues";
			// tbNurbs
			this.tbNurbs.BackColor = System.Drawing.Color.Transparent;
			this.tbNurbs.DataBindings.Add(new System.Windows.Forms.Binding("ObjectValue", this.bsOptions, "NurbsLength_Double", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbNurbs.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "NurbsPrecision_Double", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbNurbs.Location = new System.Drawing.Point(444, 106);
			this.tbNurbs.Margin = new System.Windows.Forms.Padding(0);
			this.tbNurbs.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbNurbs.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbNurbs.MinimumValue = 0D;
			this.tbNurbs.Name = "tbNurbs";
			this.tbNurbs.Size = new System.Drawing.Size(146, 20);
			this.tbNurbs.SP_Nb_Decimale = 1;
			this.tbNurbs.TabIndex = 6;
			this.tbNurbs.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbNurbs.TextBoxForeColor = System.Drawing.Color.Black;
			this.tbNurbs.ValueChanged += new System.EventHandler(this.UIPaint_TexteBoxMesureNurbsLength_ValueChanged);
			// tbPrecision
			this.tbPrecision.BackColor = System.Drawing.Color.Transparent;
			this.tbPrecision.DataBindings.Add(new System.Windows.Forms.Binding("ObjectValue", this.bsOptions, "NurbsLength_Double", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbPrecision.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "ApproximationPrecision_Double", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbPrecision.Location = new System.Drawing.Point(444, 48);
			this.tbPrecision.Margin = new System.Windows.Forms.Padding(0);
			this.tbPrecision.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbPrecision.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbPrecision.MinimumValue = 0D;
			this.tbPrecision.Name = "tbPrecision";
			this.tbPrecision.Size = new System.Drawing.Size(146, 20);
			this.tbPrecision.SP_Nb_Decimale = 4;
			this.tbPrecision.TabIndex = 4;
			this.tbPrecision.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbPrecision.TextBoxForeColor = System.Drawing.Color.Black;
			this.tbPrecision.ValueChanged += new System.EventHandler(this.UIPaint_TexteBoxMesurePrecision_ValueChanged);
			// lblPrecision
			this.lblPrecision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblPrecision.Location = new System.Drawing.Point(290, 45);
			this.lblPrecision.Name = "lblPrecision";
			this.lblPrecision.Size = new System.Drawing.Size(95, 23);
			this.lblPrecision.TabIndex = 6;
			this.lblPrecision.Text = "Précision points ACIS ";
			// lblNurbsLength
			this.lblNurbsLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNurbsLength.Location = new System.Drawing.Point(290, 103);
			this.lblNurbsLength.Name = "lblNurbsLength";
			this.lblNurbsLength.Size = new System.Drawing.Size(95, 23);
			this.lblNurbsLength.TabIndex = 4;
			this.lblNurbsLength.Text = "Précision NURBS ";
			// cbShowFormImport
			this.cbShowFormImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbShowFormImport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ShowFormImport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbShowFormImport.Location = new System.Drawing.Point(3, 45);
			this.cbShowFormImport.Name = "cbShowFormImport";
			this.cbShowFormImport.Size = new System.Drawing.Size(244, 23);
			this.cbShowFormImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbShowFormImport.TabIndex = 0;
			this.cbShowFormImport.Text = "Afficher les options d'import lors d'imports";
			// grpOptions
			this.grpOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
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
			this.grpOptions.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpOptions.Controls.Add(this.texteBoxMesure1);
			this.grpOptions.Controls.Add(this.labelX1);
			this.grpOptions.Controls.Add(this.cbAutoAnalysis);
			this.grpOptions.Controls.Add(this.tbmDefaultScale);
			this.grpOptions.Controls.Add(this.lblDefaultScale);
			this.grpOptions.Controls.Add(this.cbAutoWeb);
			this.grpOptions.Controls.Add(this.cbManageOpened);
			this.grpOptions.Controls.Add(this.tbNurbs);
			this.grpOptions.Controls.Add(this.tbPrecision);
			this.grpOptions.Controls.Add(this.lblPrecision);
			this.grpOptions.Controls.Add(this.lblNurbsLength);
			this.grpOptions.Controls.Add(this.cbShowFormImport);
			this.grpOptions.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpOptions.Location = new System.Drawing.Point(3, 3);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size(596, 223);
			this.grpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpOptions.TabIndex = 3;
			this.grpOptions.Text = "Préférences";
			this.grpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// texteBoxMesure1
			this.texteBoxMesure1.BackColor = System.Drawing.Color.Transparent;
			this.texteBoxMesure1.DataBindings.Add(new System.Windows.Forms.Binding("ObjectValue", this.bsOptions, "NurbsLength_Double", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.texteBoxMesure1.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "LinearDescritisation_Double", true));
			this.texteBoxMesure1.Location = new System.Drawing.Point(444, 77);
			this.texteBoxMesure1.Margin = new System.Windows.Forms.Padding(0);
			this.texteBoxMesure1.MaximumSize = new System.Drawing.Size(1000, 20);
			this.texteBoxMesure1.MinimumSize = new System.Drawing.Size(60, 20);
			this.texteBoxMesure1.MinimumValue = 0D;
			this.texteBoxMesure1.Name = "texteBoxMesure1";
			this.texteBoxMesure1.Size = new System.Drawing.Size(146, 20);
			this.texteBoxMesure1.SP_Nb_Decimale = 4;
			this.texteBoxMesure1.TabIndex = 5;
			this.texteBoxMesure1.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.texteBoxMesure1.TextBoxForeColor = System.Drawing.Color.Black;
			// labelX1
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(290, 74);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(151, 23);
			this.labelX1.TabIndex = 14;
			this.labelX1.Text = "Précision descrétisation liée ";
			// cbAutoAnalysis
			this.cbAutoAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbAutoAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "AutomaticAnalyseAutocad", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbAutoAnalysis.Location = new System.Drawing.Point(3, 103);
			this.cbAutoAnalysis.Name = "cbAutoAnalysis";
			this.cbAutoAnalysis.Size = new System.Drawing.Size(244, 23);
			this.cbAutoAnalysis.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbAutoAnalysis.TabIndex = 2;
			this.cbAutoAnalysis.Text = "Afficher les résultats de l'analyse lorsque disponibles";
			// grpGraphicOpt
			this.grpGraphicOpt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.grpGraphicOpt.Controls.Add(this.lblSelectionScale);
			this.grpGraphicOpt.Controls.Add(this.tbSelectionScale);
			this.grpGraphicOpt.Controls.Add(this.lblSelectionColor);
			this.grpGraphicOpt.Controls.Add(this.cpSelectionColor);
			this.grpGraphicOpt.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpGraphicOpt.Style.BackColorGradientAngle = 90;
			this.grpGraphicOpt.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpGraphicOpt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpGraphicOpt.Style.BorderBottomWidth = 1;
			this.grpGraphicOpt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpGraphicOpt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpGraphicOpt.Style.BorderLeftWidth = 1;
			this.grpGraphicOpt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpGraphicOpt.Style.BorderRightWidth = 1;
			this.grpGraphicOpt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpGraphicOpt.Style.BorderTopWidth = 1;
			this.grpGraphicOpt.Style.CornerDiameter = 4;
			this.grpGraphicOpt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpGraphicOpt.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpGraphicOpt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpGraphicOpt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpGraphicOpt.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpGraphicOpt.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpGraphicOpt.Location = new System.Drawing.Point(4, 232);
			this.grpGraphicOpt.Name = "grpGraphicOpt";
			this.grpGraphicOpt.Size = new System.Drawing.Size(595, 100);
			this.grpGraphicOpt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpGraphicOpt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpGraphicOpt.TabIndex = 4;
			this.grpGraphicOpt.Text = "Options graphiques";
			this.grpGraphicOpt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			// lblSelectionScale
			this.lblSelectionScale.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSelectionScale.Location = new System.Drawing.Point(3, 41);
			this.lblSelectionScale.Name = "lblSelectionScale";
			this.lblSelectionScale.Size = new System.Drawing.Size(118, 23);
			this.lblSelectionScale.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lblSelectionScale.TabIndex = 3;
			this.lblSelectionScale.Text = "Epaisseur sélection ";
			// tbSelectionScale
			this.tbSelectionScale.BackColor = System.Drawing.Color.Transparent;
			this.tbSelectionScale.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "SelectionScale_Double", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbSelectionScale.Location = new System.Drawing.Point(127, 41);
			this.tbSelectionScale.Margin = new System.Windows.Forms.Padding(0);
			this.tbSelectionScale.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbSelectionScale.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbSelectionScale.MinimumValue = 1D;
			this.tbSelectionScale.Name = "tbSelectionScale";
			this.tbSelectionScale.ObjectValue = 5D;
			this.tbSelectionScale.Size = new System.Drawing.Size(120, 20);
			this.tbSelectionScale.SP_Nb_Decimale = 0;
			this.tbSelectionScale.SP_Type = ValvoNia.Base.Enums.MeasurementType.Unitaire;
			this.tbSelectionScale.SP_Type_Int = 8;
			this.tbSelectionScale.SP_Val = 5D;
			this.tbSelectionScale.TabIndex = 9;
			this.tbSelectionScale.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbSelectionScale.TextBoxForeColor = System.Drawing.Color.Black;
			// lblSelectionColor
			this.lblSelectionColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSelectionColor.Location = new System.Drawing.Point(3, 12);
			this.lblSelectionColor.Name = "lblSelectionColor";
			this.lblSelectionColor.Size = new System.Drawing.Size(118, 23);
			this.lblSelectionColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lblSelectionColor.TabIndex = 1;
			this.lblSelectionColor.Text = "Couleur sélection ";
			// cpSelectionColor
			this.cpSelectionColor.BackgroundStyle.Class = "TextBoxBorder";
			this.cpSelectionColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cpSelectionColor.ButtonClear.Visible = true;
			this.cpSelectionColor.ButtonDropDown.Visible = true;
			this.cpSelectionColor.CanClear = true;
			this.cpSelectionColor.DataBindings.Add(new System.Windows.Forms.Binding("SP_Color", this.bsOptions, "SelectionColor_Int", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cpSelectionColor.Location = new System.Drawing.Point(127, 15);
			this.cpSelectionColor.Name = "cpSelectionColor";
			this.cpSelectionColor.ReadOnly = true;
			this.cpSelectionColor.Size = new System.Drawing.Size(71, 20);
			this.cpSelectionColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cpSelectionColor.TabIndex = 8;
			this.cpSelectionColor.Text = "";
			this.cpSelectionColor.Value = 0;
			this.cpSelectionColor.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.UIPaint_cpSelectionColor_PropertyChanged);
			// pnlOptions
			this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlOptions.Controls.Add(this.grpGraphicOpt);
			this.pnlOptions.Controls.Add(this.grpOptions);
			this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOptions.Location = new System.Drawing.Point(0, 0);
			this.pnlOptions.Name = "pnlOptions";
			this.pnlOptions.Size = new System.Drawing.Size(604, 336);
			this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlOptions.Style.GradientAngle = 90;
			this.pnlOptions.TabIndex = 7;
			// AutocadOptionControl
			this.Controls.Add(this.pnlOptions);
			this.Name = "AutocadOptionControl";
			this.Size = new System.Drawing.Size(604, 336);
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.pnlOptions.ResumeLayout(false);
			this.grpOptions.ResumeLayout(false);
			this.grpGraphicOpt.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion Methods
	}
}
