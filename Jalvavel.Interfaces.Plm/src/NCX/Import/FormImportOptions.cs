/*
 * Designer-built NCX import options dialog that adds one empty group panel, titled "Optitc",
 * inside the inherited main panel above the inherited state bar. InitializeComponent brackets its
 * changes with SuspendLayout/ResumeLayout and the state bar's BeginInit/EndInit, so layout runs
 * once after every property is set. Dispose releases the designer components before the base form.
 */
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Plm.NCX.Import
{
    public class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.GroupPanel pnlOptict;

        #region Constructeur
        public FormImportOptions()
        {
            InitializeComponent();
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Libère les ressources utilisées par le contrôle
        /// </summary>
        /// <param name="disposing">True pour libérer les ressources hébergées et non hébergées ; sinon, False</param>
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
        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlOptict = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 357);
            this.stateBar.Size = new System.Drawing.Size(665, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlOptict);
            this.pnlPrincipal.Size = new System.Drawing.Size(665, 357);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // pnlOptict
            // 
            this.pnlOptict.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlOptict.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOptict.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlOptict.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptict.Location = new System.Drawing.Point(12, 12);
            this.pnlOptict.Name = "pnlOptict";
            this.pnlOptict.Size = new System.Drawing.Size(283, 161);
            // 
            // 
            // 
            this.pnlOptict.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlOptict.Style.BackColorGradientAngle = 90;
            this.pnlOptict.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptict.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlOptict.Style.BorderBottomWidth = 1;
            this.pnlOptict.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptict.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlOptict.Style.BorderLeftWidth = 1;
            this.pnlOptict.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlOptict.Style.BorderRightWidth = 1;
            this.pnlOptict.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlOptict.Style.BorderTopWidth = 1;
            this.pnlOptict.Style.CornerDiameter = 4;
            this.pnlOptict.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlOptict.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlOptict.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptict.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlOptict.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlOptict.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlOptict.TabIndex = 0;
            this.pnlOptict.Text = "Optitc";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(665, 399);
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
