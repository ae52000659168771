namespace Jalvavel.Forms.Base
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormConfiguration : Jalvavel.Forms.Data.FormStandard
    {
        /// <summary>Constructeur</summary>
        public FormConfiguration()
        {
            this.InitializeComponent();
        }

        #region PROPRIETES

        // PLM
        #region PLM
        public System.Collections.Generic.List<NormeLin.Base.ParamView.ParamView_Table> ParamViewRowList
        {
            get { return this.mParamViewRowList; }
            set { this.mParamViewRowList = value; }
        }
        private System.Collections.Generic.List<NormeLin.Base.ParamView.ParamView_Table> mParamViewRowList;
        #endregion

        #region TBX
        public DevComponents.DotNetBar.Controls.TextBoxX TxtBox
        {
            get { return this.mTxtBox; }
            set { this.mTxtBox = value; }
        }
        private DevComponents.DotNetBar.Controls.TextBoxX mTxtBox;
        #endregion

        #endregion

        
        #region METHODE
        // RECHERCHE DE TEXTE DANS L'ARBRE SHOW CONFIG
        internal static string SearchTextInViewTable(string msg, string searchedText, string cpyNam, System.Collections.Generic.IEnumerable<NormeLin.Base.ParamView.ParamView_Row> bradavanParamViewRow)
        {
            foreach (NormeLin.Base.ParamView.ParamView_Row pvRow in bradavanParamViewRow)
            {
                if((pvRow.LinkedNode != null) && (ValvoNia.Base.Traduction.TradWord(pvRow.Des).ToUpper().Contains(searchedText) || pvRow.Nam.ToUpper().Contains(searchedText) || pvRow.Cmt.ToUpper().Contains(searchedText))) 
                {
                    msg += "\t\t=> " + cpyNam + " / " + (pvRow.LinkedNode as ElnoRa.Data.SpPropertyNode<NormeLin.Base.ParamView.ParamView_Row>).FullPath.Trim() + " [" + pvRow.Nam.Trim() + "] " + pvRow.Val.ToString().Trim() + " (" + pvRow.Cmt.Trim() + System.Environment.NewLine;

                    if ((ValvoNia.Base.Variables.IsModeDebug || ValvoNia.Base.Variables.ProtectUserNameIsSelbeRel()) && pvRow.ValidationRequest != null && pvRow.ValidationRequest.Length > 0)
                    {
                        msg += pvRow.ValidationRequest + System.Environment.NewLine;
                    }
                    if ((ValvoNia.Base.Variables.IsModeDebug || ValvoNia.Base.Variables.ProtectUserNameIsSelbeRel()) && pvRow.TableRequest != null && pvRow.TableRequest.Length > 0)
                    {
                        msg += pvRow.TableRequest + System.Environment.NewLine;
                    }

                    msg += System.Environment.NewLine;
                }
                if(pvRow.SubParameter != null && pvRow.SubParameter.Count > 0)
                {
                    msg = SearchTextInViewTable(msg, searchedText, cpyNam, pvRow.SubParameter);
                }
            }
            return msg;
        }
        #endregion

        /// <summary>Clean the resources.</summary>
        /// <param name="disposing">True will dispose managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Contrôls

        // AUTRES COMPOSANTS
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.SuperTabControl TabCtrl;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        internal DevComponents.DotNetBar.PanelEx pnlSearch;
        internal ElnoRa.SPTextBox tbSearch;
        internal DevComponents.DotNetBar.ButtonX btnSearch;

        #endregion

        #region Windows Form Designer generated code
        /// <summary>This method is required for Windows Forms designer support.</summary>
        private void InitializeComponent()
        {
            this.TabCtrl = new DevComponents.DotNetBar.SuperTabControl();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.pnlSearch = new DevComponents.DotNetBar.PanelEx();
            this.btnSearch = new DevComponents.DotNetBar.ButtonX();
            this.tbSearch = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabCtrl)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();

            // tsButtonBar
            this.tsButtonBar.Size = new System.Drawing.Size(939, 41);
            this.tsBtnNew.Enabled = false;

            // pnlRecherche
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;

            // pnlPrincipal
            this.pnlPrincipal.CanvasColor = System.Drawing.Color.White;
            this.pnlPrincipal.Controls.Add(this.pnlSearch);
            this.pnlPrincipal.Controls.Add(this.TabCtrl);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            this.pnlPrincipal.Size = new System.Drawing.Size(939, 359);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            // lblCle0 / lblCle1
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Configuration";
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            // dock sites
            this.dockSiteTop.Size = new System.Drawing.Size(939, 0);
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 400);
            this.dockSiteBottom.Size = new System.Drawing.Size(939, 0);
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 400);
            this.dockSiteRight.Location = new System.Drawing.Point(939, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 400);
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 400);
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(939, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 400);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(939, 0);
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 400);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(939, 0);

            // tab control
            this.TabCtrl.ControlBox.CloseBox.Name = "";
            this.TabCtrl.ControlBox.MenuBox.Name = "";
            this.TabCtrl.ControlBox.Name = "";
            this.TabCtrl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.TabCtrl.ControlBox.MenuBox,
            this.TabCtrl.ControlBox.CloseBox});
            this.TabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabCtrl.Location = new System.Drawing.Point(0, 0);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.ReorderTabsEnabled = false;
            this.TabCtrl.SelectedTabFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.TabCtrl.SelectedTabIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(939, 359);
            this.TabCtrl.TabFont = new System.Drawing.Font("Segoe UI", 9F);
            this.TabCtrl.TabIndex = 1;

            // pnlSearch
            this.pnlSearch.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSearch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlSearch.Controls.Add(this.btnSearch);
            this.pnlSearch.Controls.Add(this.tbSearch);
            this.pnlSearch.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(939, 30);
            this.pnlSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSearch.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSearch.Style.GradientAngle = 90;
            this.pnlSearch.TabIndex = 21;
            this.pnlSearch.TextDockConstrained = false;
            this.pnlSearch.Visible = false;

            // btnSearch
            this.btnSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSearch.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnSearch.Location = new System.Drawing.Point(225, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(95, 23);
            this.btnSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Show if Search";

            // tbSearch
            this.tbSearch.Border.Class = "TextBoxBorder";
            this.tbSearch.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSearch.Location = new System.Drawing.Point(3, 5);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.PreventEnterBeep = true;
            this.tbSearch.Size = new System.Drawing.Size(216, 20);
            this.tbSearch.TabIndex = 0;

            #region FormConfiguration
            // FormConfiguration
            this.ActiveKey2 = false;
            this.HelpId = 80;
            this.LabelKey1 = "Configuration";
            this.Name = "FormConfiguration";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.VisibleAndLocked;
            this.Size = new System.Drawing.Size(939, 400);
            this.Titre = "Configuration";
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
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabCtrl)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.ResumeLayout(false);

            #endregion
        }
        #endregion
    }
}
