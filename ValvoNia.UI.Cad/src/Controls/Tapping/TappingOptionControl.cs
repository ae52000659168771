/*
 * Shows the tool list of a TappingOptions object in an editable grid of three measurement columns,
 * and checks each row's cells whenever a cell is validated. Binding is chained: bsTappingOptions
 * holds the options object, and bindingSource1 exposes that object's "Tools" member to the grid,
 * so replacing Options only swaps the outer source. The constructor must build the components
 * before the columns are set up and the handler attached, since both use the grid created there.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Tapping;
using ElnoRa;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValvoNia.UI.Cad.Controls.Tapping
{
    using Traduction = ValvoNia.Base.Traduction;

    public class TappingOptionControl : SpUserControl
    {
        #region Champs privés

        /// <summary>
        /// Backing field for Options: the constructor starts it with a new instance, and the setter
        /// can later make it null.
        /// </summary>
        private TappingOptions options;

        private IContainer components;

        internal SP_DataGridView dgvTappingTools;

        /// <summary>
        /// Outer binding source, holding either the current options object or the TappingOptions
        /// type.
        /// </summary>
        public BindingSource bsTappingOptions;

        /// <summary>
        /// Inner source bound to the grid; it follows whatever object bsTappingOptions currently
        /// holds.
        /// </summary>
        private BindingSource bindingSource1;

        #endregion Champs privés

        /// <summary>
        /// Raised through OnPropertyChanged, which only the Options setter calls here.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public TappingOptions Options
        {
            get => this.options;
            set
            {
                // Reference comparison, so assigning the same instance again raises no
                // PropertyChanged.
                if (this.options != value)
                {
                    this.options = value;
                    if (value != null)
                    {
                        this.bsTappingOptions.DataSource = value;
                    }
                    else
                    {
                        // A type as data source keeps the schema, so bindingSource1 can still
                        // resolve its "Tools" member and the columns stay bound with no rows.
                        this.bsTappingOptions.DataSource = typeof(TappingOptions);
                    }
                    OnPropertyChanged(nameof(Options));
                }
            }
        }

        public TappingOptionControl()
        {
            this.InitializeComponent();
            // Attached after InitializeComponent, because dgvTappingTools is null until that
            // method creates it.
            this.dgvTappingTools.CellValidating += this.dgvTappingTools_CellValidating;
            this.InitDataGridView();
            // The field is set directly, so construction never raises PropertyChanged.
            this.options = new TappingOptions();
            this.bsTappingOptions.DataSource = this.options;
        }

        private void InitDataGridView()
        {
            // AutoGenerateColumns is false, so these three columns are the only ones the grid
            // shows.
            this.dgvTappingTools.Columns.Clear();
            this.dgvTappingTools.RowTemplateHeight = 31;
            SPTextBoxMesureColumn heightColumn = new SPTextBoxMesureColumn();
            SPTextBoxMesureColumn widthColumn = new SPTextBoxMesureColumn();
            SPTextBoxMesureColumn thicknessColumn = new SPTextBoxMesureColumn();
            this.dgvTappingTools.Columns.Add(heightColumn);
            this.dgvTappingTools.Columns.Add(widthColumn);
            this.dgvTappingTools.Columns.Add(thicknessColumn);
            // DataPropertyName must match a property of the items in Tools, or the column shows
            // nothing; the order in which the columns are added gives the indexes 0, 1 and 2 that
            // the validation handler reads.
            heightColumn.DataPropertyName = "Height";
            heightColumn.HeaderText = Traduction.TradWord("Height");
            heightColumn.Name = "Height";
            // The unit is read once here, so a later change to Param.Unite is not reflected until
            // the control is rebuilt.
            heightColumn.Unite = Param.Unite;
            heightColumn.Width = 160;
            widthColumn.DataPropertyName = "Width";
            widthColumn.HeaderText = Traduction.TradWord("Width");
            widthColumn.Name = "Width";
            widthColumn.Unite = Param.Unite;
            widthColumn.Width = 160;
            thicknessColumn.DataPropertyName = "Thickness";
            thicknessColumn.HeaderText = Traduction.TradWord("Thickness");
            thicknessColumn.Name = "Thickness";
            thicknessColumn.Unite = Param.Unite;
            thicknessColumn.Width = 160;
        }

        /// <summary>
        /// The handler only sets ErrorText and never sets e.Cancel, so the edit is kept even while
        /// an error is shown.
        /// </summary>
        private void dgvTappingTools_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Every check runs on the whole row, whichever cell raised the event, and reads cells
            // by position, not by column name.
            DataGridViewRow dataGridViewRow = this.dgvTappingTools.Rows[e.RowIndex];
            // An empty formatted string counts as missing, the same as null.
            if (dataGridViewRow.Cells[0].FormattedValue == null || !(dataGridViewRow.Cells[0].FormattedValue.ToString() != ""))
            {
                // An error on cell 0 does not stop the checks on cell 1 below.
                this.dgvTappingTools.Rows[e.RowIndex].Cells[0].ErrorText = Traduction.TradWord("La désignation doit être renseignée");
            }
            else
            {
                this.dgvTappingTools.Rows[e.RowIndex].Cells[0].ErrorText = null;
            }
            // This reads the cell's stored FormattedValue, not e.FormattedValue. For the cell
            // being edited, it sees the value from before the edit. Example: if cell 1 converts to
            // a negative number, its error text is set and the handler returns.
            if (dataGridViewRow.Cells[1].FormattedValue == null || dataGridViewRow.Cells[1].FormattedValue.ToDouble(0.0) < 0.0)
            {
                this.dgvTappingTools.Rows[e.RowIndex].Cells[1].ErrorText = Traduction.TradWord("La densité ne peut-être inférieure à 0.0 !");
                return;
            }
            // When column 1 exceeds column 0, any error text already on cell 1 is cleared before
            // returning.
            if (dataGridViewRow.Cells[1].FormattedValue.ToDouble(0.0) > dataGridViewRow.Cells[0].FormattedValue.ToDouble(0.0))
            {
                this.dgvTappingTools.Rows[e.RowIndex].Cells[1].ErrorText = null;
                return;
            }
            this.dgvTappingTools.Rows[e.RowIndex].Cells[1].ErrorText = null;
        }

        /// <summary>
        /// The null check avoids a NullReferenceException when nothing has subscribed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged == null)
            {
                return;
            }
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// components owns both binding sources, so they are disposed here; base.Dispose handles
        /// the grid as a child control.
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

        /// <summary>
        /// BeginInit/EndInit delay the chained binding until all three components are set up.
        /// Because bsTappingOptions starts with a type, bindingSource1 can resolve "Tools" before
        /// any instance exists, and the constructor then replaces that type with an instance.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.bsTappingOptions = new BindingSource(this.components);
            this.dgvTappingTools = new SP_DataGridView();
            this.bindingSource1 = new BindingSource(this.components);
            ((ISupportInitialize)this.bsTappingOptions).BeginInit();
            ((ISupportInitialize)this.dgvTappingTools).BeginInit();
            ((ISupportInitialize)this.bindingSource1).BeginInit();
            this.SuspendLayout();
            // 
            // bsTappingOptions
            // 
            this.bsTappingOptions.DataSource = typeof(TappingOptions);
            // 
            // dgvTappingTools
            // 
            this.dgvTappingTools.AllowExpandButtons = false;
            this.dgvTappingTools.AllowUserToAddRows = true;
            this.dgvTappingTools.AllowUserToChangeEditGrid = true;
            this.dgvTappingTools.AllowUserToDeleteRows = true;
            this.dgvTappingTools.AllowUserToResizeColumns = true;
            this.dgvTappingTools.AllowUserToResizeRows = false;
            this.dgvTappingTools.AutoGenerateColumns = false;
            this.dgvTappingTools.BackgroundColor = Color.White;
            this.dgvTappingTools.CanEditGrid = true;
            this.dgvTappingTools.CanShowToolBar = true;
            this.dgvTappingTools.ColumnHeaderVisible = true;
            this.dgvTappingTools.DataMember = "";
            this.dgvTappingTools.DataSource = this.bindingSource1;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvTappingTools.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTappingTools.Dock = DockStyle.Fill;
            this.dgvTappingTools.EditGrid = true;
            this.dgvTappingTools.EnableButtonNewInBar = true;
            this.dgvTappingTools.EnableButtonSupprInBar = true;
            this.dgvTappingTools.EnableWaitAnim = false;
            this.dgvTappingTools.GridColor = Color.FromArgb(200, 200, 200);
            this.dgvTappingTools.Location = new Point(0, 0);
            this.dgvTappingTools.Margin = new Padding(4);
            this.dgvTappingTools.ManualConfigMode = false;
            this.dgvTappingTools.MultiSelect = false;
            this.dgvTappingTools.Name = "dgvTappingTools";
            this.dgvTappingTools.OverridedParent = null;
            this.dgvTappingTools.RowHeadersVisible = true;
            this.dgvTappingTools.RowTemplateHeight = 31;
            this.dgvTappingTools.SaveConfig = false;
            this.dgvTappingTools.ShowColumnContextMenu = true;
            this.dgvTappingTools.ShowToolBar = false;
            this.dgvTappingTools.Size = new Size(307, 285);
            this.dgvTappingTools.SortString = null;
            this.dgvTappingTools.StringAlphaNumeric = true;
            this.dgvTappingTools.SupportFiltering = false;
            this.dgvTappingTools.SupportMove = false;
            this.dgvTappingTools.TabIndex = 30;
            this.dgvTappingTools.TradContext = 0;
            this.dgvTappingTools.VirtualMode = false;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "Tools";
            this.bindingSource1.DataSource = this.bsTappingOptions;
            // 
            // TappingOptionControl
            // 
            this.Controls.Add(this.dgvTappingTools);
            this.Name = "TappingOptionControl";
            this.Size = new Size(307, 285);
            ((ISupportInitialize)this.bsTappingOptions).EndInit();
            ((ISupportInitialize)this.dgvTappingTools).EndInit();
            ((ISupportInitialize)this.bindingSource1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
