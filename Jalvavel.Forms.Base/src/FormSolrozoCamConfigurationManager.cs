/*
 * Edits the connection settings (server, password, database, user) that are stored as one
 * serialized value in a named parameter table, and checks them against a database engine. Open and
 * AfterSave reload the table and call _restoreDataConfiguration, which rebuilds _dataConfiguration
 * and fills the controls, while BeforeSave serializes the current control texts back into the
 * first row. The control handlers compare control texts with _dataConfiguration to flag the row as
 * modified, and reset the cached database and user lists when the server, password or database
 * changes. The drop-down lists are fetched lazily through a DatabaseManager instance, and the
 * check button asks an engine proxy, created once and cached, to validate the connection.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using NormeLin.Base.Param;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Jalvavel.Forms.Base
{
	/// <summary>Permet de gérer le paramétrage des tâches d'installation Solrozo App CAM</summary>
	public sealed class FormSolrozoCamConfigurationManager : FormStandardManager<FormSolrozoCamConfiguration>
	{
		/// <summary>
		/// Rights applied through SetDroits; looked up for the current user in the constructor and
		/// replaced by _restoreDataConfiguration when a stored configuration deserializes.
		/// </summary>
		private Function _function;
		private Param_Table _paramTable;
		/// <summary>
		/// Last loaded or known value per setting key, compared with the control texts to decide
		/// whether to call ModificationRow; it always starts with the four keys added by
		/// _dataConfigurationInitialize.
		/// </summary>
		private Dictionary<string, string> _dataConfiguration;
		/// <summary>
		/// Key-to-name map bound to cbDatabase; a single entry with key -1 is the placeholder
		/// GetDatabaseList returns when no list could be read.
		/// </summary>
		private Dictionary<Int32, string> _connectionDatabaseAvailable;
		private Dictionary<Int32, string> _connectionUserAvailable;
		/// <summary>
		/// True while this class itself sets combo contents, so the combo handlers that check it
		/// skip change tracking for those programmatic updates.
		/// </summary>
		private Boolean _isFilling;
		private AgiApplicationProxy _dbEngineData;
		/// <summary>Retourne une instance de l'interface Engine DB</summary>
		private AgiApplicationProxy _DbEngineData
		{
			get
			{
				// If the proxy constructor throws, the finally block still restores the name and
				// the field stays null, so the next access tries again.
				if (this._dbEngineData != null)
					return this._dbEngineData;
				String _plateNestingAppNameInitialValue = Param.PlateNestingAppName;
				// GetAgiApplicationInstance reads PlateNestingAppName, so it is blanked for the
				// call. The finally block puts the caller's value back, and the proxy is then cached
				// for the life of the manager.
				Param.PlateNestingAppName = String.Empty; // Pour que GetAgiApplicationInstance ne remplace pas la valeur par défaut
				try
				{
					this._dbEngineData = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(null, ValvoNia.Base.Enums.ActcutVersion.Actcut8_3));
				}
				finally
				{
					Param.PlateNestingAppName = _plateNestingAppNameInitialValue;
				}
				return this._dbEngineData;
			}
		}
		/// <summary>Contient les connexions disponible</summary>
		private Dictionary<Int32, String> _ConnectionDatabaseAvailable
		{
			get
			{
				// A real list is kept, but the one-entry placeholder keyed -1 is treated like no
				// list, so a failed lookup is retried on the next drop-down.
				if (this._connectionDatabaseAvailable == null || this._connectionDatabaseAvailable.Count == 1 && this._connectionDatabaseAvailable.Keys.First() == -1)
					this._connectionDatabaseAvailable = this.GetDatabaseList();
				return this._connectionDatabaseAvailable;
			}
		}
		/// <summary>Contient les connexions disponible</summary>
		private Dictionary<Int32, String> _ConnectionUserAvailable
		{
			get
			{
				// Unlike the database list, a placeholder user list stays cached until something
				// resets the field to null (database or credential change, Cancel, or
				// GetDatabaseList).
				if (this._connectionUserAvailable == null)
				{
					this._connectionUserAvailable = this.GetUserList();

				}
				return this._connectionUserAvailable;
			}
		}
		public FormSolrozoCamConfigurationManager() : base()
		{
			this._function = CurrentUser.GetFunctionByType(typeof(FormSolrozoCamConfigurationManager));
			// Filling the dictionary here lets the handlers find the four keys even before Open
			// has loaded anything.
			_dataConfigurationInitialize();
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
			Form.tsBtnSolrozoCamManager.Click += _tsBtnSolrozoCamManager_Click;
			Form.btnCheckCnx.Click += _btnConnection_Click;
			Form.cbDatabase.SelectedIndexChanged += _cbDatabase_SelectedIndexChanged;
			Form.cbUser.SelectedIndexChanged += _cbUser_SelectedIndexChanged;
			Form.cbDatabase.TextChanged += _cbDatabase_TextChanged;
			Form.cbUser.TextChanged += _cbUser_TextChanged;
			// The list loaders are attached to DropDown, so the server is queried only when the
			// user opens a list, not when the form opens.
			Form.cbDatabase.DropDown += _cbDatabase_GotFocus;
			Form.cbUser.DropDown += _cbUser_GotFocus;
			// Server and password boxes share one LostFocus handler, which works out the setting
			// key from the control name.
			Form.tbServer.LostFocus += pwdTextBox_LostFocus; ;
			Form.tbPassword.LostFocus += pwdTextBox_LostFocus; ;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			Form.tsBtnSolrozoCamManager.Click -= _tsBtnSolrozoCamManager_Click;
			Form.btnCheckCnx.Click -= _btnConnection_Click;
			Form.cbDatabase.SelectedIndexChanged -= _cbDatabase_SelectedIndexChanged;
			Form.cbUser.SelectedIndexChanged -= _cbUser_SelectedIndexChanged;
			Form.cbDatabase.TextChanged -= _cbDatabase_TextChanged;
			Form.cbUser.TextChanged -= _cbUser_TextChanged;
			Form.cbDatabase.DropDown -= _cbDatabase_GotFocus;
			Form.cbUser.DropDown -= _cbUser_GotFocus;
			Form.tbServer.LostFocus -= pwdTextBox_LostFocus; ;
			Form.tbPassword.LostFocus -= pwdTextBox_LostFocus; ;
		}

		protected override void Open(string Key)
		{
			// The table is looked up by its parameter name on each open; its first row holds the
			// stored configuration.
			_paramTable = Param_Factory.GetByParameterName(Param.PlateSolrozoAppCamName);
			_restoreDataConfiguration();
		}

		protected override void BeforeSave(CancelEventArgs e)
		{
			// The default argument gives the EncryptAndCompress form, which is what gets stored.
			String _xml = this._DataConfigurationSerializeToBase64();
			// When serialization fails it returns null, so nothing is written and the save is not
			// cancelled.
			if (!String.IsNullOrWhiteSpace(_xml))
			{
				this._paramTable.First().PRM_X = _xml;
				this._paramTable.FactorySave();
			}
		}

		protected override void AfterSave()
		{
			base.AfterSave();
			// Reloading from the table after saving makes _dataConfiguration match what was
			// stored, so later edits are compared with the saved values.
			this._paramTable = Param_Factory.GetByParameterName(Param.PlateSolrozoAppCamName);
			this._restoreDataConfiguration();
			this.SetError(this.Form.groupPanel1, "", true);
		}

		protected override void Cancel()
		{
			base.Cancel();
			// Clearing the data sources and both caches makes the next drop-down fetch fresh lists
			// for the restored settings.
			this.Form.cbDatabase.DataSource = null;
			this.Form.cbUser.DataSource = null;
			this._connectionDatabaseAvailable = null;
			this._connectionUserAvailable = null;
			this.Form.tbVersion.Text = String.Empty;
			this.Form.tbBackupDate.Text = String.Empty;
			this._restoreDataConfiguration();
		}

		#region Events
		/// <summary>Permet d'ouvrir l'application DatabaseManager</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _tsBtnSolrozoCamManager_Click(Object sender, EventArgs e)
		{
			// Pour que GetAgiApplicationInstance ne remplace pas la valeur par défaut
			String _plateNestingAppNameInitialValue = Param.PlateNestingAppName; 
			// The value is restored after the try/catch rather than in a finally; because the
			// catch takes every Exception and only logs, the restore also runs after a failed
			// launch.
			Param.PlateNestingAppName = string.Empty;
			try
			{
				using DatabaseManagerApplicationProxy _databaseManagerData = new DatabaseManagerApplicationProxy(ActcutManager.GetDatabaseManagerApplicationInstance());
				if (_databaseManagerData != null)
					if (_databaseManagerData.Obj != null)
						_databaseManagerData.Obj.Run(null, 0, true, false);
			}
			catch (Exception)
			{
				Log.WriteLog(LogEventType.Erreur, "DatabaseManager non trouvé. Installez SolrozoApp DB et paramétrez la localisation (CatalogPath) dans les paramètres de l'interface technique.", "", "");
			}
			Param.PlateNestingAppName = _plateNestingAppNameInitialValue;
		}

		/// <summary>Permet de vérifier la validité de la connexion</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _btnConnection_Click(Object sender, EventArgs e)
		{
			// Both result boxes are cleared first so a failed or partial check leaves no older
			// result on screen.
			this.Form.tbVersion.Text = String.Empty;
			this.Form.tbBackupDate.Text = String.Empty;
			// Server, user and database must contain non-whitespace text, whereas the password
			// only has to be non-empty.
			if (!String.IsNullOrWhiteSpace(this.Form.tbServer.Text) && !String.IsNullOrWhiteSpace(this.Form.cbUser.Text) && !string.IsNullOrEmpty(Form.tbPassword.Text) && !String.IsNullOrWhiteSpace(this.Form.cbDatabase.Text))
			{
				this.Form.Cursor = Cursors.WaitCursor;
				try
				{
					// The settings are passed as plain XML (no EncryptAndCompress) and the answer
					// is a name-to-value map read by key below.
					Dictionary<String, String> _coll = this._DbEngineData.Obj.CheckConnection(this._DataConfigurationSerializeToBase64(false), true);
					if (_coll != null && _coll.Count > 0)
					{
						String _value;
						// -- Test if database right
						if (_coll.TryGetValue("DatabaseName", out _value) && !String.IsNullOrWhiteSpace(_value))
							this.SetError(this.Form.cbDatabase, String.Empty, false);
						else
							this.SetError(this.Form.cbDatabase, "Database", true);
						// Missing version keys fall back to the translated word "Database", so the
						// version line is always filled.
						String _solrozoCamVersion;
						if (!_coll.TryGetValue("SolrozoCamVersion", out _solrozoCamVersion))
							_solrozoCamVersion = Traduction.TradWord("Database");
						String _solrozoCamLocationVersion;
						if (!_coll.TryGetValue("DatabaseVersion", out _solrozoCamLocationVersion))
							_solrozoCamLocationVersion = Traduction.TradWord("Database");
						// The first value shown is the one just read from "DatabaseName", not a
						// version key.
						this.Form.tbVersion.Text = String.Format("{0} : {1}, {2} : {3} ({4})", Traduction.TradWord("Transmission server version"), _value, Traduction.TradWord("Version database server"), _solrozoCamVersion, _solrozoCamLocationVersion);
						// ---
						if ((@_value.CompareTo(_solrozoCamVersion) != 0)) // Compare twice version
							this.SetError(this.Form.tbVersion, "not supported : two same server version: {0} and {1} that :{2} and {3}", true);
						else
							this.SetError(this.Form.tbVersion, String.Empty, false);
						// -- Test user password
						if (!_coll.TryGetValue("PasswordUser", out _value) || String.IsNullOrWhiteSpace(_value))
						{
							// A missing or blank PasswordUser entry is reported on cbUser with the
							// error flag set to false, unlike the database and backup checks.
							_value = Traduction.TradWord("Database");
							this.SetError(this.Form.cbUser, String.Format("{0} : {1}", Traduction.TradWord("user right"), _value), false);
						}
						else
							this.SetError(this.Form.cbUser, String.Empty, false);
						// Backup date
						DateTime _dBackupTime;
						// The date is parsed with the application's culture format; a missing key
						// or unparseable text flags the backup box and leaves it empty.
						if (!_coll.TryGetValue("BackupDate", out _value) || !DateTime.TryParse(_value, Variables.Culture.DateTimeFormat, DateTimeStyles.None, out _dBackupTime))
							this.SetError(this.Form.tbBackupDate, "Database", true);
						else
						{
							TimeSpan _deltaTime = DateTime.Now.Subtract(_dBackupTime);
							// Only whole days count: a backup 30 days and 20 hours old gives Days
							// = 30 and no warning, while 31 days gives the warning; the date is
							// shown in both cases.
							if (_deltaTime.Days > 30)
								this.SetError(this.Form.tbBackupDate, "Backup time : script with backup may be not in use", true);
							else
								this.SetError(this.Form.tbBackupDate, String.Empty, false);
							this.Form.tbBackupDate.Text = _value;
						}
					}
					else
					{
						// An empty or null answer from the engine shows the connection-failure
						// text in the version box instead of any per-field errors.
						this.Form.tbVersion.Text = Traduction.TradWord("Défaut de connexion sur la base de donnée");
					}
				}
				catch (Exception)
				{
					Log.WriteLog(LogEventType.Erreur, "CheckConnection erreur de méthode CheckConnection vérifier la dll interop.DbDataApp", "", "");
				}
				// Every Exception is caught above, so the wait cursor is put back after any
				// failure of the check.
				this.Form.Cursor = Cursors.Default;
			}
			else
			{
				/* Error manquant des paramètres*/
				ElnoRa.MessageBox.Show(Traduction.TradWord("Défaut de connexion sur la base de donnée"), "", SP_Message_Image.Question);
			}
		}

		private void pwdTextBox_LostFocus(Object sender, EventArgs e)
		{
			if (sender is DevComponents.DotNetBar.Controls.TextBoxX _tbTextBoxX)
			{
				String _caract;
				Boolean _isModify = false;
				String _name = _tbTextBoxX.Name;
				// Control names may carry a fixed prefix; once it is stripped, the rest of the
				// name is used as the dictionary key.
				if (_name.StartsWith(Form_SolrozoCamConfiguration_Definition.PropertyIsTextBoxStart))
					_name = _name.Substring(Form_SolrozoCamConfiguration_Definition.PropertyIsTextBoxStart.Length);
				if (this._dataConfiguration.TryGetValue(_name, out _caract))
				{
					// Only a trimmed value that differs from the known one counts as a change, so
					// leaving the box without editing marks nothing.
					if (_caract != _tbTextBoxX.Text.Trim())
					{
						this.ModificationRow();
						_isModify = true;
					}
				}
				else
				{
					this._dataConfiguration.Add(_name, _tbTextBoxX.Text.Trim());
					this.ModificationRow();
					_isModify = true;
				}
				if (_isModify)
				{
					// Réinitialisation des listes de database et user
					if (_name == Form_SolrozoCamConfiguration_Definition.PropertyServerNameStart || _name == Form_SolrozoCamConfiguration_Definition.PropertyPasswordStart)
					{
						// Réinitialiser toute connexion existante
						this._connectionDatabaseAvailable = null;
						this._connectionUserAvailable = null;
						// Clearing the data sources as well as the caches makes the next drop-down
						// call the server again with the new credentials.
						this.Form.cbDatabase.DataSource = null;
						this.Form.cbUser.DataSource = null;
					}
					// Maintenir le focus sur le controle
					if (_name == Form_SolrozoCamConfiguration_Definition.PropertyServerNameStart)
						this.Form.tbPassword.Focus();
				}
			}
		}
		/// <summary>Permet de restorer les paramètres de sauvegarde</summary>
		private void _restoreDataConfiguration()
		{
			// Initialisation du dictionary des paramètres
			this._dataConfigurationInitialize();
			// Récupérer les paramètres s'il y en a
			Param_Row _pRowData = this._paramTable?.First();
			// Only when the stored value is present and deserializes into the dictionary is
			// _function replaced by a new Function before SetDroits applies it.
			if (_pRowData?.PRM_X != DBNull.Value && SolrozoHelper.Deserialize(_pRowData.PRM_X.ToStringValue(), this._dataConfiguration, true))
				this._function = new Function();
			// -- Mettre à jour interface
			this.SetDroits(this._function);
			this.Form.tbServer.Focus();

			String _value;
			// Server and password are text boxes tracked on LostFocus, so setting their text here
			// raises no change tracking and needs no _isFilling guard.
			if (this._dataConfiguration.TryGetValue(Form_SolrozoCamConfiguration_Definition.PropertyServerNameStart, out _value)) this.Form.tbServer.Text = _value;

			if (this._dataConfiguration.TryGetValue(Form_SolrozoCamConfiguration_Definition.PropertyPasswordStart, out _value)) this.Form.tbPassword.Text = _value;
			this._isFilling = true;
			// The database must be set before the user: its TextChanged handler clears cbUser even
			// while _isFilling is true, so the reverse order would wipe the restored user.
			if (this._dataConfiguration.TryGetValue(Form_SolrozoCamConfiguration_Definition.PropertyDatabaseNameStart, out _value)) this.Form.cbDatabase.Text = _value;
			if (this._dataConfiguration.TryGetValue(Form_SolrozoCamConfiguration_Definition.PropertyUserNameStart, out _value)) this.Form.cbUser.Text = _value;
			this._isFilling = false; 
			this.SetError(this.Form.cbUser, String.Empty, false);
		}

		/// <summary>Permet d'initialiser le dictionary des paramètres</summary>
		private void _dataConfigurationInitialize()
		{
			// The instance is reused and cleared rather than replaced, then refilled with the four
			// keys set to empty strings.
			if (this._dataConfiguration == null)
				this._dataConfiguration = new Dictionary<string, string>();
			else
				this._dataConfiguration.Clear();
			//--
			this._dataConfiguration.Add(Form_SolrozoCamConfiguration_Definition.PropertyServerNameStart, String.Empty);
			this._dataConfiguration.Add(Form_SolrozoCamConfiguration_Definition.PropertyDatabaseNameStart, String.Empty);
			this._dataConfiguration.Add(Form_SolrozoCamConfiguration_Definition.PropertyUserNameStart, String.Empty);
			this._dataConfiguration.Add(Form_SolrozoCamConfiguration_Definition.PropertyPasswordStart, String.Empty);
		}
		#endregion
		/// <summary>Ajout des disponibilités de connexion DB</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _cbDatabase_GotFocus(Object sender, EventArgs e)
		{
			// Vérification si la liste est initialisée
			if (this._ConnectionDatabaseAvailable != null && this._ConnectionDatabaseAvailable.Count > 0 && this.Form.cbDatabase.DataSource == null)
			{
				this._isFilling = true;
				// Ajout des collection aux controls cbox
				this.Form.cbDatabase.DataSource = new BindingSource(this._ConnectionDatabaseAvailable, null);
				this.Form.cbDatabase.DisplayMember = "Value";
				this.Form.cbDatabase.ValueMember = "Key";
				// Terminee autoriser la maj des champs
				this._isFilling = false;
			}
		}

		private void _cbUser_GotFocus(Object sender, EventArgs e)
		{
			// Users are listed per database, so nothing is fetched while no database name is
			// entered.
			if (!String.IsNullOrEmpty(this.Form.cbDatabase.Text.Trim()))
			{
				if (this._ConnectionUserAvailable != null && this._ConnectionUserAvailable.Count > 0 && this.Form.cbUser.DataSource == null)
				{
					this._isFilling = true;
					// Ajout des collection aux controls cbox
					this.Form.cbUser.DataSource = new BindingSource(this._ConnectionUserAvailable, null);
					this.Form.cbUser.DisplayMember = "Value";
					this.Form.cbUser.ValueMember = "Key";
					// Terminee autoriser la maj des champs
					this._isFilling = false;
				}
			}
		}
		/// <summary>Changement de la catalogue de base de donnee</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _cbDatabase_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if (!this._isFilling && !String.IsNullOrEmpty(this.Form.cbDatabase.Text.Trim()))
			{
				String _caract;
				// A new database invalidates the chosen user, so its list and text are cleared and
				// the cached user list is dropped below.
				this.Form.cbUser.DataSource = null;
				this.Form.cbUser.Text = null; // Remise a zero user si la selection change
				if (this._dataConfiguration.TryGetValue(Form_SolrozoCamConfiguration_Definition.PropertyDatabaseNameStart, out _caract))
				{
					if (_caract != this.Form.cbDatabase.Text.Trim()) this.ModificationRow();
				}
				else
				{
					this._dataConfiguration.Add(Form_SolrozoCamConfiguration_Definition.PropertyDatabaseNameStart, this.Form.cbDatabase.Text.Trim());
					this.ModificationRow();
				}
				this._connectionUserAvailable = null; 
			}
		}

		/// <summary>Changement de l'utilisateur</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _cbUser_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if (!this._isFilling && !String.IsNullOrEmpty(this.Form.cbUser.Text.Trim()))
			{
				String _caract;
				if (this._dataConfiguration.TryGetValue(Form_SolrozoCamConfiguration_Definition.PropertyUserNameStart, out _caract))
				{
					if (_caract != this.Form.cbUser.Text.Trim()) this.ModificationRow();
				}
				else
				{
					this._dataConfiguration.Add(Form_SolrozoCamConfiguration_Definition.PropertyUserNameStart, this.Form.cbUser.Text.Trim());
					this.ModificationRow();
				}
			}
		}

		/// <summary>Modification de la base de donnée</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _cbDatabase_TextChanged(Object sender, EventArgs e)
		{
			// Changement de la base de donnée donc remise a zero de la liste des utilisateurs disponibles
			this.Form.cbUser.DataSource = null;
			this.Form.cbUser.Text = null;
			if (!this._isFilling)
			{
				String _caract;
				if (this._dataConfiguration.TryGetValue(Form_SolrozoCamConfiguration_Definition.PropertyDatabaseNameStart, out _caract))
				{
					if (_caract != this.Form.cbDatabase.Text.Trim()) this.ModificationRow();
				}
				else
				{
					this._dataConfiguration.Add(Form_SolrozoCamConfiguration_Definition.PropertyDatabaseNameStart, this.Form.cbDatabase.Text.Trim());
					this.ModificationRow();
				}
				this._connectionUserAvailable = null;
			}
		}

		/// <summary>Modification de l'utilisateur</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _cbUser_TextChanged(Object sender, EventArgs e)
		{
			if (!this._isFilling)
			{
				String _caract;
				if (this._dataConfiguration.TryGetValue(Form_SolrozoCamConfiguration_Definition.PropertyUserNameStart, out _caract))
				{
					if (_caract != this.Form.cbUser.Text.Trim()) this.ModificationRow();
				}
				else
				{
					this._dataConfiguration.Add(Form_SolrozoCamConfiguration_Definition.PropertyUserNameStart, this.Form.cbUser.Text.Trim());
					this.ModificationRow();
				}
				this._connectionUserAvailable = null;
			}
		}
		/// <summary>Récupérer l'instance DB afin de récupérer la liste des catalogues du serveur</summary>
		/// <returns></returns>
		private Dictionary<Int32, String> GetDatabaseList()
		{
			Dictionary<Int32, String> _return = null;
			// Server and a non-empty password are enough to ask for catalogs; no database or user
			// is needed yet.
			if (!String.IsNullOrWhiteSpace(this.Form.tbServer.Text) && !string.IsNullOrEmpty(Form.tbPassword.Text))
			{
				this.Form.Cursor = Cursors.WaitCursor;
				try
				{
					using DatabaseManagerApplicationProxy _databaseManagerData = new DatabaseManagerApplicationProxy(ActcutManager.GetDatabaseManagerApplicationInstance());
					if (_databaseManagerData != null)
						if (_databaseManagerData.Obj != null)
							_return = _databaseManagerData.Obj.GetDatabaseList(this._DataConfigurationSerializeToBase64(false));
						else
						{
							Log.WriteLog(LogEventType.Erreur, "DatabaseManager non installé ou défaut de chemin vers l'instance!", "", "");
							this.SetError(Form.tbPassword, "{VRBA}"/*Vérifier les accès au serveur <serveur / base de donnée / nom d'utilisateur et mot de passe>*/, true);
						}
				}
				catch (Exception)
				{
					Log.WriteLog(LogEventType.Erreur, "DatabaseManager non installé ou défaut de chemin vers l'instance!", "", "");
				}

				this.Form.Cursor = Cursors.Default;
			}
			// A missing prerequisite, a null instance or an exception all end here with one entry
			// keyed -1 holding a translated message, so the combo shows why it is empty.
			if (_return == null)
			{
				_return = new Dictionary<Int32, String>();
				_return.Add(-1, Traduction.TradWord("Aucun catalogues disponible, vérifier les information de connexions"));
			}
			// Any new database list also invalidates the cached user list.
			this._connectionUserAvailable = null; // Raffraichissement
			return _return;
		}
		/// <summary>Récupérer l'instance DB afin de récupérer la liste des utilisateurs de la base</summary>
		/// <returns></returns>
		private Dictionary<Int32, String> GetUserList()
		{
			Dictionary<Int32, String> _return = null;
			if (!String.IsNullOrWhiteSpace(this.Form.tbServer.Text) && !string.IsNullOrEmpty(Form.tbPassword.Text))
			{
				this.Form.Cursor = Cursors.WaitCursor;
				try
				{
					using DatabaseManagerApplicationProxy _databaseManagerData = new DatabaseManagerApplicationProxy(ActcutManager.GetDatabaseManagerApplicationInstance());
					if (_databaseManagerData != null)
						if (_databaseManagerData.Obj != null)
							_return = _databaseManagerData.Obj.GetUserList(this._DataConfigurationSerializeToBase64(false), Form.cbDatabase.Text.Trim());
						else
						{
							Log.WriteLog(LogEventType.Erreur, "DatabaseManager non installé ou défaut de chemin vers l'instance!", "", "");
							this.SetError(Form.tbPassword, "{VRBA}"/*Vérifier les accès au serveur <serveur / base de donnée / nom d'utilisateur et mot de passe>*/, true);
						}
				}
				catch (Exception)
				{
					Log.WriteLog(LogEventType.Erreur, "DatabaseManager non installé ou défaut de chemin vers l'instance!", "", "");
				}

				this.Form.Cursor = Cursors.Default;
			}
			// As with databases, a failed lookup yields a single -1 entry with a message.
			if (_return == null)
			{
				_return = new Dictionary<Int32, String>();
				_return.Add(-1, Traduction.TradWord("Aucun utilisateurs disponible, vérifier les information de connexions"));
			}
			return _return;
		}

		/// <summary>Permet de serialize l'objet des paramètres de connexion</summary>
		/// <returns></returns>
		private String _DataConfigurationSerializeToBase64(Boolean useBase64Encoding = true)
		{
			String _return = null;
			try
			{
				StringBuilder _sb = new StringBuilder();
				// OmitXmlDeclaration means WriteStartDocument adds no declaration; the text is
				// just the param_configuration element and its four children.
				XmlWriterSettings _settings = new XmlWriterSettings() { Encoding = Encoding.UTF8, OmitXmlDeclaration = true, Indent = true };
				using XmlWriter _writer = XmlWriter.Create(_sb, _settings);
				_writer.WriteStartDocument();
				_writer.WriteStartElement("param_configuration");
				// Values come straight from the controls, not from _dataConfiguration, so unsaved
				// edits are what gets checked or stored.
				_writer.WriteElementString("server_name", this.Form.tbServer.Text);
				_writer.WriteElementString("user_name", this.Form.cbUser.Text);
				// The password box text is written under this element name.
				_writer.WriteElementString("nom_transmission", this.Form.tbPassword.Text);
				_writer.WriteElementString("database_ip", this.Form.cbDatabase.Text);
				_writer.WriteEndElement();
				_writer.WriteEndDocument();
				// Closing flushes the writer so the StringBuilder holds the complete XML before it
				// is read.
				_writer.Close();
				if (useBase64Encoding)
					_return = Tools.EncryptAndCompress(_sb.ToString());
				else
					_return = _sb.ToString();
			}
			catch (Exception)
			{
				Log.WriteLog(LogEventType.Erreur, "[_DataConfigurationSerializeToBase64] serialization failed", "", "");
				// Any failure returns null; callers such as BeforeSave treat a blank result as
				// nothing to store.
				_return = null;
			}
			return _return;
		}
		#region IDisposable

		public override Boolean Dispose()
		{
			// The cached engine proxy is dropped only when the base disposal succeeds; the method
			// reports true either way.
			if (base.Dispose())
				if (this._dbEngineData != null)
					this._dbEngineData = null;
			return true;
		}
		#endregion IDisposable
	}
}
