/*
 * Defines a dialog whose only code builds its input layout: profile, material and treatment
 * lookups at the top, a "Barre" group and a "Chute" group each holding length, width, storage and
 * location inputs, then a tracking code entry and an allotted-time editor. The constructor runs
 * InitializeComponent and nothing else. No control is bound or validated here; the internal fields
 * let other code in the assembly fill and read them. Disposal releases the components container,
 * which owns the binding source and the error provider, before the base dialog's own cleanup runs.
 */
using DevComponents.DotNetBar;
using ZalneBex.Enums;
using System;
using System.Windows.Forms;
using Controls = ElnoRa;

namespace Jalvavel.WorkshopAssistant.Forms
{
	/// <summary>
	/// Relies on the base dialog for pnlMain and layoutControl, which InitializeComponent fills and
	/// resizes but never creates.
	/// </summary>
	public class FormAskManualBar : Jalvavel.Forms.Base.WA.FormDialog
    {
        #region Property

        /// <summary>
        /// Stays false unless a caller sets it; nothing in this form reads it.
        /// </summary>
        private bool _DecodingBarCode = false;
        public bool DecodingBarCode
        {
            get { return _DecodingBarCode; }
            set { _DecodingBarCode = value; }
        }

        #endregion Property

        #region Constructeur

        public FormAskManualBar()
        {
            InitializeComponent();
        }

        #endregion Constructeur

        #region Disposing

        /// <summary>
        /// Nettoyage des resources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components stays null if InitializeComponent never ran, so it is tested before
                // disposing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Must run after the components container is disposed, since the base dialog releases
            // its own controls, including pnlMain and layoutControl, which this form only fills.
            base.Dispose(disposing);
        }

        #endregion Disposing

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bsBarRow = new System.Windows.Forms.BindingSource(this.components);
			this.lblProfile = new DevComponents.DotNetBar.LabelX();
			this.dbstbProfile = new ElnoRa.Data.DBSearchTextBox();
			this.lblMaterial = new DevComponents.DotNetBar.LabelX();
			this.dbstbMaterial = new ElnoRa.Data.DBSearchTextBox();
			this.lblTreatment = new DevComponents.DotNetBar.LabelX();
			this.dbstbTreatment = new ElnoRa.Data.DBSearchTextBox();
			this.gpBar = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.tbBarStorage = new ElnoRa.SPTextBox();
			this.tbBarLocation = new ElnoRa.SPTextBox();
			this.lblBarLocation = new DevComponents.DotNetBar.LabelX();
			this.tbmBarLength = new ElnoRa.TexteBoxMesure();
			this.dbstbBarLocation = new ElnoRa.Data.DBSearchTextBox();
			this.lblBarLength = new DevComponents.DotNetBar.LabelX();
			this.lblBarStorage = new DevComponents.DotNetBar.LabelX();
			this.tbmBarWidth = new ElnoRa.TexteBoxMesure();
			this.dbstbBarStorage = new ElnoRa.Data.DBSearchTextBox();
			this.lblBarWidth = new DevComponents.DotNetBar.LabelX();
			this.lblTrackingId = new DevComponents.DotNetBar.LabelX();
			this.gpRemnant = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.tbRemnantStorage = new ElnoRa.SPTextBox();
			this.tbRemnantLocation = new ElnoRa.SPTextBox();
			this.lblRemnantLocation = new DevComponents.DotNetBar.LabelX();
			this.dbstbRemnantLocation = new ElnoRa.Data.DBSearchTextBox();
			this.lblRemnantStorage = new DevComponents.DotNetBar.LabelX();
			this.dbstbRemnantStorage = new ElnoRa.Data.DBSearchTextBox();
			this.lblRemnantLength = new DevComponents.DotNetBar.LabelX();
			this.lblRemnantWidth = new DevComponents.DotNetBar.LabelX();
			this.tbmRemnantLength = new ElnoRa.TexteBoxMesure();
			this.tbmRemnantWidth = new ElnoRa.TexteBoxMesure();
			this.lblDuration = new DevComponents.DotNetBar.LabelX();
			this.tbTrackingId = new ElnoRa.SPTextBox();
			this.dbstbTrackingId = new ElnoRa.Data.DBSearchTextBox();
			this.tsiDuration = new ElnoRa.LongTimeSpanEdit();
			this.errorProvider = new ElnoRa.ErrorProvider(this.components);
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsBarRow)).BeginInit();
			this.gpBar.SuspendLayout();
			this.gpRemnant.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.tsiDuration);
			this.pnlMain.Controls.Add(this.tbTrackingId);
			this.pnlMain.Controls.Add(this.dbstbTrackingId);
			this.pnlMain.Controls.Add(this.lblTrackingId);
			this.pnlMain.Controls.Add(this.lblDuration);
			this.pnlMain.Controls.Add(this.gpRemnant);
			this.pnlMain.Controls.Add(this.gpBar);
			this.pnlMain.Controls.Add(this.lblTreatment);
			this.pnlMain.Controls.Add(this.dbstbTreatment);
			this.pnlMain.Controls.Add(this.lblMaterial);
			this.pnlMain.Controls.Add(this.dbstbMaterial);
			this.pnlMain.Controls.Add(this.lblProfile);
			this.pnlMain.Controls.Add(this.dbstbProfile);
			this.pnlMain.Size = new System.Drawing.Size(996, 497);
			this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
			this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
			this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlMain.Style.GradientAngle = 90;
			// 
			// layoutControl
			// 
			this.layoutControl.Size = new System.Drawing.Size(958, 72);
			// 
			// bsBarRow
			// 
			this.bsBarRow.DataSource = typeof(NormeLin.Plm.Feedback.Processing_Monitor_Man_Bar.Processing_Monitor_Man_Bar_Row);
			// 
			// lblProfile
			// 
			this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProfile.Font = new System.Drawing.Font("Arial", 12F);
			this.lblProfile.Location = new System.Drawing.Point(25, 4);
			this.lblProfile.Name = "lblProfile";
			this.lblProfile.Size = new System.Drawing.Size(180, 23);
			this.lblProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lblProfile.TabIndex = 10;
			this.lblProfile.Text = "Profil";
			// 
			// dbstbProfile
			// 
			this.dbstbProfile.AffichageIcone = true;
			this.dbstbProfile.AllowDBNull = true;
			this.dbstbProfile.AllowManualBackColor = false;
			this.dbstbProfile.AutoCreation = false;
			this.dbstbProfile.bConfirmeCreation = true;
			this.dbstbProfile.Champ = "PRONUMPROFIL";
			this.dbstbProfile.ChampCle = "PRONUMPROFIL";
			this.dbstbProfile.ChampDefaultSort = null;
			this.dbstbProfile.ForbiddenChar = null;
			this.dbstbProfile.GetValRequete = false;
			this.dbstbProfile.HasEmptyRow = true;
			this.dbstbProfile.Location = new System.Drawing.Point(230, 3);
			this.dbstbProfile.MandatoryField = false;
			this.dbstbProfile.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbProfile.MaxLength = 32767;
			this.dbstbProfile.ModeRequete = true;
			this.dbstbProfile.Name = "dbstbProfile";
			this.dbstbProfile.ReadOnly = false;
			this.dbstbProfile.Requete = null;
			this.dbstbProfile.SelectionLength = 0;
			this.dbstbProfile.SelectionStart = 0;
			this.dbstbProfile.SelectProfileAuto = false;
			this.dbstbProfile.Size = new System.Drawing.Size(195, 27);
			this.dbstbProfile.TabIndex = 0;
			this.dbstbProfile.Table = "PRMANUACIER";
			this.dbstbProfile.Titre = "";
			// 
			// lblMaterial
			// 
			this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblMaterial.Font = new System.Drawing.Font("Arial", 12F);
			this.lblMaterial.Location = new System.Drawing.Point(25, 48);
			this.lblMaterial.Name = "lblMaterial";
			this.lblMaterial.Size = new System.Drawing.Size(180, 23);
			this.lblMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lblMaterial.TabIndex = 20;
			this.lblMaterial.Text = "Matière";
			// 
			// dbstbMaterial
			// 
			this.dbstbMaterial.AffichageIcone = true;
			this.dbstbMaterial.AllowDBNull = true;
			this.dbstbMaterial.AllowManualBackColor = false;
			this.dbstbMaterial.AutoCreation = false;
			this.dbstbMaterial.bConfirmeCreation = true;
			this.dbstbMaterial.Champ = "PRONUMCHOICEMAT";
			this.dbstbMaterial.ChampCle = "PRNUM";
			this.dbstbMaterial.ChampDefaultSort = null;
			this.dbstbMaterial.ForbiddenChar = null;
			this.dbstbMaterial.GetValRequete = false;
			this.dbstbMaterial.HasEmptyRow = true;
			this.dbstbMaterial.Location = new System.Drawing.Point(230, 47);
			this.dbstbMaterial.MandatoryField = false;
			this.dbstbMaterial.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbMaterial.MaxLength = 32767;
			this.dbstbMaterial.ModeRequete = true;
			this.dbstbMaterial.Name = "dbstbMaterial";
			this.dbstbMaterial.ReadOnly = false;
			this.dbstbMaterial.Requete = null;
			this.dbstbMaterial.SelectionLength = 0;
			this.dbstbMaterial.SelectionStart = 0;
			this.dbstbMaterial.SelectProfileAuto = false;
			this.dbstbMaterial.Size = new System.Drawing.Size(195, 27);
			this.dbstbMaterial.TabIndex = 1;
			this.dbstbMaterial.Table = "PRCHOICE";
			this.dbstbMaterial.Titre = "";
			// 
			// lblTreatment
			// 
			this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTreatment.Font = new System.Drawing.Font("Arial", 12F);
			this.lblTreatment.Location = new System.Drawing.Point(25, 92);
			this.lblTreatment.Name = "lblTreatment";
			this.lblTreatment.Size = new System.Drawing.Size(180, 23);
			this.lblTreatment.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lblTreatment.TabIndex = 22;
			this.lblTreatment.Text = "Traitement";
			// 
			// dbstbTreatment
			// 
			this.dbstbTreatment.AffichageIcone = true;
			this.dbstbTreatment.AllowDBNull = true;
			this.dbstbTreatment.AllowManualBackColor = false;
			this.dbstbTreatment.AutoCreation = false;
			this.dbstbTreatment.bConfirmeCreation = true;
			this.dbstbTreatment.Champ = "PRONUMCHOICETRAIT";
			this.dbstbTreatment.ChampCle = "PRNUM";
			this.dbstbTreatment.ChampDefaultSort = null;
			this.dbstbTreatment.ForbiddenChar = null;
			this.dbstbTreatment.GetValRequete = false;
			this.dbstbTreatment.HasEmptyRow = true;
			this.dbstbTreatment.Location = new System.Drawing.Point(230, 91);
			this.dbstbTreatment.MandatoryField = false;
			this.dbstbTreatment.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbTreatment.MaxLength = 32767;
			this.dbstbTreatment.ModeRequete = true;
			this.dbstbTreatment.Name = "dbstbTreatment";
			this.dbstbTreatment.ReadOnly = false;
			this.dbstbTreatment.Requete = null;
			this.dbstbTreatment.SelectionLength = 0;
			this.dbstbTreatment.SelectionStart = 0;
			this.dbstbTreatment.SelectProfileAuto = false;
			this.dbstbTreatment.Size = new System.Drawing.Size(195, 27);
			this.dbstbTreatment.TabIndex = 2;
			this.dbstbTreatment.Table = "PRCHOICE";
			this.dbstbTreatment.Titre = "";
			// 
			// gpBar
			// 
			this.gpBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.gpBar.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpBar.Controls.Add(this.tbBarStorage);
			this.gpBar.Controls.Add(this.tbBarLocation);
			this.gpBar.Controls.Add(this.lblBarLocation);
			this.gpBar.Controls.Add(this.tbmBarLength);
			this.gpBar.Controls.Add(this.dbstbBarLocation);
			this.gpBar.Controls.Add(this.lblBarLength);
			this.gpBar.Controls.Add(this.lblBarStorage);
			this.gpBar.Controls.Add(this.tbmBarWidth);
			this.gpBar.Controls.Add(this.dbstbBarStorage);
			this.gpBar.Controls.Add(this.lblBarWidth);
			this.gpBar.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpBar.Location = new System.Drawing.Point(15, 130);
			this.gpBar.Name = "gpBar";
			this.gpBar.Size = new System.Drawing.Size(962, 134);
			// 
			// 
			// 
			this.gpBar.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpBar.Style.BackColorGradientAngle = 90;
			this.gpBar.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpBar.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBar.Style.BorderBottomWidth = 1;
			this.gpBar.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpBar.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBar.Style.BorderLeftWidth = 1;
			this.gpBar.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBar.Style.BorderRightWidth = 1;
			this.gpBar.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBar.Style.BorderTopWidth = 1;
			this.gpBar.Style.CornerDiameter = 4;
			this.gpBar.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpBar.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpBar.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpBar.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpBar.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpBar.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpBar.TabIndex = 4;
			this.gpBar.Text = "Barre";
			// 
			// tbBarStorage
			// 
			// 
			// 
			// 
			this.tbBarStorage.Border.Class = "TextBoxBorder";
			this.tbBarStorage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbBarStorage.DisabledBackColor = System.Drawing.Color.White;
			this.tbBarStorage.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbBarStorage.FocusHighlightEnabled = true;
			this.tbBarStorage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbBarStorage.Location = new System.Drawing.Point(212, 80);
			this.tbBarStorage.Margin = new System.Windows.Forms.Padding(0);
			this.tbBarStorage.MaxLength = 90;
			this.tbBarStorage.Name = "tbBarStorage";
			this.tbBarStorage.PreventEnterBeep = true;
			this.tbBarStorage.Size = new System.Drawing.Size(190, 27);
			this.tbBarStorage.TabIndex = 4;
			this.tbBarStorage.Visible = false;
			// 
			// tbBarLocation
			// 
			// 
			// 
			// 
			this.tbBarLocation.Border.Class = "TextBoxBorder";
			this.tbBarLocation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbBarLocation.DisabledBackColor = System.Drawing.Color.White;
			this.tbBarLocation.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbBarLocation.FocusHighlightEnabled = true;
			this.tbBarLocation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbBarLocation.Location = new System.Drawing.Point(722, 80);
			this.tbBarLocation.Margin = new System.Windows.Forms.Padding(0);
			this.tbBarLocation.MaxLength = 90;
			this.tbBarLocation.Name = "tbBarLocation";
			this.tbBarLocation.PreventEnterBeep = true;
			this.tbBarLocation.Size = new System.Drawing.Size(190, 27);
			this.tbBarLocation.TabIndex = 5;
			this.tbBarLocation.Visible = false;
			// 
			// lblBarLocation
			// 
			this.lblBarLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBarLocation.Font = new System.Drawing.Font("Arial", 12F);
			this.lblBarLocation.Location = new System.Drawing.Point(529, 61);
			this.lblBarLocation.Name = "lblBarLocation";
			this.lblBarLocation.Size = new System.Drawing.Size(180, 23);
			this.lblBarLocation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lblBarLocation.TabIndex = 26;
			this.lblBarLocation.Text = "Emplacement";
			// 
			// tbmBarLength
			// 
			this.tbmBarLength.BackColor = System.Drawing.Color.Transparent;
			this.tbmBarLength.Location = new System.Drawing.Point(212, 16);
			this.tbmBarLength.Margin = new System.Windows.Forms.Padding(0);
			this.tbmBarLength.MaximumSize = new System.Drawing.Size(1000, 30);
			this.tbmBarLength.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmBarLength.Name = "tbmBarLength";
			this.tbmBarLength.Size = new System.Drawing.Size(240, 30);
			this.tbmBarLength.TabIndex = 0;
			this.tbmBarLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmBarLength.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// dbstbBarLocation
			// 
			this.dbstbBarLocation.AffichageIcone = true;
			this.dbstbBarLocation.AllowDBNull = true;
			this.dbstbBarLocation.AllowManualBackColor = false;
			this.dbstbBarLocation.AutoCreation = false;
			this.dbstbBarLocation.bConfirmeCreation = true;
			this.dbstbBarLocation.Champ = "PRONUMEMPLBAR";
			this.dbstbBarLocation.ChampCle = "PRNUM";
			this.dbstbBarLocation.ChampDefaultSort = null;
			this.dbstbBarLocation.Enabled = false;
			this.dbstbBarLocation.ForbiddenChar = null;
			this.dbstbBarLocation.GetValRequete = false;
			this.dbstbBarLocation.HasEmptyRow = true;
			this.dbstbBarLocation.Location = new System.Drawing.Point(722, 60);
			this.dbstbBarLocation.MandatoryField = false;
			this.dbstbBarLocation.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbBarLocation.MaxLength = 32767;
			this.dbstbBarLocation.ModeRequete = true;
			this.dbstbBarLocation.Name = "dbstbBarLocation";
			this.dbstbBarLocation.ReadOnly = false;
			this.dbstbBarLocation.Requete = null;
			this.dbstbBarLocation.SelectionLength = 0;
			this.dbstbBarLocation.SelectionStart = 0;
			this.dbstbBarLocation.SelectProfileAuto = false;
			this.dbstbBarLocation.Size = new System.Drawing.Size(190, 27);
			this.dbstbBarLocation.TabIndex = 3;
			this.dbstbBarLocation.Table = "PRLIEU";
			this.dbstbBarLocation.Titre = "";
			// 
			// lblBarLength
			// 
			this.lblBarLength.AutoSize = true;
			this.lblBarLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBarLength.Location = new System.Drawing.Point(19, 18);
			this.lblBarLength.Name = "lblBarLength";
			this.lblBarLength.Size = new System.Drawing.Size(93, 21);
			this.lblBarLength.TabIndex = 12;
			this.lblBarLength.Text = "Longueur";
			// 
			// lblBarStorage
			// 
			this.lblBarStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBarStorage.Font = new System.Drawing.Font("Arial", 12F);
			this.lblBarStorage.Location = new System.Drawing.Point(19, 61);
			this.lblBarStorage.Name = "lblBarStorage";
			this.lblBarStorage.Size = new System.Drawing.Size(180, 23);
			this.lblBarStorage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lblBarStorage.TabIndex = 24;
			this.lblBarStorage.Text = "Stockage";
			// 
			// tbmBarWidth
			// 
			this.tbmBarWidth.BackColor = System.Drawing.Color.Transparent;
			this.tbmBarWidth.Location = new System.Drawing.Point(722, 16);
			this.tbmBarWidth.Margin = new System.Windows.Forms.Padding(0);
			this.tbmBarWidth.MaximumSize = new System.Drawing.Size(1000, 30);
			this.tbmBarWidth.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmBarWidth.Name = "tbmBarWidth";
			this.tbmBarWidth.Size = new System.Drawing.Size(240, 30);
			this.tbmBarWidth.TabIndex = 1;
			this.tbmBarWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmBarWidth.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// dbstbBarStorage
			// 
			this.dbstbBarStorage.AffichageIcone = true;
			this.dbstbBarStorage.AllowDBNull = true;
			this.dbstbBarStorage.AllowManualBackColor = false;
			this.dbstbBarStorage.AutoCreation = false;
			this.dbstbBarStorage.bConfirmeCreation = true;
			this.dbstbBarStorage.Champ = "PRONUMSTORBAR";
			this.dbstbBarStorage.ChampCle = "PRNUM";
			this.dbstbBarStorage.ChampDefaultSort = null;
			this.dbstbBarStorage.ForbiddenChar = null;
			this.dbstbBarStorage.GetValRequete = false;
			this.dbstbBarStorage.HasEmptyRow = true;
			this.dbstbBarStorage.Location = new System.Drawing.Point(212, 60);
			this.dbstbBarStorage.MandatoryField = false;
			this.dbstbBarStorage.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbBarStorage.MaxLength = 32767;
			this.dbstbBarStorage.ModeRequete = true;
			this.dbstbBarStorage.Name = "dbstbBarStorage";
			this.dbstbBarStorage.ReadOnly = false;
			this.dbstbBarStorage.Requete = null;
			this.dbstbBarStorage.SelectionLength = 0;
			this.dbstbBarStorage.SelectionStart = 0;
			this.dbstbBarStorage.SelectProfileAuto = false;
			this.dbstbBarStorage.Size = new System.Drawing.Size(190, 27);
			this.dbstbBarStorage.TabIndex = 2;
			this.dbstbBarStorage.Table = "PRLIEU";
			this.dbstbBarStorage.Titre = "";
			// 
			// lblBarWidth
			// 
			this.lblBarWidth.AutoSize = true;
			this.lblBarWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBarWidth.Location = new System.Drawing.Point(529, 18);
			this.lblBarWidth.Name = "lblBarWidth";
			this.lblBarWidth.Size = new System.Drawing.Size(80, 21);
			this.lblBarWidth.TabIndex = 14;
			this.lblBarWidth.Text = "Largeur";
			// 
			// lblTrackingId
			// 
			this.lblTrackingId.AutoSize = true;
			this.lblTrackingId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTrackingId.Location = new System.Drawing.Point(547, 5);
			this.lblTrackingId.Name = "lblTrackingId";
			this.lblTrackingId.Size = new System.Drawing.Size(126, 21);
			this.lblTrackingId.TabIndex = 16;
			this.lblTrackingId.Text = "Code barre";
			// 
			// gpRemnant
			// 
			this.gpRemnant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.gpRemnant.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpRemnant.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpRemnant.Controls.Add(this.tbRemnantStorage);
			this.gpRemnant.Controls.Add(this.tbRemnantLocation);
			this.gpRemnant.Controls.Add(this.lblRemnantLocation);
			this.gpRemnant.Controls.Add(this.dbstbRemnantLocation);
			this.gpRemnant.Controls.Add(this.lblRemnantStorage);
			this.gpRemnant.Controls.Add(this.dbstbRemnantStorage);
			this.gpRemnant.Controls.Add(this.lblRemnantLength);
			this.gpRemnant.Controls.Add(this.lblRemnantWidth);
			this.gpRemnant.Controls.Add(this.tbmRemnantLength);
			this.gpRemnant.Controls.Add(this.tbmRemnantWidth);
			this.gpRemnant.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpRemnant.Location = new System.Drawing.Point(15, 279);
			this.gpRemnant.Name = "gpRemnant";
			this.gpRemnant.Size = new System.Drawing.Size(966, 130);
			// 
			// 
			// 
			this.gpRemnant.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpRemnant.Style.BackColorGradientAngle = 90;
			this.gpRemnant.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpRemnant.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRemnant.Style.BorderBottomWidth = 1;
			this.gpRemnant.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpRemnant.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRemnant.Style.BorderLeftWidth = 1;
			this.gpRemnant.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRemnant.Style.BorderRightWidth = 1;
			this.gpRemnant.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRemnant.Style.BorderTopWidth = 1;
			this.gpRemnant.Style.CornerDiameter = 4;
			this.gpRemnant.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpRemnant.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpRemnant.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpRemnant.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpRemnant.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpRemnant.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpRemnant.TabIndex = 5;
			this.gpRemnant.Text = "Chute";
			// 
			// tbRemnantStorage
			// 
			// 
			// 
			// 
			this.tbRemnantStorage.Border.Class = "TextBoxBorder";
			this.tbRemnantStorage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbRemnantStorage.DisabledBackColor = System.Drawing.Color.White;
			this.tbRemnantStorage.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbRemnantStorage.FocusHighlightEnabled = true;
			this.tbRemnantStorage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbRemnantStorage.Location = new System.Drawing.Point(212, 76);
			this.tbRemnantStorage.Margin = new System.Windows.Forms.Padding(0);
			this.tbRemnantStorage.MaxLength = 90;
			this.tbRemnantStorage.Name = "tbRemnantStorage";
			this.tbRemnantStorage.PreventEnterBeep = true;
			this.tbRemnantStorage.Size = new System.Drawing.Size(190, 27);
			this.tbRemnantStorage.TabIndex = 4;
			this.tbRemnantStorage.Visible = false;
			// 
			// tbRemnantLocation
			// 
			// 
			// 
			// 
			this.tbRemnantLocation.Border.Class = "TextBoxBorder";
			this.tbRemnantLocation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbRemnantLocation.DisabledBackColor = System.Drawing.Color.White;
			this.tbRemnantLocation.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbRemnantLocation.FocusHighlightEnabled = true;
			this.tbRemnantLocation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbRemnantLocation.Location = new System.Drawing.Point(722, 76);
			this.tbRemnantLocation.Margin = new System.Windows.Forms.Padding(0);
			this.tbRemnantLocation.MaxLength = 90;
			this.tbRemnantLocation.Name = "tbRemnantLocation";
			this.tbRemnantLocation.PreventEnterBeep = true;
			this.tbRemnantLocation.Size = new System.Drawing.Size(190, 27);
			this.tbRemnantLocation.TabIndex = 5;
			this.tbRemnantLocation.Visible = false;
			// 
			// lblRemnantLocation
			// 
			this.lblRemnantLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRemnantLocation.Font = new System.Drawing.Font("Arial", 12F);
			this.lblRemnantLocation.Location = new System.Drawing.Point(524, 62);
			this.lblRemnantLocation.Name = "lblRemnantLocation";
			this.lblRemnantLocation.Size = new System.Drawing.Size(180, 23);
			this.lblRemnantLocation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lblRemnantLocation.TabIndex = 22;
			this.lblRemnantLocation.Text = "Emplacement";
			// 
			// dbstbRemnantLocation
			// 
			this.dbstbRemnantLocation.AffichageIcone = true;
			this.dbstbRemnantLocation.AllowDBNull = true;
			this.dbstbRemnantLocation.AllowManualBackColor = false;
			this.dbstbRemnantLocation.AutoCreation = false;
			this.dbstbRemnantLocation.bConfirmeCreation = true;
			this.dbstbRemnantLocation.Champ = "PRONUMEMPLCHUTE";
			this.dbstbRemnantLocation.ChampCle = "PRNUM";
			this.dbstbRemnantLocation.ChampDefaultSort = null;
			this.dbstbRemnantLocation.Enabled = false;
			this.dbstbRemnantLocation.ForbiddenChar = null;
			this.dbstbRemnantLocation.GetValRequete = false;
			this.dbstbRemnantLocation.HasEmptyRow = true;
			this.dbstbRemnantLocation.Location = new System.Drawing.Point(722, 61);
			this.dbstbRemnantLocation.MandatoryField = false;
			this.dbstbRemnantLocation.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbRemnantLocation.MaxLength = 32767;
			this.dbstbRemnantLocation.ModeRequete = true;
			this.dbstbRemnantLocation.Name = "dbstbRemnantLocation";
			this.dbstbRemnantLocation.ReadOnly = false;
			this.dbstbRemnantLocation.Requete = null;
			this.dbstbRemnantLocation.SelectionLength = 0;
			this.dbstbRemnantLocation.SelectionStart = 0;
			this.dbstbRemnantLocation.SelectProfileAuto = false;
			this.dbstbRemnantLocation.Size = new System.Drawing.Size(190, 27);
			this.dbstbRemnantLocation.TabIndex = 3;
			this.dbstbRemnantLocation.Table = "PRLIEU";
			this.dbstbRemnantLocation.Titre = "";
			// 
			// lblRemnantStorage
			// 
			this.lblRemnantStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRemnantStorage.Font = new System.Drawing.Font("Arial", 12F);
			this.lblRemnantStorage.Location = new System.Drawing.Point(14, 62);
			this.lblRemnantStorage.Name = "lblRemnantStorage";
			this.lblRemnantStorage.Size = new System.Drawing.Size(180, 23);
			this.lblRemnantStorage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lblRemnantStorage.TabIndex = 20;
			this.lblRemnantStorage.Text = "Stockage";
			// 
			// dbstbRemnantStorage
			// 
			this.dbstbRemnantStorage.AffichageIcone = true;
			this.dbstbRemnantStorage.AllowDBNull = true;
			this.dbstbRemnantStorage.AllowManualBackColor = false;
			this.dbstbRemnantStorage.AutoCreation = false;
			this.dbstbRemnantStorage.bConfirmeCreation = true;
			this.dbstbRemnantStorage.Champ = "PRONUMSTORCHUTE";
			this.dbstbRemnantStorage.ChampCle = "PRNUM";
			this.dbstbRemnantStorage.ChampDefaultSort = null;
			this.dbstbRemnantStorage.ForbiddenChar = null;
			this.dbstbRemnantStorage.GetValRequete = false;
			this.dbstbRemnantStorage.HasEmptyRow = true;
			this.dbstbRemnantStorage.Location = new System.Drawing.Point(212, 61);
			this.dbstbRemnantStorage.MandatoryField = false;
			this.dbstbRemnantStorage.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbRemnantStorage.MaxLength = 32767;
			this.dbstbRemnantStorage.ModeRequete = true;
			this.dbstbRemnantStorage.Name = "dbstbRemnantStorage";
			this.dbstbRemnantStorage.ReadOnly = false;
			this.dbstbRemnantStorage.Requete = null;
			this.dbstbRemnantStorage.SelectionLength = 0;
			this.dbstbRemnantStorage.SelectionStart = 0;
			this.dbstbRemnantStorage.SelectProfileAuto = false;
			this.dbstbRemnantStorage.Size = new System.Drawing.Size(190, 27);
			this.dbstbRemnantStorage.TabIndex = 2;
			this.dbstbRemnantStorage.Table = "PRLIEU";
			this.dbstbRemnantStorage.Titre = "";
			// 
			// lblRemnantLength
			// 
			this.lblRemnantLength.AutoSize = true;
			this.lblRemnantLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRemnantLength.Location = new System.Drawing.Point(14, 19);
			this.lblRemnantLength.Name = "lblRemnantLength";
			this.lblRemnantLength.Size = new System.Drawing.Size(179, 21);
			this.lblRemnantLength.TabIndex = 16;
			this.lblRemnantLength.Text = "Longueur utile";
			// 
			// lblRemnantWidth
			// 
			this.lblRemnantWidth.AutoSize = true;
			this.lblRemnantWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRemnantWidth.Location = new System.Drawing.Point(524, 19);
			this.lblRemnantWidth.Name = "lblRemnantWidth";
			this.lblRemnantWidth.Size = new System.Drawing.Size(166, 21);
			this.lblRemnantWidth.TabIndex = 18;
			this.lblRemnantWidth.Text = "Largeur excédentaire";
			// 
			// tbmRemnantLength
			// 
			this.tbmRemnantLength.BackColor = System.Drawing.Color.Transparent;
			this.tbmRemnantLength.Location = new System.Drawing.Point(212, 17);
			this.tbmRemnantLength.Margin = new System.Windows.Forms.Padding(0);
			this.tbmRemnantLength.MaximumSize = new System.Drawing.Size(1000, 30);
			this.tbmRemnantLength.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmRemnantLength.Name = "tbmRemnantLength";
			this.tbmRemnantLength.Size = new System.Drawing.Size(240, 30);
			this.tbmRemnantLength.TabIndex = 0;
			this.tbmRemnantLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmRemnantLength.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// tbmRemnantWidth
			// 
			this.tbmRemnantWidth.BackColor = System.Drawing.Color.Transparent;
			this.tbmRemnantWidth.Location = new System.Drawing.Point(722, 17);
			this.tbmRemnantWidth.Margin = new System.Windows.Forms.Padding(0);
			this.tbmRemnantWidth.MaximumSize = new System.Drawing.Size(1000, 30);
			this.tbmRemnantWidth.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmRemnantWidth.Name = "tbmRemnantWidth";
			this.tbmRemnantWidth.Size = new System.Drawing.Size(240, 30);
			this.tbmRemnantWidth.TabIndex = 1;
			this.tbmRemnantWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmRemnantWidth.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lblDuration
			// 
			this.lblDuration.AutoSize = true;
			this.lblDuration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDuration.Location = new System.Drawing.Point(25, 443);
			this.lblDuration.Name = "lblDuration";
			this.lblDuration.Size = new System.Drawing.Size(114, 21);
			this.lblDuration.TabIndex = 26;
			this.lblDuration.Text = "Temps alloué";
			// 
			// tbTrackingId
			// 
			// 
			// 
			// 
			this.tbTrackingId.Border.Class = "TextBoxBorder";
			this.tbTrackingId.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbTrackingId.DisabledBackColor = System.Drawing.Color.White;
			this.tbTrackingId.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbTrackingId.FocusHighlightEnabled = true;
			this.tbTrackingId.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbTrackingId.Location = new System.Drawing.Point(735, 3);
			this.tbTrackingId.Margin = new System.Windows.Forms.Padding(0);
			this.tbTrackingId.MaxLength = 60;
			this.tbTrackingId.Name = "tbTrackingId";
			this.tbTrackingId.PreventEnterBeep = true;
			this.tbTrackingId.Size = new System.Drawing.Size(195, 27);
			this.tbTrackingId.TabIndex = 3;
			// 
			// dbstbTrackingId
			// 
			this.dbstbTrackingId.AffichageIcone = true;
			this.dbstbTrackingId.AllowDBNull = true;
			this.dbstbTrackingId.AllowManualBackColor = false;
			this.dbstbTrackingId.AutoCreation = false;
			this.dbstbTrackingId.bConfirmeCreation = true;
			this.dbstbTrackingId.Champ = null;
			this.dbstbTrackingId.ChampCle = null;
			this.dbstbTrackingId.ChampDefaultSort = null;
			this.dbstbTrackingId.ForbiddenChar = null;
			this.dbstbTrackingId.GetValRequete = false;
			this.dbstbTrackingId.HasEmptyRow = false;
			this.dbstbTrackingId.Location = new System.Drawing.Point(735, 33);
			this.dbstbTrackingId.MandatoryField = false;
			this.dbstbTrackingId.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbTrackingId.MaxLength = 60;
			this.dbstbTrackingId.ModeRequete = false;
			this.dbstbTrackingId.Name = "dbstbTrackingId";
			this.dbstbTrackingId.ReadOnly = false;
			this.dbstbTrackingId.Requete = null;
			this.dbstbTrackingId.SelectionLength = 0;
			this.dbstbTrackingId.SelectionStart = 0;
			this.dbstbTrackingId.SelectProfileAuto = false;
			this.dbstbTrackingId.Size = new System.Drawing.Size(195, 27);
			this.dbstbTrackingId.TabIndex = 3;
			this.dbstbTrackingId.Table = null;
			this.dbstbTrackingId.Titre = "Code barre";
			// 
			// tsiDuration
			// 
			// 
			// 
			// 
			this.tsiDuration.Border.Class = "TextBoxBorder";
			this.tsiDuration.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tsiDuration.DisabledBackColor = System.Drawing.Color.White;
			this.tsiDuration.EditSecond = true;
			this.tsiDuration.ErrorInvalid = false;
			this.tsiDuration.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tsiDuration.FocusHighlightEnabled = true;
			this.tsiDuration.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsiDuration.InputChar = '_';
			this.tsiDuration.Location = new System.Drawing.Point(230, 441);
			this.tsiDuration.MaxLength = 10;
			this.tsiDuration.Name = "tsiDuration";
			this.tsiDuration.Size = new System.Drawing.Size(100, 27);
			this.tsiDuration.TabIndex = 6;
			this.tsiDuration.ValueType = ElnoRa.ValueType.Time;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// FormAskManualBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FormAskManualBar";
			this.Size = new System.Drawing.Size(1000, 700);
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsBarRow)).EndInit();
			this.gpBar.ResumeLayout(false);
			this.gpBar.PerformLayout();
			this.gpRemnant.ResumeLayout(false);
			this.gpRemnant.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}

		#region Objets Managés

		private System.ComponentModel.IContainer components;
		internal LabelX lblProfile;
		/// <summary>
		/// The profile lookup reads PRMANUACIER with PRONUMPROFIL as both its shown and key field,
		/// while the material and treatment lookups both read PRCHOICE keyed by PRNUM and differ
		/// only in their field.
		/// </summary>
		internal Controls.Data.DBSearchTextBox dbstbProfile;
		internal LabelX lblMaterial;
		internal Controls.Data.DBSearchTextBox dbstbMaterial;
		internal LabelX lblTreatment;
		internal Controls.Data.DBSearchTextBox dbstbTreatment;
		internal LabelX lblBarLength;
		/// <summary>
		/// The length and width boxes are capped at 30 pixels high by MaximumSize but may widen up
		/// to 1000.
		/// </summary>
		internal Controls.TexteBoxMesure tbmBarLength;
		internal LabelX lblBarWidth;
		internal Controls.TexteBoxMesure tbmBarWidth;
		internal LabelX lblRemnantLength;
		internal Controls.TexteBoxMesure tbmRemnantLength;
		internal LabelX lblRemnantWidth;
		internal Controls.TexteBoxMesure tbmRemnantWidth;
		internal LabelX lblRemnantStorage;
		internal Controls.Data.DBSearchTextBox dbstbRemnantStorage;
		internal LabelX lblRemnantLocation;
		internal Controls.Data.DBSearchTextBox dbstbRemnantLocation;
		internal LabelX lblTrackingId;
		internal LabelX lblDuration;
		internal LabelX lblBarLocation;
		/// <summary>
		/// The bar and remnant location lookups start disabled while the storage lookups are
		/// enabled, so any code that enables a location must do it itself.
		/// </summary>
		internal Controls.Data.DBSearchTextBox dbstbBarLocation;
		internal LabelX lblBarStorage;
		internal Controls.Data.DBSearchTextBox dbstbBarStorage;
		internal DevComponents.DotNetBar.Controls.GroupPanel gpBar;
		internal DevComponents.DotNetBar.Controls.GroupPanel gpRemnant;
		/// <summary>
		/// These four text boxes share position and tab order with the storage and location lookups
		/// but start hidden, so only one of each pair shows at a time.
		/// </summary>
		internal Controls.SPTextBox tbRemnantStorage;
		internal Controls.SPTextBox tbRemnantLocation;
		internal Controls.SPTextBox tbBarStorage;
		internal Controls.SPTextBox tbBarLocation;
		internal Controls.SPTextBox tbTrackingId;
		/// <summary>
		/// Shares TabIndex 3 and the 60-character limit with tbTrackingId just above it, but has no
		/// table, field or query mode set, so it is not tied to any lookup table here.
		/// </summary>
		internal Controls.Data.DBSearchTextBox dbstbTrackingId;
		/// <summary>
		/// Its data source is only a row type, so the binding source holds no row until a caller
		/// supplies one.
		/// </summary>
		internal System.Windows.Forms.BindingSource bsBarRow;
		/// <summary>
		/// Edits a time value including seconds, with '_' marking unfilled positions and at most 10
		/// characters.
		/// </summary>
		internal Controls.LongTimeSpanEdit tsiDuration;
		internal Controls.ErrorProvider errorProvider;

		#endregion Objets Managés
	}

	#endregion Code généré par le Concepteur Windows Form
}
