/*
 * Settings dialog that loads its fields from the INI file Setup.IniFile and writes them back on
 * OK. The user, server, password and database fields form an SQL Server login. Opening the
 * database list queries sys.databases through master, and both the test button and Save first open
 * a connection with those values. Save also requires two folders to exist before writing any key.
 * OK sets DialogResult to Retry before Save, and FormClosing cancels the close while it stays
 * Retry, so a failed save keeps the dialog open. Another button opens a fixed local Firebird file
 * and shows its character set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

namespace Jalvavel.GardaVan
{
    public partial class Options : Form
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        // Custom Controls
        private Button cancel;
		private Button ok;
        private GroupBox gGardaVan;
        private Button connectionTest;
        private TableLayoutPanel tableLayout;
        private Label lTitle;
        private TextBox eTitle;
        private Label lServer;
        private TextBox eServer;
        private Label lPath;
        private Label lPassword;
        private TextBox ePassword;
        private ComboBox eDriver;
        private TextBox ePath;
        private TextBox eDatabase;
        private GroupBox gFile;
        private Label lDatabase;
        private Button browseDatabase;
        private Label lDriver;
        private TextBox eCaption;
        private Button browsePath;
        private ComboBox eTypCon;
        private Label lTypCon;
        private CheckBox cbAddGardaVan;
        private Button connectionTestFile;
        private CheckBox cbOption;
        private Label lLng;
        private Label lDataMail;
        private TextBox eDataMail;

        public Options()
        {
            // Required designer variables.
            InitializeComponent();
        }

		// Sql Browse
        private void eDriver_onDrop(object sender, EventArgs e)
        {
            // Runs on every drop-down, so the list is rebuilt from the server each time it opens.
            // eTitle is passed as the SQL Server user, and eDriver is both the combo being filled
            // and, later, the database name.
            DBEnumSQL(sender as ComboBox, eTitle.Text, eServer.Text, ePassword.Text);
        }

        // Test di connessione
        private void connectionTest_Click(object sender, EventArgs e)
        {
			// MessageStateError already shows any failure under this caption, so only success
			// needs a message here.
			int result = MessageStateError(this.eTitle.Text, this.eServer.Text, this.ePassword.Text, this.eDriver.Text, "Test di connessione");
			if (result > 0)
	            MessageBox.Show("Test di connessione effettuata con successo.", "Verifica database", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        // Esci
		private void cancel_Click(object sender, EventArgs e)
		{
			// The cancel button has DialogResult.Cancel in the designer, and WinForms applies it
			// before Click runs. DialogResult is therefore no longer Retry, and FormClosing lets
			// the close through.
			Close();
		}

		// Salva
		private void ok_Click(object sender, EventArgs e)
		{
			// Retry is set first so that a false Save leaves it in place and FormClosing cancels
			// the close. OK replaces it only when every check passed and the keys were written.
			DialogResult = DialogResult.Retry;
			if (Save())
				DialogResult = DialogResult.OK;
		}
		private bool Save()
		{
			// Nothing is validated or written unless the SQL Server login with the typed values
			// succeeds. On failure the error has already been shown, and focus goes back to the
			// user field.
			int result = MessageStateError(this.eTitle.Text, this.eServer.Text, this.ePassword.Text, this.eDriver.Text, "Salvataggio configurazione");
			if (result > 0)
			{
                // Path.Combine returns UI.FOLDER.PATH_DATA alone when ePath is empty or when
                // PATH_DATA is rooted, so the folder tested may not be under ePath.
                if (Directory.Exists(Path.Combine(ePath.Text, UI.FOLDER.PATH_DATA)) == false)
                {
                    DialogResult dr = MessageBox.Show(Path.Combine(ePath.Text, UI.FOLDER.PATH_DATA) + MSG.NO_PATH,
                                    UI.CAPTION.CONFIG, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // eDatabase must name an existing folder, not a file. Its browse button also picks
                // folders.
                if (Directory.Exists(this.eDatabase.Text) == false)
                {
                    DialogResult dr = MessageBox.Show(eDatabase.Text + MSG.NO_PATH,
                                    UI.CAPTION.CONFIG, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // setup controls values in profil sector
                Setup.WritePrivateProfileString(PROF.SKEY.SETUP, PROF.SVAL.SETUP.MET, this.eTitle.Text, Setup.IniFile);
                Setup.WritePrivateProfileString(PROF.SKEY.SETUP, PROF.SVAL.CONNECTION.SVR, this.eServer.Text, Setup.IniFile);
				Setup.WritePrivateProfileString(PROF.SKEY.SETUP, PROF.SVAL.CONNECTION.PWD, this.ePassword.Text, Setup.IniFile);
				Setup.WritePrivateProfileString(PROF.SKEY.SETUP, PROF.SVAL.CONNECTION.DRV, this.eDriver.Text, Setup.IniFile);
                Setup.WritePrivateProfileString(PROF.SKEY.SETUP, PROF.SVAL.SETUP.MAIL, this.eDataMail.Text, Setup.IniFile);
                // Booleans are stored as "1" or "0". Options_Load checks the box only for "1", so
                // any other value, including a missing key, reads as unchecked.
                Setup.WritePrivateProfileString(PROF.SKEY.SETUP, "AddGardaVan", this.cbAddGardaVan.Checked ? "1" : "0", Setup.IniFile);
				Setup.WritePrivateProfileString(PROF.SKEY.GFILE, "Caption", this.eCaption.Text, Setup.IniFile);
				Setup.WritePrivateProfileString(PROF.SKEY.GFILE, "Option", this.cbOption.Checked ? "1" : "0", Setup.IniFile);
				Setup.WritePrivateProfileString(PROF.SKEY.GFILE, PROF.SVAL.GFILE.PTH, this.ePath.Text, Setup.IniFile);
				Setup.WritePrivateProfileString(PROF.SKEY.GFILE, PROF.SVAL.GFILE.DTA, this.eDatabase.Text, Setup.IniFile);
				// The language combo is saved by position, so the stored value depends on the
				// order of its items. For example, the second item is saved as "1", and with
				// nothing selected SelectedIndex is -1, which is saved as "-1".
				Setup.WritePrivateProfileString(PROF.SKEY.GFILE, PROF.SVAL.SETUP.LNG, this.eTypCon.SelectedIndex.ToString(), Setup.IniFile);
			
				return true;
			}
			this.eTitle.Focus();
			return false;
		}
		// Browse per percorso database Firebird
		private void browsePath_Click(object sender, EventArgs e)
		{
			// The dialog opens at the current ePath when it has text. The field changes only when
			// the user confirms with OK.
			FolderBrowserDialog ofd = new FolderBrowserDialog();
			
			if (!string.IsNullOrEmpty(this.ePath.Text))
				ofd.SelectedPath = this.ePath.Text;
				
			if (ofd.ShowDialog(this) == DialogResult.OK)
				this.ePath.Text = ofd.SelectedPath;
		}
		// Browse per database Firebird
		private void browseDatabase_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog ofd = new FolderBrowserDialog();
			
			if (!string.IsNullOrEmpty(this.eDatabase.Text))
				ofd.SelectedPath = this.eDatabase.Text;
			
			if (ofd.ShowDialog(this) == DialogResult.OK)
			{
				this.eDatabase.Text = ofd.SelectedPath;
			}
		}
		// Verifica connessione al database
        private void connectionTestFile_Click(object sender, EventArgs e)
		{
			// Tests the file at UI.FILE.PATH_DATA combined with UI.FILE.DB500, not the path or
			// database typed in the page. A missing file stops the test before any connection is
			// tried.
			string DataPath = Path.Combine(UI.FILE.PATH_DATA, UI.FILE.DB500);
            if (File.Exists(DataPath) == false)
            {
                // Messaggio di avviso 
                MessageBox.Show(MSG.NO_CONN);
                return;
            }
            try
            {
                // User, password, server and port come from UI constants and literals, not from
                // the form. An invalid connection string throws here and is shown by the outer
                // catch.
                FbConnection con = new FbConnection(string.Concat(@"User=", UI.DBUSER.USER_, ";",
					"Password=", UI.DBUSER.PASSWD, ";",
					"Database=", DataPath, ";",
					"DataSource=", UI.DBSERVER.DB_LOCAL, ";",
					"Port=3050;Dialect=3;Character Set=NONE;Connection Lifetime=15;",
					"Pooling=true; MinPoolSize=0; MaxPoolSize=50;",
					"Packet Size=8192; ServerType=1"));
				
                try
                {
					con.Open();
					// RDB$DATABASE normally has a single row, so a false Read is reported as
					// RCONN_NOK rather than as an error.
					FbDataReader reader = new FbCommand("SELECT RDB$CHARACTER_SET_NAME FROM RDB$DATABASE", con).ExecuteReader();
					if (reader.Read())
						MessageBox.Show(reader["RDB$CHARACTER_SET_NAME"].ToString(), MSG.CAP_RCONN);
					else
						MessageBox.Show(MSG.RCONN_NOK);
					reader.Close();
				} catch (Exception dbEx) {
					// Database Error
					MessageBox.Show(dbEx.Message);
				}
			
				// Chiudo la connessione
                if (con.State == ConnectionState.Open)
				{
					// Reached after either branch of the inner try, because its catch only shows
					// the message.
					con.Close();
					con.Dispose();
				}
			}
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
		}

        // Mostra i valori salvati
        private void Options_Load(object sender, EventArgs e)
        {
            // Reads back the keys that Save writes; a missing key leaves its field empty.
            this.eTitle.Text = ReadProfile(PROF.SKEY.SETUP, PROF.SVAL.SETUP.MET);
            this.eServer.Text = ReadProfile(PROF.SKEY.SETUP, PROF.SVAL.CONNECTION.SVR);
            this.ePassword.Text = ReadProfile(PROF.SKEY.SETUP, PROF.SVAL.CONNECTION.PWD);
            // The driver list is a drop-down list, so the saved database is added before it can
            // be selected.
            string driver = ReadProfile(PROF.SKEY.SETUP, PROF.SVAL.CONNECTION.DRV);
            if (driver != "")
            {
                this.eDriver.Items.Add(driver);
                this.eDriver.SelectedItem = driver;
            }
            this.eDataMail.Text = ReadProfile(PROF.SKEY.SETUP, PROF.SVAL.SETUP.MAIL);
            this.cbAddGardaVan.Checked = ReadProfile(PROF.SKEY.SETUP, "AddGardaVan") == "1";
            this.eCaption.Text = ReadProfile(PROF.SKEY.GFILE, "Caption");
            this.cbOption.Checked = ReadProfile(PROF.SKEY.GFILE, "Option") == "1";
            this.ePath.Text = ReadProfile(PROF.SKEY.GFILE, PROF.SVAL.GFILE.PTH);
            this.eDatabase.Text = ReadProfile(PROF.SKEY.GFILE, PROF.SVAL.GFILE.DTA);
            int lng;
            // The saved index is applied only when it parses and is below the item count. With
            // three items, "2" selects the third, "5" is ignored, and "-1" passes the check and
            // clears the selection.
            if (int.TryParse(ReadProfile(PROF.SKEY.GFILE, PROF.SVAL.SETUP.LNG), out lng) && lng < this.eTypCon.Items.Count)
                this.eTypCon.SelectedIndex = lng;
        }

        /// <summary>
        /// Reads one key into a 255-character buffer with an empty default. A missing key or
        /// section yields "", and longer values come back truncated to the buffer.
        /// </summary>
        private static string ReadProfile(string section, string key)
        {
            StringBuilder value = new StringBuilder(255);
            Setup.GetPrivateProfileString(section, key, string.Empty, value, 255, Setup.IniFile);
            return value.ToString();
        }

        // SQL Server login made of the values typed in the page.
        private static string SqlConnectionString(string user, string server, string password, string database)
        {
            // The builder quotes values that contain separators, so a ';' in typed text stays part
            // of that value instead of starting a new keyword.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.InitialCatalog = database;
            builder.UserID = user;
            builder.Password = password;
            return builder.ConnectionString;
        }

        // Elenco dei database del server
        private void DBEnumSQL(ComboBox combo, string user, string server, string password)
        {
            // Fills the list with the server's databases; the selected one stays selected when the
            // server still has it.
            object selected = combo.SelectedItem;
            try
            {
                // Connects to master so the list can be read before a database has been chosen.
                using (SqlConnection con = new SqlConnection(SqlConnectionString(user, server, password, "master")))
                {
                    con.Open();
                    SqlCommand command = new SqlCommand("SELECT name FROM sys.databases ORDER BY name", con);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // The old items are cleared only once the reader is open, so a failed
                        // login keeps the previous list.
                        combo.Items.Clear();
                        while (reader.Read())
                            combo.Items.Add(reader.GetString(0));
                    }
                }
                // eDriver is a DropDownList, so the earlier choice can be restored only when the
                // new list contains it. After Clear nothing is selected otherwise.
                if (selected != null && combo.Items.Contains(selected))
                    combo.SelectedItem = selected;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MSG.CAP_RCONN, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Verifica della connessione
        private int MessageStateError(string user, string server, string password, string database, string caption)
        {
            // 1 when the database opens with the values typed in the page; otherwise the error is
            // shown under the caption and -1 is returned.
            try
            {
                // The connection is opened and disposed at once without running a query. It only
                // proves that the login and database are reachable.
                using (SqlConnection con = new SqlConnection(SqlConnectionString(user, server, password, database)))
                {
                    con.Open();
                }
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Callers only test result > 0, so the sign is what matters.
                return -1;
            }
        }

        private void Options_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels any close while DialogResult is Retry, the value ok_Click leaves when Save
            // fails. The cancel button and a successful OK replace it before closing.
            e.Cancel = DialogResult == DialogResult.Retry;
        }
    }
}
