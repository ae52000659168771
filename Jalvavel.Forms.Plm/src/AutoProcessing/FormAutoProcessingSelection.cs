/*
 * Dialog view for picking a part-process configuration: a search box over the "partProcesses"
 * table, a label, and OK and Cancel buttons in the state bar. The search box's key is bound to the
 * prtpro_cpy_id field of a PartProcesses_Row binding source. Its controls are internal fields, so
 * handlers can be attached from outside the class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin.Plm.PartProcesses;
using Jalvavel.Forms;
using Jalvavel.Processes.Plm.AutoProcessing;

namespace Jalvavel.Forms.Plm.AutoProcessing
{
    public class FormAutoProcessingSelection : FormBaseDialog
    {
        public FormAutoProcessingSelection()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Liste des contrôles.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The components container is released only when disposing is true, meaning an explicit
        /// Dispose call and not finalization.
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoProcessingSelection));
            dbstbConfiguration = new ElnoRa.Data.DBSearchTextBox();
            bsPartProcesses = new System.Windows.Forms.BindingSource(this.components);
            labelX1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsPartProcesses).BeginInit();
            btnOk = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            errorProviderForm = new ElnoRa.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOk, btnCancel });
            stateBar.Location = new System.Drawing.Point(0, 66);
            stateBar.SaveLayoutChanges = false;
            stateBar.Size = new System.Drawing.Size(432, 42);
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(labelX1);
            pnlPrincipal.Controls.Add(dbstbConfiguration);
            pnlPrincipal.Size = new System.Drawing.Size(432, 66);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // dbstbConfiguration
            // 
            dbstbConfiguration.AffichageIcone = true;
            dbstbConfiguration.AllowDBNull = true;
            dbstbConfiguration.AllowManualBackColor = false;
            dbstbConfiguration.AutoCreation = false;
            dbstbConfiguration.bConfirmeCreation = true;
            dbstbConfiguration.Champ = "";
            dbstbConfiguration.ChampCle = "prtpro_cpy_id";
            dbstbConfiguration.ChampDefaultSort = null;
            dbstbConfiguration.DataBindings.Add(new System.Windows.Forms.Binding("ValeurCleInt", bsPartProcesses, "prtpro_cpy_id", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            dbstbConfiguration.ForbiddenChar = null;
            dbstbConfiguration.GetValRequete = false;
            dbstbConfiguration.HasEmptyRow = false;
            dbstbConfiguration.Location = new System.Drawing.Point(166, 24);
            dbstbConfiguration.Margin = new System.Windows.Forms.Padding(0);
            dbstbConfiguration.MaxLength = 15;
            dbstbConfiguration.MandatoryField = false;
            dbstbConfiguration.ModeRequete = true;
            dbstbConfiguration.Name = "dbstbConfiguration";
            dbstbConfiguration.ReadOnly = false;
            dbstbConfiguration.Requete = null;
            dbstbConfiguration.SelectionLength = 0;
            dbstbConfiguration.SelectionStart = 0;
            dbstbConfiguration.SelectProfileAuto = false;
            dbstbConfiguration.Size = new System.Drawing.Size(238, 20);
            dbstbConfiguration.TabIndex = 0;
            dbstbConfiguration.Table = "partProcesses";
            dbstbConfiguration.Titre = "_Configuration";
            // 
            // bsPartProcesses
            // 
            bsPartProcesses.DataSource = typeof(PartProcesses_Row);
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(20, 24);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(133, 20);
            labelX1.TabIndex = 1;
            labelX1.Text = "_Configuration";
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Text = "_Ok";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "_Cancel";
            // 
            // errorProviderForm
            // 
            errorProviderForm.ContainerControl = this;
            // 
            // FormAutoProcessingSelection
            // 
            this.ClientSize = new System.Drawing.Size(432, 108);
            this.DoubleBuffered = true;
            this.Name = "FormAutoProcessingSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "_Configuration";
            ((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
            this.Controls.SetChildIndex(stateBar, 0);
            this.Controls.SetChildIndex(pnlPrincipal, 0);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bsPartProcesses).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
            this.ResumeLayout(false);

        }
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal System.Windows.Forms.BindingSource bsPartProcesses;
        /// <summary>
        /// The binding updates on each property change, so the key typed or picked is written back
        /// to bsPartProcesses immediately, not only when focus leaves the box.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbConfiguration;
        protected internal ElnoRa.ErrorProvider errorProviderForm;

        internal DevComponents.DotNetBar.ButtonItem btnOk;

        private DevComponents.DotNetBar.LabelX labelX1;
    }
}
