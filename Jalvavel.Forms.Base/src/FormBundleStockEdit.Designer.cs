using ElnoRa.Data;
using NormeLin.Base.BundleStock;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    [DesignTimeVisible(false)]
    public class FormBundleStockEdit : Jalvavel.Forms.Data.FormStandard
    {
        #region Generated Code
        public FormBundleStockEdit()
        {
InitializeComponent();
        }

        System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        internal System.Windows.Forms.BindingSource bsBundleStockRow;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
bsBundleStockRow = new System.Windows.Forms.BindingSource(components);
groupPanelMain = new DevComponents.DotNetBar.Controls.GroupPanel();
tbmBDS_INC = new ElnoRa.TexteBoxMesure();
tbmBDS_LEN = new ElnoRa.TexteBoxMesure();
labelX4 = new DevComponents.DotNetBar.LabelX();
dbstbSTR_ID = new ElnoRa.Data.DBSearchTextBox();
labelX1 = new DevComponents.DotNetBar.LabelX();
labelX6 = new DevComponents.DotNetBar.LabelX();
iiBDS_QTY = new ElnoRa.SpIntegerInput();
labelX2 = new DevComponents.DotNetBar.LabelX();
dbstbPRF_ID = new ElnoRa.Data.DBSearchTextBox();
labelX3 = new DevComponents.DotNetBar.LabelX();
((System.ComponentModel.ISupportInitialize)(tsButtonBar)).BeginInit();
pnlRecherche.SuspendLayout();
pnlPrincipal.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(errorProviderForm)).BeginInit();
((System.ComponentModel.ISupportInitialize)(bsBundleStockRow)).BeginInit();
groupPanelMain.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(iiBDS_QTY)).BeginInit();
SuspendLayout();
tsButtonBar.Size = new Size(776, 41);
pnlRecherche.Size = new Size(776, 30);
pnlRecherche.Style.Alignment = StringAlignment.Center;
pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
pnlRecherche.Style.GradientAngle = 90;
pnlPrincipal.Controls.Add(groupPanelMain);
pnlPrincipal.Size = new Size(776, 344);
pnlPrincipal.Style.Alignment = StringAlignment.Center;
pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
pnlPrincipal.Style.GradientAngle = 90;
lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
dockSiteTop.Size = new Size(776, 0);
dockSiteBottom.Location = new Point(0, 415);
dockSiteBottom.Size = new Size(776, 0);
dockSiteLeft.Size = new Size(0, 415);
dockSiteRight.Location = new Point(776, 0);
dockSiteRight.Size = new Size(0, 415);
toolBarDockSiteLeft.Size = new Size(0, 415);
toolBarDockSiteRight.Location = new Point(776, 0);
toolBarDockSiteRight.Size = new Size(0, 415);
toolBarDockSiteTop.Size = new Size(776, 0);
toolBarDockSiteBottom.Location = new Point(0, 415);
toolBarDockSiteBottom.Size = new Size(776, 0);
bsBundleStockRow.DataSource = typeof(NormeLin.Base.BundleStock.BundleStock_Row);
// 
// groupPanelMain
// 
groupPanelMain.CanvasColor = System.Drawing.SystemColors.Control;
groupPanelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
groupPanelMain.Controls.Add(tbmBDS_INC);
groupPanelMain.Controls.Add(tbmBDS_LEN);
groupPanelMain.Controls.Add(labelX4);
groupPanelMain.Controls.Add(dbstbSTR_ID);
groupPanelMain.Controls.Add(labelX1);
groupPanelMain.Controls.Add(labelX6);
groupPanelMain.Controls.Add(iiBDS_QTY);
groupPanelMain.Controls.Add(labelX2);
groupPanelMain.Controls.Add(dbstbPRF_ID);
groupPanelMain.Controls.Add(labelX3);
groupPanelMain.DisabledBackColor = System.Drawing.Color.Empty;
groupPanelMain.Location = new System.Drawing.Point(18, 18);
groupPanelMain.Name = "dd";
groupPanelMain.Size = new System.Drawing.Size(590, 200);
groupPanelMain.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
groupPanelMain.Style.BackColorGradientAngle = 90;
groupPanelMain.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
groupPanelMain.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
groupPanelMain.Style.BorderBottomWidth = 1;
groupPanelMain.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
groupPanelMain.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
groupPanelMain.Style.BorderLeftWidth = 1;
groupPanelMain.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
groupPanelMain.Style.BorderRightWidth = 1;
groupPanelMain.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
groupPanelMain.Style.BorderTopWidth = 1;
groupPanelMain.Style.CornerDiameter = 4;
groupPanelMain.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
groupPanelMain.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
groupPanelMain.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
groupPanelMain.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
groupPanelMain.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
groupPanelMain.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
groupPanelMain.TabIndex = 2;
// 
// tbmBDS_INC
// 
tbmBDS_INC.BackColor = System.Drawing.Color.Transparent;
tbmBDS_INC.DataBindings.Add(new System.Windows.Forms.Binding("AutoNull", bsBundleStockRow, "BDS_INC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N2"));
tbmBDS_INC.Location = new System.Drawing.Point(134, 145);
tbmBDS_INC.Margin = new System.Windows.Forms.Padding(0);
tbmBDS_INC.MaximumSize = new System.Drawing.Size(1000, 20);
tbmBDS_INC.MinimumSize = new System.Drawing.Size(60, 20);
tbmBDS_INC.Name = "tbmBDS_INC";
tbmBDS_INC.Size = new System.Drawing.Size(103, 20);
tbmBDS_INC.TabIndex = 110;
tbmBDS_INC.TextBoxBackColor = System.Drawing.SystemColors.Window;
// 
// tbmBDS_LEN
// 
tbmBDS_LEN.BackColor = System.Drawing.Color.Transparent;
tbmBDS_LEN.DataBindings.Add(new System.Windows.Forms.Binding("AutoNull", bsBundleStockRow, "BDS_LEN", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N2"));
tbmBDS_LEN.Location = new System.Drawing.Point(134, 84);
tbmBDS_LEN.Margin = new System.Windows.Forms.Padding(0);
tbmBDS_LEN.MaximumSize = new System.Drawing.Size(1000, 20);
tbmBDS_LEN.MinimumSize = new System.Drawing.Size(60, 20);
tbmBDS_LEN.Name = "tbmBDS_LEN";
tbmBDS_LEN.Size = new System.Drawing.Size(103, 20);
tbmBDS_LEN.TabIndex = 2;
tbmBDS_LEN.TextBoxBackColor = System.Drawing.SystemColors.Window;
// 
// labelX4
// 
labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
labelX4.Location = new System.Drawing.Point(11, 142);
labelX4.Name = "labelX4";
labelX4.Size = new System.Drawing.Size(117, 23);
labelX4.TabIndex = 109;
labelX4.Text = "Incrément";
// 
// dbstbSTR_ID
// 
dbstbSTR_ID.AffichageIcone = true;
dbstbSTR_ID.AllowDBNull = true;
dbstbSTR_ID.AllowManualBackColor = false;
dbstbSTR_ID.AutoCreation = false;
dbstbSTR_ID.bConfirmeCreation = true;
dbstbSTR_ID.Champ = "STR_NAME";
dbstbSTR_ID.ChampCle = "STR_ID";
dbstbSTR_ID.ChampDefaultSort = null;
dbstbSTR_ID.DataBindings.Add(new System.Windows.Forms.Binding("AutoNull", bsBundleStockRow, "STR_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
dbstbSTR_ID.ForbiddenChar = null;
dbstbSTR_ID.HasEmptyRow = false;
dbstbSTR_ID.Location = new System.Drawing.Point(134, 56);
dbstbSTR_ID.MandatoryField = false;
dbstbSTR_ID.Margin = new System.Windows.Forms.Padding(0);
dbstbSTR_ID.MaxLength = 32767;
dbstbSTR_ID.ModeRequete = true;
dbstbSTR_ID.Name = "dbstbSTR_ID";
dbstbSTR_ID.ReadOnly = false;
dbstbSTR_ID.Requete = null;
dbstbSTR_ID.SelectionLength = 0;
dbstbSTR_ID.SelectionStart = 0;
dbstbSTR_ID.Size = new System.Drawing.Size(232, 20);
dbstbSTR_ID.TabIndex = 1;
dbstbSTR_ID.Table = "STOCKTYPE";
dbstbSTR_ID.Titre = "Type de stock";
// 
// labelX1
// 
labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
labelX1.Location = new System.Drawing.Point(11, 55);
labelX1.Name = "labelX1";
labelX1.Size = new System.Drawing.Size(117, 23);
labelX1.TabIndex = 108;
labelX1.Text = "Type de stock";
// 
// labelX6
// 
labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
labelX6.Location = new System.Drawing.Point(11, 113);
labelX6.Name = "labelX6";
labelX6.Size = new System.Drawing.Size(117, 23);
labelX6.TabIndex = 106;
labelX6.Text = "Quantité";
// 
// iiBDS_QTY
// 
iiBDS_QTY.BackColor = System.Drawing.Color.Transparent;
iiBDS_QTY.BackgroundStyle.Class = "DateTimeInputBackground";
iiBDS_QTY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
iiBDS_QTY.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
iiBDS_QTY.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsBundleStockRow, "BDS_QTY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
iiBDS_QTY.Location = new System.Drawing.Point(134, 114);
iiBDS_QTY.MinValue = 0;
iiBDS_QTY.Name = "iiBDS_QTY";
iiBDS_QTY.ShowUpDown = true;
iiBDS_QTY.Size = new System.Drawing.Size(80, 20);
iiBDS_QTY.TabIndex = 3;
// 
// labelX2
// 
labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
labelX2.Location = new System.Drawing.Point(11, 26);
labelX2.Name = "labelX2";
labelX2.Size = new System.Drawing.Size(117, 23);
labelX2.TabIndex = 23;
labelX2.Text = "Production";
// 
// dbstbPRF_ID
// 
dbstbPRF_ID.AffichageIcone = true;
dbstbPRF_ID.AllowDBNull = true;
dbstbPRF_ID.AllowManualBackColor = false;
dbstbPRF_ID.AutoCreation = false;
dbstbPRF_ID.bConfirmeCreation = true;
dbstbPRF_ID.Champ = "PRF_NAME";
dbstbPRF_ID.ChampCle = "PRF_ID";
dbstbPRF_ID.ChampDefaultSort = null;
dbstbPRF_ID.DataBindings.Add(new System.Windows.Forms.Binding("AutoNull", bsBundleStockRow, "PRF_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
dbstbPRF_ID.ForbiddenChar = null;
dbstbPRF_ID.HasEmptyRow = false;
dbstbPRF_ID.Location = new System.Drawing.Point(134, 27);
dbstbPRF_ID.MandatoryField = false;
dbstbPRF_ID.Margin = new System.Windows.Forms.Padding(0);
dbstbPRF_ID.MaxLength = 32767;
dbstbPRF_ID.ModeRequete = true;
dbstbPRF_ID.Name = "dbstbPRF_ID";
dbstbPRF_ID.ReadOnly = false;
dbstbPRF_ID.Requete = null;
dbstbPRF_ID.SelectionLength = 0;
dbstbPRF_ID.SelectionStart = 0;
dbstbPRF_ID.Size = new System.Drawing.Size(232, 20);
dbstbPRF_ID.TabIndex = 0;
dbstbPRF_ID.Table = "PRODUCTION";
dbstbPRF_ID.Titre = "Production";
// 
// labelX3
// 
labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
labelX3.Location = new System.Drawing.Point(11, 84);
labelX3.Name = "labelX3";
labelX3.Size = new System.Drawing.Size(117, 23);
labelX3.TabIndex = 14;
labelX3.Text = "Longueur";
// 
// FormBundleStockEdit
// 
ActiveKey2 = false;
MinimumSize = new System.Drawing.Size(730, 303);
Name = "FormBundleStockEdit";
Size = new Size(776, 415);
Controls.SetChildIndex((Control)toolBarDockSiteBottom, 0);
Controls.SetChildIndex((Control)toolBarDockSiteTop, 0);
Controls.SetChildIndex((Control)toolBarDockSiteRight, 0);
Controls.SetChildIndex((Control)toolBarDockSiteLeft, 0);
Controls.SetChildIndex((Control)dockSiteRight, 0);
Controls.SetChildIndex((Control)dockSiteLeft, 0);
Controls.SetChildIndex((Control)dockSiteBottom, 0);
Controls.SetChildIndex((Control)dockSiteTop, 0);
Controls.SetChildIndex((Control)tsButtonBar, 0);
Controls.SetChildIndex((Control)pnlRecherche, 0);
Controls.SetChildIndex((Control)pnlPrincipal, 0);
((System.ComponentModel.ISupportInitialize)(tsButtonBar)).EndInit();
pnlRecherche.ResumeLayout(false);
pnlPrincipal.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(errorProviderForm)).EndInit();
((System.ComponentModel.ISupportInitialize)(bsBundleStockRow)).EndInit();
groupPanelMain.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(iiBDS_QTY)).EndInit();
ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelMain;
        internal ElnoRa.Data.DBSearchTextBox dbstbSTR_ID;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX6;
        internal ElnoRa.SpIntegerInput iiBDS_QTY;
        private DevComponents.DotNetBar.LabelX labelX2;

        internal DBSearchTextBox dbstbPRF_ID;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        internal ElnoRa.TexteBoxMesure tbmBDS_LEN;
        internal ElnoRa.TexteBoxMesure tbmBDS_INC;

        #endregion
    }
}
