/*
 * Builds a dialog with a label and one text box inside the inherited main panel; the text box is
 * two-way bound through a binding source to the ComNam property of an ImportOptions object.
 */
namespace Jalvavel.Interfaces.Lorralix.Import
{

    /// <summary>
    /// boite de dialogue permettant de saisir les options de l'import
    /// </summary>
    public class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }

        #region Code généré Windows Form

        private System.ComponentModel.IContainer components;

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

        /// <summary>
        /// The binding writes ComNam on each text change, and the source holds only the
        /// ImportOptions type until an instance is assigned as its data source.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.tbPrjName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.importOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.importOptionsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 50);
            // 
            // lblName
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(12, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(97, 23);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "016703";
            // 
            // tbPrjName
            // 
            this.tbPrjName.Border.Class = "TextBoxBorder";
            this.tbPrjName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPrjName.BackColor = System.Drawing.Color.White;
            this.tbPrjName.DisabledBackColor = System.Drawing.Color.White;
            this.tbPrjName.ForeColor = System.Drawing.Color.Black;
            this.tbPrjName.Location = new System.Drawing.Point(115, 12);
            this.tbPrjName.Name = "tbPrjName";
            this.tbPrjName.PreventEnterBeep = true;
            this.tbPrjName.Size = new System.Drawing.Size(232, 20);
            this.tbPrjName.TabIndex = 1;
            this.tbPrjName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importOptionsBindingSource, "ComNam", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            //
            // importOptionsBindingSource
            //
            this.importOptionsBindingSource.DataSource = typeof(ImportOptions);
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.tbPrjName);
            this.pnlPrincipal.Controls.Add(this.lblName);
            // 
            // pnlPrincipal.Style
            // 
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Size = new System.Drawing.Size(359, 50);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(359, 92);
            this.Name = "FormImportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.importOptionsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        internal DevComponents.DotNetBar.LabelX lblName;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbPrjName;
        internal System.Windows.Forms.BindingSource importOptionsBindingSource;
        #endregion

    }
}
