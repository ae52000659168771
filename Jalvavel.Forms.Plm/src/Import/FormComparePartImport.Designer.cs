using Jalvavel.Forms.Base;

namespace Jalvavel.Forms.Plm.Import
{
    public partial class FormComparePartImport : FormBaseDialog
    {

        internal DevComponents.DotNetBar.ButtonItem btnBarUpdate;

        internal CompareGraphicsControl compareControl1;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.AdvTree.ColumnHeader columnHeader4;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader columnHeader2;
        private DevComponents.AdvTree.ColumnHeader columnHeader3;
        private DevComponents.AdvTree.ColumnHeader columnHeader5;
        private DevComponents.AdvTree.ColumnHeader columnHeader6;
        private DevComponents.AdvTree.ColumnHeader columnHeader7;
        private DevComponents.AdvTree.ColumnHeader columnHeader8;
        private DevComponents.AdvTree.ColumnHeader columnHeader9;
        internal DevComponents.AdvTree.ColumnHeader columnRightMaterial;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;

        internal DevComponents.DotNetBar.ButtonItem btnBarUpdateMaterial; 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormComparePartImport));
            this.compareControl1 = new CompareGraphicsControl();
            this.columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader5 = new DevComponents.AdvTree.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.columnHeader6 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader7 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader8 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader9 = new DevComponents.AdvTree.ColumnHeader();
            this.columnRightMaterial = new DevComponents.AdvTree.ColumnHeader();

            this.btnBarUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.btnBarUpdateMaterial = new DevComponents.DotNetBar.ButtonItem();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.BarComparaison)).BeginInit();
            this.compareControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 510);
            this.stateBar.Size = new System.Drawing.Size(1138, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.compareControl1);
            this.pnlPrincipal.Size = new System.Drawing.Size(1138, 510);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // compareControl1
            // 
            this.compareControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.compareControl1.AdvTreeLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.compareControl1.AdvTreeLeft.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.compareControl1.AdvTreeLeft.BackgroundStyle.Class = "TreeBorderKey";
            this.compareControl1.AdvTreeLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeLeft.Columns.Add(this.columnHeader4);
            this.compareControl1.AdvTreeLeft.Columns.Add(this.columnHeader1);
            this.compareControl1.AdvTreeLeft.Columns.Add(this.columnHeader2);
            this.compareControl1.AdvTreeLeft.Columns.Add(this.columnHeader3);
            this.compareControl1.AdvTreeLeft.Columns.Add(this.columnHeader5);
            this.compareControl1.AdvTreeLeft.DragDropEnabled = false;
            this.compareControl1.AdvTreeLeft.DragDropNodeCopyEnabled = false;
            this.compareControl1.AdvTreeLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.AdvTreeLeft.EnableMassageOverlay = false;
            this.compareControl1.AdvTreeLeft.EnableWaitAnim = false;
            this.compareControl1.AdvTreeLeft.ImageList = this.imageList1;
            this.compareControl1.AdvTreeLeft.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.compareControl1.AdvTreeLeft.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.AdvTreeLeft.MessageOverlay = "";
            this.compareControl1.AdvTreeLeft.Name = "AdvTreeLeft";
            this.compareControl1.AdvTreeLeft.PathSeparator = ";";
            this.compareControl1.AdvTreeLeft.Size = new System.Drawing.Size(553, 255);
            this.compareControl1.AdvTreeLeft.SuspendExpandChanging = false;
            this.compareControl1.AdvTreeLeft.TabIndex = 6;
            this.compareControl1.AdvTreeLeft.VScrollBarVisible = false;
            // 
            // 
            // 
            this.compareControl1.AdvTreeRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.compareControl1.AdvTreeRight.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.compareControl1.AdvTreeRight.BackgroundStyle.Class = "TreeBorderKey";
            this.compareControl1.AdvTreeRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeRight.Columns.Add(this.columnHeader6);
            this.compareControl1.AdvTreeRight.Columns.Add(this.columnHeader7);
            this.compareControl1.AdvTreeRight.Columns.Add(this.columnHeader8);
            this.compareControl1.AdvTreeRight.Columns.Add(this.columnHeader9);
            this.compareControl1.AdvTreeRight.Columns.Add(this.columnRightMaterial);
            this.compareControl1.AdvTreeRight.DragDropEnabled = false;
            this.compareControl1.AdvTreeRight.DragDropNodeCopyEnabled = false;
            this.compareControl1.AdvTreeRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.AdvTreeRight.EnableMassageOverlay = false;
            this.compareControl1.AdvTreeRight.EnableWaitAnim = false;
            this.compareControl1.AdvTreeRight.ImageList = this.imageList1;
            this.compareControl1.AdvTreeRight.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.compareControl1.AdvTreeRight.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.AdvTreeRight.Margin = new System.Windows.Forms.Padding(0);
            this.compareControl1.AdvTreeRight.MessageOverlay = "";
            this.compareControl1.AdvTreeRight.Name = "AdvTreeRight";
            this.compareControl1.AdvTreeRight.PathSeparator = ";";
            this.compareControl1.AdvTreeRight.Size = new System.Drawing.Size(553, 255);
            this.compareControl1.AdvTreeRight.SuspendExpandChanging = false;
            this.compareControl1.AdvTreeRight.TabIndex = 5;
            // 
            // 
            // 
            this.compareControl1.BarComparaison.AntiAlias = true;
            this.compareControl1.BarComparaison.Dock = System.Windows.Forms.DockStyle.Top;
            this.compareControl1.BarComparaison.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.compareControl1.BarComparaison.Font = new System.Drawing.Font("Tahoma", 9F);
            this.compareControl1.BarComparaison.IsMaximized = false;
            this.compareControl1.BarComparaison.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnBarUpdate,
            this.btnBarUpdateMaterial});
            this.compareControl1.BarComparaison.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.BarComparaison.Name = "barComparaison";
            this.compareControl1.BarComparaison.RoundCorners = false;
            this.compareControl1.BarComparaison.Size = new System.Drawing.Size(1138, 41);
            this.compareControl1.BarComparaison.Stretch = true;
            this.compareControl1.BarComparaison.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.compareControl1.BarComparaison.TabIndex = 12;
            this.compareControl1.BarComparaison.TabStop = false;
            this.compareControl1.BarComparaison.Text = "barComparaison";
            this.compareControl1.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.MinimumSize = new System.Drawing.Size(460, 270);
            this.compareControl1.Name = "compareControl1";
            this.compareControl1.Size = new System.Drawing.Size(1138, 510);
            this.compareControl1.StandardDiffButtonVisible = false;
            this.compareControl1.TabIndex = 0;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Name = "KColumnIgnore";
            this.columnHeader4.SortingEnabled = false;
            this.columnHeader4.Width.Absolute = 175;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "designation";
            this.columnHeader1.SortingEnabled = false;
            this.columnHeader1.Text = "Désignation";
            this.columnHeader1.Width.Absolute = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "columnHeaderQuantity";
            this.columnHeader2.SortingEnabled = false;
            this.columnHeader2.Text = "Quantité";
            this.columnHeader2.Width.Absolute = 58;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnMaterial";
            this.columnHeader3.SortingEnabled = false;
            this.columnHeader3.Text = "Matière";
            this.columnHeader3.Width.Absolute = 58;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Name = "columnThickness";
            this.columnHeader5.SortingEnabled = false;
            this.columnHeader5.Text = "Épaisseur";
            this.columnHeader5.Width.Absolute = 100;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "volume_blue");
            this.imageList1.Images.SetKeyName(1, "volumeRec.png");
            this.imageList1.Images.SetKeyName(2, "volumetri.png");
            this.imageList1.Images.SetKeyName(3, "3d.png");
            this.imageList1.Images.SetKeyName(4, "volume.png");
            // 
            // columnHeader6
            // 
            this.columnHeader6.Name = "columnHeader6";
            this.columnHeader6.SortingEnabled = false;
            this.columnHeader6.Width.Absolute = 175;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Name = "columnHeader7";
            this.columnHeader7.SortingEnabled = false;
            this.columnHeader7.Text = "Désignation";
            this.columnHeader7.Width.Absolute = 100;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Name = "columnHeader8";
            this.columnHeader8.SortingEnabled = false;
            this.columnHeader8.Text = "Quantité";
            this.columnHeader8.Width.Absolute = 58;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Name = "columnHeader9";
            this.columnHeader9.SortingEnabled = false;
            this.columnHeader9.Text = "Matière";
            this.columnHeader9.Width.Absolute = 58;
            // 
            // columnRightMaterial
            // 
            this.columnRightMaterial.Name = "columnRightMaterial";
            this.columnRightMaterial.SortingEnabled = false;
            this.columnRightMaterial.Text = "Matière";
            this.columnRightMaterial.Width.Absolute = 100;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Valider";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Annuler";

            // 
            // btnBarUpdate
            //
            this.btnBarUpdate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnBarUpdate.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBarUpdate.Icon")));
            this.btnBarUpdate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnBarUpdate.Name = "btnBarUpdate";
            this.btnBarUpdate.Text = "&Mettre à jour";

            // 
            // btnBarUpdateMaterial
            //
            this.btnBarUpdateMaterial.AutoCheckOnClick = true;
            this.btnBarUpdateMaterial.BeginGroup = true;
            this.btnBarUpdateMaterial.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnBarUpdateMaterial.Category = "VisibilityButton";
            this.btnBarUpdateMaterial.Checked = true;
            this.btnBarUpdateMaterial.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBarUpdateMaterial.Icon")));
            this.btnBarUpdateMaterial.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnBarUpdateMaterial.Name = "buttonItem1";
            this.btnBarUpdateMaterial.Text = "&Mettre à jour les matière";


            // 
            // FormBaseDialogWithCompare
            // 
            this.ClientSize = new System.Drawing.Size(1138, 552);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("Icon")));
            this.Name = "FormBaseDialogWithCompare";
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Actualisation des valeurs des pièces ";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.BarComparaison)).EndInit();
            this.compareControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
