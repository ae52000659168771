using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using ElnoRa.Data.Alridex.Properties;
using System.Diagnostics;
using ElnoRa;

namespace ElnoRa.Data.Alridex.Welder
{
    public partial class WelderApprovalTestTypeEditor
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.dgvTestDet.DataGridViewClic -= new NormeLinGridViewClicEventHandler(dgvTestDet_DataGridViewClic);
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
            
        //Remarque : la procédure suivante est requise par le Concepteur Windows Forms
        //Il peut être modifié en utilisant le Concepteur Windows Forms.  
        //Ne le modifiez pas en utilisant l'éditeur de code.
        [DebuggerStepThrough()]private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvTestDet = new ElnoRa.SP_DataGridView();
            this.bsWelderApprovalTestDet = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTestDet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWelderApprovalTestDet)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvTestsControl
            // 
            this.dgvTestDet.AllowUserToAddRows = false;
            this.dgvTestDet.AllowUserToChangeEditGrid = false;
            this.dgvTestDet.AllowUserToDeleteRows = false;
            this.dgvTestDet.AllowUserToResizeColumns = true;
            this.dgvTestDet.AllowUserToResizeRows = false;
            this.dgvTestDet.AutoGenerateColumns = false;
            this.dgvTestDet.BackgroundColor = System.Drawing.Color.White;
            this.dgvTestDet.CanEditGrid = false;
            this.dgvTestDet.CanShowToolBar = false;
            this.dgvTestDet.ColumnHeaderVisible = true;
            this.dgvTestDet.DataMember = "";
            this.dgvTestDet.DataSource = this.bsWelderApprovalTestDet;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTestDet.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTestDet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTestDet.EditGrid = false;
            this.dgvTestDet.EnableButtonNewInBar = false;
            this.dgvTestDet.EnableButtonSupprInBar = false;
            this.dgvTestDet.EnableWaitAnim = false;
            this.dgvTestDet.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvTestDet.Location = new System.Drawing.Point(0, 0);
            this.dgvTestDet.MultiSelect = true;
            this.dgvTestDet.Name = "dgvTestsControl";
            this.dgvTestDet.RowHeadersVisible = true;
            this.dgvTestDet.SaveConfig = false;
            this.dgvTestDet.ShowColumnContextMenu = true;
            this.dgvTestDet.ShowToolBar = false;
            this.dgvTestDet.Size = new System.Drawing.Size(781, 460);
            this.dgvTestDet.SortString = null;
            this.dgvTestDet.SupportFiltering = false;
            this.dgvTestDet.TabIndex = 0;
            this.dgvTestDet.VirtualMode = false;
            // 
            // W_ApprovalTestTypeEditor
            // 
            this.Controls.Add(this.dgvTestDet);
            this.Name = "W_ApprovalTestTypeEditor";
            this.Size = new System.Drawing.Size(781, 460);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTestDet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWelderApprovalTestDet)).EndInit();
            this.ResumeLayout(false);

        }
        internal ElnoRa.SP_DataGridView dgvTestDet;
        internal System.Windows.Forms.BindingSource bsWelderApprovalTestDet;
    }
}
