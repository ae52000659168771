/*
 * Options dialog for the slip export, with one required search box over ReportCRDoc, labelled
 * Modèle, where the user picks the template stored in ExportOptions.ReportId. Its binding source
 * is typed by ExportOptions here and receives the live instance from FormExportOptionsManager.
 */
using ElnoRa.Data;
using Jalvavel.Forms.Data.Link;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Minonix.ExportCarriage
{
    public class FormExportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.BindingSource bsOptions;
        private ElnoRa.Data.DBSearchTextBox dbSearchReport;
        private DevComponents.DotNetBar.LabelX labelX1;

        public FormExportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picker binds its key (ValeurCleInt) to ReportId through bsOptions, so a chosen template is written to
        /// the options when the binding pushes its value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.dbSearchReport = new ElnoRa.Data.DBSearchTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();

            // 
            // dbSearchReport
            // 
            this.dbSearchReport.Champ = "CdeNo";
            this.dbSearchReport.ChampCle = "CpyId";
            this.dbSearchReport.ChampDefaultSort = null;
            this.dbSearchReport.AllowManualBackColor = false;
            this.dbSearchReport.AutoCreation = false;
            this.dbSearchReport.bConfirmeCreation = true;
            this.dbSearchReport.AffichageIcone = true;
            this.dbSearchReport.AllowDBNull = true;
            this.dbSearchReport.DataBindings.Add(new System.Windows.Forms.Binding("ValeurCleInt", this.bsOptions, "ReportId", true));
            this.dbSearchReport.ForbiddenChar = null;
            this.dbSearchReport.GetValRequete = false;
            this.dbSearchReport.HasEmptyRow = false;
            this.dbSearchReport.Location = new System.Drawing.Point(147, 40);
            this.dbSearchReport.Margin = new System.Windows.Forms.Padding(0);
            this.dbSearchReport.MandatoryField = true;
            this.dbSearchReport.MaxLength = 32767;
            this.dbSearchReport.ModeRequete = false;
            this.dbSearchReport.Name = "dbSearchReport";
            this.dbSearchReport.ReadOnly = false;
            this.dbSearchReport.Requete = null;
            this.dbSearchReport.SelectionLength = 0;
            this.dbSearchReport.SelectionStart = 0;
            this.dbSearchReport.SelectProfileAuto = false;
            this.dbSearchReport.Size = new System.Drawing.Size(249, 27);
            this.dbSearchReport.TabIndex = 5;
            this.dbSearchReport.Table = "ReportCRDoc";
            this.dbSearchReport.Titre = null;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(13, 43);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 6;
            this.labelX1.Text = "Modèle";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ExportOptions);
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(563, 293);
            this.Name = "FormExportOptions";
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.dbSearchReport);
            this.pnlPrincipal.Size = new System.Drawing.Size(563, 251);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top))));
            this.stateBar.Location = new System.Drawing.Point(0, 251);
            this.stateBar.Size = new System.Drawing.Size(563, 42);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.stateBar, 0);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)bsOptions).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
