/*
 * Builds a fixed-size, centred picker: a checkbox list view fills the form above a bottom status
 * bar holding OK and Cancel. The list and buttons are internal, so FormSelectReservManager adds
 * rows, wires the clicks and reads the ticks.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar;
using Jalvavel.Forms;
using ZalneBex;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// Dialog listing project names with checkboxes; the manager fills the list and reads back the
    /// ticked names. The close button is disabled, so the bar's buttons set the result.
    /// </summary>
    public class FormSelectReserv : FormBase
    {

        public FormSelectReserv()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// bar1 is added to Controls after the list, so it docks to the bottom first and the
        /// fill-docked list takes the remaining 322 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectReserv));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.splProject = new ElnoRa.SpListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splProject.WorkingArea)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.bar1.Location = new System.Drawing.Point(0, 322);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(408, 42);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 9;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "ตกลง";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "ยกเลิก";
            // 
            // splProject
            // 
            this.splProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splProject.EnableMessageOverlay = false;
            this.splProject.EnableWaitAnim = false;
            this.splProject.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.splProject.ListView.CheckBoxes = true;
            this.splProject.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.splProject.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splProject.ListView.EnableMessageOverlay = false;
            this.splProject.ListView.EnableWaitAnim = false;
            this.splProject.ListView.Location = new System.Drawing.Point(0, 1);
            this.splProject.ListView.MessageOverlay = "";
            this.splProject.ListView.Name = "lvwProcess";
            this.splProject.ListView.Size = new System.Drawing.Size(406, 294);
            this.splProject.ListView.TabIndex = 1;
            this.splProject.ListView.UseCompatibleStateImageBehavior = false;
            this.splProject.ListView.View = System.Windows.Forms.View.Details;
            this.splProject.Location = new System.Drawing.Point(0, 0);
            this.splProject.MessageOverlay = "";
            this.splProject.Name = "splProject";
            this.splProject.ShowUpdateButton = false;
            this.splProject.Size = new System.Drawing.Size(408, 322);
            this.splProject.TabIndex = 10;
            // 
            // splProject.WorkingArea
            // 
            this.splProject.WorkingArea.AntiAlias = true;
            this.splProject.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.splProject.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.splProject.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.splProject.WorkingArea.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.splProject.WorkingArea.IsMaximized = false;
            this.splProject.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.splProject.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.splProject.WorkingArea.Name = "splProject_WorkingArea";
            this.splProject.WorkingArea.RoundCorners = false;
            this.splProject.WorkingArea.Size = new System.Drawing.Size(406, 25);
            this.splProject.WorkingArea.Stretch = true;
            this.splProject.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.splProject.WorkingArea.TabIndex = 0;
            this.splProject.WorkingArea.TabStop = false;
            this.splProject.WorkingArea.Text = "splProject_WorkingArea";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "โครงการ";
            this.columnHeader1.Width = 400;
            // 
            // FormSelectReserv
            // 
            this.ButtonCloseEnabled = false;
            this.ClientSize = new System.Drawing.Size(408, 364);
            this.Controls.Add(this.splProject);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.Name = "FormSelectReserv";
            this.Sizable = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "เลือกโครงการ";
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splProject.WorkingArea)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar1;
        /// <summary>
        /// Internal so the manager can attach its click handlers.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        /// <summary>
        /// Internal so the manager can add items and read their checked state.
        /// </summary>
        internal ElnoRa.SpListView splProject;
        private System.Windows.Forms.ColumnHeader columnHeader1;
    }
}
