// FrmDBSearchTextBox, the list dialog that DBSearchTextBox opens to pick a record. No part holds it: it is written
// from its caller (DBSearchTextBox.DisplayList), with only the constructor and members that the caller uses.
// It shows the rows of the search (the table, or the query or command in query mode) in a grid, filters them on
// the display column as the user types, and hands back the picked row's display text and key. Its "new" button
// opens the creation form the same way as DBSearchTextBox's own creation button.
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using NormeLin;
using ValvoNia.Base.Enums;
using Button = System.Windows.Forms.Button;
using TextBox = System.Windows.Forms.TextBox;
using Label = System.Windows.Forms.Label;

namespace ElnoRa.Data
{
    public class FrmDBSearchTextBox : Form
    {
        private readonly bool bModeRequete, bHasEmptyRow, bAutomaticSort;
        private readonly string sChamp, sChampCle, sTable, sRequete, sValeurCle, sChampDefaultSort;
        private readonly Type type;
        private readonly DbCommand command;
        private readonly object[] param;
        private readonly int iTradContext;
        private DataView view;
        private DataRow emptyRow;

        private readonly TextBox tbFiltre = new TextBox();
        private readonly DataGridView dgv = new DataGridView();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();
        private readonly Button btnNew = new Button();

        /// <summary>The height of the list's column headers and of its rows for every search window opened after it is set
        /// (a screen sets them to its own grids' sizes); 0 keeps the grid's own.</summary>
        public static int DefaultColumnHeadersHeight { get; set; }

        public static int DefaultRowHeight { get; set; }

        /// <summary>Display text of the picked row; empty until a row is picked.</summary>
        public string ValeurRetour { get; private set; } = string.Empty;

        /// <summary>Key of the picked row as text; null when the rows hold no key column.</summary>
        public string ValeurRetourCle { get; private set; }

        /// <summary>Column descriptions are read for Table even in query mode (a query over a view).</summary>
        public bool OverrideSpTable { get; set; }

        /// <summary>Rights of the creation form; the new button shows only when they allow creation.</summary>
        public ValvoNia.Base.Function Function { get; set; }

        public ValvoNia.Base.Element UserControlLockKey1 { get; set; }

        public object UserControlLockField1 { get; set; }

        /// <summary>Raised before the creation form opens, so that handlers can fill it.</summary>
        public event DBSearchTextBox.UserControlBeforeOpenEventHandler UserControlTypeBeforeOpen;

        /// <param name="bModeRequete">true: the rows come from command, or from sRequete; false: from table sTable.</param>
        /// <param name="sChamp">The display column, whose text is returned and filtered on.</param>
        /// <param name="sChampCle">The key column.</param>
        /// <param name="sValeurCle">The current key, whose row is selected on opening.</param>
        /// <param name="sFiltre">The text the list opens filtered on.</param>
        /// <param name="type">The creation form's type, or null.</param>
        /// <param name="bHasEmptyRow">Adds a blank row first, whose pick clears the field.</param>
        /// <param name="sChampDefaultSort">The column the rows are sorted on, if any.</param>
        /// <param name="bAutomaticSort">The rows are sorted (on sChamp when no sort column is given) and the user may sort on any column.</param>
        /// <param name="iTradContext">The translation context of the column descriptions.</param>
        public FrmDBSearchTextBox(bool bModeRequete, string sChamp, string sChampCle, string sTable, string sRequete, string sValeurCle, string sFiltre,
            Type type, DbCommand command, object[] param, bool bHasEmptyRow, string sChampDefaultSort, bool bAutomaticSort, int iTradContext)
        {
            this.bModeRequete = bModeRequete;
            this.sChamp = sChamp;
            this.sChampCle = sChampCle;
            this.sTable = sTable == null ? null : sTable.Trim();
            this.sRequete = sRequete;
            this.sValeurCle = sValeurCle;
            this.type = type;
            this.command = command;
            this.param = param;
            this.bHasEmptyRow = bHasEmptyRow;
            this.sChampDefaultSort = sChampDefaultSort;
            this.bAutomaticSort = bAutomaticSort;
            this.iTradContext = iTradContext;

            Text = ValvoNia.Base.Traduction.TradWord("Recherche");
            ShowInTaskbar = false;
            MinimizeBox = false;
            KeyPreview = true;
            MinimumSize = new Size(400, 300);
            Size = new Size(640, 480);

            Label lblFiltre = new Label { Text = "Filtre", AutoSize = true, Location = new Point(8, 11) };
            tbFiltre.Location = new Point(80, 8);
            tbFiltre.Width = 540;
            tbFiltre.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            tbFiltre.Text = sFiltre ?? string.Empty;
            Panel pnlFiltre = new Panel { Dock = DockStyle.Top, Height = 36 };
            pnlFiltre.Controls.Add(lblFiltre);
            pnlFiltre.Controls.Add(tbFiltre);

            dgv.Dock = DockStyle.Fill;
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgv.BackgroundColor = Color.White;
            if (DefaultColumnHeadersHeight > 0)
            {
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                dgv.ColumnHeadersHeight = DefaultColumnHeadersHeight;
            }
            if (DefaultRowHeight > 0)
                dgv.RowTemplate.Height = DefaultRowHeight;

            btnOk.Text = "Valider";
            btnCancel.Text = "Annuler";
            btnNew.Text = "Nouveau";
            btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOk);
            pnlButtons.Controls.Add(btnNew);
            CancelButton = btnCancel;

            Controls.Add(dgv);
            Controls.Add(pnlFiltre);
            Controls.Add(pnlButtons);

            tbFiltre.TextChanged += (s, e) => ApplyFilter();
            tbFiltre.KeyDown += TbFiltre_KeyDown;
            dgv.KeyDown += Dgv_KeyDown;
            dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };
            btnOk.Click += (s, e) => Choose();
            btnNew.Click += (s, e) => CreateNew();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The rights and the texts are read here, as the caller sets them after construction.
            btnNew.Visible = type != null && Function != null && Function.bCreation;
            SP_Traduction.Trad_Form(this);
            LoadRows();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            tbFiltre.Focus();
            tbFiltre.SelectionStart = tbFiltre.Text.Length;
        }

        private void LoadRows()
        {
            SP_DataTable dt = null;
            try
            {
                if (bModeRequete && command != null)
                    ConnexionManager.Default.GetSPTableEtDataAdapter(command, ref dt);
                else if (bModeRequete)
                    ConnexionManager.Default.GetSPTableEtDataAdapter(sRequete ?? string.Empty, ref dt);
                else
                    ConnexionManager.Default.GetSPTableEtDataAdapter("SELECT * FROM " + sTable, ref dt);
            }
            catch (Exception ex)
            {
                string s = null;
                if (ex.Data["SQL"] != null)
                    s = ex.Data["SQL"].ToString();
                ElnoRa.MessageBox.Show(ex.Message, "DBSearchTextBox source", SP_Message_Image.Error, s, null);
                return;
            }
            if (dt != null)
                ShowRows(dt);
        }

        private void ShowRows(SP_DataTable dt)
        {
            if (OverrideSpTable || !bModeRequete)
                dt.TableName = sTable;

            if (bHasEmptyRow)
            {
                // The blank row stands first and gives an empty text and key, which clear the field.
                dt.PrimaryKey = null;
                dt.Constraints.Clear();
                foreach (DataColumn c in dt.Columns)
                {
                    c.AutoIncrement = false;
                    c.ReadOnly = false;
                    c.AllowDBNull = true;
                }
                emptyRow = dt.NewRow();
                foreach (DataColumn c in dt.Columns)
                    emptyRow[c] = DBNull.Value;
                dt.Rows.InsertAt(emptyRow, 0);
            }

            view = new DataView(dt);
            string sort = !string.IsNullOrEmpty(sChampDefaultSort) ? sChampDefaultSort : (bAutomaticSort ? sChamp : null);
            if (!string.IsNullOrEmpty(sort) && dt.Columns.Contains(sort))
                view.Sort = "[" + sort + "]";
            dgv.DataSource = view;

            foreach (DataGridViewColumn col in dgv.Columns)
            {
                col.SortMode = bAutomaticSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                string desc = string.IsNullOrEmpty(dt.TableName) ? "" : SP_Traduction.GetDescriptionForTableColonne(dt.TableName, col.DataPropertyName, iTradContext);
                if (!string.IsNullOrWhiteSpace(desc))
                    col.HeaderText = ValvoNia.Base.Traduction.TradWord(desc);
            }
            ApplyFilter();
            SelectKey();
        }

        /// <summary>Keeps the rows whose display column contains the filter text (all rows when it is empty).</summary>
        private void ApplyFilter()
        {
            if (view == null)
                return;
            string text = tbFiltre.Text.Trim();
            if (text == string.Empty)
            {
                view.RowFilter = string.Empty;
                return;
            }
            string pattern = "'*" + EscapeLike(text) + "*'";
            if (!string.IsNullOrEmpty(sChamp) && view.Table.Columns.Contains(sChamp))
            {
                view.RowFilter = "CONVERT([" + sChamp + "], 'System.String') LIKE " + pattern;
            }
            else
            {
                // Without the display column among the rows, a row is kept when any of its columns holds the text.
                string filter = string.Empty;
                foreach (DataColumn c in view.Table.Columns)
                    filter += (filter == string.Empty ? "" : " OR ") + "CONVERT([" + c.ColumnName + "], 'System.String') LIKE " + pattern;
                view.RowFilter = filter;
            }
        }

        internal static string EscapeLike(string text)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in text)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>Selects the row of the current key, when it is among the rows shown.</summary>
        private void SelectKey()
        {
            if (string.IsNullOrEmpty(sValeurCle) || string.IsNullOrEmpty(sChampCle) || !view.Table.Columns.Contains(sChampCle))
                return;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                DataRowView drv = row.DataBoundItem as DataRowView;
                if (drv != null && drv.Row != emptyRow && drv[sChampCle].ToString().Trim() == sValeurCle.Trim())
                {
                    dgv.CurrentCell = row.Cells[0];
                    row.Selected = true;
                    return;
                }
            }
        }

        private void Choose()
        {
            if (dgv.CurrentRow == null)
                return;
            DataRowView drv = dgv.CurrentRow.DataBoundItem as DataRowView;
            if (drv == null)
                return;
            if (drv.Row == emptyRow)
            {
                ValeurRetour = string.Empty;
                ValeurRetourCle = string.Empty;
            }
            else
            {
                DataTable dt = drv.Row.Table;
                ValeurRetour = dt.Columns.Contains(sChamp) ? drv[sChamp].ToString() : string.Empty;
                ValeurRetourCle = !string.IsNullOrEmpty(sChampCle) && dt.Columns.Contains(sChampCle) ? drv[sChampCle].ToString() : null;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens the creation form as DBSearchTextBox's creation button does, with the filter text as the typed
        /// text; a record made there is handed back as the pick.
        /// </summary>
        private void CreateNew()
        {
            using (SP_UserControlForm frm = new SP_UserControlForm())
            {
                frm.Parameter = param;
                frm.UserControlType = type;
                if (UserControlLockKey1 != null)
                {
                    frm.LockCle0 = true;
                    frm.sValeurCle0 = UserControlLockKey1.Name;
                    frm.iValeurCle0 = UserControlLockKey1.ID;
                    frm.sValeurCle1 = tbFiltre.Text;
                }
                else
                {
                    frm.sValeurCle0 = tbFiltre.Text;
                }
                frm.LockField1 = UserControlLockField1;
                frm.Function = Function;
                if (UserControlTypeBeforeOpen != null)
                    UserControlTypeBeforeOpen(this, new UserControlBeforeOpenEventArgs(frm, tbFiltre.Text));
                FormRetour ret = frm.ShowModal();
                if (ret != null)
                {
                    ValeurRetourCle = ret.ValCle;
                    ValeurRetour = ret.ValText ?? string.Empty;
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void TbFiltre_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down && dgv.Rows.Count > 0)
            {
                dgv.Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                Choose();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void Dgv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Choose();
                e.Handled = true;
            }
        }
    }
}
