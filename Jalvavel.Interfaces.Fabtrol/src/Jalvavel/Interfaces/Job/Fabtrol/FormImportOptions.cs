/*
 * Dialog for editing the options of a Fabtrol import, with no event handlers of its own: every
 * input is data-bound through bsOptions to an ImportOptions object, so edits flow straight into
 * that object. The General tab maps each imported field to a column index, the Imbrication tab
 * holds one editing flag, and the third tab lists project names in a grid. The PhaseAndJob flag
 * both drives a checkbox and toggles the visibility of the job and lot name inputs.
 */
namespace Jalvavel.Interfaces.Job.Fabtrol;

public class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
{
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Shared binding source for all controls; its DataSource is the ImportOptions type, so the
	/// caller must supply an actual instance before values appear.
	/// </summary>
	internal System.Windows.Forms.BindingSource bsOptions;

	/// <summary>
	/// Header row index, bound to FromRow; its minimum is 0, while every column-index input below
	/// allows -1.
	/// </summary>
	internal ElnoRa.SpIntegerInput iiLigne;

	private DevComponents.DotNetBar.LabelX lblFirstRowIndex;

	/// <summary>
	/// Bound to ImportUnite but created hidden, like the CSV separator label and box.
	/// </summary>
	internal ElnoRa.UnitPicker upImportUnit;

	internal ElnoRa.SpComboBox cbFormat;

	private DevComponents.DotNetBar.LabelX lblFormat;

	/// <summary>
	/// Limited to one character, created disabled and hidden.
	/// </summary>
	internal ElnoRa.SPTextBox tbCSVSeparator;

	private DevComponents.DotNetBar.LabelX lblCSVSeparator;

	internal DevComponents.DotNetBar.Controls.GroupPanel grpColumnIndex;

	internal ElnoRa.SpIntegerInput iiNestbar;

	internal ElnoRa.SpIntegerInput iiBarUnique;

	internal ElnoRa.SpIntegerInput iiProjName;

	internal ElnoRa.SpIntegerInput iiAssemblage;

	internal ElnoRa.SpIntegerInput iiBarlen;

	internal ElnoRa.SpIntegerInput iiAffaire;

	internal ElnoRa.SpIntegerInput iiSL;

	internal ElnoRa.SpIntegerInput iiNotes;

	internal ElnoRa.SpIntegerInput iiMetric;

	internal ElnoRa.SpIntegerInput iiProfileType;

	internal ElnoRa.SpIntegerInput iiLinear;

	internal ElnoRa.SpIntegerInput iiQuan;

	internal ElnoRa.SpIntegerInput iiSP;

	internal ElnoRa.SpIntegerInput iiNestName;

	internal ElnoRa.SpIntegerInput iiNestId;

	internal ElnoRa.SpIntegerInput iiRemnt;

	internal ElnoRa.SpIntegerInput iiSC;

	internal ElnoRa.SpIntegerInput iiGradeName;

	internal ElnoRa.SpIntegerInput iiHeatcert;

	internal ElnoRa.SpIntegerInput iiDim;

	internal ElnoRa.SpIntegerInput iiPonumber;

	internal ElnoRa.SpIntegerInput iiPhase;

	internal ElnoRa.SpIntegerInput iiPart;

	internal ElnoRa.SpIntegerInput iiArea;

	internal DevComponents.DotNetBar.PanelEx pnlImbrication;

	internal DevComponents.DotNetBar.TabStrip tsPrincipal;

	internal DevComponents.DotNetBar.TabItem tiImbrication;

	internal DevComponents.DotNetBar.TabItem tiGeneral;

	internal DevComponents.DotNetBar.PanelEx pnlGeneral;

	internal DevComponents.DotNetBar.PanelEx pnlTabControl;

	internal ElnoRa.SpIntegerInput iiDrawing;

	internal System.Windows.Forms.ToolTip toolTipMgr;

	internal ElnoRa.SpIntegerInput iiPphName;

	/// <summary>
	/// Bound to the Edit flag on the Imbrication tab.
	/// </summary>
	internal DevComponents.DotNetBar.Controls.CheckBoxX chkEditImbrication;

	internal DevComponents.DotNetBar.LabelX lblnestBar;

	internal DevComponents.DotNetBar.LabelX lblBarUnique;

	internal DevComponents.DotNetBar.LabelX lblProjName;

	internal DevComponents.DotNetBar.LabelX lblAssemblage;

	internal DevComponents.DotNetBar.LabelX lblBarlen;

	internal DevComponents.DotNetBar.LabelX lblAffaire;

	internal DevComponents.DotNetBar.LabelX lblSL;

	internal DevComponents.DotNetBar.LabelX lblNotes;

	internal DevComponents.DotNetBar.LabelX lblMetric;

	internal DevComponents.DotNetBar.LabelX lblProfileType;

	internal DevComponents.DotNetBar.LabelX lblLinear;

	internal DevComponents.DotNetBar.LabelX lblQuan;

	internal DevComponents.DotNetBar.LabelX lblSP;

	internal DevComponents.DotNetBar.LabelX lblNestName;

	internal DevComponents.DotNetBar.LabelX lblNestId;

	internal DevComponents.DotNetBar.LabelX lblRemnt;

	internal DevComponents.DotNetBar.LabelX lblSC;

	internal DevComponents.DotNetBar.LabelX lblGradeName;

	internal DevComponents.DotNetBar.LabelX lblHeatCert;

	internal DevComponents.DotNetBar.LabelX lblDim;

	internal DevComponents.DotNetBar.LabelX lblArea;

	internal DevComponents.DotNetBar.LabelX lblPart;

	internal DevComponents.DotNetBar.LabelX lblPhase;

	internal DevComponents.DotNetBar.LabelX lblPonumber;

	internal DevComponents.DotNetBar.LabelX lblDrawing;

	internal DevComponents.DotNetBar.LabelX lblPphName;

	internal DevComponents.DotNetBar.LabelX lblBarQuan;

	internal ElnoRa.SpIntegerInput iiBarQuan;

	internal DevComponents.DotNetBar.TabItem tiProjectName;

	internal DevComponents.DotNetBar.PanelEx pnlProjectName;

	/// <summary>
	/// Its DataSource is bound to the _ProjectNameL property, so the grid follows whatever list the
	/// current options object exposes.
	/// </summary>
	internal ElnoRa.SP_DataGridView dgvProjectName;

	private DevComponents.DotNetBar.LabelX lblIsPlate;

	internal DevComponents.DotNetBar.Controls.CheckBoxX cbIsPlate;

	internal DevComponents.DotNetBar.LabelX lblUniqueKey;

	/// <summary>
	/// Unlike the other inputs, this binding uses the default update mode, so UniqueKey is written
	/// back on validation rather than on each change.
	/// </summary>
	internal ElnoRa.SpIntegerInput iiUniqueKey;

	private DevComponents.DotNetBar.LabelX lblPhaseAndJob;

	/// <summary>
	/// Bound to PhaseAndJob; the same property sets the Visible state of the job and lot name
	/// labels and inputs.
	/// </summary>
	internal DevComponents.DotNetBar.Controls.CheckBoxX chkPhaseAndJob;

	internal DevComponents.DotNetBar.LabelX lblLotName;

	internal ElnoRa.SpIntegerInput iiLotName;

	protected internal DevComponents.DotNetBar.Controls.GroupPanel gpPhasesAndJobs;

	public FormImportOptions()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Releases the binding source, tab items and tooltip held in components, then lets the base
	/// form dispose its child controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Suspends layout and calls BeginInit on the inputs and binding source before setting
	/// properties. This defers layout and value handling until every control, including stateBar
	/// and pnlPrincipal from the base form, is configured. EndInit and ResumeLayout then run in the
	/// reverse order.
	/// </summary>
	private void InitializeComponent()
	{
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Interfaces.Job.Fabtrol.FormImportOptions));
		components = new System.ComponentModel.Container();
		iiLigne = new ElnoRa.SpIntegerInput();
		bsOptions = new System.Windows.Forms.BindingSource(components);
		lblFirstRowIndex = new DevComponents.DotNetBar.LabelX();
		upImportUnit = new ElnoRa.UnitPicker();
		cbFormat = new ElnoRa.SpComboBox();
		lblFormat = new DevComponents.DotNetBar.LabelX();
		tbCSVSeparator = new ElnoRa.SPTextBox();
		lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
		grpColumnIndex = new DevComponents.DotNetBar.Controls.GroupPanel();
		gpPhasesAndJobs = new DevComponents.DotNetBar.Controls.GroupPanel();
		lblLotName = new DevComponents.DotNetBar.LabelX();
		iiLotName = new ElnoRa.SpIntegerInput();
		lblPphName = new DevComponents.DotNetBar.LabelX();
		iiPphName = new ElnoRa.SpIntegerInput();
		lblBarQuan = new DevComponents.DotNetBar.LabelX();
		iiBarQuan = new ElnoRa.SpIntegerInput();
		lblUniqueKey = new DevComponents.DotNetBar.LabelX();
		lblDrawing = new DevComponents.DotNetBar.LabelX();
		iiUniqueKey = new ElnoRa.SpIntegerInput();
		iiDrawing = new ElnoRa.SpIntegerInput();
		iiNestbar = new ElnoRa.SpIntegerInput();
		lblnestBar = new DevComponents.DotNetBar.LabelX();
		iiBarUnique = new ElnoRa.SpIntegerInput();
		lblBarUnique = new DevComponents.DotNetBar.LabelX();
		iiProjName = new ElnoRa.SpIntegerInput();
		lblProjName = new DevComponents.DotNetBar.LabelX();
		iiAssemblage = new ElnoRa.SpIntegerInput();
		lblAssemblage = new DevComponents.DotNetBar.LabelX();
		lblBarlen = new DevComponents.DotNetBar.LabelX();
		iiBarlen = new ElnoRa.SpIntegerInput();
		iiAffaire = new ElnoRa.SpIntegerInput();
		lblAffaire = new DevComponents.DotNetBar.LabelX();
		iiSL = new ElnoRa.SpIntegerInput();
		lblSL = new DevComponents.DotNetBar.LabelX();
		lblNotes = new DevComponents.DotNetBar.LabelX();
		iiNotes = new ElnoRa.SpIntegerInput();
		lblMetric = new DevComponents.DotNetBar.LabelX();
		iiMetric = new ElnoRa.SpIntegerInput();
		iiProfileType = new ElnoRa.SpIntegerInput();
		lblProfileType = new DevComponents.DotNetBar.LabelX();
		lblLinear = new DevComponents.DotNetBar.LabelX();
		iiLinear = new ElnoRa.SpIntegerInput();
		lblQuan = new DevComponents.DotNetBar.LabelX();
		iiQuan = new ElnoRa.SpIntegerInput();
		iiSP = new ElnoRa.SpIntegerInput();
		lblSP = new DevComponents.DotNetBar.LabelX();
		iiNestName = new ElnoRa.SpIntegerInput();
		iiNestId = new ElnoRa.SpIntegerInput();
		iiRemnt = new ElnoRa.SpIntegerInput();
		iiSC = new ElnoRa.SpIntegerInput();
		iiGradeName = new ElnoRa.SpIntegerInput();
		lblNestName = new DevComponents.DotNetBar.LabelX();
		lblNestId = new DevComponents.DotNetBar.LabelX();
		lblRemnt = new DevComponents.DotNetBar.LabelX();
		lblSC = new DevComponents.DotNetBar.LabelX();
		lblGradeName = new DevComponents.DotNetBar.LabelX();
		lblHeatCert = new DevComponents.DotNetBar.LabelX();
		iiHeatcert = new ElnoRa.SpIntegerInput();
		lblDim = new DevComponents.DotNetBar.LabelX();
		lblArea = new DevComponents.DotNetBar.LabelX();
		iiDim = new ElnoRa.SpIntegerInput();
		lblPart = new DevComponents.DotNetBar.LabelX();
		iiPonumber = new ElnoRa.SpIntegerInput();
		lblPhase = new DevComponents.DotNetBar.LabelX();
		iiPhase = new ElnoRa.SpIntegerInput();
		lblPonumber = new DevComponents.DotNetBar.LabelX();
		iiPart = new ElnoRa.SpIntegerInput();
		iiArea = new ElnoRa.SpIntegerInput();
		pnlTabControl = new DevComponents.DotNetBar.PanelEx();
		pnlProjectName = new DevComponents.DotNetBar.PanelEx();
		dgvProjectName = new ElnoRa.SP_DataGridView();
		pnlImbrication = new DevComponents.DotNetBar.PanelEx();
		chkEditImbrication = new DevComponents.DotNetBar.Controls.CheckBoxX();
		pnlGeneral = new DevComponents.DotNetBar.PanelEx();
		tsPrincipal = new DevComponents.DotNetBar.TabStrip();
		tiGeneral = new DevComponents.DotNetBar.TabItem(components);
		tiImbrication = new DevComponents.DotNetBar.TabItem(components);
		tiProjectName = new DevComponents.DotNetBar.TabItem(components);
		toolTipMgr = new System.Windows.Forms.ToolTip(components);
		cbIsPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
		lblIsPlate = new DevComponents.DotNetBar.LabelX();
		lblPhaseAndJob = new DevComponents.DotNetBar.LabelX();
		chkPhaseAndJob = new DevComponents.DotNetBar.Controls.CheckBoxX();
		((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
		pnlPrincipal.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)iiLigne).BeginInit();
		((System.ComponentModel.ISupportInitialize)bsOptions).BeginInit();
		grpColumnIndex.SuspendLayout();
		gpPhasesAndJobs.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)iiLotName).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiPphName).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiBarQuan).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiUniqueKey).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiDrawing).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiNestbar).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiBarUnique).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiProjName).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiAssemblage).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiBarlen).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiAffaire).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiSL).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiNotes).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiMetric).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiProfileType).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiLinear).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiQuan).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiSP).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiNestName).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiNestId).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiRemnt).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiSC).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiGradeName).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiHeatcert).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiDim).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiPonumber).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiPhase).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiPart).BeginInit();
		((System.ComponentModel.ISupportInitialize)iiArea).BeginInit();
		pnlTabControl.SuspendLayout();
		pnlProjectName.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)dgvProjectName).BeginInit();
		pnlImbrication.SuspendLayout();
		pnlGeneral.SuspendLayout();
		SuspendLayout();
		stateBar.Location = new System.Drawing.Point(0, 489);
		stateBar.Size = new System.Drawing.Size(683, 42);
		pnlPrincipal.Controls.Add(lblPhaseAndJob);
		pnlPrincipal.Controls.Add(chkPhaseAndJob);
		pnlPrincipal.Controls.Add(lblIsPlate);
		pnlPrincipal.Controls.Add(cbIsPlate);
		pnlPrincipal.Controls.Add(pnlTabControl);
		pnlPrincipal.Controls.Add(lblCSVSeparator);
		pnlPrincipal.Controls.Add(tbCSVSeparator);
		pnlPrincipal.Controls.Add(lblFormat);
		pnlPrincipal.Controls.Add(cbFormat);
		pnlPrincipal.Controls.Add(upImportUnit);
		pnlPrincipal.Controls.Add(lblFirstRowIndex);
		pnlPrincipal.Controls.Add(iiLigne);
		pnlPrincipal.Size = new System.Drawing.Size(683, 489);
		pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
		pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlPrincipal.Style.GradientAngle = 90;
		pnlPrincipal.TabIndex = 0;
		// iiLigne
		iiLigne.BackgroundStyle.Class = "DateTimeInputBackground";
		iiLigne.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiLigne.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiLigne.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "FromRow", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiLigne.Location = new System.Drawing.Point(145, 14);
		iiLigne.MinValue = 0;
		iiLigne.Name = "iiLigne";
		iiLigne.ShowUpDown = true;
		iiLigne.Size = new System.Drawing.Size(56, 20);
		iiLigne.TabIndex = 1;
		// bsOptions
		bsOptions.DataSource = typeof(ImportOptions);
		// lblFirstRowIndex
		lblFirstRowIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblFirstRowIndex.Location = new System.Drawing.Point(30, 11);
		lblFirstRowIndex.Name = "lblFirstRowIndex";
		lblFirstRowIndex.Size = new System.Drawing.Size(100, 23);
		lblFirstRowIndex.TabIndex = 0;
		lblFirstRowIndex.Text = "Ligne des entêtes";
		// upImportUnit
		upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_UniteObject", bsOptions, "ImportUnite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		upImportUnit.Location = new System.Drawing.Point(348, 14);
		upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
		upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
		upImportUnit.Name = "upImportUnit";
		upImportUnit.Size = new System.Drawing.Size(250, 20);
		upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Lineaire;
		upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Inch;
		upImportUnit.SP_UniteObject = 1;
		upImportUnit.TabIndex = 6;
		upImportUnit.Visible = false;
		// cbFormat
		cbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cbFormat.FormattingEnabled = true;
		cbFormat.ItemHeight = 14;
		cbFormat.Location = new System.Drawing.Point(145, 40);
		cbFormat.Name = "cbFormat";
		cbFormat.Size = new System.Drawing.Size(130, 20);
		cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		cbFormat.TabIndex = 3;
		// lblFormat
		lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblFormat.Location = new System.Drawing.Point(30, 39);
		lblFormat.Name = "lblFormat";
		lblFormat.Size = new System.Drawing.Size(100, 23);
		lblFormat.TabIndex = 2;
		lblFormat.Text = "Format Fabtrol";
		// tbCSVSeparator
		tbCSVSeparator.Border.Class = "TextBoxBorder";
		tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		tbCSVSeparator.Enabled = false;
		tbCSVSeparator.Location = new System.Drawing.Point(468, 40);
		tbCSVSeparator.MaxLength = 1;
		tbCSVSeparator.Name = "tbCSVSeparator";
		tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
		tbCSVSeparator.TabIndex = 8;
		tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		tbCSVSeparator.Visible = false;
		// lblCSVSeparator
		lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
		lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblCSVSeparator.Location = new System.Drawing.Point(353, 41);
		lblCSVSeparator.Name = "lblCSVSeparator";
		lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
		lblCSVSeparator.TabIndex = 7;
		lblCSVSeparator.Text = "Séparateur CSV";
		lblCSVSeparator.Visible = false;
		// grpColumnIndex
		grpColumnIndex.BackColor = System.Drawing.Color.Transparent;
		grpColumnIndex.CanvasColor = System.Drawing.SystemColors.Control;
		grpColumnIndex.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		grpColumnIndex.Controls.Add(gpPhasesAndJobs);
		grpColumnIndex.Controls.Add(lblBarQuan);
		grpColumnIndex.Controls.Add(iiBarQuan);
		grpColumnIndex.Controls.Add(lblUniqueKey);
		grpColumnIndex.Controls.Add(lblDrawing);
		grpColumnIndex.Controls.Add(iiUniqueKey);
		grpColumnIndex.Controls.Add(iiDrawing);
		grpColumnIndex.Controls.Add(iiNestbar);
		grpColumnIndex.Controls.Add(lblnestBar);
		grpColumnIndex.Controls.Add(iiBarUnique);
		grpColumnIndex.Controls.Add(lblBarUnique);
		grpColumnIndex.Controls.Add(iiProjName);
		grpColumnIndex.Controls.Add(lblProjName);
		grpColumnIndex.Controls.Add(iiAssemblage);
		grpColumnIndex.Controls.Add(lblAssemblage);
		grpColumnIndex.Controls.Add(lblBarlen);
		grpColumnIndex.Controls.Add(iiBarlen);
		grpColumnIndex.Controls.Add(iiAffaire);
		grpColumnIndex.Controls.Add(lblAffaire);
		grpColumnIndex.Controls.Add(iiSL);
		grpColumnIndex.Controls.Add(lblSL);
		grpColumnIndex.Controls.Add(lblNotes);
		grpColumnIndex.Controls.Add(iiNotes);
		grpColumnIndex.Controls.Add(lblMetric);
		grpColumnIndex.Controls.Add(iiMetric);
		grpColumnIndex.Controls.Add(iiProfileType);
		grpColumnIndex.Controls.Add(lblProfileType);
		grpColumnIndex.Controls.Add(lblLinear);
		grpColumnIndex.Controls.Add(iiLinear);
		grpColumnIndex.Controls.Add(lblQuan);
		grpColumnIndex.Controls.Add(iiQuan);
		grpColumnIndex.Controls.Add(iiSP);
		grpColumnIndex.Controls.Add(lblSP);
		grpColumnIndex.Controls.Add(iiNestName);
		grpColumnIndex.Controls.Add(iiNestId);
		grpColumnIndex.Controls.Add(iiRemnt);
		grpColumnIndex.Controls.Add(iiSC);
		grpColumnIndex.Controls.Add(iiGradeName);
		grpColumnIndex.Controls.Add(lblNestName);
		grpColumnIndex.Controls.Add(lblNestId);
		grpColumnIndex.Controls.Add(lblRemnt);
		grpColumnIndex.Controls.Add(lblSC);
		grpColumnIndex.Controls.Add(lblGradeName);
		grpColumnIndex.Controls.Add(lblHeatCert);
		grpColumnIndex.Controls.Add(iiHeatcert);
		grpColumnIndex.Controls.Add(lblDim);
		grpColumnIndex.Controls.Add(lblArea);
		grpColumnIndex.Controls.Add(iiDim);
		grpColumnIndex.Controls.Add(lblPart);
		grpColumnIndex.Controls.Add(iiPonumber);
		grpColumnIndex.Controls.Add(lblPhase);
		grpColumnIndex.Controls.Add(iiPhase);
		grpColumnIndex.Controls.Add(lblPonumber);
		grpColumnIndex.Controls.Add(iiPart);
		grpColumnIndex.Controls.Add(iiArea);
		grpColumnIndex.DisabledBackColor = System.Drawing.Color.Empty;
		grpColumnIndex.Location = new System.Drawing.Point(6, 6);
		grpColumnIndex.Name = "grpColumnIndex";
		grpColumnIndex.Size = new System.Drawing.Size(609, 345);
		grpColumnIndex.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		grpColumnIndex.Style.BackColorGradientAngle = 90;
		grpColumnIndex.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		grpColumnIndex.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		grpColumnIndex.Style.BorderBottomWidth = 1;
		grpColumnIndex.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		grpColumnIndex.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		grpColumnIndex.Style.BorderLeftWidth = 1;
		grpColumnIndex.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		grpColumnIndex.Style.BorderRightWidth = 1;
		grpColumnIndex.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		grpColumnIndex.Style.BorderTopWidth = 1;
		grpColumnIndex.Style.CornerDiameter = 4;
		grpColumnIndex.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		grpColumnIndex.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
		grpColumnIndex.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		grpColumnIndex.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		grpColumnIndex.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		grpColumnIndex.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		grpColumnIndex.TabIndex = 0;
		grpColumnIndex.Text = "Indexation des colonnes";
		// gpPhasesAndJobs
		gpPhasesAndJobs.CanvasColor = System.Drawing.SystemColors.Control;
		gpPhasesAndJobs.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		gpPhasesAndJobs.Controls.Add(lblLotName);
		gpPhasesAndJobs.Controls.Add(iiLotName);
		gpPhasesAndJobs.Controls.Add(lblPphName);
		gpPhasesAndJobs.Controls.Add(iiPphName);
		gpPhasesAndJobs.DisabledBackColor = System.Drawing.Color.Empty;
		gpPhasesAndJobs.Location = new System.Drawing.Point(190, 248);
		gpPhasesAndJobs.Name = "gpPhasesAndJobs";
		gpPhasesAndJobs.Size = new System.Drawing.Size(410, 64);
		gpPhasesAndJobs.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		gpPhasesAndJobs.Style.BackColorGradientAngle = 90;
		gpPhasesAndJobs.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		gpPhasesAndJobs.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		gpPhasesAndJobs.Style.BorderBottomWidth = 1;
		gpPhasesAndJobs.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		gpPhasesAndJobs.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		gpPhasesAndJobs.Style.BorderLeftWidth = 1;
		gpPhasesAndJobs.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		gpPhasesAndJobs.Style.BorderRightWidth = 1;
		gpPhasesAndJobs.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		gpPhasesAndJobs.Style.BorderTopWidth = 1;
		gpPhasesAndJobs.Style.CornerDiameter = 4;
		gpPhasesAndJobs.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		gpPhasesAndJobs.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
		gpPhasesAndJobs.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		gpPhasesAndJobs.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		gpPhasesAndJobs.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		gpPhasesAndJobs.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		gpPhasesAndJobs.TabIndex = 56;
		gpPhasesAndJobs.Text = "Phases et Jobs";
		// lblLotName
		lblLotName.BackColor = System.Drawing.Color.Transparent;
		lblLotName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblLotName.DataBindings.Add(new System.Windows.Forms.Binding("Visible", bsOptions, "PhaseAndJob", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		lblLotName.Location = new System.Drawing.Point(197, 12);
		lblLotName.Name = "lblLotName";
		lblLotName.Size = new System.Drawing.Size(110, 18);
		lblLotName.TabIndex = 2;
		lblLotName.Text = "Nom du lot";
		// iiLotName
		iiLotName.BackgroundStyle.Class = "DateTimeInputBackground";
		iiLotName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiLotName.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiLotName.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "LotName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiLotName.DataBindings.Add(new System.Windows.Forms.Binding("Visible", bsOptions, "PhaseAndJob", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiLotName.Location = new System.Drawing.Point(314, 11);
		iiLotName.MinValue = -1;
		iiLotName.Name = "iiLotName";
		iiLotName.ShowUpDown = true;
		iiLotName.Size = new System.Drawing.Size(56, 20);
		iiLotName.TabIndex = 3;
		// lblPphName
		lblPphName.BackColor = System.Drawing.Color.Transparent;
		lblPphName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblPphName.DataBindings.Add(new System.Windows.Forms.Binding("Visible", bsOptions, "PhaseAndJob", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		lblPphName.Location = new System.Drawing.Point(12, 13);
		lblPphName.Name = "lblPphName";
		lblPphName.Size = new System.Drawing.Size(110, 18);
		lblPphName.TabIndex = 0;
		lblPphName.Text = "Nom du travail";
		// iiPphName
		iiPphName.BackgroundStyle.Class = "DateTimeInputBackground";
		iiPphName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiPphName.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiPphName.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "PphName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiPphName.DataBindings.Add(new System.Windows.Forms.Binding("Visible", bsOptions, "PhaseAndJob", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiPphName.Location = new System.Drawing.Point(129, 12);
		iiPphName.MinValue = -1;
		iiPphName.Name = "iiPphName";
		iiPphName.ShowUpDown = true;
		iiPphName.Size = new System.Drawing.Size(56, 20);
		iiPphName.TabIndex = 1;
		// lblBarQuan
		lblBarQuan.BackColor = System.Drawing.Color.Transparent;
		lblBarQuan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblBarQuan.Location = new System.Drawing.Point(390, 222);
		lblBarQuan.Name = "lblBarQuan";
		lblBarQuan.Size = new System.Drawing.Size(90, 18);
		lblBarQuan.TabIndex = 52;
		lblBarQuan.Text = "Quantité de barres";
		// iiBarQuan
		iiBarQuan.BackgroundStyle.Class = "DateTimeInputBackground";
		iiBarQuan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiBarQuan.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiBarQuan.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "BarQuan", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiBarQuan.Location = new System.Drawing.Point(512, 221);
		iiBarQuan.MinValue = -1;
		iiBarQuan.Name = "iiBarQuan";
		iiBarQuan.ShowUpDown = true;
		iiBarQuan.Size = new System.Drawing.Size(56, 20);
		iiBarQuan.TabIndex = 53;
		// lblUniqueKey
		lblUniqueKey.BackColor = System.Drawing.Color.Transparent;
		lblUniqueKey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblUniqueKey.Location = new System.Drawing.Point(205, 223);
		lblUniqueKey.Name = "lblUniqueKey";
		lblUniqueKey.Size = new System.Drawing.Size(110, 18);
		lblUniqueKey.TabIndex = 34;
		lblUniqueKey.Text = "Clé unique";
		// lblDrawing
		lblDrawing.BackColor = System.Drawing.Color.Transparent;
		lblDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblDrawing.Location = new System.Drawing.Point(15, 222);
		lblDrawing.Name = "lblDrawing";
		lblDrawing.Size = new System.Drawing.Size(110, 18);
		lblDrawing.TabIndex = 16;
		lblDrawing.Text = "Dessin";
		// iiUniqueKey
		iiUniqueKey.BackgroundStyle.Class = "DateTimeInputBackground";
		iiUniqueKey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiUniqueKey.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiUniqueKey.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "UniqueKey", true));
		iiUniqueKey.Location = new System.Drawing.Point(321, 222);
		iiUniqueKey.MinValue = -1;
		iiUniqueKey.Name = "iiUniqueKey";
		iiUniqueKey.ShowUpDown = true;
		iiUniqueKey.Size = new System.Drawing.Size(56, 20);
		iiUniqueKey.TabIndex = 35;
		// iiDrawing
		iiDrawing.BackgroundStyle.Class = "DateTimeInputBackground";
		iiDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiDrawing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiDrawing.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Drawing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiDrawing.Location = new System.Drawing.Point(131, 221);
		iiDrawing.MinValue = -1;
		iiDrawing.Name = "iiDrawing";
		iiDrawing.ShowUpDown = true;
		iiDrawing.Size = new System.Drawing.Size(56, 20);
		iiDrawing.TabIndex = 17;
		// iiNestbar
		iiNestbar.BackgroundStyle.Class = "DateTimeInputBackground";
		iiNestbar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiNestbar.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiNestbar.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "NestBar", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiNestbar.Location = new System.Drawing.Point(512, 195);
		iiNestbar.MinValue = -1;
		iiNestbar.Name = "iiNestbar";
		iiNestbar.ShowUpDown = true;
		iiNestbar.Size = new System.Drawing.Size(56, 20);
		iiNestbar.TabIndex = 51;
		// lblnestBar
		lblnestBar.BackColor = System.Drawing.Color.Transparent;
		lblnestBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblnestBar.Location = new System.Drawing.Point(390, 196);
		lblnestBar.Name = "lblnestBar";
		lblnestBar.Size = new System.Drawing.Size(100, 18);
		lblnestBar.TabIndex = 50;
		lblnestBar.Text = "Clé de barre critique";
		// iiBarUnique
		iiBarUnique.BackgroundStyle.Class = "DateTimeInputBackground";
		iiBarUnique.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiBarUnique.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiBarUnique.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "BarUnique", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiBarUnique.Location = new System.Drawing.Point(512, 169);
		iiBarUnique.MinValue = -1;
		iiBarUnique.Name = "iiBarUnique";
		iiBarUnique.ShowUpDown = true;
		iiBarUnique.Size = new System.Drawing.Size(56, 20);
		iiBarUnique.TabIndex = 49;
		// lblBarUnique
		lblBarUnique.BackColor = System.Drawing.Color.Transparent;
		lblBarUnique.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblBarUnique.Location = new System.Drawing.Point(390, 170);
		lblBarUnique.Name = "lblBarUnique";
		lblBarUnique.Size = new System.Drawing.Size(90, 18);
		lblBarUnique.TabIndex = 48;
		lblBarUnique.Text = "Clé de la barre";
		// iiProjName
		iiProjName.BackgroundStyle.Class = "DateTimeInputBackground";
		iiProjName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiProjName.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiProjName.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "ProjectName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiProjName.Location = new System.Drawing.Point(512, 143);
		iiProjName.MinValue = -1;
		iiProjName.Name = "iiProjName";
		iiProjName.ShowUpDown = true;
		iiProjName.Size = new System.Drawing.Size(56, 20);
		iiProjName.TabIndex = 47;
		// lblProjName
		lblProjName.BackColor = System.Drawing.Color.Transparent;
		lblProjName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblProjName.Location = new System.Drawing.Point(390, 144);
		lblProjName.Name = "lblProjName";
		lblProjName.Size = new System.Drawing.Size(90, 18);
		lblProjName.TabIndex = 46;
		lblProjName.Text = "Nom du projet";
		// iiAssemblage
		iiAssemblage.BackgroundStyle.Class = "DateTimeInputBackground";
		iiAssemblage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiAssemblage.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiAssemblage.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "JobName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiAssemblage.Location = new System.Drawing.Point(512, 39);
		iiAssemblage.MinValue = -1;
		iiAssemblage.Name = "iiAssemblage";
		iiAssemblage.ShowUpDown = true;
		iiAssemblage.Size = new System.Drawing.Size(56, 20);
		iiAssemblage.TabIndex = 39;
		// lblAssemblage
		lblAssemblage.BackColor = System.Drawing.Color.Transparent;
		lblAssemblage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblAssemblage.Location = new System.Drawing.Point(390, 40);
		lblAssemblage.Name = "lblAssemblage";
		lblAssemblage.Size = new System.Drawing.Size(120, 18);
		lblAssemblage.TabIndex = 38;
		lblAssemblage.Text = "Nom de l'assemblage";
		// lblBarlen
		lblBarlen.BackColor = System.Drawing.Color.Transparent;
		lblBarlen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblBarlen.Location = new System.Drawing.Point(15, 14);
		lblBarlen.Name = "lblBarlen";
		lblBarlen.Size = new System.Drawing.Size(90, 18);
		lblBarlen.TabIndex = 0;
		lblBarlen.Text = "Longueur de la barre";
		// iiBarlen
		iiBarlen.BackgroundStyle.Class = "DateTimeInputBackground";
		iiBarlen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiBarlen.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiBarlen.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Barlen", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiBarlen.Location = new System.Drawing.Point(131, 13);
		iiBarlen.MinValue = -1;
		iiBarlen.Name = "iiBarlen";
		iiBarlen.ShowUpDown = true;
		iiBarlen.Size = new System.Drawing.Size(56, 20);
		iiBarlen.TabIndex = 1;
		// iiAffaire
		iiAffaire.BackgroundStyle.Class = "DateTimeInputBackground";
		iiAffaire.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiAffaire.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiAffaire.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "OrderName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiAffaire.Location = new System.Drawing.Point(512, 117);
		iiAffaire.MinValue = -1;
		iiAffaire.Name = "iiAffaire";
		iiAffaire.ShowUpDown = true;
		iiAffaire.Size = new System.Drawing.Size(56, 20);
		iiAffaire.TabIndex = 45;
		// lblAffaire
		lblAffaire.BackColor = System.Drawing.Color.Transparent;
		lblAffaire.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblAffaire.Location = new System.Drawing.Point(390, 118);
		lblAffaire.Name = "lblAffaire";
		lblAffaire.Size = new System.Drawing.Size(90, 18);
		lblAffaire.TabIndex = 44;
		lblAffaire.Text = "Nom de l'affaire";
		// iiSL
		iiSL.BackgroundStyle.Class = "DateTimeInputBackground";
		iiSL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiSL.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiSL.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "SL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiSL.Location = new System.Drawing.Point(322, 195);
		iiSL.MinValue = -1;
		iiSL.Name = "iiSL";
		iiSL.ShowUpDown = true;
		iiSL.Size = new System.Drawing.Size(56, 20);
		iiSL.TabIndex = 33;
		// lblSL
		lblSL.BackColor = System.Drawing.Color.Transparent;
		lblSL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblSL.Location = new System.Drawing.Point(205, 196);
		lblSL.Name = "lblSL";
		lblSL.Size = new System.Drawing.Size(100, 18);
		lblSL.TabIndex = 32;
		lblSL.Text = "Thickness (S/L)";
		// lblNotes
		lblNotes.BackColor = System.Drawing.Color.Transparent;
		lblNotes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblNotes.Location = new System.Drawing.Point(15, 196);
		lblNotes.Name = "lblNotes";
		lblNotes.Size = new System.Drawing.Size(110, 18);
		lblNotes.TabIndex = 14;
		lblNotes.Text = "Notes";
		// iiNotes
		iiNotes.BackgroundStyle.Class = "DateTimeInputBackground";
		iiNotes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiNotes.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiNotes.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Notes", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiNotes.Location = new System.Drawing.Point(131, 195);
		iiNotes.MinValue = -1;
		iiNotes.Name = "iiNotes";
		iiNotes.ShowUpDown = true;
		iiNotes.Size = new System.Drawing.Size(56, 20);
		iiNotes.TabIndex = 15;
		// lblMetric
		lblMetric.BackColor = System.Drawing.Color.Transparent;
		lblMetric.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblMetric.Location = new System.Drawing.Point(15, 170);
		lblMetric.Name = "lblMetric";
		lblMetric.Size = new System.Drawing.Size(110, 18);
		lblMetric.TabIndex = 12;
		lblMetric.Text = "Métrique/Impérial";
		// iiMetric
		iiMetric.BackgroundStyle.Class = "DateTimeInputBackground";
		iiMetric.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiMetric.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiMetric.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Metric", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiMetric.Location = new System.Drawing.Point(131, 169);
		iiMetric.MinValue = -1;
		iiMetric.Name = "iiMetric";
		iiMetric.ShowUpDown = true;
		iiMetric.Size = new System.Drawing.Size(56, 20);
		iiMetric.TabIndex = 13;
		// iiProfileType
		iiProfileType.BackgroundStyle.Class = "DateTimeInputBackground";
		iiProfileType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiProfileType.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiProfileType.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "ProfileType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiProfileType.Location = new System.Drawing.Point(131, 117);
		iiProfileType.MinValue = -1;
		iiProfileType.Name = "iiProfileType";
		iiProfileType.ShowUpDown = true;
		iiProfileType.Size = new System.Drawing.Size(56, 20);
		iiProfileType.TabIndex = 9;
		// lblProfileType
		lblProfileType.BackColor = System.Drawing.Color.Transparent;
		lblProfileType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblProfileType.Location = new System.Drawing.Point(15, 118);
		lblProfileType.Name = "lblProfileType";
		lblProfileType.Size = new System.Drawing.Size(90, 18);
		lblProfileType.TabIndex = 8;
		lblProfileType.Text = "Profile type";
		// lblLinear
		lblLinear.BackColor = System.Drawing.Color.Transparent;
		lblLinear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblLinear.Location = new System.Drawing.Point(15, 64);
		lblLinear.Name = "lblLinear";
		lblLinear.Size = new System.Drawing.Size(90, 18);
		lblLinear.TabIndex = 4;
		lblLinear.Text = "Longueur pièce";
		// iiLinear
		iiLinear.BackgroundStyle.Class = "DateTimeInputBackground";
		iiLinear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiLinear.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiLinear.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Linear", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiLinear.Location = new System.Drawing.Point(131, 63);
		iiLinear.MinValue = -1;
		iiLinear.Name = "iiLinear";
		iiLinear.ShowUpDown = true;
		iiLinear.Size = new System.Drawing.Size(56, 20);
		iiLinear.TabIndex = 5;
		// lblQuan
		lblQuan.BackColor = System.Drawing.Color.Transparent;
		lblQuan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblQuan.Location = new System.Drawing.Point(15, 38);
		lblQuan.Name = "lblQuan";
		lblQuan.Size = new System.Drawing.Size(90, 18);
		lblQuan.TabIndex = 2;
		lblQuan.Text = "Quantité pièce";
		// iiQuan
		iiQuan.BackgroundStyle.Class = "DateTimeInputBackground";
		iiQuan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiQuan.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiQuan.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Quan", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiQuan.Location = new System.Drawing.Point(131, 37);
		iiQuan.MinValue = -1;
		iiQuan.Name = "iiQuan";
		iiQuan.ShowUpDown = true;
		iiQuan.Size = new System.Drawing.Size(56, 20);
		iiQuan.TabIndex = 3;
		// iiSP
		iiSP.BackgroundStyle.Class = "DateTimeInputBackground";
		iiSP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiSP.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiSP.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "SP", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiSP.Location = new System.Drawing.Point(322, 169);
		iiSP.MinValue = -1;
		iiSP.Name = "iiSP";
		iiSP.ShowUpDown = true;
		iiSP.Size = new System.Drawing.Size(56, 20);
		iiSP.TabIndex = 31;
		// lblSP
		lblSP.BackColor = System.Drawing.Color.Transparent;
		lblSP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblSP.Location = new System.Drawing.Point(205, 170);
		lblSP.Name = "lblSP";
		lblSP.Size = new System.Drawing.Size(100, 18);
		lblSP.TabIndex = 30;
		lblSP.Text = "Poids des pièces";
		// iiNestName
		iiNestName.BackgroundStyle.Class = "DateTimeInputBackground";
		iiNestName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiNestName.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiNestName.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "NestName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiNestName.Location = new System.Drawing.Point(512, 91);
		iiNestName.MinValue = -1;
		iiNestName.Name = "iiNestName";
		iiNestName.ShowUpDown = true;
		iiNestName.Size = new System.Drawing.Size(56, 20);
		iiNestName.TabIndex = 43;
		// lblNestName
		lblNestName.BackColor = System.Drawing.Color.Transparent;
		lblNestName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblNestName.Location = new System.Drawing.Point(390, 92);
		lblNestName.Name = "lblNestName";
		lblNestName.Size = new System.Drawing.Size(90, 18);
		lblNestName.TabIndex = 42;
		lblNestName.Text = "Matériau";
		// iiNestId
		iiNestId.BackgroundStyle.Class = "DateTimeInputBackground";
		iiNestId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiNestId.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiNestId.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "NestId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiNestId.Location = new System.Drawing.Point(512, 65);
		iiNestId.MinValue = -1;
		iiNestId.Name = "iiNestId";
		iiNestId.ShowUpDown = true;
		iiNestId.Size = new System.Drawing.Size(56, 20);
		iiNestId.TabIndex = 41;
		// lblNestId
		lblNestId.BackColor = System.Drawing.Color.Transparent;
		lblNestId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblNestId.Location = new System.Drawing.Point(390, 66);
		lblNestId.Name = "lblNestId";
		lblNestId.Size = new System.Drawing.Size(90, 18);
		lblNestId.TabIndex = 40;
		lblNestId.Text = "Nº d'imbrication";
		// iiRemnt
		iiRemnt.BackgroundStyle.Class = "DateTimeInputBackground";
		iiRemnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiRemnt.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiRemnt.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Remnt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiRemnt.Location = new System.Drawing.Point(512, 13);
		iiRemnt.MinValue = -1;
		iiRemnt.Name = "iiRemnt";
		iiRemnt.ShowUpDown = true;
		iiRemnt.Size = new System.Drawing.Size(56, 20);
		iiRemnt.TabIndex = 37;
		// lblRemnt
		lblRemnt.BackColor = System.Drawing.Color.Transparent;
		lblRemnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblRemnt.Location = new System.Drawing.Point(390, 14);
		lblRemnt.Name = "lblRemnt";
		lblRemnt.Size = new System.Drawing.Size(110, 18);
		lblRemnt.TabIndex = 36;
		lblRemnt.Text = "Remnant/Scrap";
		// iiSC
		iiSC.BackgroundStyle.Class = "DateTimeInputBackground";
		iiSC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiSC.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiSC.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "SC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiSC.Location = new System.Drawing.Point(322, 143);
		iiSC.MinValue = -1;
		iiSC.Name = "iiSC";
		iiSC.ShowUpDown = true;
		iiSC.Size = new System.Drawing.Size(56, 20);
		iiSC.TabIndex = 29;
		// lblSC
		lblSC.BackColor = System.Drawing.Color.Transparent;
		lblSC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblSC.Location = new System.Drawing.Point(205, 144);
		lblSC.Name = "lblSC";
		lblSC.Size = new System.Drawing.Size(90, 18);
		lblSC.TabIndex = 28;
		lblSC.Text = "SC/NC";
		// iiGradeName
		iiGradeName.BackgroundStyle.Class = "DateTimeInputBackground";
		iiGradeName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiGradeName.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiGradeName.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "GradeName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiGradeName.Location = new System.Drawing.Point(322, 117);
		iiGradeName.MinValue = -1;
		iiGradeName.Name = "iiGradeName";
		iiGradeName.ShowUpDown = true;
		iiGradeName.Size = new System.Drawing.Size(56, 20);
		iiGradeName.TabIndex = 27;
		// lblGradeName
		lblGradeName.BackColor = System.Drawing.Color.Transparent;
		lblGradeName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblGradeName.Location = new System.Drawing.Point(205, 118);
		lblGradeName.Name = "lblGradeName";
		lblGradeName.Size = new System.Drawing.Size(90, 18);
		lblGradeName.TabIndex = 26;
		lblGradeName.Text = "Nuance";
		// lblHeatCert
		lblHeatCert.BackColor = System.Drawing.Color.Transparent;
		lblHeatCert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblHeatCert.Location = new System.Drawing.Point(205, 40);
		lblHeatCert.Name = "lblHeatCert";
		lblHeatCert.Size = new System.Drawing.Size(90, 18);
		lblHeatCert.TabIndex = 20;
		lblHeatCert.Text = "Nº certification";
		// iiHeatcert
		iiHeatcert.BackgroundStyle.Class = "DateTimeInputBackground";
		iiHeatcert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiHeatcert.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiHeatcert.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "HeatCert", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiHeatcert.Location = new System.Drawing.Point(322, 39);
		iiHeatcert.MinValue = -1;
		iiHeatcert.Name = "iiHeatcert";
		iiHeatcert.ShowUpDown = true;
		iiHeatcert.Size = new System.Drawing.Size(56, 20);
		iiHeatcert.TabIndex = 21;
		// lblDim
		lblDim.BackColor = System.Drawing.Color.Transparent;
		lblDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblDim.Location = new System.Drawing.Point(15, 144);
		lblDim.Name = "lblDim";
		lblDim.Size = new System.Drawing.Size(90, 18);
		lblDim.TabIndex = 10;
		lblDim.Text = "Poids";
		// lblArea
		lblArea.BackColor = System.Drawing.Color.Transparent;
		lblArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblArea.Location = new System.Drawing.Point(205, 14);
		lblArea.Name = "lblArea";
		lblArea.Size = new System.Drawing.Size(90, 18);
		lblArea.TabIndex = 18;
		lblArea.Text = "Surface";
		// iiDim
		iiDim.BackgroundStyle.Class = "DateTimeInputBackground";
		iiDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiDim.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiDim.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Weight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiDim.Location = new System.Drawing.Point(131, 143);
		iiDim.MinValue = -1;
		iiDim.Name = "iiDim";
		iiDim.ShowUpDown = true;
		iiDim.Size = new System.Drawing.Size(56, 20);
		iiDim.TabIndex = 11;
		// lblPart
		lblPart.BackColor = System.Drawing.Color.Transparent;
		lblPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblPart.Location = new System.Drawing.Point(15, 90);
		lblPart.Name = "lblPart";
		lblPart.Size = new System.Drawing.Size(90, 18);
		lblPart.TabIndex = 6;
		lblPart.Text = "Nom de la pièce";
		// iiPonumber
		iiPonumber.BackgroundStyle.Class = "DateTimeInputBackground";
		iiPonumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiPonumber.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiPonumber.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "PONumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiPonumber.Location = new System.Drawing.Point(322, 65);
		iiPonumber.MinValue = -1;
		iiPonumber.Name = "iiPonumber";
		iiPonumber.ShowUpDown = true;
		iiPonumber.Size = new System.Drawing.Size(56, 20);
		iiPonumber.TabIndex = 23;
		// lblPhase
		lblPhase.BackColor = System.Drawing.Color.Transparent;
		lblPhase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblPhase.Location = new System.Drawing.Point(205, 92);
		lblPhase.Name = "lblPhase";
		lblPhase.Size = new System.Drawing.Size(90, 18);
		lblPhase.TabIndex = 24;
		lblPhase.Text = "Phase";
		// iiPhase
		iiPhase.BackgroundStyle.Class = "DateTimeInputBackground";
		iiPhase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiPhase.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiPhase.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Phase", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiPhase.Location = new System.Drawing.Point(322, 91);
		iiPhase.MinValue = -1;
		iiPhase.Name = "iiPhase";
		iiPhase.ShowUpDown = true;
		iiPhase.Size = new System.Drawing.Size(56, 20);
		iiPhase.TabIndex = 25;
		// lblPonumber
		lblPonumber.BackColor = System.Drawing.Color.Transparent;
		lblPonumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblPonumber.Location = new System.Drawing.Point(205, 66);
		lblPonumber.Name = "lblPonumber";
		lblPonumber.Size = new System.Drawing.Size(90, 18);
		lblPonumber.TabIndex = 22;
		lblPonumber.Text = "Nº bon de travail";
		// iiPart
		iiPart.BackgroundStyle.Class = "DateTimeInputBackground";
		iiPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiPart.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiPart.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "PartName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiPart.Location = new System.Drawing.Point(131, 89);
		iiPart.MinValue = -1;
		iiPart.Name = "iiPart";
		iiPart.ShowUpDown = true;
		iiPart.Size = new System.Drawing.Size(56, 20);
		iiPart.TabIndex = 7;
		// iiArea
		iiArea.BackgroundStyle.Class = "DateTimeInputBackground";
		iiArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		iiArea.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		iiArea.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Area", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		iiArea.Location = new System.Drawing.Point(322, 13);
		iiArea.MinValue = -1;
		iiArea.Name = "iiArea";
		iiArea.ShowUpDown = true;
		iiArea.Size = new System.Drawing.Size(56, 20);
		iiArea.TabIndex = 19;
		// pnlTabControl
		pnlTabControl.CanvasColor = System.Drawing.SystemColors.Control;
		pnlTabControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		pnlTabControl.Controls.Add(pnlProjectName);
		pnlTabControl.Controls.Add(pnlImbrication);
		pnlTabControl.Controls.Add(pnlGeneral);
		pnlTabControl.Controls.Add(tsPrincipal);
		pnlTabControl.DisabledBackColor = System.Drawing.Color.Empty;
		pnlTabControl.Location = new System.Drawing.Point(30, 102);
		pnlTabControl.Name = "pnlTabControl";
		pnlTabControl.Size = new System.Drawing.Size(627, 376);
		pnlTabControl.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlTabControl.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlTabControl.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		pnlTabControl.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlTabControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlTabControl.Style.GradientAngle = 90;
		pnlTabControl.TabIndex = 29;
		// pnlProjectName
		pnlProjectName.CanvasColor = System.Drawing.SystemColors.Control;
		pnlProjectName.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		pnlProjectName.Controls.Add(dgvProjectName);
		pnlProjectName.DisabledBackColor = System.Drawing.Color.Empty;
		pnlProjectName.Dock = System.Windows.Forms.DockStyle.Fill;
		pnlProjectName.Location = new System.Drawing.Point(0, 22);
		pnlProjectName.Name = "pnlProjectName";
		pnlProjectName.Size = new System.Drawing.Size(627, 354);
		pnlProjectName.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlProjectName.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlProjectName.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		pnlProjectName.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		pnlProjectName.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlProjectName.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
		pnlProjectName.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlProjectName.Style.GradientAngle = 90;
		pnlProjectName.TabIndex = 29;
		// dgvProjectName
		dgvProjectName.AllowExpandButtons = false;
		dgvProjectName.AllowUserToAddRows = false;
		dgvProjectName.AllowUserToChangeEditGrid = true;
		dgvProjectName.AllowUserToDeleteRows = true;
		dgvProjectName.AllowUserToOrderColumns = false;
		dgvProjectName.AllowUserToResizeColumns = true;
		dgvProjectName.AllowUserToResizeRows = true;
		dgvProjectName.AutoGenerateColumns = false;
		dgvProjectName.BackgroundColor = System.Drawing.Color.White;
		dgvProjectName.CanEditGrid = true;
		dgvProjectName.CanShowToolBar = true;
		dgvProjectName.ColumnHeaderVisible = true;
		dgvProjectName.DataBindings.Add(new System.Windows.Forms.Binding("DataSource", bsOptions, "_ProjectNameL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		dgvProjectName.DataMember = "";
		dgvProjectName.DataSource = bsOptions;
		dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
		dataGridViewCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F);
		dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
		dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
		dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		dgvProjectName.DefaultCellStyle = dataGridViewCellStyle;
		dgvProjectName.Dock = System.Windows.Forms.DockStyle.Fill;
		dgvProjectName.EditGrid = false;
		dgvProjectName.EnableButtonNewInBar = true;
		dgvProjectName.EnableButtonSupprInBar = true;
		dgvProjectName.EnableWaitAnim = false;
		dgvProjectName.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
		dgvProjectName.Location = new System.Drawing.Point(0, 0);
		dgvProjectName.Margin = new System.Windows.Forms.Padding(4);
		dgvProjectName.MultiSelect = false;
		dgvProjectName.Name = "dgvProjectName";
		dgvProjectName.ReadOnly = true;
		dgvProjectName.RowHeadersVisible = true;
		dgvProjectName.SaveConfig = false;
		dgvProjectName.ShowColumnContextMenu = true;
		dgvProjectName.ShowToolBar = false;
		dgvProjectName.Size = new System.Drawing.Size(627, 354);
		dgvProjectName.SortString = null;
		dgvProjectName.SupportFiltering = false;
		dgvProjectName.TabIndex = 0;
		dgvProjectName.VirtualMode = false;
		// pnlImbrication
		pnlImbrication.CanvasColor = System.Drawing.SystemColors.Control;
		pnlImbrication.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		pnlImbrication.Controls.Add(chkEditImbrication);
		pnlImbrication.DisabledBackColor = System.Drawing.Color.Empty;
		pnlImbrication.Dock = System.Windows.Forms.DockStyle.Fill;
		pnlImbrication.Location = new System.Drawing.Point(0, 22);
		pnlImbrication.Name = "pnlImbrication";
		pnlImbrication.Size = new System.Drawing.Size(627, 354);
		pnlImbrication.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlImbrication.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlImbrication.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		pnlImbrication.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		pnlImbrication.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlImbrication.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
		pnlImbrication.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlImbrication.Style.GradientAngle = 90;
		pnlImbrication.TabIndex = 27;
		// chkEditImbrication
		chkEditImbrication.AutoSize = true;
		chkEditImbrication.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		chkEditImbrication.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "Edit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		chkEditImbrication.Location = new System.Drawing.Point(25, 44);
		chkEditImbrication.Name = "chkEditImbrication";
		chkEditImbrication.Size = new System.Drawing.Size(146, 15);
		chkEditImbrication.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		chkEditImbrication.TabIndex = 1;
		chkEditImbrication.Text = "Ajuster les nids sélectionnés";
		// pnlGeneral
		pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
		pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		pnlGeneral.Controls.Add(grpColumnIndex);
		pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
		pnlGeneral.Location = new System.Drawing.Point(0, 22);
		pnlGeneral.Name = "pnlGeneral";
		pnlGeneral.Padding = new System.Windows.Forms.Padding(15);
		pnlGeneral.Size = new System.Drawing.Size(627, 365);
		pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlGeneral.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlGeneral.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
		pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlGeneral.Style.GradientAngle = 90;
		pnlGeneral.TabIndex = 28;
		// tsPrincipal
		tsPrincipal.AutoSelectAttachedControl = true;
		tsPrincipal.CanReorderTabs = false;
		tsPrincipal.CloseButtonVisible = false;
		tsPrincipal.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
		tsPrincipal.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
		tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] { new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F), new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F), new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F), new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F) });
		tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] { new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F), new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F), new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F), new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F) });
		tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] { new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F), new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F), new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F), new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F) });
		tsPrincipal.Cursor = System.Windows.Forms.Cursors.Default;
		tsPrincipal.Dock = System.Windows.Forms.DockStyle.Top;
		tsPrincipal.Location = new System.Drawing.Point(0, 0);
		tsPrincipal.Name = "tsPrincipal";
		tsPrincipal.SelectedTab = tiGeneral;
		tsPrincipal.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		tsPrincipal.Size = new System.Drawing.Size(627, 22);
		tsPrincipal.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
		tsPrincipal.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
		tsPrincipal.TabIndex = 7;
		tsPrincipal.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
		tsPrincipal.Tabs.Add(tiGeneral);
		tsPrincipal.Tabs.Add(tiImbrication);
		tsPrincipal.Tabs.Add(tiProjectName);
		// tiGeneral
		tiGeneral.AttachedControl = pnlGeneral;
		tiGeneral.Name = "tiGeneral";
		tiGeneral.Text = "Général";
		// tiImbrication
		tiImbrication.AttachedControl = pnlImbrication;
		tiImbrication.Name = "tiImbrication";
		tiImbrication.Text = "Imbrication";
		// tiProjectName
		tiProjectName.AttachedControl = pnlProjectName;
		tiProjectName.Name = "tiProjectName";
		tiProjectName.Text = "Nom du projet et lots";
		// cbIsPlate
		cbIsPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		cbIsPlate.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "IsPlate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		cbIsPlate.Location = new System.Drawing.Point(145, 66);
		cbIsPlate.MinimumSize = new System.Drawing.Size(19, 21);
		cbIsPlate.Name = "cbIsPlate";
		cbIsPlate.Size = new System.Drawing.Size(19, 21);
		cbIsPlate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		cbIsPlate.TabIndex = 5;
		// lblIsPlate
		lblIsPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblIsPlate.Location = new System.Drawing.Point(30, 66);
		lblIsPlate.Name = "lblIsPlate";
		lblIsPlate.Size = new System.Drawing.Size(100, 23);
		lblIsPlate.TabIndex = 4;
		lblIsPlate.Text = "Tôle";
		// lblPhaseAndJob
		lblPhaseAndJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		lblPhaseAndJob.Location = new System.Drawing.Point(353, 66);
		lblPhaseAndJob.Name = "lblPhaseAndJob";
		lblPhaseAndJob.Size = new System.Drawing.Size(100, 23);
		lblPhaseAndJob.TabIndex = 9;
		lblPhaseAndJob.Text = "Travail et phase";
		// chkPhaseAndJob
		chkPhaseAndJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		chkPhaseAndJob.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "PhaseAndJob", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
		chkPhaseAndJob.Location = new System.Drawing.Point(468, 66);
		chkPhaseAndJob.MinimumSize = new System.Drawing.Size(19, 21);
		chkPhaseAndJob.Name = "chkPhaseAndJob";
		chkPhaseAndJob.Size = new System.Drawing.Size(19, 21);
		chkPhaseAndJob.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		chkPhaseAndJob.TabIndex = 10;
		// FormImportOptions
		ClientSize = new System.Drawing.Size(683, 531);
		HelpId = 152;
		Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		Name = "FormImportOptions";
		ShowInTaskbar = false;
		Controls.SetChildIndex(stateBar, 0);
		Controls.SetChildIndex(pnlPrincipal, 0);
		((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
		pnlPrincipal.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)iiLigne).EndInit();
		((System.ComponentModel.ISupportInitialize)bsOptions).EndInit();
		grpColumnIndex.ResumeLayout(false);
		gpPhasesAndJobs.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)iiLotName).EndInit();
		((System.ComponentModel.ISupportInitialize)iiPphName).EndInit();
		((System.ComponentModel.ISupportInitialize)iiBarQuan).EndInit();
		((System.ComponentModel.ISupportInitialize)iiUniqueKey).EndInit();
		((System.ComponentModel.ISupportInitialize)iiDrawing).EndInit();
		((System.ComponentModel.ISupportInitialize)iiNestbar).EndInit();
		((System.ComponentModel.ISupportInitialize)iiBarUnique).EndInit();
		((System.ComponentModel.ISupportInitialize)iiProjName).EndInit();
		((System.ComponentModel.ISupportInitialize)iiAssemblage).EndInit();
		((System.ComponentModel.ISupportInitialize)iiBarlen).EndInit();
		((System.ComponentModel.ISupportInitialize)iiAffaire).EndInit();
		((System.ComponentModel.ISupportInitialize)iiSL).EndInit();
		((System.ComponentModel.ISupportInitialize)iiNotes).EndInit();
		((System.ComponentModel.ISupportInitialize)iiMetric).EndInit();
		((System.ComponentModel.ISupportInitialize)iiProfileType).EndInit();
		((System.ComponentModel.ISupportInitialize)iiLinear).EndInit();
		((System.ComponentModel.ISupportInitialize)iiQuan).EndInit();
		((System.ComponentModel.ISupportInitialize)iiSP).EndInit();
		((System.ComponentModel.ISupportInitialize)iiNestName).EndInit();
		((System.ComponentModel.ISupportInitialize)iiNestId).EndInit();
		((System.ComponentModel.ISupportInitialize)iiRemnt).EndInit();
		((System.ComponentModel.ISupportInitialize)iiSC).EndInit();
		((System.ComponentModel.ISupportInitialize)iiGradeName).EndInit();
		((System.ComponentModel.ISupportInitialize)iiHeatcert).EndInit();
		((System.ComponentModel.ISupportInitialize)iiDim).EndInit();
		((System.ComponentModel.ISupportInitialize)iiPonumber).EndInit();
		((System.ComponentModel.ISupportInitialize)iiPhase).EndInit();
		((System.ComponentModel.ISupportInitialize)iiPart).EndInit();
		((System.ComponentModel.ISupportInitialize)iiArea).EndInit();
		pnlTabControl.ResumeLayout(false);
		pnlProjectName.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)dgvProjectName).EndInit();
		pnlImbrication.ResumeLayout(false);
		pnlImbrication.PerformLayout();
		pnlGeneral.ResumeLayout(false);
		ResumeLayout(false);
	}
}
