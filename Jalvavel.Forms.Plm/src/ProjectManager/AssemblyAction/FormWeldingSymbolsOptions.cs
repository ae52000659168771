/*
 * Builds a dialog that places OK and Cancel buttons in the inherited stateBar and docks a
 * weld-symbol option control over the inherited pnlPrincipal. Its three binding sources get only a
 * type as DataSource, so they describe the options and the two choice lists without holding data.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction
{
    /// <summary>
    /// Dialog shell hosting a WeldSymbolOptionControl. Its binding sources are typed to the options
    /// and to the representation-mode and precision-level lists.
    /// </summary>
    public class FormWeldingSymbolsOptions : FormBaseDialog
    {
        private IContainer components = null;

        public FormWeldingSymbolsOptions()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposing the container also disposes the three binding sources created with it.
        /// </summary>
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
        /// The 371-pixel panel above the 42-pixel bar fills the 413-pixel client height; the
        /// control starts with no bound options.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormWeldingSymbolsOptions));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.bsWeldingOptions = new global::System.Windows.Forms.BindingSource(this.components);
            this.bsWeldingSymbolRepresentationMode = new global::System.Windows.Forms.BindingSource(this.components);
            this.bsWeldingSymbolPrecisionLevel = new global::System.Windows.Forms.BindingSource(this.components);
            this.weldSymbolOptionControl1 = new WeldSymbolOptionControl();
            ((global::System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolPrecisionLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolRepresentationMode)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "{CGlobal.ValidEd}";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "{CGlobal.Cancel}";
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(
new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 371);
            this.stateBar.Size = new System.Drawing.Size(487, 42);
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(this.weldSymbolOptionControl1);
            pnlPrincipal.Size = new System.Drawing.Size(487, 371);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            pnlPrincipal.TabIndex = 0;
            // 
            // bsWeldingOptions
            // 
            this.bsWeldingOptions.DataSource = typeof(Jalvavel.Processes.Plm.AssemblyAction.Actions.WeldingSymbolComputationOptions);
            // 
            // bsWeldingSymbolRepresentationMode
            // 
            this.bsWeldingSymbolRepresentationMode.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.WeldingSymbolRepresentationModeOptionCollection);
            // 
            // bsWeldingSymbolPrecisionLevel
            // 
            this.bsWeldingSymbolPrecisionLevel.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.WeldingSymbolPrecisionLevelOptionCollection);
            // 
            // weldSymbolOptionControl1
            // 
            this.weldSymbolOptionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weldSymbolOptionControl1.Location = new System.Drawing.Point(0, 0);
            this.weldSymbolOptionControl1.Name = "weldSymbolOptionControl1";
            this.weldSymbolOptionControl1.Size = new System.Drawing.Size(487, 371);
            this.weldSymbolOptionControl1.TabIndex = 0;
            this.weldSymbolOptionControl1.WeldingSymbolOptionsBindable = null;
            //
            // FormWeldingSymbolsOptions
            //
            this.ClientSize = new System.Drawing.Size(487, 413);
            this.DoubleBuffered = true;
            base.HelpId = 206;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("user.ico")));
            this.Name = "FormWeldingSymbolsOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "{PlmMainFrm.SelQ.WeldingOptions}";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolPrecisionLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWeldingSymbolRepresentationMode)).EndInit();
            this.ResumeLayout(false);

        }

        internal WeldSymbolOptionControl weldSymbolOptionControl1;

        internal DevComponents.DotNetBar.ButtonItem btnOk;

        internal ButtonItem btnCancel;

        internal System.Windows.Forms.BindingSource bsWeldingOptions;

        internal System.Windows.Forms.BindingSource bsWeldingSymbolRepresentationMode;

        internal System.Windows.Forms.BindingSource bsWeldingSymbolPrecisionLevel;
    }
}
