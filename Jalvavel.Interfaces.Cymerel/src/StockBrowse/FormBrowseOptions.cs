/*
 * Designer-built options dialog extending FormBaseExportOptions: a label, a path text box and a
 * "..." button sit in the inherited main panel, and the text box's Text is bound to FilePath
 * through a binding source typed to StockBrowseImportOptions, which FormBrowseOptionsManager
 * points at a real options object.
 */
#region Imports

#endregion

namespace Jalvavel.Interfaces.Cymerel.StockBrowse
{
    public class FormBrowseOptions : Forms.Data.Link.FormBaseExportOptions
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonX btnSelPath;
        internal DevComponents.DotNetBar.LabelX lblPath;
        internal ValvoNia.UI.SpTextBox tbPath;
        internal System.Windows.Forms.BindingSource stockBrowseImportOptionsBindingSource;

        public FormBrowseOptions()
        {

            //Cet appel est requis par le concepteur.
            InitializeComponent();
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



        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSelPath = new DevComponents.DotNetBar.ButtonX();
            this.lblPath = new DevComponents.DotNetBar.LabelX();
            this.tbPath = new ValvoNia.UI.SpTextBox();
            this.stockBrowseImportOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stockBrowseImportOptionsBindingSource)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 39);
            this.stateBar.Size = new System.Drawing.Size(445, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tbPath);
            this.pnlPrincipal.Controls.Add(this.btnSelPath);
            this.pnlPrincipal.Controls.Add(this.lblPath);
            this.pnlPrincipal.Size = new System.Drawing.Size(445, 39);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnSelPath
            // 
            this.btnSelPath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSelPath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSelPath.Location = new System.Drawing.Point(416, 12);
            this.btnSelPath.Name = "btnSelPath";
            this.btnSelPath.Size = new System.Drawing.Size(26, 20);
            this.btnSelPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnSelPath.TabIndex = 13;
            this.btnSelPath.Text = "...";
            // 
            // lblPath
            // 
            this.lblPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPath.Location = new System.Drawing.Point(8, 9);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(75, 23);
            this.lblPath.TabIndex = 11;
            this.lblPath.Text = "Destinataire :";
            // 
            // tbPath
            // 
            this.tbPath.Border.Class = "TextBoxBorder";
            this.tbPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.stockBrowseImportOptionsBindingSource, "FilePath", true));
            this.tbPath.DisabledBackColor = System.Drawing.Color.White;
            this.tbPath.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPath.FocusHighlightEnabled = true;
            this.tbPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPath.Location = new System.Drawing.Point(118, 12);
            this.tbPath.Name = "tbPath";
            this.tbPath.PreventEnterBeep = true;
            this.tbPath.Size = new System.Drawing.Size(292, 20);
            this.tbPath.TabIndex = 12;
            // 
            // stockBrowseImportOptionsBindingSource
            // 
            this.stockBrowseImportOptionsBindingSource.DataSource = typeof(StockBrowseImportOptions);
            // 
            // FormBrowseOptions
            // 
            this.ClientSize = new System.Drawing.Size(445, 81);
            this.Name = "FormBrowseOptionsManager";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stockBrowseImportOptionsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
