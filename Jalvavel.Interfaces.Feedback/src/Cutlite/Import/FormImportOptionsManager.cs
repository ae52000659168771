/*
 * Edits an ImportOptions object in an options form: the constructor binds it as the form's data
 * source, and button handlers either test a PostgreSQL connection or reset the options to
 * defaults. HandleEvents and UnhandleEvents attach and detach the same three handlers.
 */
using System;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using Npgsql;

namespace Jalvavel.Interfaces.Feedback.Cutlite.Import
{
	public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
	{
		private ImportOptions _options;


		public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
			: base(isReadOnly)
		{
			// Kept so the handlers read and write the same instance the form is bound to.
			_options = options;
			Form.bsOptions.DataSource = _options;
			Form.tsGeneral.SelectedTab = Form.tiGeneral;
		}


		private void OnTestConnectionClick(object sender, EventArgs e)
		{
		    try
		    {
		        // Copies typed field values into the options first, so the test uses the current
		        // input rather than older values.
		        Form.UpdateOptionsFromFields(_options);

		        // A null or empty string skips the connection attempt and shows the invalid-string
		        // message instead.
		        if (!string.IsNullOrEmpty(_options.MachineConnectionString))
		        {
                    // The using block disposes the connection whether Open succeeds or throws.
                    using (NpgsqlConnection connection = new NpgsqlConnection(
                        Import.FormatMachineConnectionString(_options)))
                    {
                        
						connection.Open();
						
						ElnoRa.MessageBox.Show(
		                    Traduction.TradWord("Connexion réussie !"), 
							Traduction.TradWord("Interface CutLITE"));
						
					}
		            }
		        else
		        {
		            ElnoRa.MessageBox.Show(Traduction.TradWord("Chaine de connexion invalide"), Traduction.TradWord("Interface CutLITE"));
		        }
		    }
		    catch (Exception eErr)
		    {
		        // Any failure, including a failed Open, ends here and is shown to the user.
		        ElnoRa.MessageBox.Show(eErr);
		    }
		}


		private void OnRestoreDefaultClick(object sender, EventArgs e)
		{
			RestoreDefaultOptions();
		}


		private void OnFormTextChanged(object sender, EventArgs e)
		{
		}

		#region Private methods

		private void RestoreDefaultOptions()
		{
			_options.Username = "app_user";
			_options.MachineConnectionString = "host=db-server.example;password=<password>;username=app_user;Database=CutLITE;Port=5437";
			_options.DataBaseName = "CutLITE";
			Form.RefreshOptionsFields(_options);
			_options.Password = "<password>";
			_options.WorkstationName = "db-server.example";
			_options.Port = (uint)5437;

		}

		#endregion


		#region Overridden methods
		/// <summary>
		/// Base handlers are attached first, and UnhandleEvents mirrors this list so each += has a
		/// matching -=.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			this.Form.btnTestConnection.Click += OnTestConnectionClick;
			this.Form.btnRestoreDefault.Click += OnRestoreDefaultClick;
			this.Form.tbMachineConnectionString.TextChanged += OnFormTextChanged;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.Form.btnTestConnection.Click -= OnTestConnectionClick;
			this.Form.btnRestoreDefault.Click -= OnRestoreDefaultClick;
			this.Form.tbMachineConnectionString.TextChanged -= OnFormTextChanged;
		}
		#endregion
	}
}
