/*
 * Dialog form that checks a code typed into ETRC against the database on ConnectionPlm. On a match
 * it stores the barcode it found in trc and closes with DialogResult.OK. The caller must give the
 * form an open ConnectionPlm and set prf before the Valider button is clicked. The click handler
 * appends _R to the typed text, reads the first matching row and compares its profile category
 * with prf. On a mismatch, no row, an empty box or an exception, the dialog stays open and focus
 * returns to the text box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sp.GardaVan;
using System.Data.SqlClient;
using System.Resources;

namespace Jalvavel.GardaVan
{
    public partial class Manuel : Form
    {
        public SqlConnection ConnectionPlm;
        public string prf;
        public string trc;
        private IContainer components;
        private Button BValider;
        private Button BAnnuler;
        private GroupBox groupBox1;
        private TextBox ETRC;
        private Label label1;
        public Manuel()
        {
            InitializeComponent();
            
        }

        private void ManuelLoad(object sender, EventArgs e)
        {

        }

        private void BValiderClick(object sender, EventArgs e)
        {
            // Resetting to None keeps the form open after the click, unless a matching row sets OK
            // further down.
            DialogResult = DialogResult.None;
            if (this.ETRC.Text.Length > 0)
            {
                try
                {
                    SqlCommand command = new SqlCommand("SELECT a.BARCODE AS TRC,b.ARP6 AS CATPROFIL FROM PLG_CONN2 AS a JOIN PLG_CONNOP2 as b ON a.CODECONN=b.CODECONN WHERE a.BARCODE=@TRC AND a.ACTIF<=1", this.ConnectionPlm);
                    // Typing ABC queries BARCODE = 'ABC_R'. Only rows whose ACTIF value is at most
                    // 1 can match.
                    command.Parameters.AddWithValue("@TRC", this.ETRC.Text + "_R");
                    SqlDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        // Both sides are trimmed before the comparison. If prf is null, Trim
                        // throws, and the catch below shows that error.
                        if (this.prf.Trim() != reader["CATPROFIL"].ToString().Trim())
                        {
                            MessageBox.Show(Messages.ErroProfil + ' ' + reader["CATPROFIL"].ToString().Trim(),prf);
                        }
                        else
                        {
                            this.trc = reader["TRC"].ToString().Trim();
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            if (this.DialogResult != DialogResult.OK)
            {
                this.ETRC.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
