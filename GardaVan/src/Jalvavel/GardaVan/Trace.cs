using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Sp.GardaVan;
using System.Runtime.InteropServices;

namespace Jalvavel.GardaVan
{
    public partial class Trace : Form
    {
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        public SqlConnection ConnectionPlm;
        public string dorrevik_prf, dorrevik_mat;
        public double dorrevik_len;
        public string lastTrc;
        private string lastgo;
        private bool mode = false;
        private bool tracedata = true;

        public Trace()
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

        private void dataGridView1_Select(object sender, EventArgs e)
        {
            DataGridViewRow isSelect = dataGridView1.CurrentRow;
            if (isSelect != null)
            {
                // lastTrc gets the chosen TRACEFILE. Unlike Profil, no current row leaves the
                // dialog open.
                lastTrc = dataGridView1.CurrentRow.Cells["TRACEFILE"].Value.ToString().Trim();
                DialogResult = DialogResult.OK;
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) dataGridView1_Select(sender, e);
        }

        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridView1_Select(sender, e);
        }

        private void Trace_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
            case Keys.Escape:
                // Escape asks for confirmation first and then closes with Abort rather than
                // Cancel.
                if (MessageBox.Show(Messages.MsgCancel, Messages.MsgTitre, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    DialogResult = DialogResult.Abort;
                }
                break;
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Each click flips mode and reloads, so the grid alternates between two views.
            mode = !mode;
            load_dataGridView();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            load_dataGridView();
        }

        private void TrackTime_CheckedChanged(object sender, EventArgs e)
        {
            // Flips on every change event, so it stays in step with the check box only if the
            // starting states match.
            tracedata = !tracedata;
            load_dataGridView();
        }

        private void load_dataGridView()
        {
            try
            {
                // mode off lists the traces of this profile, mode on those of every profile;
                // tracedata keeps only the active ones (ACTIF<=1), as Manuel does.
                string sql = "SELECT a.BARCODE AS TRACEFILE, b.ARP6 AS CATPROFIL FROM PLG_CONN2 AS a JOIN PLG_CONNOP2 AS b ON a.CODECONN=b.CODECONN WHERE 1=1";
                if (!mode) sql += " AND b.ARP6=@PRF";
                if (tracedata) sql += " AND a.ACTIF<=1";
                SqlDataAdapter da = new SqlDataAdapter(sql, ConnectionPlm);
                da.SelectCommand.Parameters.AddWithValue("@PRF", dorrevik_prf ?? string.Empty);
                DataTable dt = new DataTable();
                da.Fill(dt);
                dataGridView1.DataSource = dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Messages.MsgTitre, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private IContainer components;
        private DataGridView dataGridView1;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
    }
}
