using ValvoNia.Base;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;

namespace ElnoRa.Data
{
    public partial class BizLenValueEditor
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX ButtonClear;
        private DevComponents.DotNetBar.ButtonX ButtonSelectAll;
        private DevComponents.DotNetBar.ButtonX ButtonDelete;
        private ElnoRa.TexteBoxMesure TexteBoxMesure;

        #region Methods

        /// <summary>
        /// Declare and Initialize our UserControl components.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BizLenValueEditor));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.ButtonClear = new DevComponents.DotNetBar.ButtonX();
            this.ButtonSelectAll = new DevComponents.DotNetBar.ButtonX();
            this.ButtonDelete = new DevComponents.DotNetBar.ButtonX();
            this.TexteBoxMesure = new ElnoRa.TexteBoxMesure();

            this.panelEx1.SuspendLayout();
            this.SuspendLayout();

            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;

            // 
            // buttonSelectAll
            // 
            this.ButtonSelectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonSelectAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.ButtonSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectAll.Image")));
            this.ButtonSelectAll.ImageFixedSize = new System.Drawing.Size(13, 13);
            this.ButtonSelectAll.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ButtonSelectAll.Location = new System.Drawing.Point(9, 27);
            this.ButtonSelectAll.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonSelectAll.Name = "buttonSelectAll";
            this.ButtonSelectAll.Size = new System.Drawing.Size(18, 18);
            this.ButtonSelectAll.TabIndex = 1;
            this.ButtonSelectAll.Tooltip = "Select all inputs";
            this.ButtonSelectAll.Click += new System.EventHandler(this.OnCheckAllButtonClick);

            // 
            // buttonUnselectAll
            // 
            this.ButtonClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonClear.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonUnselectAll.Image")));
            this.ButtonClear.ImageFixedSize = new System.Drawing.Size(13, 13);
            this.ButtonClear.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ButtonClear.Location = new System.Drawing.Point(9, 48);
            this.ButtonClear.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonClear.Name = "ButtonClear";
            this.ButtonClear.Size = new System.Drawing.Size(18, 18);
            this.ButtonClear.TabIndex = 2;
            this.ButtonClear.Tooltip = "Clear all inputs";
            this.ButtonClear.Click += new System.EventHandler(this.OnUncheckAllButtonClick);

            // 
            // buttonDelete
            // 
            this.ButtonDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.ButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("ButtonDelete.Image")));
            this.ButtonDelete.ImageFixedSize = new System.Drawing.Size(22, 22);
            this.ButtonDelete.Location = new System.Drawing.Point(33, 33);
            this.ButtonDelete.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(28, 28);
            this.ButtonDelete.TabIndex = 3;
            this.ButtonDelete.Tooltip = "Delete the current row";
            this.ButtonDelete.Click += new System.EventHandler(this.OnDeleteButtonClick);
            
            // 
            // TexteBoxMesure
            // 
            this.TexteBoxMesure.BackColor = System.Drawing.Color.Transparent;
            this.TexteBoxMesure.Location = new System.Drawing.Point(5, 5);
            this.TexteBoxMesure.Margin = new System.Windows.Forms.Padding(0);
            this.TexteBoxMesure.MaximumSize = new System.Drawing.Size(1000, 20);
            this.TexteBoxMesure.MinimumSize = new System.Drawing.Size(60, 20);
            this.TexteBoxMesure.Name = "TexteBoxMesure";
            this.TexteBoxMesure.Size = new System.Drawing.Size(60, 20);
            this.TexteBoxMesure.SP_Affichage_Unite = false;
            this.TexteBoxMesure.TabIndex = 0;
            this.TexteBoxMesure.TextBoxBackColor = System.Drawing.SystemColors.Window;
            
            // 
            // panelEx1.Controls
            //
            panelEx1.Controls.Add(ButtonClear);
            panelEx1.Controls.Add(ButtonSelectAll);
            panelEx1.Controls.Add(ButtonDelete);
            panelEx1.Controls.Add(TexteBoxMesure);
            panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelEx1.Location = new System.Drawing.Point(0, 0);
            panelEx1.Margin = new System.Windows.Forms.Padding(0);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new System.Drawing.Size(70, 70);

            // 
            // BizLenValueEditor
            // 
            this.Controls.Add(panelEx1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BizLenValueEditor";
            this.Size = new System.Drawing.Size(70, 70);

            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
