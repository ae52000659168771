using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Sp.GardaVan;

namespace Jalvavel.GardaVan
{
    public partial class Profil : Form
    {
        public string dorrevik_prf;
        public SqlConnection ConnectionPlm;

        public Profil()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Profil_Load(object sender, EventArgs e)
        {
            try
            {
                // Lists rows for the affaire in dorrevik_prf, which the caller sets before showing the
                // form; ConnectionPlm must also be assigned by then.
                SqlDataAdapter da = new SqlDataAdapter(Messages.qryProfil, ConnectionPlm);
                da.SelectCommand.Parameters.AddWithValue("@AffaireReference", dorrevik_prf);
                DataTable ds = new DataTable();
                da.Fill(ds);
                dataGridView1.DataSource = ds;
            }
            catch (Exception ex)
            {
                // A failed query only shows the message and leaves the grid empty; the title
                // suffix below is still added.
                MessageBox.Show(ex.Message, Messages.MsgTitre, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Text += Messages.MsgShortcut1 + dorrevik_prf;
        }

        private void dataGridView1_Select(object sender, EventArgs e)
        {
            DataGridViewRow isSelect = dataGridView1.CurrentRow;
            if (isSelect != null)
            {
                // Overwrites dorrevik_prf, so after OK the caller reads back the chosen CODE_AFFAIRE in
                // place of the filter it passed in.
                dorrevik_prf = dataGridView1.CurrentRow.Cells["CODE_AFFAIRE"].Value.ToString().Trim();
            }
            // Closes with OK even when no row is current, in which case dorrevik_prf keeps the value it
            // was opened with.
            DialogResult = DialogResult.OK;
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) dataGridView1_Select(sender, e);
        }

        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridView1_Select(sender, e);
        }

        private IContainer components;
        private DataGridView dataGridView1;
        private Button button2;
        private Button button3;
    }
}
