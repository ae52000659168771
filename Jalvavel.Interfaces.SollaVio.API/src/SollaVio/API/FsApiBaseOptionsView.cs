/*
 * Edits the URL, login and password of an FsApiBaseOptions object and tests a connection with
 * them. SetFsApiBaseOptions must run before the check button is clicked, because the click handler
 * reads the stored options. SetReadOnly turns the inputs and the button on or off together.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Interfaces.SollaVio.API
{
    public partial class FsApiBaseOptionsView : SpUserControl
    {
        private FsApiBaseOptions options;

        public void SetFsApiBaseOptions(FsApiBaseOptions value)
        {
            options = value;
            // Old bindings are cleared before rebinding, since adding a second binding on the same
            // Text property throws.
            this.tbURL.DataBindings.Clear();
            this.tblUserName.DataBindings.Clear();
            this.tblUserPassword.DataBindings.Clear();
            bsFsApiBaseOptions.DataSource = options;
            // OnPropertyChanged writes each edit back to the options as it is typed.
            this.tbURL.DataBindings.Add(new Binding("Text", bsFsApiBaseOptions, "URL", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tblUserName.DataBindings.Add(new Binding("Text", bsFsApiBaseOptions, "UserName", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tblUserPassword.DataBindings.Add(new Binding("Text", bsFsApiBaseOptions, "Password", true, DataSourceUpdateMode.OnPropertyChanged));
        }

        public FsApiBaseOptionsView()
        {
            InitializeComponent();
        }

        private void OnClick(object sender, EventArgs e)
        {
            SollavioAPIHelper helper = null;

            try
            {
                // An Unknown mode is rejected before any helper is made; the exception reaches the
                // catch below and is shown in a message box.
                if (options.OpMode == OpMode.Unknown)
                {
                    throw new Exception(Traduction.TradWord("AMBIGUOUS CONFIGURATION"));
                }
                else
                    helper = new SollavioAPIHelper();

                // The helper is disposed once the login and message finish, or when either throws.
                using (helper)
                {
                    helper.Login(options.OpMode, options.UserName, options.Password, options.URL, options.IPAddress, options.IPPort, "SP.CNX.TST");

                    ElnoRa.MessageBox.Show(Traduction.TradWord("Connexion OK"), "Connexion", ValvoNia.Base.Enums.SP_Message_Image.Information);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        public void SetReadOnly(bool value)
        {
            this.tbURL.Enabled = !value;
            btnCheckConnection.Enabled = !value;
            this.tblUserName.Enabled = !value;
            this.tblUserPassword.Enabled = !value;
        }

    }
}
