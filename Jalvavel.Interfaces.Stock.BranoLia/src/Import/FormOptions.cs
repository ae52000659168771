/*
 * Builds an options dialog whose controls edit an Options object through the bsOptions binding
 * source. Most bound text boxes, check boxes and combo boxes write back to their Options property
 * as soon as their value changes. The OK and Cancel buttons sit in a status bar docked at the
 * bottom, and every other control sits in one panel that fills the rest. Most controls are
 * internal fields, so other code in the assembly can reach them.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using NormeLin;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using NormeLin.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms;
using ZalneBex.Enums;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Plm;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
	public class FormOptions : FormBase
	{

		#region Constructors

		public FormOptions()
			: base()
		{
			// Creates every control and binding, so the fields are null until this call returns.
			InitializeComponent();
		}
		#endregion

		#region Layout

		#region Variables

		/// <summary>
		/// Owns bsOptions, which is created with this container, so Dispose releases it.
		/// </summary>
		private IContainer components = null;

		private Bar objBar1;

		private PanelEx objPanelEx1;

		private LabelX objLabelX1;

		private LabelX objLabelX4;

		private LabelX lblDatabase;

		private LabelX objLabelX6;

		internal SPTextBox tbPassword;

		internal SPTextBox tbUser;

		internal SPTextBox tbDatabase;

		internal SPTextBox tbServer;

		internal ButtonItem btnOk;

		internal ButtonItem btnCancel;

		/// <summary>
		/// Its data source is the Options type itself, so the controls show values only once an
		/// Options object is supplied.
		/// </summary>
		internal BindingSource bsOptions;

		internal ButtonX btnCorrespo;

		private CheckBoxX chbBC;

		private LabelX objLabelX2;

		private LabelX objLabelX3;

		private LabelX objLabelX5;

		internal SpComboBox cbComment1;

		internal SpComboBox cbComment2;

		private LabelX objLabelX7;

		private CheckBoxX chbSelectMaj;

		internal SpComboBox cbComment3;

		private LabelX objLabelX9;

		internal ButtonX btnConfig;

		internal CheckBoxX chbExecutionClass;

		internal CheckBoxX chbStockDispoClassExe;

		internal LabelX lblClassExe;

		internal LabelX lblStockDispoClassExe;

		internal SPTextBox tbEntrepot;

		private LabelX lblEntrepot;

		internal SPTextBox tblLocation;

		private LabelX lblLocation;

		internal PictureBox pbPlateNesting;

		internal SPTextBox tbProject;

		private LabelX objLabelX11;

		internal CheckBoxX chbReservOther;

		internal CheckBoxX chbQteUnit;

		private LabelX objLabelX12;

		internal LabelX lblreservOtherProject;

		internal LabelX lblSubstEquivalence;

		private CheckBoxX chbSubEquiv;

		private ElnoRa.Data.DbEnumComboBox dbEnumComboBox1;

		private LabelX objLabelX16;

		/// <summary>
		/// Bound with the default update mode, so SQLPort is written on validation, not on each
		/// keystroke.
		/// </summary>
		internal SPTextBox tbPort;

		private LabelX objLabelX17;

		internal LabelX lblnfo;

		private CheckBoxX chbLinkMultiplierIcone;

		internal LabelX lblApproContract;

		internal CheckBoxX chbApproContract;

		internal LabelX lblOrderContract;

		internal CheckBoxX chbOrderContract;

		internal SPTextBox tbSepProjectCode;

		internal SpComboBox cbProjectCode;

		private LabelX objLabelX18;

		internal LabelX lblSeparatorProjectCode;

		internal ButtonX btnDataImport;

		#endregion

		/// <summary>
		/// Gives callers the panel that holds every option control.
		/// </summary>
		public Control PnlPrincipal => objPanelEx1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormOptions));
            objBar1 = new Bar();
            btnOk = new ButtonItem();
            btnCancel = new ButtonItem();
            objPanelEx1 = new PanelEx();
            tbSepProjectCode = new ElnoRa.SPTextBox();
            bsOptions = new BindingSource(components);
            lblSeparatorProjectCode = new LabelX();
            cbProjectCode = new ElnoRa.SpComboBox();
            objLabelX18 = new LabelX();
            lblOrderContract = new LabelX();
            chbOrderContract = new CheckBoxX();
            lblApproContract = new LabelX();
            chbApproContract = new CheckBoxX();
            chbLinkMultiplierIcone = new CheckBoxX();
            lblnfo = new LabelX();
            tbPort = new ElnoRa.SPTextBox();
            objLabelX17 = new LabelX();
            objLabelX16 = new LabelX();
            dbEnumComboBox1 = new ElnoRa.Data.DbEnumComboBox();
            chbQteUnit = new CheckBoxX();
            objLabelX12 = new LabelX();
            lblSubstEquivalence = new LabelX();
            chbSubEquiv = new CheckBoxX();
            chbReservOther = new CheckBoxX();
            lblreservOtherProject = new LabelX();
            tbProject = new ElnoRa.SPTextBox();
            objLabelX11 = new LabelX();
            pbPlateNesting = new PictureBox();
            tblLocation = new ElnoRa.SPTextBox();
            lblLocation = new LabelX();
            tbEntrepot = new ElnoRa.SPTextBox();
            lblEntrepot = new LabelX();
            chbStockDispoClassExe = new CheckBoxX();
            lblStockDispoClassExe = new LabelX();
            btnConfig = new ButtonX();
            chbExecutionClass = new CheckBoxX();
            lblClassExe = new LabelX();
            cbComment3 = new ElnoRa.SpComboBox();
            objLabelX9 = new LabelX();
            objLabelX7 = new LabelX();
            chbSelectMaj = new CheckBoxX();
            cbComment2 = new ElnoRa.SpComboBox();
            objLabelX5 = new LabelX();
            cbComment1 = new ElnoRa.SpComboBox();
            objLabelX3 = new LabelX();
            objLabelX2 = new LabelX();
            chbBC = new CheckBoxX();
            tbServer = new ElnoRa.SPTextBox();
            objLabelX6 = new LabelX();
            objLabelX4 = new LabelX();
            objLabelX1 = new LabelX();
            btnCorrespo = new ButtonX();
            tbPassword = new ElnoRa.SPTextBox();
            tbUser = new ElnoRa.SPTextBox();
            tbDatabase = new ElnoRa.SPTextBox();
            lblDatabase = new LabelX();
            btnDataImport = new ButtonX();
            ((System.ComponentModel.ISupportInitialize)(objBar1)).BeginInit();
            objPanelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbPlateNesting)).BeginInit();
            base.SuspendLayout();
            // 
            // objBar1
            // 
            objBar1.AntiAlias = true;
            objBar1.BarType = eBarType.StatusBar;
            objBar1.Dock = DockStyle.Bottom;
            objBar1.Font = new System.Drawing.Font("Arial", 9F);
            objBar1.IsMaximized = false;
            objBar1.Items.AddRange(new BaseItem[] { btnOk, btnCancel });
            objBar1.Location = new System.Drawing.Point(0, 486);
            objBar1.Name = "objBar1";
            objBar1.RoundCorners = false;
            objBar1.Size = new System.Drawing.Size(657, 44);
            objBar1.Stretch = true;
            objBar1.Style = eDotNetBarStyle.StyleManagerControlled;
            objBar1.TabIndex = 7;
            objBar1.TabStop = false;
            objBar1.Text = "bar1";
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            btnOk.Icon = (System.Drawing.Icon)resources.GetObject("btnOk.Icon");
            btnOk.ItemAlignment = eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            btnCancel.Icon = (System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
            btnCancel.ItemAlignment = eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Annuler";
            // 
            // objPanelEx1
            // 
            objPanelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            objPanelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            objPanelEx1.Controls.Add(btnDataImport);
            objPanelEx1.Controls.Add(tbSepProjectCode);
            objPanelEx1.Controls.Add(lblSeparatorProjectCode);
            objPanelEx1.Controls.Add(cbProjectCode);
            objPanelEx1.Controls.Add(objLabelX18);
            objPanelEx1.Controls.Add(lblOrderContract);
            objPanelEx1.Controls.Add(chbOrderContract);
            objPanelEx1.Controls.Add(lblApproContract);
            objPanelEx1.Controls.Add(chbApproContract);
            objPanelEx1.Controls.Add(chbLinkMultiplierIcone);
            objPanelEx1.Controls.Add(lblnfo);
            objPanelEx1.Controls.Add(tbPort);
            objPanelEx1.Controls.Add(objLabelX17);
            objPanelEx1.Controls.Add(objLabelX16);
            objPanelEx1.Controls.Add(dbEnumComboBox1);
            objPanelEx1.Controls.Add(chbSubEquiv);
            objPanelEx1.Controls.Add(lblSubstEquivalence);
            objPanelEx1.Controls.Add(chbQteUnit);
            objPanelEx1.Controls.Add(objLabelX12);
            objPanelEx1.Controls.Add(chbReservOther);
            objPanelEx1.Controls.Add(lblreservOtherProject);
            objPanelEx1.Controls.Add(tbProject);
            objPanelEx1.Controls.Add(objLabelX11);
            objPanelEx1.Controls.Add(pbPlateNesting);
            objPanelEx1.Controls.Add(tblLocation);
            objPanelEx1.Controls.Add(lblLocation);
            objPanelEx1.Controls.Add(tbEntrepot);
            objPanelEx1.Controls.Add(lblEntrepot);
            objPanelEx1.Controls.Add(chbStockDispoClassExe);
            objPanelEx1.Controls.Add(lblStockDispoClassExe);
            objPanelEx1.Controls.Add(btnConfig);
            objPanelEx1.Controls.Add(chbExecutionClass);
            objPanelEx1.Controls.Add(lblClassExe);
            objPanelEx1.Controls.Add(cbComment3);
            objPanelEx1.Controls.Add(objLabelX9);
            objPanelEx1.Controls.Add(objLabelX7);
            objPanelEx1.Controls.Add(chbSelectMaj);
            objPanelEx1.Controls.Add(cbComment2);
            objPanelEx1.Controls.Add(objLabelX5);
            objPanelEx1.Controls.Add(cbComment1);
            objPanelEx1.Controls.Add(objLabelX3);
            objPanelEx1.Controls.Add(objLabelX2);
            objPanelEx1.Controls.Add(chbBC);
            objPanelEx1.Controls.Add(btnCorrespo);
            objPanelEx1.Controls.Add(tbPassword);
            objPanelEx1.Controls.Add(tbUser);
            objPanelEx1.Controls.Add(tbDatabase);
            objPanelEx1.Controls.Add(objLabelX6);
            objPanelEx1.Controls.Add(objLabelX4);
            objPanelEx1.Controls.Add(lblDatabase);
            objPanelEx1.Controls.Add(tbServer);
            objPanelEx1.Controls.Add(objLabelX1);
            objPanelEx1.Dock = DockStyle.Fill;
            objPanelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            objPanelEx1.Location = new System.Drawing.Point(0, 0);
            objPanelEx1.Name = "objPanelEx1";
            objPanelEx1.Size = new System.Drawing.Size(657, 486);
            objPanelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            objPanelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            objPanelEx1.Style.Border = eBorderType.SingleLine;
            objPanelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            objPanelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            objPanelEx1.Style.GradientAngle = 90;
            objPanelEx1.TabIndex = 8;
            // 
            // tbSepProjectCode
            // 
            tbSepProjectCode.Border.Class = "TextBoxBorder";
            tbSepProjectCode.Border.CornerType = eCornerType.Square;
            tbSepProjectCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "ProjectCodeSeparator", true, DataSourceUpdateMode.OnPropertyChanged));
            tbSepProjectCode.DisabledBackColor = System.Drawing.Color.White;
            tbSepProjectCode.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbSepProjectCode.FocusHighlightEnabled = true;
            tbSepProjectCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbSepProjectCode.Location = new System.Drawing.Point(474, 283);
            tbSepProjectCode.MaxLength = 1;
            tbSepProjectCode.Name = "tbSepProjectCode";
            tbSepProjectCode.Size = new System.Drawing.Size(52, 20);
            tbSepProjectCode.TabIndex = 54;
            // 
            // bsOptions
            // 
            bsOptions.DataSource = typeof(Options);
            // 
            // lblSeparatorProjectCode
            // 
            lblSeparatorProjectCode.BackgroundStyle.CornerType = eCornerType.Square;
            lblSeparatorProjectCode.Location = new System.Drawing.Point(361, 284);
            lblSeparatorProjectCode.Name = "lblSeparatorProjectCode";
            lblSeparatorProjectCode.Size = new System.Drawing.Size(107, 18);
            lblSeparatorProjectCode.TabIndex = 55;
            lblSeparatorProjectCode.Text = "Séparateur :";
            // 
            // cbProjectCode
            // 
            cbProjectCode.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsOptions, "IDProjectCode", true, DataSourceUpdateMode.OnPropertyChanged));
            cbProjectCode.DisplayMember = "Value";
            cbProjectCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbProjectCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbProjectCode.ForeColor = System.Drawing.Color.Black;
            cbProjectCode.FormattingEnabled = true;
            cbProjectCode.ItemHeight = 14;
            cbProjectCode.Location = new System.Drawing.Point(160, 284);
            cbProjectCode.Name = "cbProjectCode";
            cbProjectCode.Size = new System.Drawing.Size(182, 20);
            cbProjectCode.Style = eDotNetBarStyle.StyleManagerControlled;
            cbProjectCode.TabIndex = 52;
            cbProjectCode.ValueMember = "Id";
            // 
            // objLabelX18
            // 
            objLabelX18.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX18.Location = new System.Drawing.Point(21, 285);
            objLabelX18.Name = "objLabelX18";
            objLabelX18.Size = new System.Drawing.Size(126, 18);
            objLabelX18.TabIndex = 53;
            objLabelX18.Text = "Code de projet :";
            // 
            // lblOrderContract
            // 
            lblOrderContract.BackgroundStyle.CornerType = eCornerType.Square;
            lblOrderContract.Location = new System.Drawing.Point(442, 260);
            lblOrderContract.Name = "lblOrderContract";
            lblOrderContract.Size = new System.Drawing.Size(126, 18);
            lblOrderContract.TabIndex = 51;
            lblOrderContract.Text = "Commandes";
            // 
            // chbOrderContract
            // 
            chbOrderContract.BackgroundStyle.CornerType = eCornerType.Square;
            chbOrderContract.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "BCOrders", true, DataSourceUpdateMode.OnPropertyChanged));
            chbOrderContract.Location = new System.Drawing.Point(626, 258);
            chbOrderContract.Name = "chbOrderContract";
            chbOrderContract.Size = new System.Drawing.Size(39, 23);
            chbOrderContract.Style = eDotNetBarStyle.StyleManagerControlled;
            chbOrderContract.TabIndex = 50;
            // 
            // lblApproContract
            // 
            lblApproContract.BackgroundStyle.CornerType = eCornerType.Square;
            lblApproContract.Location = new System.Drawing.Point(268, 260);
            lblApproContract.Name = "lblApproContract";
            lblApproContract.Size = new System.Drawing.Size(126, 18);
            lblApproContract.TabIndex = 49;
            lblApproContract.Text = "Approvisionnements";
            // 
            // chbApproContract
            // 
            chbApproContract.BackgroundStyle.CornerType = eCornerType.Square;
            chbApproContract.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "BCApprov", true, DataSourceUpdateMode.OnPropertyChanged));
            chbApproContract.Location = new System.Drawing.Point(397, 258);
            chbApproContract.Name = "chbApproContract";
            chbApproContract.Size = new System.Drawing.Size(39, 23);
            chbApproContract.Style = eDotNetBarStyle.StyleManagerControlled;
            chbApproContract.TabIndex = 48;
            // 
            // chbLinkMultiplierIcone
            // 
            chbLinkMultiplierIcone.BackgroundStyle.CornerType = eCornerType.Square;
            chbLinkMultiplierIcone.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "LinkMultiplierIcone", true, DataSourceUpdateMode.OnPropertyChanged));
            chbLinkMultiplierIcone.Location = new System.Drawing.Point(626, 339);
            chbLinkMultiplierIcone.Name = "chbLinkMultiplierIcone";
            chbLinkMultiplierIcone.Size = new System.Drawing.Size(19, 23);
            chbLinkMultiplierIcone.Style = eDotNetBarStyle.StyleManagerControlled;
            chbLinkMultiplierIcone.TabIndex = 15;
            // 
            // lblnfo
            // 
            lblnfo.BackgroundStyle.CornerType = eCornerType.Square;
            lblnfo.Location = new System.Drawing.Point(529, 340);
            lblnfo.Name = "lblLinkMultiplierIcone";
            lblnfo.Size = new System.Drawing.Size(91, 18);
            lblnfo.TabIndex = 47;
            lblnfo.Text = "LinkMultiplierIcone";
            // 
            // tbPort
            // 
            tbPort.Border.Class = "TextBoxBorder";
            tbPort.Border.CornerType = eCornerType.Square;
            tbPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "SQLPort", true));
            tbPort.DisabledBackColor = System.Drawing.Color.White;
            tbPort.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbPort.FocusHighlightEnabled = true;
            tbPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbPort.Location = new System.Drawing.Point(409, 16);
            tbPort.Name = "tbPort";
            tbPort.Size = new System.Drawing.Size(59, 20);
            tbPort.TabIndex = 1;
            // 
            // objLabelX17
            // 
            objLabelX17.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX17.Location = new System.Drawing.Point(328, 17);
            objLabelX17.Name = "objLabelX17";
            objLabelX17.Size = new System.Drawing.Size(75, 18);
            objLabelX17.TabIndex = 45;
            objLabelX17.Text = "SQLPort";
            // 
            // objLabelX16
            // 
            objLabelX16.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX16.Location = new System.Drawing.Point(333, 77);
            objLabelX16.Name = "objLabelX16";
            objLabelX16.Size = new System.Drawing.Size(92, 23);
            objLabelX16.TabIndex = 43;
            objLabelX16.Text = "OpenIconMode";
            // 
            // dbEnumComboBox1
            // 
            dbEnumComboBox1.AddUndefined = false;
            dbEnumComboBox1.AllowTranslateElements = true;
            dbEnumComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("EnumValue", bsOptions, "OpenIconMode", true, DataSourceUpdateMode.OnPropertyChanged));
            dbEnumComboBox1.DisplayMember = "Text";
            dbEnumComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            dbEnumComboBox1.EnumId = 33;
			dbEnumComboBox1.EnumValue = -1;
            dbEnumComboBox1.ForeColor = System.Drawing.Color.Black;
            dbEnumComboBox1.FormattingEnabled = true;
            dbEnumComboBox1.ItemHeight = 14;
            dbEnumComboBox1.Location = new System.Drawing.Point(431, 77);
            dbEnumComboBox1.Name = "dbEnumComboBox1";
            dbEnumComboBox1.Size = new System.Drawing.Size(121, 20);
            dbEnumComboBox1.Style = eDotNetBarStyle.StyleManagerControlled;
            dbEnumComboBox1.TabIndex = 5;
            // 
            // chbQteUnit
            // 
            chbQteUnit.BackgroundStyle.CornerType = eCornerType.Square;
            chbQteUnit.Location = new System.Drawing.Point(160, 307);
            chbQteUnit.Name = "chbQteUnit";
            chbQteUnit.Size = new System.Drawing.Size(31, 23);
            chbQteUnit.Style = eDotNetBarStyle.StyleManagerControlled;
            chbQteUnit.TabIndex = 12;
            // 
            // objLabelX12
            // 
            objLabelX12.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX12.Location = new System.Drawing.Point(21, 309);
            objLabelX12.Name = "objLabelX12";
            objLabelX12.Size = new System.Drawing.Size(115, 18);
            objLabelX12.TabIndex = 38;
            objLabelX12.Text = "Quantité unitaire 1";
            // 
            // lblSubstEquivalence
            // 
            lblSubstEquivalence.BackgroundStyle.CornerType = eCornerType.Square;
            lblSubstEquivalence.Location = new System.Drawing.Point(272, 399);
            lblSubstEquivalence.Name = "lblSubstEquivalence";
            lblSubstEquivalence.Size = new System.Drawing.Size(220, 18);
            lblSubstEquivalence.TabIndex = 40;
            lblSubstEquivalence.Text = "Autoriser substitution par équivalence";
            // 
            // chbSubEquiv
            // 
            chbSubEquiv.BackgroundStyle.CornerType = eCornerType.Square;
            chbSubEquiv.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "SubstitutCheckEquivalence", true, DataSourceUpdateMode.OnPropertyChanged));
            chbSubEquiv.Location = new System.Drawing.Point(498, 397);
            chbSubEquiv.Name = "chbSubEquiv";
            chbSubEquiv.Size = new System.Drawing.Size(54, 23);
            chbSubEquiv.Style = eDotNetBarStyle.StyleManagerControlled;
            chbSubEquiv.TabIndex = 18;
            // 
            // chbReservOther
            // 
            chbReservOther.BackgroundStyle.CornerType = eCornerType.Square;
            chbReservOther.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "CheckReservationAutresProjets", true, DataSourceUpdateMode.OnPropertyChanged));
            chbReservOther.Location = new System.Drawing.Point(185, 397);
            chbReservOther.Name = "chbReservOther";
            chbReservOther.Size = new System.Drawing.Size(31, 23);
            chbReservOther.Style = eDotNetBarStyle.StyleManagerControlled;
            chbReservOther.TabIndex = 17;
            // 
            // lblreservOtherProject
            // 
            lblreservOtherProject.BackgroundStyle.CornerType = eCornerType.Square;
            lblreservOtherProject.Location = new System.Drawing.Point(21, 399);
            lblreservOtherProject.Name = "lblreservOtherProject";
            lblreservOtherProject.Size = new System.Drawing.Size(146, 18);
            lblreservOtherProject.TabIndex = 36;
            lblreservOtherProject.Text = "Réserver stock autre projet";
            // 
            // tbProject
            // 
            tbProject.Border.Class = "TextBoxBorder";
            tbProject.Border.CornerType = eCornerType.Square;
            tbProject.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "CodeProjet", true, DataSourceUpdateMode.OnPropertyChanged));
            tbProject.DisabledBackColor = System.Drawing.Color.White;
            tbProject.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbProject.FocusHighlightEnabled = true;
            tbProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbProject.Location = new System.Drawing.Point(160, 368);
            tbProject.Name = "tbProject";
            tbProject.Size = new System.Drawing.Size(142, 20);
            tbProject.TabIndex = 16;
            // 
            // objLabelX11
            // 
            objLabelX11.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX11.Location = new System.Drawing.Point(21, 369);
            objLabelX11.Name = "objLabelX11";
            objLabelX11.Size = new System.Drawing.Size(115, 18);
            objLabelX11.TabIndex = 35;
            objLabelX11.Text = "Affaire Plate Nesting";
            // 
            // pbPlateNesting
            // 
            pbPlateNesting.Image = (System.Drawing.Image)resources.GetObject("picPlateNesting.Image");
            pbPlateNesting.Location = new System.Drawing.Point(519, 34);
            pbPlateNesting.Name = "picPlateNesting";
            pbPlateNesting.Size = new System.Drawing.Size(33, 32);
            pbPlateNesting.TabIndex = 33;
            pbPlateNesting.TabStop = false;
            // 
            // tblLocation
            // 
            tblLocation.Border.Class = "TextBoxBorder";
            tblLocation.Border.CornerType = eCornerType.Square;
            tblLocation.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "DefaultSDCSDBtnValue", true, DataSourceUpdateMode.OnPropertyChanged));
            tblLocation.DisabledBackColor = System.Drawing.Color.White;
            tblLocation.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tblLocation.FocusHighlightEnabled = true;
            tblLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tblLocation.Location = new System.Drawing.Point(400, 338);
            tblLocation.Name = "tblLocation";
            tblLocation.Size = new System.Drawing.Size(123, 20);
            tblLocation.TabIndex = 14;
            // 
            // lblLocation
            // 
            lblLocation.BackgroundStyle.CornerType = eCornerType.Square;
            lblLocation.Location = new System.Drawing.Point(296, 339);
            lblLocation.Name = "lblLocation";
            lblLocation.Size = new System.Drawing.Size(98, 18);
            lblLocation.TabIndex = 28;
            lblLocation.Text = "Emplacement";
            // 
            // tbEntrepot
            // 
            tbEntrepot.Border.Class = "TextBoxBorder";
            tbEntrepot.Border.CornerType = eCornerType.Square;
            tbEntrepot.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "DefaultWarehouse", true, DataSourceUpdateMode.OnPropertyChanged));
            tbEntrepot.DisabledBackColor = System.Drawing.Color.White;
            tbEntrepot.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbEntrepot.FocusHighlightEnabled = true;
            tbEntrepot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbEntrepot.Location = new System.Drawing.Point(160, 338);
            tbEntrepot.Name = "tbEntrepot";
            tbEntrepot.Size = new System.Drawing.Size(123, 20);
            tbEntrepot.TabIndex = 13;
            // 
            // lblEntrepot
            // 
            lblEntrepot.BackgroundStyle.CornerType = eCornerType.Square;
            lblEntrepot.Location = new System.Drawing.Point(21, 339);
            lblEntrepot.Name = "lblEntrepot";
            lblEntrepot.Size = new System.Drawing.Size(75, 18);
            lblEntrepot.TabIndex = 26;
            lblEntrepot.Text = "Entrepot";
            // 
            // chbStockDispoClassExe
            // 
            chbStockDispoClassExe.BackgroundStyle.CornerType = eCornerType.Square;
            chbStockDispoClassExe.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "ExecutionClassificationStockDispoSDC", true, DataSourceUpdateMode.OnPropertyChanged));
            chbStockDispoClassExe.Location = new System.Drawing.Point(498, 430);
            chbStockDispoClassExe.Name = "chbStockDispoClassExe";
            chbStockDispoClassExe.Size = new System.Drawing.Size(27, 17);
            chbStockDispoClassExe.Style = eDotNetBarStyle.StyleManagerControlled;
            chbStockDispoClassExe.TabIndex = 21;
            // 
            // lblStockDispoClassExe
            // 
            lblStockDispoClassExe.BackgroundStyle.CornerType = eCornerType.Square;
            lblStockDispoClassExe.Location = new System.Drawing.Point(333, 429);
            lblStockDispoClassExe.Name = "lblStockDispoClassExe";
            lblStockDispoClassExe.Size = new System.Drawing.Size(159, 18);
            lblStockDispoClassExe.TabIndex = 24;
            lblStockDispoClassExe.Text = "Exécuter la Stock Dispo";
            // 
            // btnConfig
            // 
            btnConfig.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnConfig.ColorTable = eButtonColor.OrangeWithBackground;
            btnConfig.Location = new System.Drawing.Point(208, 427);
            btnConfig.Name = "btnConfig";
            btnConfig.Size = new System.Drawing.Size(109, 23);
            btnConfig.Style = eDotNetBarStyle.StyleManagerControlled;
            btnConfig.TabIndex = 20;
            btnConfig.Text = "Config. Classif.";
            // 
            // chbExecutionClass
            // 
            chbExecutionClass.BackgroundStyle.CornerType = eCornerType.Square;
            chbExecutionClass.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "ExecutionClassification", true, DataSourceUpdateMode.OnPropertyChanged));
            chbExecutionClass.Location = new System.Drawing.Point(160, 427);
            chbExecutionClass.Name = "chbExecutionClass";
            chbExecutionClass.Size = new System.Drawing.Size(31, 23);
            chbExecutionClass.Style = eDotNetBarStyle.StyleManagerControlled;
            chbExecutionClass.TabIndex = 19;
            // 
            // lblClassExe
            // 
            lblClassExe.BackgroundStyle.CornerType = eCornerType.Square;
            lblClassExe.Location = new System.Drawing.Point(21, 429);
            lblClassExe.Name = "lblClassExe";
            lblClassExe.Size = new System.Drawing.Size(126, 18);
            lblClassExe.TabIndex = 21;
            lblClassExe.Text = "Exécuter la classification";
            // 
            // cbComment3
            // 
            cbComment3.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsOptions, "CommentLivraisonColumn3", true, DataSourceUpdateMode.OnPropertyChanged));
            cbComment3.DisplayMember = "Value";
            cbComment3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbComment3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbComment3.ForeColor = System.Drawing.Color.Black;
            cbComment3.FormattingEnabled = true;
            cbComment3.ItemHeight = 14;
            cbComment3.Location = new System.Drawing.Point(160, 229);
            cbComment3.Name = "cbComment3";
            cbComment3.Size = new System.Drawing.Size(182, 20);
            cbComment3.Style = eDotNetBarStyle.StyleManagerControlled;
            cbComment3.TabIndex = 9;
            cbComment3.ValueMember = "Id";
            // 
            // objLabelX9
            // 
            objLabelX9.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX9.Location = new System.Drawing.Point(21, 230);
            objLabelX9.Name = "objLabelX9";
            objLabelX9.Size = new System.Drawing.Size(126, 18);
            objLabelX9.TabIndex = 19;
            objLabelX9.Text = "Commentaire 3 :";
            // 
            // objLabelX7
            // 
            objLabelX7.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX7.Location = new System.Drawing.Point(21, 260);
            objLabelX7.Name = "objLabelX7";
            objLabelX7.Size = new System.Drawing.Size(126, 18);
            objLabelX7.TabIndex = 18;
            objLabelX7.Text = "Saut de page aux maj. :";
            // 
            // chbSelectMaj
            // 
            chbSelectMaj.BackgroundStyle.CornerType = eCornerType.Square;
            chbSelectMaj.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "SyncPageBreak", true, DataSourceUpdateMode.OnPropertyChanged));
            chbSelectMaj.Location = new System.Drawing.Point(160, 258);
            chbSelectMaj.Name = "chbSelectMaj";
            chbSelectMaj.Size = new System.Drawing.Size(31, 23);
            chbSelectMaj.Style = eDotNetBarStyle.StyleManagerControlled;
            chbSelectMaj.TabIndex = 10;
            // 
            // cbComment2
            // 
            cbComment2.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsOptions, "CommentLivraisonColumn2", true, DataSourceUpdateMode.OnPropertyChanged));
            cbComment2.DisplayMember = "Value";
            cbComment2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbComment2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbComment2.ForeColor = System.Drawing.Color.Black;
            cbComment2.FormattingEnabled = true;
            cbComment2.ItemHeight = 14;
            cbComment2.Location = new System.Drawing.Point(160, 199);
            cbComment2.Name = "cbComment2";
            cbComment2.Size = new System.Drawing.Size(182, 20);
            cbComment2.Style = eDotNetBarStyle.StyleManagerControlled;
            cbComment2.TabIndex = 8;
            cbComment2.ValueMember = "Id";
            // 
            // objLabelX5
            // 
            objLabelX5.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX5.Location = new System.Drawing.Point(21, 200);
            objLabelX5.Name = "objLabelX5";
            objLabelX5.Size = new System.Drawing.Size(126, 18);
            objLabelX5.TabIndex = 15;
            objLabelX5.Text = "Commentaire 2 :";
            // 
            // cbComment1
            // 
            cbComment1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsOptions, "CommentLivraisonColumn1", true, DataSourceUpdateMode.OnPropertyChanged));
            cbComment1.DisplayMember = "Value";
            cbComment1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbComment1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbComment1.ForeColor = System.Drawing.Color.Black;
            cbComment1.FormattingEnabled = true;
            cbComment1.ItemHeight = 14;
            cbComment1.Location = new System.Drawing.Point(160, 169);
            cbComment1.Name = "cbComment1";
            cbComment1.Size = new System.Drawing.Size(182, 20);
            cbComment1.Style = eDotNetBarStyle.StyleManagerControlled;
            cbComment1.TabIndex = 7;
            cbComment1.ValueMember = "Id";
            // 
            // objLabelX3
            // 
            objLabelX3.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX3.Location = new System.Drawing.Point(21, 170);
            objLabelX3.Name = "objLabelX3";
            objLabelX3.Size = new System.Drawing.Size(126, 18);
            objLabelX3.TabIndex = 13;
            objLabelX3.Text = "Commentaire 1 :";
            // 
            // objLabelX2
            // 
            objLabelX2.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX2.Location = new System.Drawing.Point(21, 137);
            objLabelX2.Name = "objLabelX2";
            objLabelX2.Size = new System.Drawing.Size(75, 18);
            objLabelX2.TabIndex = 10;
            objLabelX2.Text = "BC :";
            // 
            // chbBC
            // 
            chbBC.BackgroundStyle.CornerType = eCornerType.Square;
            chbBC.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsOptions, "BC", true, DataSourceUpdateMode.OnPropertyChanged));
            chbBC.Location = new System.Drawing.Point(160, 135);
            chbBC.Name = "chbBC";
            chbBC.Size = new System.Drawing.Size(100, 23);
            chbBC.Style = eDotNetBarStyle.StyleManagerControlled;
            chbBC.TabIndex = 6;
            // 
            // tbServer
            // 
            tbServer.Border.Class = "TextBoxBorder";
            tbServer.Border.CornerType = eCornerType.Square;
            tbServer.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "Server", true, DataSourceUpdateMode.OnPropertyChanged));
            tbServer.DisabledBackColor = System.Drawing.Color.White;
            tbServer.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbServer.FocusHighlightEnabled = true;
            tbServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbServer.Location = new System.Drawing.Point(160, 16);
            tbServer.Name = "tbServer";
            tbServer.Size = new System.Drawing.Size(142, 20);
            tbServer.TabIndex = 0;
            // 
            // objLabelX6
            // 
            objLabelX6.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX6.Location = new System.Drawing.Point(21, 107);
            objLabelX6.Name = "objLabelX6";
            objLabelX6.Size = new System.Drawing.Size(75, 18);
            objLabelX6.TabIndex = 4;
            objLabelX6.Text = "Mot de passe :";
            // 
            // objLabelX4
            // 
            objLabelX4.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX4.Location = new System.Drawing.Point(21, 77);
            objLabelX4.Name = "objLabelX4";
            objLabelX4.Size = new System.Drawing.Size(75, 18);
            objLabelX4.TabIndex = 3;
            objLabelX4.Text = "Utilisateur :";
            // 
            // lblDatabase
            // 
            lblDatabase.BackgroundStyle.CornerType = eCornerType.Square;
            lblDatabase.Location = new System.Drawing.Point(21, 47);
            lblDatabase.Name = "lblDatabase";
            lblDatabase.Size = new System.Drawing.Size(115, 18);
            lblDatabase.TabIndex = 2;
            lblDatabase.Text = "Base de données :";
            // 
            // btnCorrespo
            // 
            btnCorrespo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnCorrespo.ColorTable = eButtonColor.OrangeWithBackground;
            btnCorrespo.Location = new System.Drawing.Point(400, 137);
            btnCorrespo.Name = "btnCorrespo";
            btnCorrespo.Size = new System.Drawing.Size(109, 23);
            btnCorrespo.Style = eDotNetBarStyle.StyleManagerControlled;
            btnCorrespo.TabIndex = 22;
            btnCorrespo.Text = "Correspondances";
            // 
            // tbPassword
            // 
            tbPassword.Border.Class = "TextBoxBorder";
            tbPassword.Border.CornerType = eCornerType.Square;
            tbPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "Password", true, DataSourceUpdateMode.OnPropertyChanged));
            tbPassword.DisabledBackColor = System.Drawing.Color.White;
            tbPassword.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbPassword.FocusHighlightEnabled = true;
            tbPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbPassword.Location = new System.Drawing.Point(160, 106);
            tbPassword.Name = "tbPassword";
            tbPassword.PasswordChar = '*';
            tbPassword.Size = new System.Drawing.Size(142, 20);
            tbPassword.TabIndex = 4;
            // 
            // tbUser
            // 
            tbUser.Border.Class = "TextBoxBorder";
            tbUser.Border.CornerType = eCornerType.Square;
            tbUser.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "User", true, DataSourceUpdateMode.OnPropertyChanged));
            tbUser.DisabledBackColor = System.Drawing.Color.White;
            tbUser.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbUser.FocusHighlightEnabled = true;
            tbUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbUser.Location = new System.Drawing.Point(160, 76);
            tbUser.Name = "tbUser";
            tbUser.Size = new System.Drawing.Size(142, 20);
            tbUser.TabIndex = 3;
            // 
            // tbDatabase
            // 
            tbDatabase.Border.Class = "TextBoxBorder";
            tbDatabase.Border.CornerType = eCornerType.Square;
            tbDatabase.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "Database", true, DataSourceUpdateMode.OnPropertyChanged));
            tbDatabase.DisabledBackColor = System.Drawing.Color.White;
            tbDatabase.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbDatabase.FocusHighlightEnabled = true;
            tbDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbDatabase.Location = new System.Drawing.Point(160, 46);
            tbDatabase.Name = "tbDatabase";
            tbDatabase.Size = new System.Drawing.Size(142, 20);
            tbDatabase.TabIndex = 2;
            // 
            // objLabelX1
            // 
            objLabelX1.BackgroundStyle.CornerType = eCornerType.Square;
            objLabelX1.Location = new System.Drawing.Point(21, 17);
            objLabelX1.Name = "objLabelX1";
            objLabelX1.Size = new System.Drawing.Size(75, 18);
            objLabelX1.TabIndex = 0;
            objLabelX1.Text = "Serveur SQL :";
            // 
            // btnDataImport
            // 
            btnDataImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnDataImport.ColorTable = eButtonColor.OrangeWithBackground;
            btnDataImport.Location = new System.Drawing.Point(529, 137);
            btnDataImport.Name = "btnDataImport";
            btnDataImport.Size = new System.Drawing.Size(109, 23);
            btnDataImport.Style = eDotNetBarStyle.StyleManagerControlled;
            btnDataImport.TabIndex = 56;
            btnDataImport.Text = "Import données";
            // 
            // FormOptions
            // 
            ClientSize = new System.Drawing.Size(657, 530);
            Controls.Add(objPanelEx1);
            Controls.Add(objBar1);
            DoubleBuffered = true;
            HelpId = 167;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            Name = "FormOptions";
            ShowInTaskbar = false;
            Sizable = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(objBar1)).EndInit();
            objPanelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbPlateNesting)).EndInit();
            base.ResumeLayout(false);
        }
        #endregion
    }
}
