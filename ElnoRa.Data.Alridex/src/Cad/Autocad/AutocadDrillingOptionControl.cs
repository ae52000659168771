/*
 * Builds a control with a grid for editing drilling options per colour, bound through a
 * BindingSource whose DataMember is LayoutGammeDrillings. InitializeComponent creates the panel,
 * grid and binding source and wires the AddingNew handler. The constructor then adds three columns
 * bound to Color, Options and ClippedCornerMethode. Dispose releases the components container that
 * owns the binding source.
 */
namespace ElnoRa.Data.Alridex.Cad.Autocad
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using ValvoNia.Base;
    using ValvoNia.Base.Traductions;
    using ValvoNia.Base.Enums;
    using ElnoRa.Data.Alridex.DrillingEditor;
    using ValvoNia.UI;
    using Traduction = ValvoNia.Base.Traduction;

    /// <summary>
    /// Grid for editing drilling options per colour; columns are added in code because
    /// AutoGenerateColumns is off.
    /// </summary>
    public class AutocadDrillingOptionControl : SpUserControl
    {
        private IContainer components;
        internal DevComponents.DotNetBar.PanelEx pnlDrilling;
        internal ElnoRa.SP_DataGridView dgvDrillings;
        /// <summary>
        /// The grid's DataSource. Its DataMember, LayoutGammeDrillings, picks the list on whatever
        /// object is set as this source's DataSource.
        /// </summary>
        public BindingSource DrillingsBindingSource;

        public AutocadDrillingOptionControl()
        {
            // Must run first: dgvDrillings only exists after InitializeComponent.
            this.InitializeComponent();

            SpColorPickerColumn columnColorEntities = new SpColorPickerColumn();
            columnColorEntities.HeaderText = TradDataPlm.All_Color;
            // DataPropertyName values must match the property names of the bound item type or the
            // cells stay blank.
            columnColorEntities.DataPropertyName = "Color";
            columnColorEntities.Width = 80;
            this.dgvDrillings.Columns.Add(columnColorEntities);

            DrillingEditorColumn columnDrilling = new DrillingEditorColumn(false, false, false, false, false);
            columnDrilling.HeaderText = Traduction.TradWord("Drilling");
            // Only this column gets a Name, so only it can be looked up by name in
            // dgvDrillings.Columns.
            columnDrilling.Name = "columnDrilling";
            columnDrilling.Width = 100;
            // Fill makes this column take the leftover width, so the Width of 100 acts only as a
            // starting size.
            columnDrilling.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnDrilling.DataPropertyName = "Options";
            this.dgvDrillings.Columns.Add(columnDrilling);

            DataGridViewTextBoxColumn columnClippedCornerMethode = new DataGridViewTextBoxColumn();
            columnClippedCornerMethode.HeaderText = TradDataPlm.DRAWEXPORT_CLIPPED_CORNER_METHODE;
            columnClippedCornerMethode.DataPropertyName = "ClippedCornerMethode";
            this.dgvDrillings.Columns.Add(columnClippedCornerMethode);
        }

        /// <summary>
        /// Supplies the row object when the user adds a row, so each new row starts in millimetres.
        /// </summary>
        private void DrillingsBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Setting NewObject replaces the BindingSource's default creation of a new item, which
            // would need a parameterless constructor.
            e.NewObject = new ValvoNia.Cad.Autocad.DrillingOptions(Unite.Metrique);
        }

        /// <summary>
        /// Does nothing at present; new rows still always use millimetres.
        /// </summary>
        public void UpdateUnit()
        {
        }

        /// <summary>
        /// components owns DrillingsBindingSource, so disposing it releases the binding too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; the base call runs
            // either way.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and SuspendLayout hold the grid and binding source while DataSource and
        /// DataMember are set, so EndInit applies them together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.pnlDrilling = new DevComponents.DotNetBar.PanelEx();
            this.dgvDrillings = new ElnoRa.SP_DataGridView();
            this.DrillingsBindingSource = new BindingSource(this.components);
            this.pnlDrilling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDrillings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrillingsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDrilling
            // 
            this.pnlDrilling.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDrilling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDrilling.Controls.Add(this.dgvDrillings);
            this.pnlDrilling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDrilling.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDrilling.Location = new System.Drawing.Point(0, 0);
            this.pnlDrilling.Name = "pnlDrilling";
            this.pnlDrilling.Size = new System.Drawing.Size(365, 401);
            this.pnlDrilling.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrilling.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDrilling.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDrilling.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDrilling.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDrilling.Style.GradientAngle = 90;
            this.pnlDrilling.TabIndex = 42;

            // 
            // dgvDrillings
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;

            this.dgvDrillings.AllowExpandButtons = false;
            this.dgvDrillings.AllowUserToAddRows = true;
            this.dgvDrillings.AllowUserToChangeEditGrid = true;
            this.dgvDrillings.AllowUserToDeleteRows = true;
            this.dgvDrillings.AllowUserToOrderColumns = false;
            this.dgvDrillings.AllowUserToResizeColumns = true;
            this.dgvDrillings.AllowUserToResizeRows = false;
            this.dgvDrillings.AutoGenerateColumns = false;
            this.dgvDrillings.BackgroundColor = Color.FromArgb(255, 255, 255);
            this.dgvDrillings.CanEditGrid = true;
            this.dgvDrillings.CanShowToolBar = true;
            this.dgvDrillings.ColumnHeaderVisible = true;
            this.dgvDrillings.DataMember = "";
            this.dgvDrillings.DataSource = this.DrillingsBindingSource;
            this.dgvDrillings.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDrillings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDrillings.EditGrid = true;
            this.dgvDrillings.EnableButtonNewInBar = true;
            this.dgvDrillings.EnableButtonSupprInBar = true;
            this.dgvDrillings.EnableWaitAnim = false;
            this.dgvDrillings.GridColor = Color.FromArgb(200, 200, 200);
            this.dgvDrillings.Location = new System.Drawing.Point(0, 0);
            this.dgvDrillings.Margin = new System.Windows.Forms.Padding(4);
            this.dgvDrillings.MultiSelect = false;
            this.dgvDrillings.Name = "dgvDrillings";
            this.dgvDrillings.RowHeadersVisible = true;
            this.dgvDrillings.SaveConfig = false;
            this.dgvDrillings.ShowColumnContextMenu = true;
            this.dgvDrillings.ShowToolBar = false;
            this.dgvDrillings.Size = new System.Drawing.Size(365, 401);
            this.dgvDrillings.SortString = null;
            this.dgvDrillings.StringAlphaNumeric = true;
            this.dgvDrillings.SupportFiltering = false;
            this.dgvDrillings.TabIndex = 1;
            // 
            // DrillingsBindingSource
            // 
            this.DrillingsBindingSource.AddingNew += new AddingNewEventHandler(this.DrillingsBindingSource_AddingNew);
            this.DrillingsBindingSource.DataMember = "LayoutGammeDrillings";
            this.dgvDrillings.VirtualMode = false;
            // 
            // AutocadDrillingOptionControl
            // 
            this.Controls.Add(this.pnlDrilling);
            this.Name = "AutocadDrillingOptionControl";
            this.Size = new System.Drawing.Size(365, 401);
            this.pnlDrilling.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDrillings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrillingsBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
