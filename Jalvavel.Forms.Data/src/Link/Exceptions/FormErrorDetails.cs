/*
 * Builds a centered error window with no minimize or maximize box: InitializeComponent creates the
 * grid, the bar and both buttons, and Dispose releases the components container before the base
 * form cleans up.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data.Link.Exceptions
{
    /// <summary>
    /// Dialog that lists import errors in a read-only grid, with Copy and Close buttons in the
    /// bottom bar.
    /// </summary>
    public class FormErrorDetails : ValvoNia.UI.SpOffice2007Form
    {
        #region Variables et composants

        /// <summary>
        /// Created in InitializeComponent and released in Dispose; none of the controls here are
        /// added to it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Added to Controls before barButton, so the bar docks to the bottom first and the grid
        /// fills the remaining 848 by 323 area.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvDetails;
        internal DevComponents.DotNetBar.Bar barButton;
        /// <summary>
        /// Both buttons are aligned Far, so they sit at the right end of the bar, with Copy before
        /// Close in AddRange order.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnClose;
        internal DevComponents.DotNetBar.ButtonItem btnCopy;

        #endregion

        #region Constructeurs et destructeurs

        /// <summary>
        /// The grid is set up with AutoGenerateColumns false, so columns must be added explicitly
        /// before rows are bound, or nothing is shown.
        /// </summary>
        public FormErrorDetails()
        {
            // The grid and the buttons stay null until this runs, so no member may touch them
            // earlier.
            InitializeComponent();
        }

        /// <summary>
        /// Libérer les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class still
            // runs in both cases.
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

        #region Méthodes

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormErrorDetails));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDetails = new ElnoRa.SP_DataGridView();
            this.barButton = new DevComponents.DotNetBar.Bar();
            this.btnCopy = new DevComponents.DotNetBar.ButtonItem();
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDetails
            // 
            this.dgvDetails.AllowExpandButtons = false;
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToChangeEditGrid = true;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.AllowUserToResizeColumns = true;
            this.dgvDetails.AllowUserToResizeRows = false;
            this.dgvDetails.AutoGenerateColumns = false;
            this.dgvDetails.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetails.CanEditGrid = false;
            this.dgvDetails.CanShowToolBar = false;
            this.dgvDetails.ColumnHeaderVisible = true;
            this.dgvDetails.DataMember = "";
            this.dgvDetails.DataSource = null;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetails.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetails.EditGrid = false;
            this.dgvDetails.EnableButtonNewInBar = true;
            this.dgvDetails.EnableButtonSupprInBar = true;
            this.dgvDetails.EnableWaitAnim = false;
            this.dgvDetails.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvDetails.Location = new System.Drawing.Point(0, 0);
            this.dgvDetails.Margin = new System.Windows.Forms.Padding(4);
            this.dgvDetails.MultiSelect = true;
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.RowHeadersVisible = true;
            this.dgvDetails.SaveConfig = false;
            this.dgvDetails.ShowColumnContextMenu = true;
            this.dgvDetails.ShowToolBar = false;
            this.dgvDetails.Size = new System.Drawing.Size(848, 323);
            this.dgvDetails.SortString = null;
            this.dgvDetails.SupportFiltering = false;
            this.dgvDetails.TabIndex = 7;
            this.dgvDetails.VirtualMode = false;
            // 
            // barButton
            // 
            this.barButton.AntiAlias = true;
            this.barButton.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.barButton.IsMaximized = false;
            this.barButton.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCopy,
            this.btnClose});
            this.barButton.ItemSpacing = 10;
            this.barButton.Location = new System.Drawing.Point(0, 323);
            this.barButton.LockedHorizontal = true;
            this.barButton.LockedVertical = true;
            this.barButton.Movable = false;
            this.barButton.Name = "barButton";
            this.barButton.SelectedDockTab = -1;
            this.barButton.Size = new System.Drawing.Size(848, 42);
            this.barButton.Stretch = true;
            this.barButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barButton.TabIndex = 8;
            this.barButton.TabStop = false;
            this.barButton.Text = "bar1";
            // 
            // btnCopy
            // 
            this.btnCopy.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCopy.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCopy.Icon")));
            this.btnCopy.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Text = "Copier";
            // 
            // btnClose
            // 
            this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Fermer";
            // 
            // Form_ErrorDetails
            // 
            this.DoubleBuffered = true;
            ((ContainerControl) this).AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(848, 365);
            this.Controls.Add(this.dgvDetails);
            this.Controls.Add(this.barButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ErrorDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Errors";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
