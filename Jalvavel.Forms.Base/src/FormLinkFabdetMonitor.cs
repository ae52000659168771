/*
 * A dialog that shows a read-only, filterable grid filled through a binding source typed to
 * LinkFabdetMonitor_Table, with an OK button at the far end of the state bar. The grid has
 * AutoGenerateColumns off, so it shows only columns added by code once the form is built.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValvoNia.Base;
using Jalvavel.Forms.Data;
using ElnoRa;

namespace Jalvavel.Forms.Base
{
	/// <summary>
	/// Affiche le monitoring d'un lien de fabrication
	/// </summary>
	public class FormLinkFabdetMonitor : FormBaseDialog
	{
        public FormLinkFabdetMonitor()
        {
            // The designer code never sets Text, so the translated title set next is the only one
            // the form gets.
            InitializeComponent();
			// Traduit le titre du Formulaire
			Text = Traduction.TradWord("Monitoring du lien de fabrication");
        }


        /// <summary>
		/// Composant requis pour le Concepteur Windows Form
		/// </summary>
		private IContainer components;

		internal SP_DataGridView dgvLinkFabdetMonitor;
		internal DevComponents.DotNetBar.ButtonItem btnOk;
		/// <summary>
		/// It starts out typed to the table class only, so the grid has a schema but no rows until
		/// a real table is assigned.
		/// </summary>
		internal System.Windows.Forms.BindingSource bsLinkfabdetMonitor;


		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The container is created in InitializeComponent, so it is null only if construction
			// failed before that point.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLinkFabdetMonitor));
            this.dgvLinkFabdetMonitor = new ElnoRa.SP_DataGridView();
            this.bsLinkfabdetMonitor = new System.Windows.Forms.BindingSource(this.components);
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLinkFabdetMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsLinkfabdetMonitor)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk});
            this.stateBar.Location = new System.Drawing.Point(0, 589);
            this.stateBar.Size = new System.Drawing.Size(1105, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvLinkFabdetMonitor);
            this.pnlPrincipal.Size = new System.Drawing.Size(1105, 589);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // dgvLinkFabdetMonitor
            // 
            this.dgvLinkFabdetMonitor.AllowExpandButtons = false;
            this.dgvLinkFabdetMonitor.AllowUserToAddRows = false;
            this.dgvLinkFabdetMonitor.AllowUserToChangeEditGrid = false;
            this.dgvLinkFabdetMonitor.AllowUserToDeleteRows = false;
            this.dgvLinkFabdetMonitor.AllowUserToResizeColumns = false;
            this.dgvLinkFabdetMonitor.AllowUserToResizeRows = false;
            this.dgvLinkFabdetMonitor.AutoGenerateColumns = false;
            this.dgvLinkFabdetMonitor.BackgroundColor = System.Drawing.Color.White;
            this.dgvLinkFabdetMonitor.CanEditGrid = false;
            this.dgvLinkFabdetMonitor.CanShowToolBar = true;
            this.dgvLinkFabdetMonitor.ColumnHeaderVisible = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLinkFabdetMonitor.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLinkFabdetMonitor.DataMember = "";
            this.dgvLinkFabdetMonitor.DataSource = this.bsLinkfabdetMonitor;
            this.dgvLinkFabdetMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLinkFabdetMonitor.EditGrid = false;
            this.dgvLinkFabdetMonitor.EnableButtonNewInBar = false;
            this.dgvLinkFabdetMonitor.EnableButtonSupprInBar = false;
            this.dgvLinkFabdetMonitor.EnableWaitAnim = false;
            this.dgvLinkFabdetMonitor.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvLinkFabdetMonitor.Location = new System.Drawing.Point(0, 0);
            this.dgvLinkFabdetMonitor.Margin = new System.Windows.Forms.Padding(4);
            this.dgvLinkFabdetMonitor.MultiSelect = true;
            this.dgvLinkFabdetMonitor.Name = "dgvLinkFabdetMonitor";
            this.dgvLinkFabdetMonitor.RowHeadersVisible = true;
            this.dgvLinkFabdetMonitor.SaveConfig = false;
            this.dgvLinkFabdetMonitor.ShowColumnContextMenu = true;
            this.dgvLinkFabdetMonitor.ShowToolBar = true;
            this.dgvLinkFabdetMonitor.Size = new System.Drawing.Size(1105, 589);
            this.dgvLinkFabdetMonitor.SortString = null;
            this.dgvLinkFabdetMonitor.SupportFiltering = true;
            this.dgvLinkFabdetMonitor.TabIndex = 4;
            this.dgvLinkFabdetMonitor.VirtualMode = false;
            // 
            // bsLinkfabdetMonitor
            // 
            this.bsLinkfabdetMonitor.DataSource = typeof(NormeLin.Base.Feedback.LinkFabdetMonitor.LinkFabdetMonitor_Table);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "btnOk";
            // 
            // FormLinkFabdetMonitor
            // 
            this.ClientSize = new System.Drawing.Size(1105, 631);
            this.DoubleBuffered = true;
            this.Name = "FormLinkFabdetMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLinkFabdetMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsLinkfabdetMonitor)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
