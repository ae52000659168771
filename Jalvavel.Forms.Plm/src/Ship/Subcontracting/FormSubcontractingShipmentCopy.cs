/*
 * Builds a copy-shipment dialog: a read-only source panel shows the shipment name and
 * subcontractor, and a destination panel takes a new shipment name and a subcontractor picked from
 * a database lookup. An Ok/Annuler bar is docked at the bottom; no click handlers are attached
 * here.
 */
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Ship.Subcontracting
{
    public class FormSubcontractingShipmentCopy : SpOffice2007Form
    {
        /// <summary>
        /// Owns the error provider, which is created with it, so disposing it disposes that
        /// provider too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.Bar barButton;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelSource;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelDestination;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX4;
        /// <summary>
        /// Searches the Subcontractor table, displaying the Name column and keying rows by Id.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbSubcontractor;
        internal SpTextBox tbDestShipmentName;
        internal SpTextBox tbSrcShipmentName;
        internal SpTextBox tbSubcontractorName;
        internal ElnoRa.ErrorProvider errorProvider;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelSender;
        internal DevComponents.DotNetBar.LabelX lblDestSubcontractor;

        public FormSubcontractingShipmentCopy()
        {
            this.InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the panels and form while children are added, then resumed
        /// together at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSubcontractingShipmentCopy));
            this.barButton = new DevComponents.DotNetBar.Bar();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.groupPanelSource = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbSubcontractorName = new SpTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbSrcShipmentName = new SpTextBox();
            this.groupPanelDestination = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblDestSubcontractor = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tbDestShipmentName = new SpTextBox();
            this.dbstbSubcontractor = new ElnoRa.Data.DBSearchTextBox();
            this.errorProvider = new ElnoRa.ErrorProvider(this.components);
            this.groupPanelSender = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            this.groupPanelSource.SuspendLayout();
            this.groupPanelDestination.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();

            // barButton
            this.barButton.AntiAlias = true;
            this.barButton.IsMaximized = false;
            this.barButton.Items
                .AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});

            this.barButton.ItemSpacing = 30;
            this.barButton.Location = new System.Drawing.Point(0, 267);
            this.barButton.Name = "barButton";
            this.barButton.Size = new System.Drawing.Size(484, 44);
            this.barButton.Stretch = true;
            this.barButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barButton.TabIndex = 0;
            this.barButton.TabStop = false;
            this.barButton.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            // btnOK
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = (System.Drawing.Icon)(resources.GetObject("btnOK.Icon"));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Ok";
            this.barButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            // btnCancel
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (System.Drawing.Icon)(resources.GetObject("btnCancel.Icon"));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // groupPanelSource
            this.groupPanelSource.BackColor = System.Drawing.Color.White;
            this.groupPanelSource.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelSource.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelSource.Controls.Add(this.tbSubcontractorName);
            this.groupPanelSource.Controls.Add(this.labelX2);
            this.groupPanelSource.Controls.Add(this.labelX1);
            this.groupPanelSource.Controls.Add(this.tbSrcShipmentName);
            this.groupPanelSource.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelSource.Location = new System.Drawing.Point(3, 12);
            this.groupPanelSource.Name = "SubcontractorInfoPanel";
            this.groupPanelSource.Size = new System.Drawing.Size(472, 100);
            this.groupPanelSource.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanelSource.Style.BackColorGradientAngle = 90;
            this.groupPanelSource.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanelSource.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSource.Style.BorderBottomWidth = 1;
            this.groupPanelSource.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelSource.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSource.Style.BorderLeftWidth = 1;
            this.groupPanelSource.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSource.Style.BorderRightWidth = 1;
            this.groupPanelSource.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSource.Style.BorderTopWidth = 1;
            this.groupPanelSource.Style.CornerDiameter = 4;
            this.groupPanelSource.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelSource.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelSource.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanelSource.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelSource.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelSource.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelSource.TabIndex = 1;
            this.groupPanelSource.Text = "Informations Sous-traitant source";

            this.tbSubcontractorName.Border.Class = "TextBoxBorder";
            this.tbSubcontractorName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSubcontractorName.DisabledBackColor = System.Drawing.Color.White;
            this.tbSubcontractorName.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbSubcontractorName.FocusHighlightEnabled = true;
            this.tbSubcontractorName.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbSubcontractorName.Location = new System.Drawing.Point(223, 50);
            this.tbSubcontractorName.Name = "tbSubcontractorName";
            this.tbSubcontractorName.PreventEnterBeep = true;
            this.tbSubcontractorName.ReadOnly = true;
            this.tbSubcontractorName.Size = new System.Drawing.Size(223, 20);
            this.tbSubcontractorName.TabIndex = 4;

            // labelX2
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(9, 50);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(207, 19);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "Sous-traitant";
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(10, 17);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(207, 19);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Nom de l\'expédition";

            this.tbSrcShipmentName.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbSrcShipmentName.Location = new System.Drawing.Point(223, 17);
            this.tbSrcShipmentName.Name = "tbSrcShipmentName";
            this.tbSrcShipmentName.PreventEnterBeep = true;
            this.tbSrcShipmentName.ReadOnly = true;
            this.tbSrcShipmentName.Size = new System.Drawing.Size(223, 20);
            this.tbSrcShipmentName.TabIndex = 0;
            this.tbSrcShipmentName.Border.Class = "TextBoxBorder";
            this.tbSrcShipmentName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSrcShipmentName.DisabledBackColor = System.Drawing.Color.White;
            this.tbSrcShipmentName.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbSrcShipmentName.FocusHighlightEnabled = true;
            // groupPanelDestination
            this.groupPanelDestination.BackColor = System.Drawing.Color.White;
            this.groupPanelDestination.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelDestination.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelDestination.Controls.Add(this.lblDestSubcontractor);
            this.groupPanelDestination.Controls.Add(this.labelX4);
            this.groupPanelDestination.Controls.Add(this.tbDestShipmentName);
            this.groupPanelDestination.Controls.Add(this.dbstbSubcontractor);
            this.groupPanelDestination.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelDestination.Location = new System.Drawing.Point(3, 134);
            this.groupPanelDestination.Name = "DestShipmentInfoPanel";
            this.groupPanelDestination.Size = new System.Drawing.Size(472, 100);
            this.groupPanelDestination.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanelDestination.Style.BackColorGradientAngle = 90;
            this.groupPanelDestination.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanelDestination.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDestination.Style.BorderBottomWidth = 1;
            this.groupPanelDestination.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelDestination.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDestination.Style.BorderLeftWidth = 1;
            this.groupPanelDestination.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDestination.Style.BorderRightWidth = 1;
            this.groupPanelDestination.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDestination.Style.BorderTopWidth = 1;
            this.groupPanelDestination.Style.CornerDiameter = 4;
            this.groupPanelDestination.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelDestination.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelDestination.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanelDestination.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelDestination.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelDestination.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelDestination.TabIndex = 2;
            this.groupPanelDestination.Text = "Nouvelle expédition";

            this.lblDestSubcontractor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDestSubcontractor.Location = new System.Drawing.Point(9, 49);
            this.lblDestSubcontractor.Name = "lblDestSubcontractor";
            this.lblDestSubcontractor.Size = new System.Drawing.Size(207, 19);
            this.lblDestSubcontractor.TabIndex = 7;
            this.lblDestSubcontractor.Text = "Sous-traitant";
            // labelX4
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(10, 16);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(207, 19);

            this.labelX4.TabIndex = 6;
            this.labelX4.Text = "Nom de l\'expédition";
            // tbDestShipmentName
            this.tbDestShipmentName.FocusHighlightColor =
            System.Drawing.SystemColors.Window;
            this.tbDestShipmentName.FocusHighlightEnabled = true;
            this.tbDestShipmentName.Font =
            new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbDestShipmentName.Location = new System.Drawing.Point(223, 16);
            this.tbDestShipmentName.MaxLength = 31;
            this.tbDestShipmentName.Name = "tbDestShipmentName";
            this.tbDestShipmentName.PreventEnterBeep = true;
            this.tbDestShipmentName.Size = new System.Drawing.Size(223, 20);
            this.tbDestShipmentName.TabIndex = 4;
            this.tbDestShipmentName.Border.Class = "TextBoxBorder";
            this.tbDestShipmentName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDestShipmentName.DisabledBackColor = System.Drawing.Color.White;

            this.dbstbSubcontractor.AffichageIcone = true;
            this.dbstbSubcontractor.AllowDBNull = true;
            this.dbstbSubcontractor.AllowManualBackColor = false;
            this.dbstbSubcontractor.AutoCreation = false;
            this.dbstbSubcontractor.bConfirmeCreation = true;
            this.dbstbSubcontractor.Champ = "Name";
            this.dbstbSubcontractor.ChampCle = "Id";
            this.dbstbSubcontractor.ChampDefaultSort = null;
            this.dbstbSubcontractor.ForbiddenChar = null;
            this.dbstbSubcontractor.GetValRequete = false;
            this.dbstbSubcontractor.HasEmptyRow = false;
            this.dbstbSubcontractor.Location = new System.Drawing.Point(223, 48);
            this.dbstbSubcontractor.MandatoryField = false;
            this.dbstbSubcontractor.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbSubcontractor.MaxLength = 32767;
            this.dbstbSubcontractor.ModeRequete = false;
            this.dbstbSubcontractor.Name = "dbstbSubcontractor";
            this.dbstbSubcontractor.ReadOnly = false;
            this.dbstbSubcontractor.Requete = null;
            this.dbstbSubcontractor.SelectionLength = 0;
            this.dbstbSubcontractor.SelectionStart = 0;
            this.dbstbSubcontractor.SelectProfileAuto = false;
            this.dbstbSubcontractor.Size = new System.Drawing.Size(223, 20);
            this.dbstbSubcontractor.TabIndex = 5;
            this.dbstbSubcontractor.Table = "Subcontractor";
            this.dbstbSubcontractor.Titre = null;
            // errorProvider
            this.errorProvider.ContainerControl = this;
            // groupPanelSender
            this.groupPanelSender.BackColor = System.Drawing.Color.White;
            this.groupPanelSender.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelSender.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelSender.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelSender.Location = new System.Drawing.Point(281, 4);
            this.groupPanelSender.Name = "ExpediteurPanel";
            this.groupPanelSender.Size = new System.Drawing.Size(200, 100);
            this.groupPanelSender.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanelSender.Style.BackColorGradientAngle = 90;
            this.groupPanelSender.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanelSender.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSender.Style.BorderBottomWidth = 1;
            this.groupPanelSender.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelSender.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSender.Style.BorderLeftWidth = 1;
            this.groupPanelSender.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSender.Style.BorderRightWidth = 1;
            this.groupPanelSender.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSender.Style.BorderTopWidth = 1;
            this.groupPanelSender.Style.CornerDiameter = 4;
            this.groupPanelSender.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelSender.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelSender.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanelSender.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelSender.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelSender.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelSender.TabIndex = 8;
            this.groupPanelSender.Text = "Nouvelle expédition";


            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(484, 311);
            this.Controls.Add(this.groupPanelDestination);
            this.Controls.Add(this.groupPanelSource);
            this.Controls.Add(this.barButton);
            this.DoubleBuffered = true;
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "FormSubcontractingShipmentCopy";
            this.ShowInTaskbar = false;
            this.StartPosition =System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Copie expédition";
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            this.groupPanelSource.ResumeLayout(false);
            this.groupPanelDestination.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
