/*
 * Sets up a history form built on FormHisto: the constructor builds the layout, setting the title,
 * size and child order of the inherited panel and state bar, and Dispose releases the component
 * container before the base cleanup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using NormeLin;
using DevComponents.DotNetBar;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Analysis.Employee {
    /// <summary>
    /// The form showing the history of the employee activity feedbacks
    /// </summary>
    public class FormEmployeeActivityHisto: FormHisto
    {
        private IContainer components;

        /// <summary>
        /// Crée une nouvelle instance de FormEmployeeActivityHisto
        /// </summary>
        public FormEmployeeActivityHisto() {
            this.InitializeComponent();

        }

        protected override void Dispose(Boolean disposing) {
            if (disposing) {
                if (!(this.components == null)) {
                    this.components.Dispose();
                }
            }

            // Runs whether or not disposing is true, so the base form's cleanup always happens.
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            this.DoubleBuffered = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Historique des feedbacks des employés";
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FormEmployeeActivityHisto));
            this.ClientSize = new System.Drawing.Size(697, 278);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Name = "FormEmployeeActivityHisto";
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
