/*
 * Shows and edits, for one company at a time, a grid of plate scrap rows with volume, Tenure Y6
 * and Calage values. The form lays out the grid, its BindingSource, a context menu bar and the
 * company key picker. FormPlateScrapManager adds the measure columns and required fields and owns
 * the lock. On open it sets the lock key from the chosen company, then loads that company's table
 * through PlateScrap_Factory, binds it and sets the grid's add, delete and edit rights. Save
 * leaves edit mode, and Cancel redraws the grid from the bound table.
 */
namespace Jalvavel.Forms.Base
{
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin.Base;
    using NormeLin.Base.Lock;
    using NormeLin.Base.PlateScrap;
    using Jalvavel.Forms.Data;
    using System;
    using System.Windows.Forms;

    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormPlateScrap : FormStandard
    {
        /// <summary>
        /// Holds components created with it, such as bsPlateScrapTable, so that Dispose can release
        /// them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These fields are internal so that the manager in this assembly can reach the grid, the
        /// menu and the binding source directly.
        /// </summary>
        internal SP_DataGridView dgvPlateScrap;
        internal DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        internal DevComponents.DotNetBar.ButtonItem Context1;
        internal BindingSource bsPlateScrapTable;

        [System.Diagnostics.DebuggerNonUserCode]
        public FormPlateScrap()
        {
            this.InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose call, not on the finalizer
            // path.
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
        /// Inherited panels and key controls are set up between the BeginInit/SuspendLayout calls
        /// and their matching EndInit/ResumeLayout calls.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlateScrap));
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.Context1 = new DevComponents.DotNetBar.ButtonItem();
            this.dgvPlateScrap = new SP_DataGridView();
            this.bsPlateScrapTable = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlateScrap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlateScrapTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(881, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvPlateScrap);
            this.pnlPrincipal.Controls.Add(this.contextMenuBar1);
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 404);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.contextMenuBar1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.Context1});
            this.contextMenuBar1.Location = new System.Drawing.Point(303, 146);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(274, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabIndex = 2;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar1";
            // 
            // Context1
            // 
            this.Context1.AutoExpandOnClick = true;
            this.Context1.Name = "Context1";
            // 
            // dgvPlateScrap
            // 
            this.dgvPlateScrap.AllowUserToAddRows = true;
            this.dgvPlateScrap.AllowUserToChangeEditGrid = true;
            this.dgvPlateScrap.AllowUserToDeleteRows = true;
            this.dgvPlateScrap.AllowUserToResizeColumns = true;
            this.dgvPlateScrap.AllowUserToResizeRows = true;
            this.dgvPlateScrap.AutoGenerateColumns = false;
            this.dgvPlateScrap.BackgroundColor = System.Drawing.Color.White;
            this.dgvPlateScrap.CanEditGrid = true;
            this.dgvPlateScrap.CanShowToolBar = true;
            this.dgvPlateScrap.ColumnHeaderVisible = true;
            this.dgvPlateScrap.DataMember = "";
            this.dgvPlateScrap.DataSource = this.bsPlateScrapTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPlateScrap.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPlateScrap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPlateScrap.EditGrid = false;
            this.dgvPlateScrap.EnableButtonNewInBar = true;
            this.dgvPlateScrap.EnableButtonSupprInBar = true;
            this.dgvPlateScrap.EnableWaitAnim = false;
            this.dgvPlateScrap.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvPlateScrap.Location = new System.Drawing.Point(0, 0);
            this.dgvPlateScrap.MultiSelect = true;
            this.dgvPlateScrap.Name = "dgvPlateScrap";
            this.dgvPlateScrap.RowHeadersVisible = true;
            this.dgvPlateScrap.SaveConfig = true;
            this.dgvPlateScrap.ShowColumnContextMenu = true;
            this.dgvPlateScrap.ShowToolBar = true;
            this.dgvPlateScrap.Size = new System.Drawing.Size(881, 317);
            this.dgvPlateScrap.SortString = null;
            this.dgvPlateScrap.SupportFiltering = false;
            this.dgvPlateScrap.TabIndex = 1;
            this.dgvPlateScrap.VirtualMode = false;
            this.bsPlateScrapTable.AllowNew = true;
            this.bsPlateScrapTable.DataSource = typeof(NormeLin.Base.PlateScrap.PlateScrap_Table);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Nom société";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "Name";
            this.ecCle0.ChampCle = "Cpy_Id";
            this.ecCle0.Table = "Company";
            this.ecCle0.Titre = "Nom société";
            // 
            // FormPlateScrap
            // 
            this.ActiveKey2 = false;
            this.HelpId = 184;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Nom société";
            this.Name = "FormPlateScrap";
            this.Titre = "Suivi du retour carton";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlateScrap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlateScrapTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Gestionnaire de la fiche <see cref="FormPlateScrap"/>.
    /// </summary>
    public sealed class FormPlateScrapManager : FormStandardManager<FormPlateScrap>
    {
        /// <summary>
        /// Holds the table loaded for the selected company; each reload in SetSortDataSource
        /// replaces it.
        /// </summary>
        private PlateScrap_Table tPlateScrap;

        public FormPlateScrapManager()
        {
            // New and Delete on the form bar stay disabled; rows are added and removed through the
            // grid, where rights and the lock apply.
            this.DisableBtnNew = true;
            this.DisableBtnDelete = true;

            // Binds the column to PlatSca_Volume, uses a translated header and takes its unit from
            // Param.Unite.
            SPTextBoxMesureColumn ColVolume = SP_DataGridViewColumn.AddTextBoxMesureColumn("PlatSca_Volume", "Volume".TradWord(), Param.Unite);
            ColVolume.SupportNullValue = true;
            // With VideSiZero off, a zero volume stays visible as 0 rather than showing as an
            // empty cell.
            ColVolume.VideSiZero = false;
            // Tenure Y6 and Calage keep the column's default null and zero handling, unlike
            // Volume.
            SPTextBoxMesureColumn ColTY6 = SP_DataGridViewColumn.AddTextBoxMesureColumn("PlatSca_TenureY6", "Tenure Y6 (%)".TradWord(), Param.Unite);
            SPTextBoxMesureColumn ColCalage = SP_DataGridViewColumn.AddTextBoxMesureColumn("PlatSca_PourcentageCalage", "Calage (mm)".TradWord(), Param.Unite);

            // The columns are added in the order Volume, Tenure Y6, Calage, which sets their
            // indexes in the grid.
            this.Form.dgvPlateScrap.Columns.Add(ColVolume);
            this.Form.dgvPlateScrap.Columns.Add(ColTY6);
            this.Form.dgvPlateScrap.Columns.Add(ColCalage);

            // The grid finds its menu on this bar by the item's name, so Context1.Name must match
            // an item on contextMenuBar1.
            this.Form.dgvPlateScrap.SP_ContextMenuBar = this.Form.contextMenuBar1;
            this.Form.dgvPlateScrap.SP_ContextMenuName = this.Form.Context1.Name;
            // A new row must have both Tenure Y6 and Calage filled in; Volume is not required and
            // may be null.
            this.Form.dgvPlateScrap.SetNewRowChampObligatoire(new[] { "PlatSca_TenureY6", "PlatSca_PourcentageCalage" });

            this.ChampObligatoire(this.Form.dgvPlateScrap);

            // Created with the current key; BeforeOpenAndNew replaces the key for each company.
            LockStandard = new LockStandard(this.Name, LockKey.KeyCourante);
        }

        protected override void BeforeOpenAndNew()
        {
            base.BeforeOpenAndNew();
            // The lock key is taken from the selected company before the base open runs, so each
            // company is locked separately.
            this.LockStandard.Key = LockKey.Key(this.Form.ecCle0.ValeurCle);
        }

        protected override void AfterOpenAndNew()
        {
            // Data is loaded before the rights are applied, so the flags apply to the freshly
            // bound table.
            this.SetSortDataSource();
            // Each grid action needs both the matching right and no BloqueEnEcriture lock; for example,
            // a user with creation rights still cannot add rows while BloqueEnEcriture is set.
            this.Form.dgvPlateScrap.AllowUserToAddRows = this.bDroitCreation && this.Verrou != Verrou.BloqueEnEcriture;
            this.Form.dgvPlateScrap.AllowUserToDeleteRows = this.bDroitSuppression && this.Verrou != Verrou.BloqueEnEcriture;
            this.Form.dgvPlateScrap.AllowUserToChangeEditGrid = this.bDroitModification && this.Verrou != Verrou.BloqueEnEcriture;
        }

        protected override void AfterSave()
        {
            // Runs the base save steps before changing the grid's mode.
            base.AfterSave();

            // Edit mode is turned off after a save, so the user must choose New or edit again
            // before changing more rows.
            if (this.Form.dgvPlateScrap.EditGrid)
                this.Form.dgvPlateScrap.EditGrid = false;
        }

        protected override void Cancel()
        {
            // Rebinding without a schema change redraws the grid from the table's current
            // contents.
            this.Form.bsPlateScrapTable.ResetBindings(false);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Handlers are attached after the base handlers.
            this.Form.dgvPlateScrap.ClickBtnNew += this.FormPlateScrap_ClickBtnNew;
            this.Form.ecCle0.Enter += this.FormPlateScrap_Enter;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // ClickBtnNew is not removed here, so it must not be added again while still attached,
            // or one click would run the handler twice.
            this.Form.ecCle0.Enter -= this.FormPlateScrap_Enter;
        }

        /// <summary>
        /// Example: with 3 data rows plus the new-row placeholder, GetLastRow returns 3, so the
        /// current cell moves to column 0 of row 3.
        /// </summary>
        void FormPlateScrap_ClickBtnNew(object sender, EventArgs e)
        {
            if (!this.Form.dgvPlateScrap.EditGrid)
                this.Form.dgvPlateScrap.EditGrid = true;

            // Moves to the last visible row, which is the new-row placeholder while
            // AllowUserToAddRows is true, so typing starts on a new record.
            int lastRow = this.Form.dgvPlateScrap.Rows.GetLastRow(DataGridViewElementStates.Visible);
            // GetLastRow returns -1 when no row is visible, so nothing is selected.
            if (lastRow >= 0)
                this.Form.dgvPlateScrap.CurrentCell = this.Form.dgvPlateScrap.Rows[lastRow].Cells[0];
        }

        private void SetSortDataSource()
        {
            // While Save is enabled there are pending edits, and reloading would throw them away,
            // so the current data is kept.
            if (this.Form.tsBtnSave.Enabled)
                return;

            // Binding to the row type first clears the grid but keeps its columns bound while the
            // data is fetched.
            this.Form.bsPlateScrapTable.DataSource = typeof(PlateScrap_Row);

            // Convert.ToInt32 throws if the selected key is not numeric.
            this.tPlateScrap = PlateScrap_Factory.GetByCpyId(Convert.ToInt32(this.Form.ecCle0.ValeurCle));
            // A null table disables the main panel, so the grid cannot be used without company
            // data.
            if (this.tPlateScrap != null)
            {
                this.Form.pnlPrincipal.Enabled = true;
                // The table is passed to SpDatabase before it is bound to the grid.
                SpDatabase.Add(this.tPlateScrap);
                this.Form.bsPlateScrapTable.DataSource = this.tPlateScrap;
                // Columns[1] is the second grid column, which is Tenure Y6 when the grid holds
                // only the columns added in the constructor.
                this.Form.dgvPlateScrap.SetColumnRecherche(this.Form.dgvPlateScrap.Columns[1]);
                this.Form.dgvPlateScrap.Focus();
            }
            else
                this.Form.pnlPrincipal.Enabled = false;
        }

        /// <summary>
        /// Runs when the company key control gets focus, before the user picks a company.
        /// </summary>
        void FormPlateScrap_Enter(object sender, EventArgs e)
        {
            // The query is reset on every entry, so the company lookup shows only companies
            // available to the current user.
            this.Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

    }
}
