/*
 * Drives the dialog that gathers what is needed to send a transmittal: recipients in To, Cc and
 * Cci token editors, a message, an expected response date, a delivery address and an export
 * directory. Load fills each editor with one token per blueprint tier and one per contact,
 * preselects contacts already stored as recipients, and registers the address, project address and
 * transmittal tables with an SP_Database. Control change events call RefreshForm, which enables OK
 * only while the export choice, date and recipient or address are valid. On OK the selected tokens
 * are expanded to contact ids and packed with the form values into a SendTransmittalArgs exposed
 * through Args, and the directory list is written back to configuration.
 */
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Address;
using NormeLin.Base.Contact;
using NormeLin.Base.Project_Address;
using NormeLin.Plm.BlueprintTier;
using NormeLin.Plm.Transmittal;
using NormeLin.Plm.TransmittalRecipient;
using ZalneBex;
using Jalvavel.Processes.Plm.Blueprints;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Blueprint
{
	/// <summary>
	/// <see cref="Jalvavel.Forms.Plm.Blueprint.FormSendTransmittalManager"/>
	/// </summary>
	public sealed class FormSendTransmittalManager : FormBaseDialogManager<FormSendTransmittal>
	{
		#region Constructors
		/// <summary>
		/// Takes the transmittal being sent. Its Table is cast to Transmittal_Table, so the row
		/// must belong to one. The three contact types fixed here drive token filling in Load and
		/// recipient collection in btnOk_Click, both in the order To, Cc, Cci.
		/// </summary>
		public FormSendTransmittalManager(NormeLin.Plm.Transmittal.Transmittal_Row transmittalRow)
		{

			_database = new NormeLin.SP_Database();
			_transmittalRow = transmittalRow;
			_transmittalTable = (Transmittal_Table)this._transmittalRow.Table;

			_listContactType = new List<EmailContactType> {
				EmailContactType.To,
				EmailContactType.Cc,
				EmailContactType.Cci
			};
			this.Form.tbMessage.MaxLength = 512;
			// Whether this transmittal needs a response date is read once from TTL_ID, using 0
			// when it can't convert, and RefreshForm then checks the date picker against it.
			_requiresRespByDate = Transmittal_Factory.RequiresRespByDate(transmittalRow.TTL_ID.ToInt32(0));
		}
		#region Load
		public override void Load()
		{
			base.Load();

			_blueprintTierData = BlueprintTier_Factory.GetAll();
			var transmittalRecipientData = TransmittalRecipient_Factory.GetByTtlId(_transmittalRow.TTL_ID.ToInt32(0));

			// Contacts of every blueprint tier are merged with the contacts of the transmittal's
			// COM_ID into one table. That table backs both the contact tokens and the
			// tier-to-contact expansion in GetContactIds.
			_contactData = Contact_Factory.GetAllBlueprintTier();
			_contactData.AddRowFromTable(Contact_Factory.GetByComId(_transmittalRow.COM_ID.ToInt32(0)), true, null);
			foreach (BlueprintTier_Row bpt_row in _blueprintTierData)
			{
				// Each tier token gets the contacts whose BPT_ID matches it, so its tooltip can
				// list them. The same token instance is then added to all three editors.
				var blueprintTierToken = GetToken(bpt_row, _contactData.Select($"{Contact_Table.Description.Name}.{Contact_Table.Description.Fields.BPT_ID} = '{bpt_row.BPT_ID}'"));
				foreach (var item in _listContactType)
				{
					this.GetToken(item).Tokens.Add(blueprintTierToken);
				}
			}

			foreach (Contact_Row row in _contactData)
			{
				// Each contact is paired with its tier row by primary key for the tooltip.
				// GetToken accepts a null tier row when no match is found.
				var contactToken = GetToken(row, this._blueprintTierData.FindPrimaryKey(row.BPT_ID));
				// Only the first recipient record for this contact counts. Any later record for
				// the same contact, even with another type, is ignored.
				var contactTransmittal = transmittalRecipientData
					.Where(ctct => ctct.CON_ID.ToInt32(0) == row.CON_ID.ToInt32(0))
					.FirstOrDefault();

				foreach (EmailContactType item in _listContactType)
				{
					this.GetToken(item).Tokens.Add(contactToken);

					if (contactTransmittal != null)
					{
						// A contact is preselected only in the editor whose type number equals the
						// stored TRC_TYP. For example, a stored value equal to
						// (int)EmailContactType.Cc selects it in teCc alone.
						if (contactTransmittal.TRC_TYP.ToInt32(0) == (int)item)
						{
							this.GetToken(item).SelectedTokens.Add(contactToken);
						}
					}
				}
			}
			if (!String.IsNullOrWhiteSpace(this._transmittalRow.TTL_SENT_CMT.ToString()))
			{
				this.Form.tbMessage.Text = this._transmittalRow.TTL_SENT_CMT.ToString();
			}

			if (!this._transmittalRow.TTL_RESP_BY_DATE.IsNullOrDbNull())
			{
				this.Form.dtiExpectedDate.Value = this._transmittalRow.TTL_RESP_BY_DATE.ToDateTime();
			}

			// PDF export is offered only when a transmittal report id is configured. Otherwise the
			// box is forced unchecked as well as disabled, so it cannot stay on.
			if (Param.TransmittalReporttId > 0)
			{
				this.Form.cbPDF.Enabled = true;
			}
			else
			{
				this.Form.cbPDF.Checked = false;
				this.Form.cbPDF.Enabled = false;
			}

			// All project addresses are loaded, then those of the transmittal's COM_ID are linked
			// to them through AddressTable. COM_ID becomes -1 when it can't convert.
			_adresses = Address_Factory.GetProjectAddress(-1, -1, false);
			_transmittalProjects = Project_Address_Factory.GetByComId(_transmittalRow.COM_ID.ToInt32(-1), null);
			_transmittalProjects.AddressTable = _adresses;

			// Tables are registered in the order addresses, project addresses, transmittal. Each
			// of the two dependent tables is declared to refer to addresses through ADR_ID.
			_database.Add(_adresses);
			_database.AddDependency(_transmittalProjects, new String[] { nameof(Project_Address_Row.ADR_ID) }, _adresses, new String[] { nameof(Project_Address_Row.ADR_ID) });

			_database.Add(_transmittalProjects);
			_database.Add(_transmittalTable);
			_database.AddDependency(_transmittalTable, new String[] { Transmittal_Table.Description.Fields.ADR_ID }, _adresses, new String[] { Transmittal_Table.Description.Fields.ADR_ID }, "");

			this.Form.addressEditor.CountryCreationType = typeof(Jalvavel.Forms.Base.FormCountryManager);
			this.Form.addressEditor.AddressTypeCreationType = typeof(Jalvavel.Forms.Base.FormAddressTypeManager);
			this.Form.addressEditor.AllowAddressSelection = true;
			this.Form.addressEditor.SetTooltipMessageSelection(Traduction.TradWord("Select an address"));
			// SelectedAddressId is bound to the transmittal row's ADR_ID and pushed on every
			// property change, so picking an address writes straight into _transmittalRow.
			this.Form.addressEditor.DataBindings.Add(new System.Windows.Forms.Binding(AddressEditor.PropertyNames.SelectedAddressId, this._transmittalRow, Transmittal_Table.Description.Fields.ADR_ID, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Form.addressEditor.DataSource = this._transmittalProjects;

			this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;

			// Known export directories come from a semicolon-separated configuration value with
			// empty pieces dropped. For example, "C:\a;;D:\b" yields two entries.
			var config = SpConfiguration.GetAttribute(ModelConst.Configuration.Transmittal.EXPORT_FILE_DIRECTORIES);

			if (!String.IsNullOrWhiteSpace(config))
			{
				string[] paths = config.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

				for (int i = 0; i < paths.Length; i++)
				{
					var path = paths[i];
					this._pathItemCollection.Add(new PathItem(path));
				}
			}
			this.Form.ptbTtlDestDir.PathList = this._pathItemCollection;

			// The parameter folder, when set, becomes the current text but is not added to the
			// list here.
			if (!String.IsNullOrWhiteSpace(Param.TransmittalExportFolder))
			{
				this.Form.ptbTtlDestDir.Text = Param.TransmittalExportFolder;
			}

			// Runs last, once all controls hold their loaded values, so OK starts in the right
			// enabled state.
			this.RefreshForm();
		}
		#endregion
		#endregion
		#region Methods
		#region Events

		/// <summary>
		/// Every handler attached here is detached in UnhandleEvents. The two lists must stay in
		/// step so no handler stays attached after the dialog is released.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			this.Form.KeyDown += this.Form_KeyDown;
			this.Form.teTo.ValidateToken += this.teToCcCci_ValidateToken;
			this.Form.teTo.SelectedTokensChanged += this.teTo_SelectedTokensChanged;
			this.Form.teCc.ValidateToken += this.teToCcCci_ValidateToken;
			this.Form.teCc.SelectedTokensChanged += this.teCc_SelectedTokensChanged;
			this.Form.teCci.ValidateToken += this.teToCcCci_ValidateToken;
			this.Form.teCci.SelectedTokensChanged += this.teCci_SelectedTokensChanged;
			this.Form.btnTo.Click += this.btnTo_Click;
			this.Form.btnCc.Click += this.btnCc_Click;
			this.Form.btnCci.Click += this.btnCci_Click;
			this.Form.cbReport.CheckedChanged += this.cbReport_CheckedChanged;
			this.Form.ptbTtlDestDir.TextChanged += this.ptbTtlDestDir_TextChanged;
			this.Form.dtiExpectedDate.ValueChanged += this.dtiExpectedDate_ValueChanged;
			this.Form.btnOk.Click += this.btnOk_Click;
			this.Form.btnCancel.Click += this.btnCancel_Click;
			this.Form.addressEditor.NewAddressNeeded += this.addressEditor_NewAddressNeeded;
			this.Form.addressEditor.RemoveAddressNeeded += this.addressEditor_RemoveAddressNeeded;
			this.Form.addressEditor.PropertyChanged += this.addressEditor_PropertyChanged;

		}


		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.Form.KeyDown -= this.Form_KeyDown;
			this.Form.teTo.ValidateToken -= this.teToCcCci_ValidateToken;
			this.Form.teTo.SelectedTokensChanged -= this.teTo_SelectedTokensChanged;
			this.Form.teCc.ValidateToken -= this.teToCcCci_ValidateToken;
			this.Form.teCc.SelectedTokensChanged -= this.teCc_SelectedTokensChanged;
			this.Form.teCci.ValidateToken -= this.teToCcCci_ValidateToken;
			this.Form.teCci.SelectedTokensChanged -= this.teCci_SelectedTokensChanged;
			this.Form.btnTo.Click -= this.btnTo_Click;
			this.Form.btnCc.Click -= this.btnCc_Click;
			this.Form.btnCci.Click -= this.btnCci_Click;
			this.Form.cbReport.CheckedChanged -= this.cbReport_CheckedChanged;
			this.Form.ptbTtlDestDir.TextChanged -= this.ptbTtlDestDir_TextChanged;
			this.Form.dtiExpectedDate.ValueChanged -= this.dtiExpectedDate_ValueChanged;
			this.Form.btnOk.Click -= this.btnOk_Click;
			this.Form.btnCancel.Click -= this.btnCancel_Click;
			this.Form.addressEditor.NewAddressNeeded -= this.addressEditor_NewAddressNeeded;
			this.Form.addressEditor.RemoveAddressNeeded -= this.addressEditor_RemoveAddressNeeded;
			this.Form.addressEditor.PropertyChanged -= this.addressEditor_PropertyChanged;

		}

		protected override void Trad()
		{
			base.Trad();
			this.Form.Text = Traduction.TradWord(this.Form.Text);
		}

		/// <summary>
		/// Rejects tokens typed in by the user, so recipients can only be chosen from the tier and
		/// contact tokens loaded in Load.
		/// </summary>
		private void teToCcCci_ValidateToken(Object sender, DevComponents.DotNetBar.Controls.ValidateTokenEventArgs e)
		{
			e.IsValid = !e.IsNewToken;
		}

		/// <summary>
		/// Escape goes through the cancel button's click, so it takes exactly the same path as
		/// clicking Cancel.
		/// </summary>
		private void Form_KeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				this.Form.btnCancel.RaiseClick();
			}
		}

		private void btnOk_Click(Object sender, EventArgs e)
		{

			//Add a try catch to not throw event to avoid that click on OK close the form (.CloseOnClick default property)
			Log.WriteLogClickButton(this.Form.btnOk);
			try
			{
				// Recipients are collected in the order To, Cc, Cci. AddEMailContact skips ids
				// already present, so a contact picked in both To and Cc stays only a To
				// recipient.
				var emailContactList = new EmailContactList();
				foreach (var emailContactType in this._listContactType)
				{
					this.AddEMailContact(emailContactList, this.GetToken(emailContactType).SelectedTokens, emailContactType);
				}

				//Set _args
				this._args = new SendTransmittalArgs(
					(TransmittalDocType)this.Form.rbExportMode.Value,
					this._database,
					this._transmittalTable,
					this._transmittalRow,
					this._adresses,
					this._transmittalProjects,
					emailContactList,
					this.Form.tbMessage.Text,
					this.Form.dtiExpectedDate.Value,
					this.Form.ptbTtlDestDir.Text
				);
				// Store value

				if (this.Form.ptbTtlDestDir.PathList.FindPath(this.Form.ptbTtlDestDir.Text) == null)
				{
					// A typed directory is remembered only if it is not already listed and differs
					// from the parameter folder.
					if (this.Form.ptbTtlDestDir.Text != Param.TransmittalExportFolder)
					{
						this.Form.ptbTtlDestDir.PathList.Add(new PathItem(this.Form.ptbTtlDestDir.Text));
					}
				}
				List<String> pathElements = this.Form.ptbTtlDestDir.PathList.Select(pitm => pitm.PathText).ToList();
				// Stored paths are joined with Path.PathSeparator. Aggregate needs a nonempty
				// list, so zero paths give an empty string instead.
				string pathText = pathElements.Count > 0 ? pathElements.Aggregate((p1, p2) => p1 + Path.PathSeparator + p2) : "";

				// Just show actual path but all stored in configuration
				SpConfiguration.SetAttribute(ModelConst.Configuration.Transmittal.EXPORT_FILE_DIRECTORY, pathText);

				//Set dialog result with informations
				this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			catch (Exception exception)
			{
				// The exception is shown instead of propagating, and DialogResult is not set to
				// OK. _args may already have been replaced by then.
				MessageBox.Show(exception);
			}

		}

		private void btnCancel_Click(Object sender, EventArgs e)
		{
			//Add a try catch to not throw event to avoid that click on OK close the form (.CloseOnClick default property)
			Log.WriteLogClickButton(this.Form.btnCancel);
			try
			{
				// The tracked tables are cleared before the database reference is dropped. After
				// Cancel the manager holds no database.
				this._database.Clear();
				this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this._database = null;
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}

		/// <summary>
		/// Each of the three buttons focuses its editor and opens its drop-down list.
		/// </summary>
		private void btnTo_Click(Object sender, EventArgs e)
		{
			this.Form.teTo.Focus();
			this.Form.teTo.IsPopupOpen = true;
		}

		private void btnCc_Click(Object sender, EventArgs e)
		{
			this.Form.teCc.Focus();
			this.Form.teCc.IsPopupOpen = true;
		}

		private void btnCci_Click(Object sender, EventArgs e)
		{
			this.Form.teCci.Focus();
			this.Form.teCci.IsPopupOpen = true;
		}

		/// <summary>
		/// Any recipient change re-evaluates whether OK may be enabled.
		/// </summary>
		private void teTo_SelectedTokensChanged(Object sender, EventArgs e)
		{
			this.RefreshForm();
		}

		private void teCc_SelectedTokensChanged(Object sender, EventArgs e)
		{
			this.RefreshForm();
		}

		private void teCci_SelectedTokensChanged(Object sender, EventArgs e)
		{
			this.RefreshForm();
		}

		private void ptbTtlDestDir_TextChanged(Object sender, EventArgs e)
		{
			this.RefreshForm();
		}

		private void dtiExpectedDate_ValueChanged(Object sender, EventArgs e)
		{
			this.RefreshForm();
		}

		/// <summary>
		/// Only the project address link is removed. The underlying address row stays in _adresses.
		/// </summary>
		private void addressEditor_RemoveAddressNeeded(Object sender, RemoveAddressNeededEventArgs e)
		{
			if (e.UsedAddressRow != null)
			{
				this._transmittalProjects.Remove((Project_Address_Row)e.UsedAddressRow);
			}

		}

		/// <summary>
		/// When no address is supplied, a blank address row is created; otherwise the supplied row
		/// is reused. Either way, a new project address row links it to the transmittal's COM_ID
		/// and is handed back through UsedAddressRow.
		/// </summary>
		private void addressEditor_NewAddressNeeded(Object sender, NewAddressNeededEventArgs e)
		{
			Address_Row addressRow = null;

			if (e.AddressRow == null)
			{
				addressRow = new Address_Row(this._adresses.GetTable());
				this._adresses.NewRow(addressRow);
			}
			else
			{
				addressRow = (Address_Row)e.AddressRow;
			}

			Project_Address_Row projectAddressRow = new Project_Address_Row(this._transmittalProjects.GetTable());
			projectAddressRow.ADR_ID = addressRow.ADR_ID;
			if (e.AddressRow != null)
			{
				// The link id fills CPY_ID for a company and CLI_ID otherwise, never both.
				if (e.AddressRow.IsCompany)
				{
					projectAddressRow.CPY_ID = e.AddressRow.ADR_LNK_ID;
				}
				else
				{
					projectAddressRow.CLI_ID = e.AddressRow.ADR_LNK_ID;
				}

				projectAddressRow.CAD_NAM = e.AddressRow.ADR_LNK_NAM;
				projectAddressRow.CAD_DES = e.AddressRow.ADR_LNK_DES;
			}

			projectAddressRow.COM_ID = this._transmittalRow.COM_ID;

			projectAddressRow.SetAddressRow(addressRow);
			this._transmittalProjects.NewRow(projectAddressRow);

			e.UsedAddressRow = projectAddressRow;
		}

		private void addressEditor_PropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			var adrEditor = sender as AddressEditor;

			if (adrEditor != null)
			{
				// The label updates only for changes to the address id or link id, but RefreshForm
				// below runs for every property change.
				if ((new String[] { AddressEditor.PropertyNames.SelectedAddressId, AddressEditor.PropertyNames.SelectedAddressLinkId }).Contains(e.PropertyName))
				{
					//Just set when we select
					var projectAdress = (adrEditor.SelectedAddressId.IsNullOrDbNull())
						? null
						: _transmittalProjects.FindPrimaryKey(_transmittalRow.COM_ID, adrEditor.SelectedAddressId);

					// The lookup uses the pair of COM_ID and address id. With no selection or no
					// match, the label shows only the translated word.
					if (projectAdress == null)
					{
						this.Form.lblAddress.Text = Traduction.TradWord(ModelRes.Address) ?? "";
					}
					else
					{
						this.Form.lblAddress.Text = $"{Traduction.TradWord(ModelRes.Address)} : {((Project_Address_Row)projectAdress).ADR_NAM.ToString().Trim()}";
					}
				}
			}

			this.RefreshForm();
		}

		private void cbReport_CheckedChanged(Object sender, EventArgs e)
		{
			this.RefreshForm();
		}
		#endregion
		#region Private methods
		/// <summary>
		/// OK is enabled only when all three hold: report mode is checked or the directory text
		/// names an existing folder; a required response date is on or after 1 January 1900; and a
		/// To token is selected or an address id above 0 is chosen. For example, with report
		/// unchecked, a missing folder and To selected, OK stays disabled.
		/// </summary>
		private void RefreshForm()
		{
			bool enableOk = false;

			if (this.Form.cbReport.Checked)
			{
				this.Form.ptbTtlDestDir.Enabled = false;
				enableOk = true;
			}
			else
			{
				this.Form.ptbTtlDestDir.Enabled = true;
				if (string.IsNullOrWhiteSpace(this.Form.ptbTtlDestDir.Text))
				{
					enableOk = false;
				}
				else
				{
					bool dirExist = false;
					try
					{
						// A malformed path makes DirectoryInfo throw, which is treated as a folder
						// that does not exist.
						dirExist = new DirectoryInfo(this.Form.ptbTtlDestDir.Text).Exists;
					}
					catch
					{
						dirExist = false;
					}

					enableOk = dirExist;
				}
			}

			if (_requiresRespByDate)
			{
				enableOk &= this.Form.dtiExpectedDate.Value >= new DateTime(1900, 01, 01);
			}

			// Validate Email
			enableOk &=
				this.GetToken(EmailContactType.To).SelectedTokens.Count > 0
				|| this.Form.addressEditor.SelectedAddressId.ToInt32(0) > 0;


			this.Form.btnOk.Enabled = enableOk;

		}
		/// <summary>
		/// A tier token expands to the ids of every loaded contact in that tier, and a contact
		/// token to its own id. A null token or any other tag type throws.
		/// </summary>
		private int[] GetContactIds(DevComponents.DotNetBar.Controls.EditToken token)
		{
			if (token == null) throw new ArgumentNullException(ModelRes.ArgumentIsNullOrDataBaseNull);

			if (token.Tag is BlueprintTier_Row)
			{
				var result = new List<Int32>();
				var contactRows = this._contactData.Select($"{Contact_Table.Description.Name}.{Contact_Table.Description.Fields.BPT_ID} = {((BlueprintTier_Row)token.Tag).BPT_ID}");

				if (contactRows != null)
				{
					foreach (Contact_Row contactRow in contactRows)
					{
						result.Add(contactRow.CON_ID.ToInt32(0));
					}
				}

				return result.ToArray();
			}
			else if (token.Tag is Contact_Row)
			{
				return new Int32[] { ((Contact_Row)token.Tag).CON_ID.ToInt32(0) };
			}
			else
			{
				throw new ArgumentException(ModelRes.UnknowTagType);
			}
		}

		/// <summary>
		/// Duplicates are checked with args.Contains(id), so the first type added for an id wins. A
		/// tier token adds all of its contacts under the same type.
		/// </summary>
		private void AddEMailContact(EmailContactList args, IEnumerable<DevComponents.DotNetBar.Controls.EditToken> tokens, EmailContactType emailContactType)
		{
			foreach (var token in tokens)
			{
				var contactIds = this.GetContactIds(token);
				foreach (var id in contactIds)
				{
					if (!args.Contains(id))
					{
						args.Add(new EmailContact(id, emailContactType));
					}
				}
			}
		}
		/// <summary>
		/// Maps a contact type to its editor. Values other than To, Cc and Cci throw.
		/// </summary>
		private DevComponents.DotNetBar.Controls.TokenEditor GetToken(EmailContactType emailContactType)
		{
			switch (emailContactType)
			{
				case EmailContactType.To:
					return this.Form.teTo;
				case EmailContactType.Cc:
					return this.Form.teCc;
				case EmailContactType.Cci:
					return this.Form.teCci;
				default:
					throw new ArgumentOutOfRangeException($"{nameof(emailContactType)}");
			}
		}

		/// <summary>
		/// Builds a tier token keyed by BPT_ID and labelled with the trimmed BPT_NAM. Its tooltip
		/// starts with the description when that is not blank, then adds one line per contact whose
		/// GetText(true) is not blank.
		/// </summary>
		private static DevComponents.DotNetBar.Controls.EditToken GetToken(BlueprintTier_Row row, System.Collections.Generic.IEnumerable<Contact_Row> contacts)
		{
			if (row == null) throw new ArgumentNullException($"{nameof(row)}");

			var result = new DevComponents.DotNetBar.Controls.EditToken(row.BPT_ID.ToString(), row.BPT_NAM.ToString().Trim());
			result.SymbolColor = System.Drawing.Color.Black;
			result.Symbol = "\u003c\u202fi\u202f\u003e";

			result.Tag = row;
			result.Tooltip = String.Empty;
			if (!String.IsNullOrEmpty(row.BPT_DES.ToStringValue(String.Empty)))
			{
				if (!String.IsNullOrWhiteSpace(row.BPT_DES.ToStringValue(String.Empty)))
				{
					result.Tooltip = row.BPT_DES.ToStringValue(String.Empty);
				}
			}

			if (contacts != null
				&& contacts.Count() > 0)
			{
				foreach (var item in contacts)
				{
					var email = item.GetText(true);
					if (!String.IsNullOrEmpty(email))
					{
						if (!String.IsNullOrWhiteSpace(email))
						{
							if (result.Tooltip != String.Empty)
							{
								result.Tooltip += Environment.NewLine;
							}
							result.Tooltip += "\u200b  " + email;
						}
					}
				}
			}

			result.Image = Jalvavel.Forms.Plm.Properties.Resources.blueprint16x16.ToBitmap();

			return result;
		}

		/// <summary>
		/// Builds a contact token keyed by CON_ID. Its tooltip is the tier name, then the trimmed
		/// CON_EML, with a line break only when both are present.
		/// </summary>
		public static DevComponents.DotNetBar.Controls.EditToken GetToken(Contact_Row row, BlueprintTier_Row blueprintRow = null)
		{
			if (row == null) throw new ArgumentNullException(nameof(row));

			var result = new DevComponents.DotNetBar.Controls.EditToken(row.CON_ID.ToString(), row.GetText(false));
			result.Tag = row;
			result.Tooltip = String.Empty;

			if (blueprintRow != null)
			{
				result.Tooltip = blueprintRow.BPT_NAM.ToString().Trim();
			}
			if (!String.IsNullOrEmpty(row.CON_EML.ToStringValue(String.Empty)))
			{
				if (!string.IsNullOrEmpty(row.CON_EML.ToStringValue(String.Empty)))
				{
					if (result.Tooltip != String.Empty)
					{
						result.Tooltip += Environment.NewLine;
					}
					result.Tooltip += row.CON_EML.ToStringValue(String.Empty).Trim();
				}
			}

			result.Image = Jalvavel.Forms.Plm.Properties.Resources.contact.ToBitmap();

			return result;
		}
		#endregion
		#endregion
		#region properties
		/// <summary>
		/// Null until OK is clicked. It is replaced on each OK attempt, so callers should read it
		/// only after the dialog returns OK.
		/// </summary>
		public SendTransmittalArgs Args => this._args;
		#endregion
		#region Fields
		private NormeLin.SP_Database _database = null;
		private BlueprintTier_Table _blueprintTierData = null;
		private Contact_Table _contactData = null;
		private Project_Address_Table _transmittalProjects = null;
		// Addresses where we send the transmittal
		private Address_Table _adresses = null;

		private Transmittal_Row _transmittalRow = null;
		private Transmittal_Table _transmittalTable = null;

		private SendTransmittalArgs _args = null;

		private List<EmailContactType> _listContactType = null;
		/// <summary>
		/// Assigned to the path box in Load, after being filled from configuration.
		/// </summary>
		private PathItemCollection _pathItemCollection = new PathItemCollection();
		private bool _requiresRespByDate;

		#endregion
	}
}
