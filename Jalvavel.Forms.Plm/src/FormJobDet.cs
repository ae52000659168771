/*
 * Lays out a detail form, derived from FormStandard, for editing one JobDet_Row.
 * InitializeComponent builds a panel of three database lookup boxes, a quantity input and a
 * multiline comment box, and binds all of them through the single BindingSource bsJobDet_Row. It
 * also adjusts controls inherited from the base form: it disables the New button, collapses the
 * search panel and sizes the window to 950 by 285.
 */
#pragma warning disable 168
#pragma warning disable 169
#pragma warning disable 219
#pragma warning disable 414
namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormJobDet : Jalvavel.Forms.Data.FormStandard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The base constructor runs first and creates the inherited controls such as tsButtonBar
        /// and pnlPrincipal, so InitializeComponent can restyle them here.
        /// </summary>
        public FormJobDet()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not from the
            // finalizer path.
            if (disposing)
            {
                if (this.components != null)
                {
                    // This also disposes bsJobDet_Row, which was created inside components.
                    this.components.Dispose();
                }
            }
            // The base form then disposes its own controls and resources.
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormJobDet));
            this.grpReference = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnMax = new DevComponents.DotNetBar.ButtonX();
            this.lblCom = new DevComponents.DotNetBar.LabelX();
            this.tbCom = new ElnoRa.SPTextBox();
            this.bsJobDet_Row = new global::System.Windows.Forms.BindingSource(this.components);
            this.dbstbAssembly = new ElnoRa.Data.DBSearchTextBox();
            this.lblAssembly = new DevComponents.DotNetBar.LabelX();
            this.dbstbDrawing = new ElnoRa.Data.DBSearchTextBox();
            this.lblDrawing = new DevComponents.DotNetBar.LabelX();
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            this.dbstbPart = new ElnoRa.Data.DBSearchTextBox();
            this.lblPart = new DevComponents.DotNetBar.LabelX();
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.grpReference.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsJobDet_Row)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new global::System.Drawing.Size(950, 43);
            // 
            // tsBtnNew
            // 
            this.tsBtnNew.Enabled = false;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.grpReference);
            this.pnlPrincipal.Location = new global::System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new global::System.Drawing.Size(950, 242);
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new global::System.Drawing.Point(4, 3);
            this.lblCle0.Text = "MNU_JOBDET";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Location = new global::System.Drawing.Point(351, 3);
            // 
            // ecCle1
            // 
            this.ecCle1.Location = new global::System.Drawing.Point(457, 4);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new global::System.Drawing.Size(950, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 285);
            this.dockSiteBottom.Size = new global::System.Drawing.Size(950, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 285);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new global::System.Drawing.Point(950, 0);
            this.dockSiteRight.Size = new global::System.Drawing.Size(0, 285);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 285);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new global::System.Drawing.Point(950, 0);
            this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 285);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new global::System.Drawing.Size(950, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 285);
            this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size(950, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "";
            this.ecCle0.ChampCle = "";
            this.ecCle0.Table = "";
            this.ecCle0.Titre = "";
            // 
            // grpReference
            // 
            this.grpReference.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpReference.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.grpReference.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpReference.Controls.Add(this.btnMax);
            this.grpReference.Controls.Add(this.lblCom);
            this.grpReference.Controls.Add(this.tbCom);
            this.grpReference.Controls.Add(this.dbstbAssembly);
            this.grpReference.Controls.Add(this.lblAssembly);
            this.grpReference.Controls.Add(this.dbstbDrawing);
            this.grpReference.Controls.Add(this.lblDrawing);
            this.grpReference.Controls.Add(this.lblQuantity);
            this.grpReference.Controls.Add(this.iiQuantity);
            this.grpReference.Controls.Add(this.dbstbPart);
            this.grpReference.Controls.Add(this.lblPart);
            this.grpReference.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.grpReference.Location = new global::System.Drawing.Point(20, 20);
            this.grpReference.Name = "grpReference";
            this.grpReference.Size = new global::System.Drawing.Size(582, 158);
            // 
            // 
            // 
            this.grpReference.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpReference.Style.BackColorGradientAngle = 90;
            this.grpReference.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpReference.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpReference.Style.BorderBottomWidth = 1;
            this.grpReference.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpReference.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpReference.Style.BorderLeftWidth = 1;
            this.grpReference.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpReference.Style.BorderRightWidth = 1;
            this.grpReference.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpReference.Style.BorderTopWidth = 1;
            this.grpReference.Style.CornerDiameter = 4;
            this.grpReference.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpReference.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpReference.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpReference.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpReference.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpReference.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpReference.TabIndex = 15;
            // 
            // btnMax
            // 
            this.btnMax.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMax.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnMax.Location = new global::System.Drawing.Point(225, 110);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new global::System.Drawing.Size(86, 23);
            this.btnMax.TabIndex = 5;
            this.btnMax.Text = "Max";
            // 
            // lblCom
            // 
            this.lblCom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCom.Location = new global::System.Drawing.Point(351, 17);
            this.lblCom.Name = "lblCom";
            this.lblCom.Size = new global::System.Drawing.Size(121, 23);
            this.lblCom.TabIndex = 112;
            this.lblCom.Text = "Comment";
            // 
            // tbCom
            // 
            this.tbCom.BackColor = global::System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbCom.Border.Class = "TextBoxBorder";
            this.tbCom.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCom.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsJobDet_Row, "JobDet_Com", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCom.DisabledBackColor = global::System.Drawing.Color.White;
            this.tbCom.ForeColor = global::System.Drawing.Color.Black;
            this.tbCom.Location = new global::System.Drawing.Point(351, 40);
            this.tbCom.Multiline = true;
            this.tbCom.Name = "tbCom";
            this.tbCom.Size = new global::System.Drawing.Size(210, 91);
            this.tbCom.TabIndex = 6;
            // 
            // bsJobDet_Row
            // 
            this.bsJobDet_Row.DataSource = typeof(global::NormeLin.Plm.JobDet.JobDet_Row);
            // 
            // dbstbAssembly
            // 
            this.dbstbAssembly.AffichageIcone = true;
            this.dbstbAssembly.AllowDBNull = true;
            this.dbstbAssembly.AllowManualBackColor = false;
            this.dbstbAssembly.AutoCreation = false;
            this.dbstbAssembly.bConfirmeCreation = true;
            this.dbstbAssembly.Champ = "AssemblyNumber";
            this.dbstbAssembly.ChampCle = "JobDet_PsnIdt_Asb";
            this.dbstbAssembly.ChampDefaultSort = null;
            this.dbstbAssembly.DataBindings.Add(new global::System.Windows.Forms.Binding("CleEnregistrementCourant", this.bsJobDet_Row, "JobDet_PsnIdt_Asb", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbAssembly.ForbiddenChar = null;
            this.dbstbAssembly.HasEmptyRow = false;
            this.dbstbAssembly.Location = new global::System.Drawing.Point(138, 50);
            this.dbstbAssembly.MandatoryField = false;
            this.dbstbAssembly.Margin = new global::System.Windows.Forms.Padding(0);
            this.dbstbAssembly.MaxLength = 32767;
            this.dbstbAssembly.ModeRequete = true;
            this.dbstbAssembly.Name = "dbstbAssembly";
            this.dbstbAssembly.ReadOnly = false;
            this.dbstbAssembly.Requete = null;
            this.dbstbAssembly.SelectionLength = 0;
            this.dbstbAssembly.SelectionStart = 0;
            this.dbstbAssembly.SelectProfileAuto = false;
            this.dbstbAssembly.Size = new global::System.Drawing.Size(196, 20);
            this.dbstbAssembly.TabIndex = 2;
            this.dbstbAssembly.Table = "Param_Psn";
            this.dbstbAssembly.Titre = "AssemblyNumber";
            // 
            // lblAssembly
            // 
            this.lblAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAssembly.Location = new global::System.Drawing.Point(15, 47);
            this.lblAssembly.Name = "lblAssembly";
            this.lblAssembly.Size = new global::System.Drawing.Size(121, 23);
            this.lblAssembly.TabIndex = 109;
            this.lblAssembly.Text = "AssemblyNumber";
            // 
            // dbstbDrawing
            // 
            this.dbstbDrawing.AffichageIcone = true;
            this.dbstbDrawing.AllowDBNull = false;
            this.dbstbDrawing.AllowManualBackColor = false;
            this.dbstbDrawing.AutoCreation = false;
            this.dbstbDrawing.bConfirmeCreation = true;
            this.dbstbDrawing.Champ = "DrawingNumber";
            this.dbstbDrawing.ChampCle = "JobDet_EngIdt";
            this.dbstbDrawing.ChampDefaultSort = null;
            this.dbstbDrawing.DataBindings.Add(new global::System.Windows.Forms.Binding("CleEnregistrementCourant", this.bsJobDet_Row, "JobDet_EngIdt", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbDrawing.ForbiddenChar = null;
            this.dbstbDrawing.HasEmptyRow = false;
            this.dbstbDrawing.Location = new global::System.Drawing.Point(138, 20);
            this.dbstbDrawing.MandatoryField = false;
            this.dbstbDrawing.Margin = new global::System.Windows.Forms.Padding(0);
            this.dbstbDrawing.MaxLength = 32767;
            this.dbstbDrawing.ModeRequete = true;
            this.dbstbDrawing.Name = "dbstbDrawing";
            this.dbstbDrawing.ReadOnly = false;
            this.dbstbDrawing.Requete = null;
            this.dbstbDrawing.SelectionLength = 0;
            this.dbstbDrawing.SelectionStart = 0;
            this.dbstbDrawing.SelectProfileAuto = false;
            this.dbstbDrawing.Size = new global::System.Drawing.Size(196, 20);
            this.dbstbDrawing.TabIndex = 1;
            this.dbstbDrawing.Table = "Param_Eng";
            this.dbstbDrawing.Titre = "DrawingNumber";
            // 
            // lblDrawing
            // 
            this.lblDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawing.Location = new global::System.Drawing.Point(15, 17);
            this.lblDrawing.Name = "lblDrawing";
            this.lblDrawing.Size = new global::System.Drawing.Size(121, 23);
            this.lblDrawing.TabIndex = 107;
            this.lblDrawing.Text = "DrawingNumber";
            // 
            // lblQuantity
            // 
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new global::System.Drawing.Point(15, 108);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new global::System.Drawing.Size(121, 23);
            this.lblQuantity.TabIndex = 106;
            this.lblQuantity.Text = "Quantity";
            // 
            // iiQuantity
            // 
            // 
            // 
            // 
            this.iiQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsJobDet_Row, "JobDet_Qtt", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiQuantity.Location = new global::System.Drawing.Point(138, 111);
            this.iiQuantity.MinValue = 0;
            this.iiQuantity.Name = "iiQuantity";
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new global::System.Drawing.Size(80, 20);
            this.iiQuantity.TabIndex = 4;
            // 
            // dbstbPart
            // 
            this.dbstbPart.AffichageIcone = true;
            this.dbstbPart.AllowDBNull = true;
            this.dbstbPart.AllowManualBackColor = false;
            this.dbstbPart.AutoCreation = false;
            this.dbstbPart.bConfirmeCreation = true;
            this.dbstbPart.Champ = "PartNumber";
            this.dbstbPart.ChampCle = "JobDet_PsnIdt";
            this.dbstbPart.ChampDefaultSort = null;
            this.dbstbPart.DataBindings.Add(new global::System.Windows.Forms.Binding("CleEnregistrementCourant", this.bsJobDet_Row, "JobDet_PsnIdt", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbPart.ForbiddenChar = null;
            this.dbstbPart.HasEmptyRow = false;
            this.dbstbPart.Location = new global::System.Drawing.Point(138, 79);
            this.dbstbPart.MandatoryField = false;
            this.dbstbPart.Margin = new global::System.Windows.Forms.Padding(0);
            this.dbstbPart.MaxLength = 32767;
            this.dbstbPart.ModeRequete = true;
            this.dbstbPart.Name = "dbstbPart";
            this.dbstbPart.ReadOnly = false;
            this.dbstbPart.Requete = null;
            this.dbstbPart.SelectionLength = 0;
            this.dbstbPart.SelectionStart = 0;
            this.dbstbPart.SelectProfileAuto = false;
            this.dbstbPart.Size = new global::System.Drawing.Size(196, 20);
            this.dbstbPart.TabIndex = 3;
            this.dbstbPart.Table = "Param_Psn";
            this.dbstbPart.Titre = "PartNumber";
            // 
            // lblPart
            // 
            this.lblPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPart.Location = new global::System.Drawing.Point(15, 76);
            this.lblPart.Name = "lblPart";
            this.lblPart.Size = new global::System.Drawing.Size(121, 23);
            this.lblPart.TabIndex = 25;
            this.lblPart.Text = "PartNumber";
            // 
            // FormJobDet
            // 
            this.ActiveKey2 = false;
            this.FermetureSurAutreSaisie = true;
            this.HelpId = 164;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "MNU" +
                "_JOBDET";
            this.MinimumSize = new global::System.Drawing.Size(950, 285);
            this.Name = "FormJobDet";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Collapsed;
            this.Size = new global::System.Drawing.Size(950, 285);
            this.Titre = "MNU_JOBDET";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.grpReference.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.bsJobDet_Row)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Every binding on this form writes into the current JobDet_Row on each change
        /// (OnPropertyChanged), not only when the field loses focus.
        /// </summary>
        internal global::System.Windows.Forms.BindingSource bsJobDet_Row;

        #region info concernant le designe (frames , boutons)

        /// <summary>
        /// Holds all eleven editing controls and sits in pnlPrincipal at offset (20, 20).
        /// </summary>
        private global::DevComponents.DotNetBar.Controls.GroupPanel grpReference;
        private global::DevComponents.DotNetBar.LabelX lblPart;
        internal ElnoRa.Data.DBSearchTextBox dbstbPart;
        private DevComponents.DotNetBar.LabelX lblQuantity;
        /// <summary>
        /// Bound to JobDet_Qtt, with a minimum of 0.
        /// </summary>
        internal ElnoRa.SpIntegerInput iiQuantity;
        /// <summary>
        /// Assembly and part both search Param_Psn but write different keys, JobDet_PsnIdt_Asb and
        /// JobDet_PsnIdt. Both allow null; the drawing key does not.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbAssembly;
        private DevComponents.DotNetBar.LabelX lblAssembly;
        /// <summary>
        /// Tab index 1 makes this the first field. It looks up Param_Eng, shows DrawingNumber and
        /// writes JobDet_EngIdt.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbDrawing;
        private DevComponents.DotNetBar.LabelX lblDrawing;
        #endregion

        private DevComponents.DotNetBar.LabelX lblCom;
        /// <summary>
        /// Multiline box bound to JobDet_Com.
        /// </summary>
        internal ElnoRa.SPTextBox tbCom;
        internal DevComponents.DotNetBar.ButtonX btnMax;


    }
}
