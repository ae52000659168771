using ElnoRa;

namespace Jalvavel.Forms.Plm.Stock
{
    partial class FormStockInventoryExport
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockInventoryExport));
            dtiDateInventory = new ValvoNia.UI.SpDateTimeInput();
            lblStart = new DevComponents.DotNetBar.LabelX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            tbBackupPath = new ElnoRa.PathTextBox();
            chkPreviewFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            btnOk = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            chkWithProfilesNotInStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chkWithProductsNotInStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dtiDateInventory).BeginInit();
            SuspendLayout();
            // 
            // stateBar
            // 
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOk, btnCancel });
            stateBar.Location = new System.Drawing.Point(0, 229);
            stateBar.Size = new System.Drawing.Size(491, 42);
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(chkWithProductsNotInStock);
            pnlPrincipal.Controls.Add(chkWithProfilesNotInStock);
            pnlPrincipal.Controls.Add(chkPreviewFile);
            pnlPrincipal.Controls.Add(tbBackupPath);
            pnlPrincipal.Controls.Add(labelX1);
            pnlPrincipal.Controls.Add(dtiDateInventory);
            pnlPrincipal.Controls.Add(lblStart);
            pnlPrincipal.Size = new System.Drawing.Size(491, 229);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top));
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // dtiDateInventory
            // 
            // 
            // 
            // 
            dtiDateInventory.BackgroundStyle.Class = "";
            dtiDateInventory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dtiDateInventory.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            dtiDateInventory.ButtonDropDown.Visible = true;
            dtiDateInventory.CustomFormat = "";
            dtiDateInventory.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            dtiDateInventory.IsPopupCalendarOpen = false;
            dtiDateInventory.Location = new System.Drawing.Point(134, 13);
            // 
            // 
            // 
            // 
            // 
            // 
            dtiDateInventory.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dtiDateInventory.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            dtiDateInventory.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            dtiDateInventory.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            dtiDateInventory.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dtiDateInventory.MonthCalendar.TodayButtonVisible = true;
            dtiDateInventory.Name = "dtiDateInventory";
            dtiDateInventory.Size = new System.Drawing.Size(194, 20);
            dtiDateInventory.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            dtiDateInventory.TabIndex = 14;
            dtiDateInventory.WatermarkEnabled = false;
            // 
            // lblStart
            // 
            lblStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblStart.Location = new System.Drawing.Point(12, 12);
            lblStart.Name = "lblStart";
            lblStart.Size = new System.Drawing.Size(116, 23);
            lblStart.TabIndex = 13;
            lblStart.Text = "Inventory date";
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(12, 49);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(116, 23);
            labelX1.TabIndex = 15;
            labelX1.Text = "Path";
            // 
            // tbBackupPath
            // 
            // 
            // 
            // 
            tbBackupPath.BackgroundStyle.Class = "TextBoxBorder";
            tbBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbBackupPath.ForeColor = System.Drawing.SystemColors.ControlText;
            tbBackupPath.Location = new System.Drawing.Point(134, 50);
            tbBackupPath.MandatoryField = false;
            tbBackupPath.Name = "tbBackupPath";
            tbBackupPath.RootFolder = System.Environment.SpecialFolder.Personal;
            tbBackupPath.ShowNewFolderButton = false;
            tbBackupPath.Size = new System.Drawing.Size(292, 20);
            tbBackupPath.TabIndex = 17;
            tbBackupPath.Text = "";
            tbBackupPath.ValidateOnValidPath = true;
            // 
            // chkPreviewFile
            // 
            // 
            // 
            // 
            chkPreviewFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkPreviewFile.Location = new System.Drawing.Point(12, 86);
            chkPreviewFile.Name = "chkPreviewFile";
            chkPreviewFile.Size = new System.Drawing.Size(162, 18);
            chkPreviewFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            chkPreviewFile.TabIndex = 18;
            chkPreviewFile.Text = "Preview file after export";
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = (System.Drawing.Icon)resources.GetObject("btnOk.Icon");
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = (System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            // 
            // chkWithProfilesNotInStock
            // 
            // 
            // 
            // 
            chkWithProfilesNotInStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkWithProfilesNotInStock.Location = new System.Drawing.Point(12, 122);
            chkWithProfilesNotInStock.Name = "chkWithProfilesNotInStock";
            chkWithProfilesNotInStock.Size = new System.Drawing.Size(221, 18);
            chkWithProfilesNotInStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            chkWithProfilesNotInStock.TabIndex = 19;
            chkWithProfilesNotInStock.Text = "Print profiles not in stock";
            // 
            // chkWithProductsNotInStock
            // 
            // 
            // 
            // 
            chkWithProductsNotInStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkWithProductsNotInStock.Location = new System.Drawing.Point(12, 158);
            chkWithProductsNotInStock.Name = "chkWithProductsNotInStock";
            chkWithProductsNotInStock.Size = new System.Drawing.Size(221, 18);
            chkWithProductsNotInStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            chkWithProductsNotInStock.TabIndex = 20;
            chkWithProductsNotInStock.Text = "Print products not in stock";
            // 
            // FormStockInventoryExport
            // 
            ClientSize = new System.Drawing.Size(491, 271);
            DoubleBuffered = true;
            Name = "FormStockInventoryExport";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Inventory export";
            Controls.SetChildIndex(stateBar, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dtiDateInventory).EndInit();
            ResumeLayout(false);
        }

        #endregion

        internal DevComponents.DotNetBar.LabelX labelX1;
        internal ValvoNia.UI.SpDateTimeInput dtiDateInventory;
        internal DevComponents.DotNetBar.LabelX lblStart;
        internal ElnoRa.PathTextBox tbBackupPath;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkPreviewFile;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkWithProfilesNotInStock;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkWithProductsNotInStock;
    }
}
