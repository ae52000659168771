/*
 * Builds a tabbed import-options dialog whose inputs are all data-bound through one BindingSource
 * typed to ImportOptions. InitializeComponent creates every control and nests it into the
 * inherited main panel or one of three tab panels. It then binds each integer, unit, text and path
 * control to a property of the bound options object. The bindings use OnPropertyChanged, so each
 * edit is written to the bound object at once. Binding member names and captions are fetched from
 * StringTable.Get at run time.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
namespace Jalvavel.Interfaces.ZalleDex.Import
{
	public class FormImportOptions : FormBaseImportOptions
	{
		/// <summary>
		/// Owns the BindingSource, the three TabItems and the ToolTip created with it, so disposing
		/// it releases them together.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Every binding on the form reads from this one source, so changing its data source
		/// rebinds all controls at once.
		/// </summary>
		internal BindingSource bsOptions;

		/// <summary>
		/// First-row input, with a lowest value of 0 rather than the -1 used by the column inputs.
		/// </summary>
		internal ElnoRa.SpIntegerInput iiLigne;

		private LabelX lblFirstRowIndex;

		internal ElnoRa.UnitPicker upImportUnit;

		internal ElnoRa.SpComboBox cbFormat;

		private LabelX lblFormat;

		/// <summary>
		/// Starts disabled and accepts at most one character.
		/// </summary>
		internal ElnoRa.SPTextBox tbCSVSeparator;

		private LabelX lblCSVSeparator;

		/// <summary>
		/// Holds the General tab's column-index inputs, all with MinValue -1, plus the nested
		/// grpCutting group.
		/// </summary>
		internal DevComponents.DotNetBar.Controls.GroupPanel grpColumnIndex;

		private ElnoRa.SpIntegerInput iiStockItem;

		private LabelX lblStockItem;

		private ElnoRa.SpIntegerInput iiGroupe;

		private LabelX lblGroupe;

		private ElnoRa.SpIntegerInput iiClient;

		private LabelX lblClient;

		private DevComponents.DotNetBar.Controls.GroupPanel grpCutting;

		private ElnoRa.SpIntegerInput iiCoupeAmeAV;

		private LabelX lblCoupeAmeAV;

		private LabelX lblCoupeAmeAR;

		private ElnoRa.SpIntegerInput iiCoupeAmeAR;

		private LabelX lblCoupeAileAV;

		private ElnoRa.SpIntegerInput iiCoupeAileAR;

		private ElnoRa.SpIntegerInput iiCoupeAileAV;

		private LabelX lblCoupeAileAR;

		private ElnoRa.SpIntegerInput iiDescriptionSecondaire;

		private LabelX lblDescriptionSecondaire;

		private LabelX lblAffaire;

		private ElnoRa.SpIntegerInput iiAffaire;

		private ElnoRa.SpIntegerInput iiComment3;

		private LabelX lblComment3;

		private ElnoRa.SpIntegerInput iiFinition;

		private LabelX lblFinition;

		private LabelX lblQteTotale;

		private ElnoRa.SpIntegerInput iiQteTotale;

		private LabelX lblQteSecondaire;

		private ElnoRa.SpIntegerInput iiQteSecondaire;

		private ElnoRa.SpIntegerInput iiSecondaire;

		private LabelX lblSecondaire;

		private LabelX lblAssembly;

		private ElnoRa.SpIntegerInput iiAssembly;

		private LabelX lblDrawing;

		private ElnoRa.SpIntegerInput iiDrawing;

		private ElnoRa.SpIntegerInput iiApprovisionnement;

		private LabelX lblApprovisionnement;

		private ElnoRa.SpIntegerInput iiComment2;

		private ElnoRa.SpIntegerInput iiComment1;

		private ElnoRa.SpIntegerInput iiDescriptionPrincipal;

		private ElnoRa.SpIntegerInput iiSurface;

		private ElnoRa.SpIntegerInput iiWeight;

		private LabelX lblComment2;

		private LabelX lblComment1;

		private LabelX lblDescriptionPrincipal;

		private LabelX lblSurface;

		private LabelX lblWeight;

		private LabelX lblWidth;

		private ElnoRa.SpIntegerInput iiWidth;

		private LabelX lblProfile;

		private LabelX lblLength;

		private ElnoRa.SpIntegerInput iiProfile;

		private LabelX lblQuantity;

		private ElnoRa.SpIntegerInput iiMaterial;

		private LabelX lblTreatment;

		private ElnoRa.SpIntegerInput iiTreatment;

		private LabelX lblMaterial;

		private ElnoRa.SpIntegerInput iiQuantity;

		private ElnoRa.SpIntegerInput iiLength;

		private PanelEx pnlDivers;

		/// <summary>
		/// Shows General, Divers and Backup in that order; each TabItem's AttachedControl is the
		/// panel it displays, and Divers is selected when the form opens.
		/// </summary>
		internal TabStrip tsPrincipal;

		internal TabItem tiDivers;

		internal TabItem tiGeneral;

		internal PanelEx pnlGeneral;

		private PanelEx pnlTabControl;

		private DevComponents.DotNetBar.Controls.GroupPanel grpScribing;

		private ElnoRa.SpIntegerInput iiScribing;

		private LabelX lblScribing;

		private LabelX lblHardStampOFF;

		private ElnoRa.SpIntegerInput iiHardStampOFF;

		private LabelX lblAffaireClient;

		private ElnoRa.SpIntegerInput iiAffaireClient;

		private ElnoRa.SpIntegerInput iiPartId;

		private LabelX lblPartId;

		internal System.Windows.Forms.ToolTip toolTipMgr;

		private PanelEx pnlBackup;

		internal LabelX lblBackupPath;

		internal TabItem tiBackup;

		/// <summary>
		/// Bound to the options like the integer inputs, with ValidateOnValidPath turned on.
		/// </summary>
		internal ElnoRa.PathTextBox tbBackupPath;

		private LabelX lblComObj;

		private ElnoRa.SpIntegerInput iiComObj;

		private ElnoRa.SpIntegerInput iiCopingYN;

		private LabelX lblCopingYN;

		private DevComponents.DotNetBar.Controls.GroupPanel grpCopy;

		private ElnoRa.SpIntegerInput iiProjectName;

		private LabelX lblProjectName;

		private LabelX lblPartName;

		private ElnoRa.SpIntegerInput iiPartName;

		private PanelEx panelEx1;

		private LabelX lblNames;

		private LabelX lblId;

		internal ElnoRa.SpIntegerInput iiFirstMacro;

		internal LabelX lblMacro;

		internal ElnoRa.SpIntegerInput iiContract;

		internal LabelX lblContract;

		public FormImportOptions()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose; the base call runs in
			// both cases.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each BeginInit and SuspendLayout at the top pairs with an EndInit or ResumeLayout(false)
		/// at the bottom, so bindings and layout apply once after all properties are set. A new
		/// control needs both calls in matching places.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.iiLigne = new ElnoRa.SpIntegerInput();
			this.bsOptions = new BindingSource(this.components);
			this.lblFirstRowIndex = new LabelX();
			this.upImportUnit = new ElnoRa.UnitPicker();
			this.cbFormat = new ElnoRa.SpComboBox();
			this.lblFormat = new LabelX();
			this.tbCSVSeparator = new ElnoRa.SPTextBox();
			this.lblCSVSeparator = new LabelX();
			this.grpColumnIndex = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.iiCopingYN = new ElnoRa.SpIntegerInput();
			this.lblCopingYN = new LabelX();
			this.lblComObj = new LabelX();
			this.iiComObj = new ElnoRa.SpIntegerInput();
			this.lblAffaireClient = new LabelX();
			this.iiAffaireClient = new ElnoRa.SpIntegerInput();
			this.iiStockItem = new ElnoRa.SpIntegerInput();
			this.lblStockItem = new LabelX();
			this.iiGroupe = new ElnoRa.SpIntegerInput();
			this.lblGroupe = new LabelX();
			this.iiClient = new ElnoRa.SpIntegerInput();
			this.lblClient = new LabelX();
			this.grpCutting = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.iiCoupeAmeAV = new ElnoRa.SpIntegerInput();
			this.lblCoupeAmeAV = new LabelX();
			this.lblCoupeAmeAR = new LabelX();
			this.iiCoupeAmeAR = new ElnoRa.SpIntegerInput();
			this.lblCoupeAileAV = new LabelX();
			this.iiCoupeAileAR = new ElnoRa.SpIntegerInput();
			this.iiCoupeAileAV = new ElnoRa.SpIntegerInput();
			this.lblCoupeAileAR = new LabelX();
			this.iiDescriptionSecondaire = new ElnoRa.SpIntegerInput();
			this.lblDescriptionSecondaire = new LabelX();
			this.lblAffaire = new LabelX();
			this.iiAffaire = new ElnoRa.SpIntegerInput();
			this.iiComment3 = new ElnoRa.SpIntegerInput();
			this.lblComment3 = new LabelX();
			this.iiFinition = new ElnoRa.SpIntegerInput();
			this.lblFinition = new LabelX();
			this.lblQteTotale = new LabelX();
			this.iiQteTotale = new ElnoRa.SpIntegerInput();
			this.lblQteSecondaire = new LabelX();
			this.iiQteSecondaire = new ElnoRa.SpIntegerInput();
			this.iiSecondaire = new ElnoRa.SpIntegerInput();
			this.lblSecondaire = new LabelX();
			this.lblAssembly = new LabelX();
			this.iiAssembly = new ElnoRa.SpIntegerInput();
			this.lblDrawing = new LabelX();
			this.iiDrawing = new ElnoRa.SpIntegerInput();
			this.iiApprovisionnement = new ElnoRa.SpIntegerInput();
			this.lblApprovisionnement = new LabelX();
			this.iiComment2 = new ElnoRa.SpIntegerInput();
			this.iiComment1 = new ElnoRa.SpIntegerInput();
			this.iiDescriptionPrincipal = new ElnoRa.SpIntegerInput();
			this.iiSurface = new ElnoRa.SpIntegerInput();
			this.iiWeight = new ElnoRa.SpIntegerInput();
			this.lblComment2 = new LabelX();
			this.lblComment1 = new LabelX();
			this.lblDescriptionPrincipal = new LabelX();
			this.lblSurface = new LabelX();
			this.lblWeight = new LabelX();
			this.lblWidth = new LabelX();
			this.iiWidth = new ElnoRa.SpIntegerInput();
			this.lblProfile = new LabelX();
			this.lblLength = new LabelX();
			this.iiProfile = new ElnoRa.SpIntegerInput();
			this.lblQuantity = new LabelX();
			this.iiMaterial = new ElnoRa.SpIntegerInput();
			this.lblTreatment = new LabelX();
			this.iiTreatment = new ElnoRa.SpIntegerInput();
			this.lblMaterial = new LabelX();
			this.iiQuantity = new ElnoRa.SpIntegerInput();
			this.iiLength = new ElnoRa.SpIntegerInput();
			this.pnlTabControl = new PanelEx();
			this.pnlBackup = new PanelEx();
			this.tbBackupPath = new ElnoRa.PathTextBox();
			this.lblBackupPath = new LabelX();
			this.pnlDivers = new PanelEx();
			this.iiContract = new ElnoRa.SpIntegerInput();
			this.lblContract = new LabelX();
			this.grpCopy = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.lblNames = new LabelX();
			this.lblId = new LabelX();
			this.panelEx1 = new PanelEx();
			this.iiProjectName = new ElnoRa.SpIntegerInput();
			this.lblProjectName = new LabelX();
			this.lblPartName = new LabelX();
			this.iiPartId = new ElnoRa.SpIntegerInput();
			this.lblPartId = new LabelX();
			this.iiPartName = new ElnoRa.SpIntegerInput();
			this.iiFirstMacro = new ElnoRa.SpIntegerInput();
			this.lblMacro = new LabelX();
			this.grpScribing = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.iiScribing = new ElnoRa.SpIntegerInput();
			this.lblScribing = new LabelX();
			this.lblHardStampOFF = new LabelX();
			this.iiHardStampOFF = new ElnoRa.SpIntegerInput();
			this.pnlGeneral = new PanelEx();
			this.tsPrincipal = new TabStrip();
			this.tiDivers = new TabItem(this.components);
			this.tiGeneral = new TabItem(this.components);
			this.tiBackup = new TabItem(this.components);
			this.toolTipMgr = new System.Windows.Forms.ToolTip(this.components);
			((ISupportInitialize)this.stateBar).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.iiLigne).BeginInit();
			((ISupportInitialize)this.bsOptions).BeginInit();
			this.grpColumnIndex.SuspendLayout();
			((ISupportInitialize)this.iiCopingYN).BeginInit();
			((ISupportInitialize)this.iiComObj).BeginInit();
			((ISupportInitialize)this.iiAffaireClient).BeginInit();
			((ISupportInitialize)this.iiStockItem).BeginInit();
			((ISupportInitialize)this.iiGroupe).BeginInit();
			((ISupportInitialize)this.iiClient).BeginInit();
			this.grpCutting.SuspendLayout();
			((ISupportInitialize)this.iiCoupeAmeAV).BeginInit();
			((ISupportInitialize)this.iiCoupeAmeAR).BeginInit();
			((ISupportInitialize)this.iiCoupeAileAR).BeginInit();
			((ISupportInitialize)this.iiCoupeAileAV).BeginInit();
			((ISupportInitialize)this.iiDescriptionSecondaire).BeginInit();
			((ISupportInitialize)this.iiAffaire).BeginInit();
			((ISupportInitialize)this.iiComment3).BeginInit();
			((ISupportInitialize)this.iiFinition).BeginInit();
			((ISupportInitialize)this.iiQteTotale).BeginInit();
			((ISupportInitialize)this.iiQteSecondaire).BeginInit();
			((ISupportInitialize)this.iiSecondaire).BeginInit();
			((ISupportInitialize)this.iiAssembly).BeginInit();
			((ISupportInitialize)this.iiDrawing).BeginInit();
			((ISupportInitialize)this.iiApprovisionnement).BeginInit();
			((ISupportInitialize)this.iiComment2).BeginInit();
			((ISupportInitialize)this.iiComment1).BeginInit();
			((ISupportInitialize)this.iiDescriptionPrincipal).BeginInit();
			((ISupportInitialize)this.iiSurface).BeginInit();
			((ISupportInitialize)this.iiWeight).BeginInit();
			((ISupportInitialize)this.iiWidth).BeginInit();
			((ISupportInitialize)this.iiProfile).BeginInit();
			((ISupportInitialize)this.iiMaterial).BeginInit();
			((ISupportInitialize)this.iiTreatment).BeginInit();
			((ISupportInitialize)this.iiQuantity).BeginInit();
			((ISupportInitialize)this.iiLength).BeginInit();
			this.pnlTabControl.SuspendLayout();
			this.pnlBackup.SuspendLayout();
			this.pnlDivers.SuspendLayout();
			((ISupportInitialize)this.iiContract).BeginInit();
			this.grpCopy.SuspendLayout();
			((ISupportInitialize)this.iiProjectName).BeginInit();
			((ISupportInitialize)this.iiPartId).BeginInit();
			((ISupportInitialize)this.iiPartName).BeginInit();
			((ISupportInitialize)this.iiFirstMacro).BeginInit();
			this.grpScribing.SuspendLayout();
			((ISupportInitialize)this.iiScribing).BeginInit();
			((ISupportInitialize)this.iiHardStampOFF).BeginInit();
			this.pnlGeneral.SuspendLayout();
			this.SuspendLayout();
			this.stateBar.Location = new System.Drawing.Point(0, 496);
			this.stateBar.Size = new System.Drawing.Size(683, 42);
			this.pnlPrincipal.Controls.Add(this.pnlTabControl);
			this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
			this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
			this.pnlPrincipal.Controls.Add(this.lblFormat);
			this.pnlPrincipal.Controls.Add(this.cbFormat);
			this.pnlPrincipal.Controls.Add(this.upImportUnit);
			this.pnlPrincipal.Controls.Add(this.lblFirstRowIndex);
			this.pnlPrincipal.Controls.Add(this.iiLigne);
			this.pnlPrincipal.Size = new System.Drawing.Size(683, 496);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.iiLigne.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiLigne.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiLigne.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiLigne.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7319), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiLigne.Location = new System.Drawing.Point(145, 14);
			this.iiLigne.MinValue = 0;
			this.iiLigne.Name = StringTable.Get(7309);
			this.iiLigne.ShowUpDown = true;
			this.iiLigne.Size = new System.Drawing.Size(56, 20);
			this.iiLigne.TabIndex = 1;
			this.bsOptions.DataSource = typeof(ImportOptions);
			this.lblFirstRowIndex.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblFirstRowIndex.Location = new System.Drawing.Point(30, 11);
			this.lblFirstRowIndex.Name = StringTable.Get(7288);
			this.lblFirstRowIndex.Size = new System.Drawing.Size(100, 23);
			this.lblFirstRowIndex.TabIndex = 0;
			this.lblFirstRowIndex.Text = StringTable.Get(7246);
			this.upImportUnit.DataBindings.Add(new Binding(StringTable.Get(7228), this.bsOptions, StringTable.Get(7209), true, DataSourceUpdateMode.OnPropertyChanged));
			this.upImportUnit.Location = new System.Drawing.Point(348, 14);
			this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
			this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
			this.upImportUnit.Name = StringTable.Get(7188);
			this.upImportUnit.Size = new System.Drawing.Size(250, 20);
			this.upImportUnit.SP_Type = MeasurementType.Pressure;
			this.upImportUnit.SP_Unite = Unite.mm;
			this.upImportUnit.SP_UniteObject = 1;
			this.upImportUnit.TabIndex = 4;
			this.cbFormat.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbFormat.FormattingEnabled = true;
			this.cbFormat.ItemHeight = 14;
			this.cbFormat.Location = new System.Drawing.Point(145, 40);
			this.cbFormat.Name = StringTable.Get(7009);
			this.cbFormat.Size = new System.Drawing.Size(130, 20);
			this.cbFormat.Style = eDotNetBarStyle.Office2010;
			this.cbFormat.TabIndex = 3;
			this.lblFormat.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblFormat.Location = new System.Drawing.Point(30, 39);
			this.lblFormat.Name = StringTable.Get(7016);
			this.lblFormat.Size = new System.Drawing.Size(100, 23);
			this.lblFormat.TabIndex = 2;
			this.lblFormat.Text = StringTable.Get(6994);
			this.tbCSVSeparator.Border.Class = StringTable.Get(7594);
			this.tbCSVSeparator.Border.CornerType = eCornerType.Square;
			this.tbCSVSeparator.DataBindings.Add(new Binding(StringTable.Get(7582), this.bsOptions, StringTable.Get(7006), true, DataSourceUpdateMode.OnPropertyChanged));
			this.tbCSVSeparator.Enabled = false;
			this.tbCSVSeparator.Location = new System.Drawing.Point(459, 40);
			this.tbCSVSeparator.MaxLength = 1;
			this.tbCSVSeparator.Name = StringTable.Get(6963);
			this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
			this.tbCSVSeparator.TabIndex = 6;
			this.tbCSVSeparator.TextAlign = HorizontalAlignment.Center;
			this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
			this.lblCSVSeparator.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCSVSeparator.Location = new System.Drawing.Point(353, 41);
			this.lblCSVSeparator.Name = StringTable.Get(6951);
			this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
			this.lblCSVSeparator.TabIndex = 5;
			this.lblCSVSeparator.Text = StringTable.Get(6935);
			this.grpColumnIndex.BackColor = System.Drawing.Color.Transparent;
			this.grpColumnIndex.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpColumnIndex.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.grpColumnIndex.Controls.Add(this.iiCopingYN);
			this.grpColumnIndex.Controls.Add(this.lblCopingYN);
			this.grpColumnIndex.Controls.Add(this.lblComObj);
			this.grpColumnIndex.Controls.Add(this.iiComObj);
			this.grpColumnIndex.Controls.Add(this.lblAffaireClient);
			this.grpColumnIndex.Controls.Add(this.iiAffaireClient);
			this.grpColumnIndex.Controls.Add(this.iiStockItem);
			this.grpColumnIndex.Controls.Add(this.lblStockItem);
			this.grpColumnIndex.Controls.Add(this.iiGroupe);
			this.grpColumnIndex.Controls.Add(this.lblGroupe);
			this.grpColumnIndex.Controls.Add(this.iiClient);
			this.grpColumnIndex.Controls.Add(this.lblClient);
			this.grpColumnIndex.Controls.Add(this.grpCutting);
			this.grpColumnIndex.Controls.Add(this.iiDescriptionSecondaire);
			this.grpColumnIndex.Controls.Add(this.lblDescriptionSecondaire);
			this.grpColumnIndex.Controls.Add(this.lblAffaire);
			this.grpColumnIndex.Controls.Add(this.iiAffaire);
			this.grpColumnIndex.Controls.Add(this.iiComment3);
			this.grpColumnIndex.Controls.Add(this.lblComment3);
			this.grpColumnIndex.Controls.Add(this.iiFinition);
			this.grpColumnIndex.Controls.Add(this.lblFinition);
			this.grpColumnIndex.Controls.Add(this.lblQteTotale);
			this.grpColumnIndex.Controls.Add(this.iiQteTotale);
			this.grpColumnIndex.Controls.Add(this.lblQteSecondaire);
			this.grpColumnIndex.Controls.Add(this.iiQteSecondaire);
			this.grpColumnIndex.Controls.Add(this.iiSecondaire);
			this.grpColumnIndex.Controls.Add(this.lblSecondaire);
			this.grpColumnIndex.Controls.Add(this.lblAssembly);
			this.grpColumnIndex.Controls.Add(this.iiAssembly);
			this.grpColumnIndex.Controls.Add(this.lblDrawing);
			this.grpColumnIndex.Controls.Add(this.iiDrawing);
			this.grpColumnIndex.Controls.Add(this.iiApprovisionnement);
			this.grpColumnIndex.Controls.Add(this.lblApprovisionnement);
			this.grpColumnIndex.Controls.Add(this.iiComment2);
			this.grpColumnIndex.Controls.Add(this.iiComment1);
			this.grpColumnIndex.Controls.Add(this.iiDescriptionPrincipal);
			this.grpColumnIndex.Controls.Add(this.iiSurface);
			this.grpColumnIndex.Controls.Add(this.iiWeight);
			this.grpColumnIndex.Controls.Add(this.lblComment2);
			this.grpColumnIndex.Controls.Add(this.lblComment1);
			this.grpColumnIndex.Controls.Add(this.lblDescriptionPrincipal);
			this.grpColumnIndex.Controls.Add(this.lblSurface);
			this.grpColumnIndex.Controls.Add(this.lblWeight);
			this.grpColumnIndex.Controls.Add(this.lblWidth);
			this.grpColumnIndex.Controls.Add(this.iiWidth);
			this.grpColumnIndex.Controls.Add(this.lblProfile);
			this.grpColumnIndex.Controls.Add(this.lblLength);
			this.grpColumnIndex.Controls.Add(this.iiProfile);
			this.grpColumnIndex.Controls.Add(this.lblQuantity);
			this.grpColumnIndex.Controls.Add(this.iiMaterial);
			this.grpColumnIndex.Controls.Add(this.lblTreatment);
			this.grpColumnIndex.Controls.Add(this.iiTreatment);
			this.grpColumnIndex.Controls.Add(this.lblMaterial);
			this.grpColumnIndex.Controls.Add(this.iiQuantity);
			this.grpColumnIndex.Controls.Add(this.iiLength);
			this.grpColumnIndex.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpColumnIndex.Location = new System.Drawing.Point(6, 6);
			this.grpColumnIndex.Name = StringTable.Get(7656);
			this.grpColumnIndex.Size = new System.Drawing.Size(609, 373);
			this.grpColumnIndex.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.grpColumnIndex.Style.BackColorGradientAngle = 90;
			this.grpColumnIndex.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.grpColumnIndex.Style.BorderBottom = eStyleBorderType.Solid;
			this.grpColumnIndex.Style.BorderBottomWidth = 1;
			this.grpColumnIndex.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.grpColumnIndex.Style.BorderLeft = eStyleBorderType.Solid;
			this.grpColumnIndex.Style.BorderLeftWidth = 1;
			this.grpColumnIndex.Style.BorderRight = eStyleBorderType.Solid;
			this.grpColumnIndex.Style.BorderRightWidth = 1;
			this.grpColumnIndex.Style.BorderTop = eStyleBorderType.Solid;
			this.grpColumnIndex.Style.BorderTopWidth = 1;
			this.grpColumnIndex.Style.CornerDiameter = 4;
			this.grpColumnIndex.Style.CornerType = eCornerType.Rounded;
			this.grpColumnIndex.Style.TextAlignment = eStyleTextAlignment.Center;
			this.grpColumnIndex.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.grpColumnIndex.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grpColumnIndex.StyleMouseDown.CornerType = eCornerType.Square;
			this.grpColumnIndex.StyleMouseOver.CornerType = eCornerType.Square;
			this.grpColumnIndex.TabIndex = 7;
			this.grpColumnIndex.Text = StringTable.Get(6739);
			this.iiCopingYN.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiCopingYN.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiCopingYN.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiCopingYN.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6747), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiCopingYN.Location = new System.Drawing.Point(512, 221);
			this.iiCopingYN.MinValue = -1;
			this.iiCopingYN.Name = StringTable.Get(6735);
			this.iiCopingYN.ShowUpDown = true;
			this.iiCopingYN.Size = new System.Drawing.Size(56, 20);
			this.iiCopingYN.TabIndex = 53;
			this.lblCopingYN.BackColor = System.Drawing.Color.Transparent;
			this.lblCopingYN.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCopingYN.Location = new System.Drawing.Point(390, 222);
			this.lblCopingYN.Name = StringTable.Get(6712);
			this.lblCopingYN.Size = new System.Drawing.Size(100, 18);
			this.lblCopingYN.TabIndex = 52;
			this.lblCopingYN.Text = StringTable.Get(6692);
			this.lblComObj.BackColor = System.Drawing.Color.Transparent;
			this.lblComObj.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblComObj.Location = new System.Drawing.Point(205, 221);
			this.lblComObj.Name = StringTable.Get(6703);
			this.lblComObj.Size = new System.Drawing.Size(110, 18);
			this.lblComObj.TabIndex = 34;
			this.lblComObj.Text = StringTable.Get(6681);
			this.iiComObj.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiComObj.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiComObj.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiComObj.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6687), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiComObj.Location = new System.Drawing.Point(322, 220);
			this.iiComObj.MinValue = -1;
			this.iiComObj.Name = StringTable.Get(6641);
			this.iiComObj.ShowUpDown = true;
			this.iiComObj.Size = new System.Drawing.Size(56, 20);
			this.iiComObj.TabIndex = 35;
			this.lblAffaireClient.BackColor = System.Drawing.Color.Transparent;
			this.lblAffaireClient.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblAffaireClient.Location = new System.Drawing.Point(15, 222);
			this.lblAffaireClient.Name = StringTable.Get(6648);
			this.lblAffaireClient.Size = new System.Drawing.Size(110, 18);
			this.lblAffaireClient.TabIndex = 16;
			this.lblAffaireClient.Text = StringTable.Get(6635);
			this.iiAffaireClient.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiAffaireClient.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiAffaireClient.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiAffaireClient.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6307), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiAffaireClient.Location = new System.Drawing.Point(131, 221);
			this.iiAffaireClient.MinValue = -1;
			this.iiAffaireClient.Name = StringTable.Get(6300);
			this.iiAffaireClient.ShowUpDown = true;
			this.iiAffaireClient.Size = new System.Drawing.Size(56, 20);
			this.iiAffaireClient.TabIndex = 17;
			this.iiStockItem.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiStockItem.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiStockItem.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiStockItem.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6284), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiStockItem.Location = new System.Drawing.Point(512, 195);
			this.iiStockItem.MinValue = -1;
			this.iiStockItem.Name = StringTable.Get(6243);
			this.iiStockItem.ShowUpDown = true;
			this.iiStockItem.Size = new System.Drawing.Size(56, 20);
			this.iiStockItem.TabIndex = 51;
			this.lblStockItem.BackColor = System.Drawing.Color.Transparent;
			this.lblStockItem.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblStockItem.Location = new System.Drawing.Point(390, 196);
			this.lblStockItem.Name = StringTable.Get(6255);
			this.lblStockItem.Size = new System.Drawing.Size(100, 18);
			this.lblStockItem.TabIndex = 50;
			this.lblStockItem.Text = StringTable.Get(6234);
			this.iiGroupe.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiGroupe.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiGroupe.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiGroupe.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6220), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiGroupe.Location = new System.Drawing.Point(512, 169);
			this.iiGroupe.MinValue = -1;
			this.iiGroupe.Name = StringTable.Get(6206);
			this.iiGroupe.ShowUpDown = true;
			this.iiGroupe.Size = new System.Drawing.Size(56, 20);
			this.iiGroupe.TabIndex = 49;
			this.lblGroupe.BackColor = System.Drawing.Color.Transparent;
			this.lblGroupe.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblGroupe.Location = new System.Drawing.Point(390, 170);
			this.lblGroupe.Name = StringTable.Get(6185);
			this.lblGroupe.Size = new System.Drawing.Size(90, 18);
			this.lblGroupe.TabIndex = 48;
			this.lblGroupe.Text = StringTable.Get(6163);
			this.iiClient.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiClient.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiClient.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiClient.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6168), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiClient.Location = new System.Drawing.Point(512, 143);
			this.iiClient.MinValue = -1;
			this.iiClient.Name = StringTable.Get(6154);
			this.iiClient.ShowUpDown = true;
			this.iiClient.Size = new System.Drawing.Size(56, 20);
			this.iiClient.TabIndex = 47;
			this.lblClient.BackColor = System.Drawing.Color.Transparent;
			this.lblClient.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblClient.Location = new System.Drawing.Point(390, 144);
			this.lblClient.Name = StringTable.Get(5891);
			this.lblClient.Size = new System.Drawing.Size(90, 18);
			this.lblClient.TabIndex = 46;
			this.lblClient.Text = StringTable.Get(5901);
			this.grpCutting.BackColor = System.Drawing.Color.Transparent;
			this.grpCutting.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpCutting.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.grpCutting.Controls.Add(this.iiCoupeAmeAV);
			this.grpCutting.Controls.Add(this.lblCoupeAmeAV);
			this.grpCutting.Controls.Add(this.lblCoupeAmeAR);
			this.grpCutting.Controls.Add(this.iiCoupeAmeAR);
			this.grpCutting.Controls.Add(this.lblCoupeAileAV);
			this.grpCutting.Controls.Add(this.iiCoupeAileAR);
			this.grpCutting.Controls.Add(this.iiCoupeAileAV);
			this.grpCutting.Controls.Add(this.lblCoupeAileAR);
			this.grpCutting.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpCutting.Location = new System.Drawing.Point(3, 255);
			this.grpCutting.Name = StringTable.Get(5874);
			this.grpCutting.Size = new System.Drawing.Size(400, 89);
			this.grpCutting.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.grpCutting.Style.BackColorGradientAngle = 90;
			this.grpCutting.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.grpCutting.Style.BorderBottom = eStyleBorderType.Solid;
			this.grpCutting.Style.BorderBottomWidth = 1;
			this.grpCutting.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.grpCutting.Style.BorderLeft = eStyleBorderType.Solid;
			this.grpCutting.Style.BorderLeftWidth = 1;
			this.grpCutting.Style.BorderRight = eStyleBorderType.Solid;
			this.grpCutting.Style.BorderRightWidth = 1;
			this.grpCutting.Style.BorderTop = eStyleBorderType.Solid;
			this.grpCutting.Style.BorderTopWidth = 1;
			this.grpCutting.Style.CornerDiameter = 4;
			this.grpCutting.Style.CornerType = eCornerType.Rounded;
			this.grpCutting.Style.TextAlignment = eStyleTextAlignment.Center;
			this.grpCutting.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.grpCutting.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grpCutting.StyleMouseDown.CornerType = eCornerType.Square;
			this.grpCutting.StyleMouseOver.CornerType = eCornerType.Square;
			this.grpCutting.TabIndex = 54;
			this.grpCutting.Text = StringTable.Get(5887);
			this.iiCoupeAmeAV.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiCoupeAmeAV.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiCoupeAmeAV.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiCoupeAmeAV.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5861), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiCoupeAmeAV.Location = new System.Drawing.Point(125, 14);
			this.iiCoupeAmeAV.MinValue = -1;
			this.iiCoupeAmeAV.Name = StringTable.Get(5851);
			this.iiCoupeAmeAV.ShowUpDown = true;
			this.iiCoupeAmeAV.Size = new System.Drawing.Size(56, 20);
			this.iiCoupeAmeAV.TabIndex = 1;
			this.lblCoupeAmeAV.BackColor = System.Drawing.Color.Transparent;
			this.lblCoupeAmeAV.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCoupeAmeAV.Location = new System.Drawing.Point(7, 15);
			this.lblCoupeAmeAV.Name = StringTable.Get(7511);
			this.lblCoupeAmeAV.Size = new System.Drawing.Size(100, 18);
			this.lblCoupeAmeAV.TabIndex = 0;
			this.lblCoupeAmeAV.Text = StringTable.Get(7493);
			this.lblCoupeAmeAR.BackColor = System.Drawing.Color.Transparent;
			this.lblCoupeAmeAR.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCoupeAmeAR.Location = new System.Drawing.Point(7, 41);
			this.lblCoupeAmeAR.Name = StringTable.Get(7472);
			this.lblCoupeAmeAR.Size = new System.Drawing.Size(100, 18);
			this.lblCoupeAmeAR.TabIndex = 2;
			this.lblCoupeAmeAR.Text = StringTable.Get(7486);
			this.iiCoupeAmeAR.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiCoupeAmeAR.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiCoupeAmeAR.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiCoupeAmeAR.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7469), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiCoupeAmeAR.Location = new System.Drawing.Point(125, 40);
			this.iiCoupeAmeAR.MinValue = -1;
			this.iiCoupeAmeAR.Name = StringTable.Get(7427);
			this.iiCoupeAmeAR.ShowUpDown = true;
			this.iiCoupeAmeAR.Size = new System.Drawing.Size(56, 20);
			this.iiCoupeAmeAR.TabIndex = 3;
			this.lblCoupeAileAV.BackColor = System.Drawing.Color.Transparent;
			this.lblCoupeAileAV.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCoupeAileAV.Location = new System.Drawing.Point(200, 15);
			this.lblCoupeAileAV.Name = StringTable.Get(7438);
			this.lblCoupeAileAV.Size = new System.Drawing.Size(100, 18);
			this.lblCoupeAileAV.TabIndex = 4;
			this.lblCoupeAileAV.Text = StringTable.Get(7423);
			this.iiCoupeAileAR.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiCoupeAileAR.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiCoupeAileAR.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiCoupeAileAR.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7405), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiCoupeAileAR.Location = new System.Drawing.Point(316, 40);
			this.iiCoupeAileAR.MinValue = -1;
			this.iiCoupeAileAR.Name = StringTable.Get(7362);
			this.iiCoupeAileAR.ShowUpDown = true;
			this.iiCoupeAileAR.Size = new System.Drawing.Size(56, 20);
			this.iiCoupeAileAR.TabIndex = 7;
			this.iiCoupeAileAV.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiCoupeAileAV.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiCoupeAileAV.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiCoupeAileAV.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7344), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiCoupeAileAV.Location = new System.Drawing.Point(316, 14);
			this.iiCoupeAileAV.MinValue = -1;
			this.iiCoupeAileAV.Name = StringTable.Get(7337);
			this.iiCoupeAileAV.ShowUpDown = true;
			this.iiCoupeAileAV.Size = new System.Drawing.Size(56, 20);
			this.iiCoupeAileAV.TabIndex = 5;
			this.lblCoupeAileAR.BackColor = System.Drawing.Color.Transparent;
			this.lblCoupeAileAR.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCoupeAileAR.Location = new System.Drawing.Point(200, 41);
			this.lblCoupeAileAR.Name = StringTable.Get(7859);
			this.lblCoupeAileAR.Size = new System.Drawing.Size(100, 18);
			this.lblCoupeAileAR.TabIndex = 6;
			this.lblCoupeAileAR.Text = StringTable.Get(7844);
			this.iiDescriptionSecondaire.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiDescriptionSecondaire.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiDescriptionSecondaire.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiDescriptionSecondaire.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7830), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiDescriptionSecondaire.Location = new System.Drawing.Point(512, 39);
			this.iiDescriptionSecondaire.MinValue = -1;
			this.iiDescriptionSecondaire.Name = StringTable.Get(7801);
			this.iiDescriptionSecondaire.ShowUpDown = true;
			this.iiDescriptionSecondaire.Size = new System.Drawing.Size(56, 20);
			this.iiDescriptionSecondaire.TabIndex = 39;
			this.lblDescriptionSecondaire.BackColor = System.Drawing.Color.Transparent;
			this.lblDescriptionSecondaire.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblDescriptionSecondaire.Location = new System.Drawing.Point(390, 40);
			this.lblDescriptionSecondaire.Name = StringTable.Get(7761);
			this.lblDescriptionSecondaire.Size = new System.Drawing.Size(120, 18);
			this.lblDescriptionSecondaire.TabIndex = 38;
			this.lblDescriptionSecondaire.Text = StringTable.Get(7752);
			this.lblAffaire.BackColor = System.Drawing.Color.Transparent;
			this.lblAffaire.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblAffaire.Location = new System.Drawing.Point(15, 14);
			this.lblAffaire.Name = StringTable.Get(7713);
			this.lblAffaire.Size = new System.Drawing.Size(90, 18);
			this.lblAffaire.TabIndex = 0;
			this.lblAffaire.Text = StringTable.Get(7722);
			this.iiAffaire.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiAffaire.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiAffaire.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiAffaire.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7698), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiAffaire.Location = new System.Drawing.Point(131, 13);
			this.iiAffaire.MinValue = -1;
			this.iiAffaire.Name = StringTable.Get(7687);
			this.iiAffaire.ShowUpDown = true;
			this.iiAffaire.Size = new System.Drawing.Size(56, 20);
			this.iiAffaire.TabIndex = 1;
			this.iiComment3.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiComment3.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiComment3.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiComment3.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7665), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiComment3.Location = new System.Drawing.Point(512, 117);
			this.iiComment3.MinValue = -1;
			this.iiComment3.Name = StringTable.Get(7679);
			this.iiComment3.ShowUpDown = true;
			this.iiComment3.Size = new System.Drawing.Size(56, 20);
			this.iiComment3.TabIndex = 45;
			this.lblComment3.BackColor = System.Drawing.Color.Transparent;
			this.lblComment3.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblComment3.Location = new System.Drawing.Point(390, 118);
			this.lblComment3.Name = StringTable.Get(6616);
			this.lblComment3.Size = new System.Drawing.Size(90, 18);
			this.lblComment3.TabIndex = 44;
			this.lblComment3.Text = StringTable.Get(6596);
			this.iiFinition.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiFinition.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiFinition.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiFinition.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6578), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiFinition.Location = new System.Drawing.Point(322, 195);
			this.iiFinition.MinValue = -1;
			this.iiFinition.Name = StringTable.Get(6566);
			this.iiFinition.ShowUpDown = true;
			this.iiFinition.Size = new System.Drawing.Size(56, 20);
			this.iiFinition.TabIndex = 33;
			this.lblFinition.BackColor = System.Drawing.Color.Transparent;
			this.lblFinition.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblFinition.Location = new System.Drawing.Point(205, 196);
			this.lblFinition.Name = StringTable.Get(6547);
			this.lblFinition.Size = new System.Drawing.Size(100, 18);
			this.lblFinition.TabIndex = 32;
			this.lblFinition.Text = StringTable.Get(6559);
			this.lblQteTotale.BackColor = System.Drawing.Color.Transparent;
			this.lblQteTotale.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblQteTotale.Location = new System.Drawing.Point(15, 196);
			this.lblQteTotale.Name = StringTable.Get(6534);
			this.lblQteTotale.Size = new System.Drawing.Size(110, 18);
			this.lblQteTotale.TabIndex = 14;
			this.lblQteTotale.Text = StringTable.Get(6517);
			this.iiQteTotale.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiQteTotale.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiQteTotale.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiQteTotale.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6522), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiQteTotale.Location = new System.Drawing.Point(131, 195);
			this.iiQteTotale.MinValue = -1;
			this.iiQteTotale.Name = StringTable.Get(6485);
			this.iiQteTotale.ShowUpDown = true;
			this.iiQteTotale.Size = new System.Drawing.Size(56, 20);
			this.iiQteTotale.TabIndex = 15;
			this.lblQteSecondaire.BackColor = System.Drawing.Color.Transparent;
			this.lblQteSecondaire.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblQteSecondaire.Location = new System.Drawing.Point(15, 170);
			this.lblQteSecondaire.Name = StringTable.Get(6465);
			this.lblQteSecondaire.Size = new System.Drawing.Size(110, 18);
			this.lblQteSecondaire.TabIndex = 12;
			this.lblQteSecondaire.Text = StringTable.Get(6448);
			this.iiQteSecondaire.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiQteSecondaire.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiQteSecondaire.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiQteSecondaire.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(8060), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiQteSecondaire.Location = new System.Drawing.Point(131, 169);
			this.iiQteSecondaire.MinValue = -1;
			this.iiQteSecondaire.Name = StringTable.Get(8027);
			this.iiQteSecondaire.ShowUpDown = true;
			this.iiQteSecondaire.Size = new System.Drawing.Size(56, 20);
			this.iiQteSecondaire.TabIndex = 13;
			this.iiSecondaire.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiSecondaire.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiSecondaire.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiSecondaire.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(8011), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiSecondaire.Location = new System.Drawing.Point(131, 117);
			this.iiSecondaire.MinValue = -1;
			this.iiSecondaire.Name = StringTable.Get(7998);
			this.iiSecondaire.ShowUpDown = true;
			this.iiSecondaire.Size = new System.Drawing.Size(56, 20);
			this.iiSecondaire.TabIndex = 9;
			this.lblSecondaire.BackColor = System.Drawing.Color.Transparent;
			this.lblSecondaire.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblSecondaire.Location = new System.Drawing.Point(15, 118);
			this.lblSecondaire.Name = StringTable.Get(7981);
			this.lblSecondaire.Size = new System.Drawing.Size(90, 18);
			this.lblSecondaire.TabIndex = 8;
			this.lblSecondaire.Text = StringTable.Get(7963);
			this.lblAssembly.BackColor = System.Drawing.Color.Transparent;
			this.lblAssembly.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblAssembly.Location = new System.Drawing.Point(15, 64);
			this.lblAssembly.Name = StringTable.Get(7940);
			this.lblAssembly.Size = new System.Drawing.Size(90, 18);
			this.lblAssembly.TabIndex = 4;
			this.lblAssembly.Text = StringTable.Get(7920);
			this.iiAssembly.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiAssembly.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiAssembly.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiAssembly.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7930), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiAssembly.Location = new System.Drawing.Point(131, 63);
			this.iiAssembly.MinValue = -1;
			this.iiAssembly.Name = StringTable.Get(7888);
			this.iiAssembly.ShowUpDown = true;
			this.iiAssembly.Size = new System.Drawing.Size(56, 20);
			this.iiAssembly.TabIndex = 5;
			this.lblDrawing.BackColor = System.Drawing.Color.Transparent;
			this.lblDrawing.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblDrawing.Location = new System.Drawing.Point(15, 38);
			this.lblDrawing.Name = StringTable.Get(7903);
			this.lblDrawing.Size = new System.Drawing.Size(90, 18);
			this.lblDrawing.TabIndex = 2;
			this.lblDrawing.Text = StringTable.Get(7884);
			this.iiDrawing.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiDrawing.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiDrawing.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiDrawing.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5830), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiDrawing.Location = new System.Drawing.Point(131, 37);
			this.iiDrawing.MinValue = -1;
			this.iiDrawing.Name = StringTable.Get(5819);
			this.iiDrawing.ShowUpDown = true;
			this.iiDrawing.Size = new System.Drawing.Size(56, 20);
			this.iiDrawing.TabIndex = 3;
			this.iiApprovisionnement.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiApprovisionnement.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiApprovisionnement.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiApprovisionnement.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5797), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiApprovisionnement.Location = new System.Drawing.Point(322, 169);
			this.iiApprovisionnement.MinValue = -1;
			this.iiApprovisionnement.Name = StringTable.Get(5780);
			this.iiApprovisionnement.ShowUpDown = true;
			this.iiApprovisionnement.Size = new System.Drawing.Size(56, 20);
			this.iiApprovisionnement.TabIndex = 31;
			this.lblApprovisionnement.BackColor = System.Drawing.Color.Transparent;
			this.lblApprovisionnement.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblApprovisionnement.Location = new System.Drawing.Point(205, 170);
			this.lblApprovisionnement.Name = StringTable.Get(5768);
			this.lblApprovisionnement.Size = new System.Drawing.Size(100, 18);
			this.lblApprovisionnement.TabIndex = 30;
			this.lblApprovisionnement.Text = StringTable.Get(5759);
			this.iiComment2.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiComment2.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiComment2.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiComment2.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5713), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiComment2.Location = new System.Drawing.Point(512, 91);
			this.iiComment2.MinValue = -1;
			this.iiComment2.Name = StringTable.Get(5727);
			this.iiComment2.ShowUpDown = true;
			this.iiComment2.Size = new System.Drawing.Size(56, 20);
			this.iiComment2.TabIndex = 43;
			this.iiComment1.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiComment1.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiComment1.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiComment1.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5704), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiComment1.Location = new System.Drawing.Point(512, 65);
			this.iiComment1.MinValue = -1;
			this.iiComment1.Name = StringTable.Get(5686);
			this.iiComment1.ShowUpDown = true;
			this.iiComment1.Size = new System.Drawing.Size(56, 20);
			this.iiComment1.TabIndex = 41;
			this.iiDescriptionPrincipal.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiDescriptionPrincipal.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiDescriptionPrincipal.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiDescriptionPrincipal.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5667), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiDescriptionPrincipal.Location = new System.Drawing.Point(512, 13);
			this.iiDescriptionPrincipal.MinValue = -1;
			this.iiDescriptionPrincipal.Name = StringTable.Get(5542);
			this.iiDescriptionPrincipal.ShowUpDown = true;
			this.iiDescriptionPrincipal.Size = new System.Drawing.Size(56, 20);
			this.iiDescriptionPrincipal.TabIndex = 37;
			this.iiSurface.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiSurface.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiSurface.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiSurface.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5535), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiSurface.Location = new System.Drawing.Point(322, 143);
			this.iiSurface.MinValue = -1;
			this.iiSurface.Name = StringTable.Get(5488);
			this.iiSurface.ShowUpDown = true;
			this.iiSurface.Size = new System.Drawing.Size(56, 20);
			this.iiSurface.TabIndex = 29;
			this.iiWeight.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiWeight.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiWeight.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiWeight.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5498), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiWeight.Location = new System.Drawing.Point(322, 117);
			this.iiWeight.MinValue = -1;
			this.iiWeight.Name = StringTable.Get(5484);
			this.iiWeight.ShowUpDown = true;
			this.iiWeight.Size = new System.Drawing.Size(56, 20);
			this.iiWeight.TabIndex = 27;
			this.lblComment2.BackColor = System.Drawing.Color.Transparent;
			this.lblComment2.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblComment2.Location = new System.Drawing.Point(390, 92);
			this.lblComment2.Name = StringTable.Get(5463);
			this.lblComment2.Size = new System.Drawing.Size(90, 18);
			this.lblComment2.TabIndex = 42;
			this.lblComment2.Text = StringTable.Get(5443);
			this.lblComment1.BackColor = System.Drawing.Color.Transparent;
			this.lblComment1.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblComment1.Location = new System.Drawing.Point(390, 66);
			this.lblComment1.Name = StringTable.Get(5425);
			this.lblComment1.Size = new System.Drawing.Size(90, 18);
			this.lblComment1.TabIndex = 40;
			this.lblComment1.Text = StringTable.Get(5437);
			this.lblDescriptionPrincipal.BackColor = System.Drawing.Color.Transparent;
			this.lblDescriptionPrincipal.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblDescriptionPrincipal.Location = new System.Drawing.Point(390, 14);
			this.lblDescriptionPrincipal.Name = StringTable.Get(5419);
			this.lblDescriptionPrincipal.Size = new System.Drawing.Size(110, 18);
			this.lblDescriptionPrincipal.TabIndex = 36;
			this.lblDescriptionPrincipal.Text = StringTable.Get(5379);
			this.lblSurface.BackColor = System.Drawing.Color.Transparent;
			this.lblSurface.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblSurface.Location = new System.Drawing.Point(205, 144);
			this.lblSurface.Name = StringTable.Get(5369);
			this.lblSurface.Size = new System.Drawing.Size(90, 18);
			this.lblSurface.TabIndex = 28;
			this.lblSurface.Text = StringTable.Get(6895);
			this.lblWeight.BackColor = System.Drawing.Color.Transparent;
			this.lblWeight.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblWeight.Location = new System.Drawing.Point(205, 118);
			this.lblWeight.Name = StringTable.Get(6871);
			this.lblWeight.Size = new System.Drawing.Size(90, 18);
			this.lblWeight.TabIndex = 26;
			this.lblWeight.Text = StringTable.Get(6849);
			this.lblWidth.BackColor = System.Drawing.Color.Transparent;
			this.lblWidth.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblWidth.Location = new System.Drawing.Point(205, 40);
			this.lblWidth.Name = StringTable.Get(6855);
			this.lblWidth.Size = new System.Drawing.Size(90, 18);
			this.lblWidth.TabIndex = 20;
			this.lblWidth.Text = StringTable.Get(6862);
			this.iiWidth.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiWidth.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiWidth.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiWidth.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6838), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiWidth.Location = new System.Drawing.Point(322, 39);
			this.iiWidth.MinValue = -1;
			this.iiWidth.Name = StringTable.Get(6825);
			this.iiWidth.ShowUpDown = true;
			this.iiWidth.Size = new System.Drawing.Size(56, 20);
			this.iiWidth.TabIndex = 21;
			this.lblProfile.BackColor = System.Drawing.Color.Transparent;
			this.lblProfile.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblProfile.Location = new System.Drawing.Point(15, 144);
			this.lblProfile.Name = StringTable.Get(6801);
			this.lblProfile.Size = new System.Drawing.Size(90, 18);
			this.lblProfile.TabIndex = 10;
			this.lblProfile.Text = StringTable.Get(6810);
			this.lblLength.BackColor = System.Drawing.Color.Transparent;
			this.lblLength.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblLength.Location = new System.Drawing.Point(205, 14);
			this.lblLength.Name = StringTable.Get(6787);
			this.lblLength.Size = new System.Drawing.Size(90, 18);
			this.lblLength.TabIndex = 18;
			this.lblLength.Text = StringTable.Get(6797);
			this.iiProfile.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiProfile.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiProfile.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiProfile.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6772), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiProfile.Location = new System.Drawing.Point(131, 143);
			this.iiProfile.MinValue = -1;
			this.iiProfile.Name = StringTable.Get(6761);
			this.iiProfile.ShowUpDown = true;
			this.iiProfile.Size = new System.Drawing.Size(56, 20);
			this.iiProfile.TabIndex = 11;
			this.lblQuantity.BackColor = System.Drawing.Color.Transparent;
			this.lblQuantity.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblQuantity.Location = new System.Drawing.Point(15, 90);
			this.lblQuantity.Name = StringTable.Get(5346);
			this.lblQuantity.Size = new System.Drawing.Size(90, 18);
			this.lblQuantity.TabIndex = 6;
			this.lblQuantity.Text = StringTable.Get(5358);
			this.iiMaterial.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiMaterial.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiMaterial.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiMaterial.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5337), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiMaterial.Location = new System.Drawing.Point(322, 65);
			this.iiMaterial.MinValue = -1;
			this.iiMaterial.Name = StringTable.Get(5325);
			this.iiMaterial.ShowUpDown = true;
			this.iiMaterial.Size = new System.Drawing.Size(56, 20);
			this.iiMaterial.TabIndex = 23;
			this.lblTreatment.BackColor = System.Drawing.Color.Transparent;
			this.lblTreatment.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblTreatment.Location = new System.Drawing.Point(205, 92);
			this.lblTreatment.Name = StringTable.Get(5302);
			this.lblTreatment.Size = new System.Drawing.Size(90, 18);
			this.lblTreatment.TabIndex = 24;
			this.lblTreatment.Text = StringTable.Get(5285);
			this.iiTreatment.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiTreatment.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiTreatment.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiTreatment.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5294), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiTreatment.Location = new System.Drawing.Point(322, 91);
			this.iiTreatment.MinValue = -1;
			this.iiTreatment.Name = StringTable.Get(5253);
			this.iiTreatment.ShowUpDown = true;
			this.iiTreatment.Size = new System.Drawing.Size(56, 20);
			this.iiTreatment.TabIndex = 25;
			this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
			this.lblMaterial.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblMaterial.Location = new System.Drawing.Point(205, 66);
			this.lblMaterial.Name = StringTable.Get(5233);
			this.lblMaterial.Size = new System.Drawing.Size(90, 18);
			this.lblMaterial.TabIndex = 22;
			this.lblMaterial.Text = StringTable.Get(5245);
			this.iiQuantity.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiQuantity.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiQuantity.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiQuantity.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5218), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiQuantity.Location = new System.Drawing.Point(131, 89);
			this.iiQuantity.MinValue = -1;
			this.iiQuantity.Name = StringTable.Get(5206);
			this.iiQuantity.ShowUpDown = true;
			this.iiQuantity.Size = new System.Drawing.Size(56, 20);
			this.iiQuantity.TabIndex = 7;
			this.iiLength.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiLength.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiLength.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiLength.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7641), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiLength.Location = new System.Drawing.Point(322, 13);
			this.iiLength.MinValue = -1;
			this.iiLength.Name = StringTable.Get(7627);
			this.iiLength.ShowUpDown = true;
			this.iiLength.Size = new System.Drawing.Size(56, 20);
			this.iiLength.TabIndex = 19;
			this.pnlTabControl.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTabControl.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.pnlTabControl.Controls.Add(this.pnlBackup);
			this.pnlTabControl.Controls.Add(this.pnlDivers);
			this.pnlTabControl.Controls.Add(this.pnlGeneral);
			this.pnlTabControl.Controls.Add(this.tsPrincipal);
			this.pnlTabControl.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlTabControl.Location = new System.Drawing.Point(30, 68);
			this.pnlTabControl.Name = StringTable.Get(7602);
			this.pnlTabControl.Size = new System.Drawing.Size(627, 414);
			this.pnlTabControl.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlTabControl.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlTabControl.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.pnlTabControl.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlTabControl.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlTabControl.Style.GradientAngle = 90;
			this.pnlTabControl.TabIndex = 29;
			this.pnlBackup.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlBackup.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.pnlBackup.Controls.Add(this.tbBackupPath);
			this.pnlBackup.Controls.Add(this.lblBackupPath);
			this.pnlBackup.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlBackup.Dock = DockStyle.Fill;
			this.pnlBackup.Location = new System.Drawing.Point(0, 22);
			this.pnlBackup.Name = StringTable.Get(7584);
			this.pnlBackup.Size = new System.Drawing.Size(627, 392);
			this.pnlBackup.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlBackup.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlBackup.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.pnlBackup.Style.Border = eBorderType.SingleLine;
			this.pnlBackup.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlBackup.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlBackup.Style.GradientAngle = 90;
			this.pnlBackup.TabIndex = 29;
			this.tbBackupPath.BackgroundStyle.Class = StringTable.Get(7594);
			this.tbBackupPath.BackgroundStyle.CornerType = eCornerType.Square;
			this.tbBackupPath.DataBindings.Add(new Binding(StringTable.Get(7582), this.bsOptions, StringTable.Get(7557), true, DataSourceUpdateMode.OnPropertyChanged));
			this.tbBackupPath.Location = new System.Drawing.Point(21, 40);
			this.tbBackupPath.Name = StringTable.Get(7548);
			this.tbBackupPath.Size = new System.Drawing.Size(514, 20);
			this.tbBackupPath.TabIndex = 10;
			this.tbBackupPath.Text = "";
			this.tbBackupPath.ValidateOnValidPath = true;
			this.lblBackupPath.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblBackupPath.Location = new System.Drawing.Point(21, 19);
			this.lblBackupPath.Name = StringTable.Get(5635);
			this.lblBackupPath.Size = new System.Drawing.Size(200, 15);
			this.lblBackupPath.TabIndex = 9;
			this.lblBackupPath.Text = StringTable.Get(5617);
			this.pnlDivers.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlDivers.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.pnlDivers.Controls.Add(this.iiContract);
			this.pnlDivers.Controls.Add(this.lblContract);
			this.pnlDivers.Controls.Add(this.grpCopy);
			this.pnlDivers.Controls.Add(this.iiFirstMacro);
			this.pnlDivers.Controls.Add(this.lblMacro);
			this.pnlDivers.Controls.Add(this.grpScribing);
			this.pnlDivers.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlDivers.Dock = DockStyle.Fill;
			this.pnlDivers.Location = new System.Drawing.Point(0, 22);
			this.pnlDivers.Name = StringTable.Get(5607);
			this.pnlDivers.Size = new System.Drawing.Size(627, 392);
			this.pnlDivers.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlDivers.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlDivers.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.pnlDivers.Style.Border = eBorderType.SingleLine;
			this.pnlDivers.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlDivers.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlDivers.Style.GradientAngle = 90;
			this.pnlDivers.TabIndex = 27;
			this.iiContract.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiContract.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiContract.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiContract.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5585), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiContract.Location = new System.Drawing.Point(143, 283);
			this.iiContract.MinValue = -1;
			this.iiContract.Name = StringTable.Get(5577);
			this.iiContract.ShowUpDown = true;
			this.iiContract.Size = new System.Drawing.Size(56, 20);
			this.iiContract.TabIndex = 5;
			this.lblContract.BackColor = System.Drawing.Color.Transparent;
			this.lblContract.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblContract.Location = new System.Drawing.Point(25, 284);
			this.lblContract.Name = StringTable.Get(5554);
			this.lblContract.Size = new System.Drawing.Size(110, 18);
			this.lblContract.TabIndex = 4;
			this.lblContract.Text = StringTable.Get(5566);
			this.grpCopy.BackColor = System.Drawing.Color.Transparent;
			this.grpCopy.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpCopy.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.grpCopy.Controls.Add(this.lblNames);
			this.grpCopy.Controls.Add(this.lblId);
			this.grpCopy.Controls.Add(this.panelEx1);
			this.grpCopy.Controls.Add(this.iiProjectName);
			this.grpCopy.Controls.Add(this.lblProjectName);
			this.grpCopy.Controls.Add(this.lblPartName);
			this.grpCopy.Controls.Add(this.iiPartId);
			this.grpCopy.Controls.Add(this.lblPartId);
			this.grpCopy.Controls.Add(this.iiPartName);
			this.grpCopy.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpCopy.Location = new System.Drawing.Point(16, 6);
			this.grpCopy.Name = StringTable.Get(6912);
			this.grpCopy.Size = new System.Drawing.Size(400, 127);
			this.grpCopy.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.grpCopy.Style.BackColorGradientAngle = 90;
			this.grpCopy.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.grpCopy.Style.BorderBottom = eStyleBorderType.Solid;
			this.grpCopy.Style.BorderBottomWidth = 1;
			this.grpCopy.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.grpCopy.Style.BorderLeft = eStyleBorderType.Solid;
			this.grpCopy.Style.BorderLeftWidth = 1;
			this.grpCopy.Style.BorderRight = eStyleBorderType.Solid;
			this.grpCopy.Style.BorderRightWidth = 1;
			this.grpCopy.Style.BorderTop = eStyleBorderType.Solid;
			this.grpCopy.Style.BorderTopWidth = 1;
			this.grpCopy.Style.CornerDiameter = 4;
			this.grpCopy.Style.CornerType = eCornerType.Rounded;
			this.grpCopy.Style.TextAlignment = eStyleTextAlignment.Center;
			this.grpCopy.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.grpCopy.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grpCopy.StyleMouseDown.CornerType = eCornerType.Square;
			this.grpCopy.StyleMouseOver.CornerType = eCornerType.Square;
			this.grpCopy.TabIndex = 0;
			this.grpCopy.Text = StringTable.Get(6920);
			this.lblNames.BackColor = System.Drawing.Color.Transparent;
			this.lblNames.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblNames.Location = new System.Drawing.Point(245, 3);
			this.lblNames.Name = StringTable.Get(6926);
			this.lblNames.Size = new System.Drawing.Size(110, 18);
			this.lblNames.TabIndex = 7;
			this.lblNames.Text = StringTable.Get(6905);
			this.lblNames.TextAlignment = System.Drawing.StringAlignment.Center;
			this.lblId.BackColor = System.Drawing.Color.Transparent;
			this.lblId.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblId.Location = new System.Drawing.Point(42, 3);
			this.lblId.Name = StringTable.Get(6909);
			this.lblId.Size = new System.Drawing.Size(110, 18);
			this.lblId.TabIndex = 6;
			this.lblId.Text = StringTable.Get(6883);
			this.lblId.TextAlignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Location = new System.Drawing.Point(188, 7);
			this.panelEx1.Name = StringTable.Get(6436);
			this.panelEx1.Size = new System.Drawing.Size(3, 90);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 4;
			this.iiProjectName.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiProjectName.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiProjectName.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiProjectName.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6447), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiProjectName.Location = new System.Drawing.Point(320, 30);
			this.iiProjectName.MinValue = -1;
			this.iiProjectName.Name = StringTable.Get(6404);
			this.iiProjectName.ShowUpDown = true;
			this.iiProjectName.Size = new System.Drawing.Size(56, 20);
			this.iiProjectName.TabIndex = 3;
			this.lblProjectName.BackColor = System.Drawing.Color.Transparent;
			this.lblProjectName.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblProjectName.Location = new System.Drawing.Point(202, 31);
			this.lblProjectName.Name = StringTable.Get(6386);
			this.lblProjectName.Size = new System.Drawing.Size(100, 18);
			this.lblProjectName.TabIndex = 2;
			this.lblProjectName.Text = StringTable.Get(7722);
			this.lblPartName.BackColor = System.Drawing.Color.Transparent;
			this.lblPartName.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblPartName.Location = new System.Drawing.Point(202, 57);
			this.lblPartName.Name = StringTable.Get(6371);
			this.lblPartName.Size = new System.Drawing.Size(100, 18);
			this.lblPartName.TabIndex = 4;
			this.lblPartName.Text = StringTable.Get(6383);
			this.iiPartId.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiPartId.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiPartId.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiPartId.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6367), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiPartId.Location = new System.Drawing.Point(124, 30);
			this.iiPartId.MinValue = -1;
			this.iiPartId.Name = StringTable.Get(6350);
			this.iiPartId.ShowUpDown = true;
			this.iiPartId.Size = new System.Drawing.Size(56, 20);
			this.iiPartId.TabIndex = 1;
			this.lblPartId.BackColor = System.Drawing.Color.Transparent;
			this.lblPartId.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblPartId.Location = new System.Drawing.Point(6, 31);
			this.lblPartId.Name = StringTable.Get(6329);
			this.lblPartId.Size = new System.Drawing.Size(110, 18);
			this.lblPartId.TabIndex = 0;
			this.lblPartId.Text = StringTable.Get(7179);
			this.iiPartName.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiPartName.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiPartName.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiPartName.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7146), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiPartName.Location = new System.Drawing.Point(320, 56);
			this.iiPartName.MinValue = -1;
			this.iiPartName.Name = StringTable.Get(7110);
			this.iiPartName.ShowUpDown = true;
			this.iiPartName.Size = new System.Drawing.Size(56, 20);
			this.iiPartName.TabIndex = 5;
			this.iiFirstMacro.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiFirstMacro.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiFirstMacro.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiFirstMacro.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(7075), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiFirstMacro.Location = new System.Drawing.Point(143, 257);
			this.iiFirstMacro.MinValue = -1;
			this.iiFirstMacro.Name = StringTable.Get(7065);
			this.iiFirstMacro.ShowUpDown = true;
			this.iiFirstMacro.Size = new System.Drawing.Size(56, 20);
			this.iiFirstMacro.TabIndex = 3;
			this.lblMacro.BackColor = System.Drawing.Color.Transparent;
			this.lblMacro.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblMacro.Location = new System.Drawing.Point(25, 258);
			this.lblMacro.Name = StringTable.Get(7044);
			this.lblMacro.Size = new System.Drawing.Size(110, 18);
			this.lblMacro.TabIndex = 2;
			this.lblMacro.Text = StringTable.Get(7055);
			this.grpScribing.BackColor = System.Drawing.Color.Transparent;
			this.grpScribing.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpScribing.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.grpScribing.Controls.Add(this.iiScribing);
			this.grpScribing.Controls.Add(this.lblScribing);
			this.grpScribing.Controls.Add(this.lblHardStampOFF);
			this.grpScribing.Controls.Add(this.iiHardStampOFF);
			this.grpScribing.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpScribing.Location = new System.Drawing.Point(16, 139);
			this.grpScribing.Name = StringTable.Get(7029);
			this.grpScribing.Size = new System.Drawing.Size(400, 102);
			this.grpScribing.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.grpScribing.Style.BackColorGradientAngle = 90;
			this.grpScribing.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.grpScribing.Style.BorderBottom = eStyleBorderType.Solid;
			this.grpScribing.Style.BorderBottomWidth = 1;
			this.grpScribing.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.grpScribing.Style.BorderLeft = eStyleBorderType.Solid;
			this.grpScribing.Style.BorderLeftWidth = 1;
			this.grpScribing.Style.BorderRight = eStyleBorderType.Solid;
			this.grpScribing.Style.BorderRightWidth = 1;
			this.grpScribing.Style.BorderTop = eStyleBorderType.Solid;
			this.grpScribing.Style.BorderTopWidth = 1;
			this.grpScribing.Style.CornerDiameter = 4;
			this.grpScribing.Style.CornerType = eCornerType.Rounded;
			this.grpScribing.Style.TextAlignment = eStyleTextAlignment.Center;
			this.grpScribing.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.grpScribing.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grpScribing.StyleMouseDown.CornerType = eCornerType.Square;
			this.grpScribing.StyleMouseOver.CornerType = eCornerType.Square;
			this.grpScribing.TabIndex = 1;
			this.grpScribing.Text = StringTable.Get(6044);
			this.iiScribing.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiScribing.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiScribing.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiScribing.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(6023), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiScribing.Location = new System.Drawing.Point(125, 14);
			this.iiScribing.MinValue = -1;
			this.iiScribing.Name = StringTable.Get(6011);
			this.iiScribing.ShowUpDown = true;
			this.iiScribing.Size = new System.Drawing.Size(56, 20);
			this.iiScribing.TabIndex = 1;
			this.lblScribing.BackColor = System.Drawing.Color.Transparent;
			this.lblScribing.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblScribing.Location = new System.Drawing.Point(7, 15);
			this.lblScribing.Name = StringTable.Get(5988);
			this.lblScribing.Size = new System.Drawing.Size(100, 18);
			this.lblScribing.TabIndex = 0;
			this.lblScribing.Text = StringTable.Get(6044);
			this.lblHardStampOFF.BackColor = System.Drawing.Color.Transparent;
			this.lblHardStampOFF.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblHardStampOFF.Location = new System.Drawing.Point(7, 41);
			this.lblHardStampOFF.Name = StringTable.Get(5968);
			this.lblHardStampOFF.Size = new System.Drawing.Size(100, 18);
			this.lblHardStampOFF.TabIndex = 2;
			this.lblHardStampOFF.Text = StringTable.Get(5952);
			this.iiHardStampOFF.BackgroundStyle.Class = StringTable.Get(8100);
			this.iiHardStampOFF.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiHardStampOFF.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiHardStampOFF.DataBindings.Add(new Binding(StringTable.Get(8048), this.bsOptions, StringTable.Get(5937), true, DataSourceUpdateMode.OnPropertyChanged));
			this.iiHardStampOFF.Location = new System.Drawing.Point(125, 40);
			this.iiHardStampOFF.MinValue = -1;
			this.iiHardStampOFF.Name = StringTable.Get(5929);
			this.iiHardStampOFF.ShowUpDown = true;
			this.iiHardStampOFF.Size = new System.Drawing.Size(56, 20);
			this.iiHardStampOFF.TabIndex = 3;
			this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlGeneral.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.pnlGeneral.Controls.Add(this.grpColumnIndex);
			this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlGeneral.Dock = DockStyle.Fill;
			this.pnlGeneral.Location = new System.Drawing.Point(0, 22);
			this.pnlGeneral.Name = StringTable.Get(5910);
			this.pnlGeneral.Padding = new System.Windows.Forms.Padding(15);
			this.pnlGeneral.Size = new System.Drawing.Size(627, 392);
			this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.pnlGeneral.Style.Border = eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.pnlGeneral.TabIndex = 28;
			this.tsPrincipal.AutoSelectAttachedControl = true;
			this.tsPrincipal.CanReorderTabs = false;
			this.tsPrincipal.CloseButtonVisible = false;
			this.tsPrincipal.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
			this.tsPrincipal.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
			this.tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f)
			});
			this.tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f)
			});
			this.tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(System.Drawing.Color.White, 0f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f)
			});
			this.tsPrincipal.Cursor = Cursors.Default;
			this.tsPrincipal.Dock = DockStyle.Top;
			this.tsPrincipal.Location = new System.Drawing.Point(0, 0);
			this.tsPrincipal.Name = StringTable.Get(6089);
			this.tsPrincipal.SelectedTab = this.tiDivers;
			this.tsPrincipal.SelectedTabFont = new System.Drawing.Font(StringTable.Get(6069), 8.25f, System.Drawing.FontStyle.Bold);
			this.tsPrincipal.Size = new System.Drawing.Size(627, 22);
			this.tsPrincipal.Style = eTabStripStyle.Office2007Document;
			this.tsPrincipal.TabAlignment = eTabStripAlignment.Top;
			this.tsPrincipal.TabIndex = 7;
			this.tsPrincipal.TabLayoutType = eTabLayoutType.MultiLineWithNavigationBox;
			this.tsPrincipal.Tabs.Add(this.tiGeneral);
			this.tsPrincipal.Tabs.Add(this.tiDivers);
			this.tsPrincipal.Tabs.Add(this.tiBackup);
			this.tiDivers.AttachedControl = this.pnlDivers;
			this.tiDivers.Name = StringTable.Get(6105);
			this.tiDivers.Text = StringTable.Get(6080);
			this.tiGeneral.AttachedControl = this.pnlGeneral;
			this.tiGeneral.Name = StringTable.Get(6133);
			this.tiGeneral.Text = StringTable.Get(6143);
			this.tiBackup.AttachedControl = this.pnlBackup;
			this.tiBackup.Name = StringTable.Get(6056);
			this.tiBackup.Text = StringTable.Get(6035);
			this.ClientSize = new System.Drawing.Size(683, 538);
			this.HelpId = 158;
			this.Name = StringTable.Get(6119);
			this.ShowInTaskbar = false;
			((ISupportInitialize)this.stateBar).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.iiLigne).EndInit();
			((ISupportInitialize)this.bsOptions).EndInit();
			this.grpColumnIndex.ResumeLayout(false);
			((ISupportInitialize)this.iiCopingYN).EndInit();
			((ISupportInitialize)this.iiComObj).EndInit();
			((ISupportInitialize)this.iiAffaireClient).EndInit();
			((ISupportInitialize)this.iiStockItem).EndInit();
			((ISupportInitialize)this.iiGroupe).EndInit();
			((ISupportInitialize)this.iiClient).EndInit();
			this.grpCutting.ResumeLayout(false);
			((ISupportInitialize)this.iiCoupeAmeAV).EndInit();
			((ISupportInitialize)this.iiCoupeAmeAR).EndInit();
			((ISupportInitialize)this.iiCoupeAileAR).EndInit();
			((ISupportInitialize)this.iiCoupeAileAV).EndInit();
			((ISupportInitialize)this.iiDescriptionSecondaire).EndInit();
			((ISupportInitialize)this.iiAffaire).EndInit();
			((ISupportInitialize)this.iiComment3).EndInit();
			((ISupportInitialize)this.iiFinition).EndInit();
			((ISupportInitialize)this.iiQteTotale).EndInit();
			((ISupportInitialize)this.iiQteSecondaire).EndInit();
			((ISupportInitialize)this.iiSecondaire).EndInit();
			((ISupportInitialize)this.iiAssembly).EndInit();
			((ISupportInitialize)this.iiDrawing).EndInit();
			((ISupportInitialize)this.iiApprovisionnement).EndInit();
			((ISupportInitialize)this.iiComment2).EndInit();
			((ISupportInitialize)this.iiComment1).EndInit();
			((ISupportInitialize)this.iiDescriptionPrincipal).EndInit();
			((ISupportInitialize)this.iiSurface).EndInit();
			((ISupportInitialize)this.iiWeight).EndInit();
			((ISupportInitialize)this.iiWidth).EndInit();
			((ISupportInitialize)this.iiProfile).EndInit();
			((ISupportInitialize)this.iiMaterial).EndInit();
			((ISupportInitialize)this.iiTreatment).EndInit();
			((ISupportInitialize)this.iiQuantity).EndInit();
			((ISupportInitialize)this.iiLength).EndInit();
			this.pnlTabControl.ResumeLayout(false);
			this.pnlBackup.ResumeLayout(false);
			this.pnlDivers.ResumeLayout(false);
			((ISupportInitialize)this.iiContract).EndInit();
			this.grpCopy.ResumeLayout(false);
			((ISupportInitialize)this.iiProjectName).EndInit();
			((ISupportInitialize)this.iiPartId).EndInit();
			((ISupportInitialize)this.iiPartName).EndInit();
			((ISupportInitialize)this.iiFirstMacro).EndInit();
			this.grpScribing.ResumeLayout(false);
			((ISupportInitialize)this.iiScribing).EndInit();
			((ISupportInitialize)this.iiHardStampOFF).EndInit();
			this.pnlGeneral.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
