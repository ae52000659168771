/*
 * Edits a caller's list of tooling options through a grid of combo-item rows. Setting Toolings
 * keeps the caller's list and fills the private row list that bsToolings feeds to the grid, so
 * grid edits change only those rows. On validation the caller's list is emptied and refilled from
 * the rows. ExportMode rebuilds the columns, and per-cell validation marks rows with the error
 * texts that Verify counts.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Cad.Autocad;
using ValvoNia.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Cad.Autocad
{
    /// <summary>
    /// Grid editor for per-layer tooling options; edits go to a private copy of rows and are
    /// written back to Toolings only when the control is validated.
    /// </summary>
    public class AutocadLayerOptionControl : SpUserControl
    {
        /// <summary>
        /// Defaults to false, so the constructor builds the import layout, which includes the plane
        /// column.
        /// </summary>
        private bool exportMode;
        private SortableBindingList<ToolingOption> toolings;
        /// <summary>
        /// Created in the constructor and never replaced, so bsToolings stays bound to the same
        /// instance whenever Toolings changes.
        /// </summary>
        private SortableBindingList<ToolingOptionComboboxItem> toolingCbitems;
        private IContainer components;
        internal PanelEx pnlToolings;
        internal SP_DataGridView dgvToolings;
        public BindingSource bsToolings;

        public bool ExportMode
        {
            get => exportMode;
            set
            {
                // Columns depend on the mode, so they are rebuilt on every set; the plane column
                // exists only when importing.
                exportMode = value;
                // Only the columns are rebuilt; the bound rows and their values stay as they are.
                InitializeGridColumns();
            }
        }

        public SortableBindingList<ToolingOption> Toolings
        {
            get => toolings;
            set
            {
                // Null is ignored, so the previous list and rows stay in place.
                if (value!=null)
                {
                    // Kept by reference, so OnValidated later clears and refills this same list
                    // and the caller sees the edits in its own instance.
                    toolings = value;
                    // The grid edits these copies, not the bound options, so cancelled edits never
                    // reach Toolings before validation.
                    toolingCbitems.Clear();
                    // For example, a list of three options gives three rows and drops any earlier
                    // rows.
                    foreach (ToolingOption opt in toolings)
                    {
                        ToolingOptionComboboxItem itm = new()
                        {
                            Tooling = opt.Tooling,
                            LayerName = opt.LayerName,
                            Plane = opt.Plane,
                            Color = opt.Color,
                        };
                        toolingCbitems.Add(itm);
                    }
                }
            }
        }

        public AutocadLayerOptionControl()
        {
            InitializeComponent();
            InitializeGridColumns();
            // The InitializeGridColumns call above runs before this list exists; it only builds
            // columns, so it does not need the data source.
            toolingCbitems = new SortableBindingList<ToolingOptionComboboxItem>();
            bsToolings.DataSource = toolingCbitems;
        }

        public bool Verify()
        {
            // True when no grid row carries an error text.
            return dgvToolings.HaveRowError().Count == 0;
        }

        /// <summary>
        /// dgvToolings_CellValidated reads cells by position, so this order matters: index 0 is the
        /// layer text column and index 1 is the color column.
        /// </summary>
        private void InitializeGridColumns()
        {
            // Cleared first so switching ExportMode does not leave duplicate or stale columns.
            dgvToolings.Columns.Clear();

            //Tools
            SP_TextBoxDataGridViewColumn tcol = new();
            {
                tcol.HeaderText = TradWord("Outil");
                tcol.DataPropertyName = "LayerName";
                dgvToolings.Columns.Add(tcol);
            }

            //Color
            SpColorPickerColumn colcol = new();
            {
                colcol.HeaderText = TradWord("Couleur");
                colcol.DataPropertyName = "Color";
                colcol.Width = 80;
                dgvToolings.Columns.Add(colcol);
            }

            //tooling
            SpComboBoxDataGridViewColumn ttcol = new(new DxfToolingComboBoxDataCollection(exportMode));
            {
                // The name differs from the bound property because the plane column's
                // AttachedColumnName looks this column up by name, so both must change together.
                ttcol.Name = "LayerName";
                ttcol.DataPropertyName = "ToolingComboItem";
                ttcol.HeaderText = TradWord("Type d'outil");
                ttcol.Width = 100;
                ttcol.DefaultSelectedIndex = 0;
                dgvToolings.Columns.Add(ttcol);
            }

            //DXF PLANE
            if (!exportMode)
            {
                SpComboBoxDataGridViewColumn dtpcol = new(new DxfPlaneComboBoxDataCollection());
                {
                    dtpcol.HeaderText = TradWord("Plan DXF");
                    dtpcol.Name = "PlaneComboItem";
                    dtpcol.DataPropertyName = "PlaneComboItem";
                    dtpcol.Width = 100;
                    // The column accepts a null selection, but PlaneComboItem ignores a null and
                    // keeps the earlier plane.
                    dtpcol.SupportNullValue = true;
                    // The plane choice is tied to the tooling column named "LayerName" above.
                    dtpcol.AttachedColumnName = "LayerName";
                    dtpcol.DefaultSelectedIndex = 0;
                    dgvToolings.Columns.Add(dtpcol);
                }
            }
        }

        private void dgvToolings_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow r = dgvToolings.Rows[e.RowIndex];
            // A row is flagged only when the first cell is empty and the second is null or shows
            // "0"; either one filled clears both errors.
            if (String.IsNullOrEmpty((string) r.Cells[0].FormattedValue))
            {
                // For example, an empty name with the color shown as "0" flags both cells; typing
                // a name and then validating that cell clears both errors.
                if (r.Cells[1].FormattedValue == null || r.Cells[1].FormattedValue.ToString() == "0")
                {
                    dgvToolings.Rows[e.RowIndex].Cells[0].ErrorText = "Champ requis";
                    dgvToolings.Rows[e.RowIndex].Cells[1].ErrorText = "Champ requis";
                    return;
                }
            }

            dgvToolings.Rows[e.RowIndex].Cells[0].ErrorText = null;
            dgvToolings.Rows[e.RowIndex].Cells[1].ErrorText = null;
        }

        private void bsToolings_AddingNew(object sender, AddingNewEventArgs e)
        {
            // New rows start as Cut on plane XY rather than None, which the row check would report
            // as missing.
            e.NewObject = new ToolingOptionComboboxItem(DxfToolingType.Cut, DxfPlane.XY);
        }
        protected override void OnValidated(EventArgs e)
        {
            // The base call raises Validated first, so its handlers still see the old Toolings
            // content.
            base.OnValidated(e);
            // Replaces the whole bound list with fresh copies of the grid rows; with no list
            // bound, the edits stay only in the grid.
            if (toolings!=null)
            {
                // With two grid rows and three listed options, the list ends up holding two
                // options.
                toolings.Clear();
                foreach (ToolingOption opt in toolingCbitems)
                {
                    toolings.Add(new ToolingOption(opt));
                }
            }
         }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns bsToolings, which was created with it in InitializeComponent, so
                // the binding source is disposed here too.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region==============Code généré Concepteur Windows Form
        /// <summary>
        /// AutoGenerateColumns is off, so only the columns from InitializeGridColumns appear; this
        /// method also wires the cell-validation and new-row handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new();
            pnlToolings = new PanelEx();
            dgvToolings = new SP_DataGridView();
            bsToolings = new BindingSource(components);
            pnlToolings.SuspendLayout();
            ((ISupportInitialize)(dgvToolings)).BeginInit();
            ((ISupportInitialize)(bsToolings)).BeginInit();
            SuspendLayout();
            // 
            // pnlToolings
            // 
            pnlToolings.CanvasColor = System.Drawing.SystemColors.Control;
            pnlToolings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlToolings.Controls.Add(dgvToolings);
            pnlToolings.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlToolings.Dock = DockStyle.Fill;
            pnlToolings.Location = new System.Drawing.Point(0, 0);
            pnlToolings.Name = "pnlToolings";
            pnlToolings.Size = new System.Drawing.Size(491, 432);
            pnlToolings.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlToolings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlToolings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlToolings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlToolings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlToolings.Style.GradientAngle = 90;
            pnlToolings.TabIndex = 11;
            // 
            // dgvToolings
            // 
            dgvToolings.AllowExpandButtons = false;
            dgvToolings.AllowUserToAddRows = true;
            dgvToolings.AllowUserToChangeEditGrid = true;
            dgvToolings.AllowUserToDeleteRows = true;
            dgvToolings.AllowUserToResizeColumns = true;
            dgvToolings.AllowUserToResizeRows = false;
            dgvToolings.AutoGenerateColumns = false;
            dgvToolings.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dgvToolings.CanEditGrid = true;
            dgvToolings.CanShowToolBar = true;
            dgvToolings.ColumnHeaderVisible = true;
            dgvToolings.DataMember = "";
            dgvToolings.DataSource = bsToolings;
            this.dgvToolings.Dock = DockStyle.Fill;
            dgvToolings.EditGrid = true;
            dgvToolings.EnableButtonNewInBar = true;
            dgvToolings.EnableButtonSupprInBar = true;
            dgvToolings.EnableWaitAnim = false;
            dgvToolings.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dgvToolings.Location = new System.Drawing.Point(0, 0);
            dgvToolings.Margin = new Padding(4);
            dgvToolings.MultiSelect = false;
            dgvToolings.Name = "dgvToolings";
            dgvToolings.RowHeadersVisible = true;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgvToolings.DefaultCellStyle = dataGridViewCellStyle1;
            dgvToolings.SaveConfig = false;
            dgvToolings.ShowColumnContextMenu = true;
            dgvToolings.ShowToolBar = false;
            dgvToolings.Size = new System.Drawing.Size(491, 432);
            dgvToolings.SortString = null;
            dgvToolings.StringAlphaNumeric = true;
            dgvToolings.SupportFiltering = false;
            dgvToolings.TabIndex = 0;
            dgvToolings.VirtualMode = false;
            dgvToolings.CellValidated += new DataGridViewCellEventHandler(dgvToolings_CellValidated);
            // 
            // bsToolings
            // 
            bsToolings.AddingNew += new AddingNewEventHandler(bsToolings_AddingNew);
            // 
            // AutocadLayerOptionControl
            // 
            this.Controls.Add(this.pnlToolings);
            this.Name = "AutocadLayerOptionControl";
            this.Size = new System.Drawing.Size(491, 432);
            this.pnlToolings.ResumeLayout(false);
            ((ISupportInitialize)(dgvToolings)).EndInit();
            ((ISupportInitialize)(bsToolings)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
