/*
 * Dialog that shows erection mark computation options: the options control fills the main panel,
 * and Ok and Cancel buttons sit in the state bar. The fields are internal so the manager class can
 * load the options into the control and hook the button and key handlers, which set the dialog
 * result.
 */
using DevComponents.DotNetBar;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;

namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction
{
    public class FormErectionMarksOptions : FormBaseDialog
    {
        #region Fields

        /// <summary>
        /// Owns the binding source, so disposing it in Dispose also releases that source.
        /// </summary>
        private IContainer components = null;
        internal ErectionMarksOptionsControl erectionMarksOptionsControl;
        internal ButtonItem btnCancel;
        internal ButtonItem btnOk;
        internal BindingSource bsErectionMarksOptions;

        #endregion

        #region Constructeur

        public FormErectionMarksOptions()
        {
            // Creates every control, so it must run before the manager reaches the internal
            // fields.
            InitializeComponent();
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Libération des ressources système utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Designer

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormErectionMarksOptions));
            this.bsErectionMarksOptions = new System.Windows.Forms.BindingSource(this.components);
            this.erectionMarksOptionsControl = new ErectionMarksOptionsControl();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsErectionMarksOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Size = new System.Drawing.Size(419, 42);
            this.stateBar.Location = new System.Drawing.Point(0, 244);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.erectionMarksOptionsControl);
            this.pnlPrincipal.Size = new System.Drawing.Size(419, 244);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsErectionMarksOptions
            // 
            this.bsErectionMarksOptions.DataSource = typeof(ErectionMarksComputationOptions);
            // 
            // erectionMarksOptionsControl
            // 
            this.erectionMarksOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.erectionMarksOptionsControl.ErectionMarksOptionsBindable = resources.GetString("erectionMarksOptionsControl.ErectionMarksOptionsBindable");
            this.erectionMarksOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.erectionMarksOptionsControl.Name = "erectionMarksOptionsControl";
            this.erectionMarksOptionsControl.Size = new System.Drawing.Size(419, 244);
            this.erectionMarksOptionsControl.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // FormErectionMarksOptions
            // 
            this.ClientSize = new System.Drawing.Size(419, 286);
            this.DoubleBuffered = true;
            this.HelpId = 245;
            this.Name = "FormErectionMarksOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calcul des marques de montage";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsErectionMarksOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
