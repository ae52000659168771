/*
 * Runs the setup and event handling for an import dialog. Initialize loads the saved FormSettings
 * into the controls and orders the file filter by the last extension used. Each handler then
 * writes its control's change back into the settings and calls CheckFormSettings, which enables OK
 * only when the needed directories and file exist. OK runs the application's DoAction and then
 * closes the dialog.
 */
using System;
using System.IO;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Cad;
using QuavoRio.Forms;
using QuavoRio.Application;
using Directory = System.IO.Directory;

namespace QuavoRio.Import4D
{
	internal sealed class FormImport4DManager : FormMainManager<FormImport4D>
	{
		#region[Getters-Setters]
		/// <summary>
		/// Casts the base class's application field on each call, so a different application type
		/// stored there throws InvalidCastException.
		/// </summary>
		internal Import4DApplication Application
		{ get { return (Import4DApplication)this.application; } }
		#endregion

		#region[Constructors]
		internal FormImport4DManager(TeklaApplication application) : base(application)
		{
		}
		#endregion

		#region[Methods]

		protected override void Initialize()
		{
			base.Initialize();

			this.Form.ClientSize = new Size(688, 381);
			this.form.mnuOpen.Visible = false;
			this.form.tbxImportFile.InitialDirectory = this.Application.Settings.FormSettings.ImportPath;

			// Each filter entry joins a translated label with a table suffix; the branches below
			// only change which entry comes first.
			string[] extensions = new string[3];
			extensions[0] = Traduction.TradWord(StringTable.Get(41421)) + StringTable.Get(44980);
			extensions[1] = Traduction.TradWord(StringTable.Get(45009)) + StringTable.Get(45028);
			extensions[2] = Traduction.TradWord(StringTable.Get(41983)) + StringTable.Get(41013);

			// Entry 1 moves to the front only when the saved extension matches that one table
			// string; an empty or other saved extension keeps the order 0, 1, 2.
			if (string.IsNullOrEmpty(this.Application.Settings.FormSettings.ImportExtension) ||
				this.Application.Settings.FormSettings.ImportExtension == StringTable.Get(45045)) {
				this.form.tbxImportFile.Filter = extensions[0]+
					extensions[1]+
					extensions[2];
			}
			else if (this.Application.Settings.FormSettings.ImportExtension == StringTable.Get(44150)) {
				this.form.tbxImportFile.Filter = extensions[1]+
					extensions[0]+
					extensions[2];
			}
			else {
				this.form.tbxImportFile.Filter = extensions[0]+
					extensions[1]+
					extensions[2];
			}

			((Control)this.form.tbxWritePath).Text = this.Application.Settings.FormSettings.WritePath;

			if (this.Application.Settings.FormSettings.WriteInModelFolder) {
				this.form.cbxWriteModelFolder.Checked = true;
			} else {
				this.form.cbxWriteModelFolder.Checked = false;
			}

			// Reset starts unchecked on every opening, so a reset needs a fresh confirmation
			// through CbxResetModelCheckedChanged.
			this.form.cbxResetModel.Checked = false;

			// These run after the controls are filled so the path box and the OK button match the
			// loaded settings.
			UpdateSaveFolder();
			CheckFormSettings();

			// Outside debug-tech mode the debug-file option is unchecked as well as hidden, so a
			// hidden checkbox cannot stay set.
			if (!Variables.IsModeDebugTech) {
				this.form.cbxReadDebugFile.Checked = false;
				this.form.cbxReadDebugFile.Enabled = false;
				this.form.cbxReadDebugFile.Visible = false;
			}

			this.form.btnOk.Focus();
		}
		#region [CheckFormSettings]
		/// <summary>
		/// The write-path box is disabled while output goes to the model folder, because
		/// CheckFormSettings then ignores WritePath.
		/// </summary>
		private void UpdateSaveFolder()
		{
			if (this.Application.Settings.FormSettings.WriteInModelFolder) {
				this.form.tbxWritePath.Enabled = false;
				return;
			}
			this.form.tbxWritePath.Enabled = true;
		}

		#endregion
		/// <summary>
		/// The conditions are ANDed. For example, with reset checked, an existing ImportPath and
		/// the model folder chosen, OK is enabled even when the import text is empty. The file test
		/// uses the untrimmed text.
		/// </summary>
		private void CheckFormSettings()
		{
			bool valid = true;
			valid &= Directory.Exists(this.Application.Settings.FormSettings.ImportPath);
			if (!this.form.cbxResetModel.Checked) {
				valid &= !string.IsNullOrEmpty(this.form.tbxImportFile.Text) && File.Exists(this.form.tbxImportFile.Text);
			}
			if (!this.Application.Settings.FormSettings.WriteInModelFolder) {
				valid &= Directory.Exists(this.Application.Settings.FormSettings.WritePath);
			}
			this.form.btnOk.Enabled = valid;
		}
		protected override void HandleEvents()
		{
			base.HandleEvents();
			((Control)this.form.tbxImportFile).TextChanged += 
				new EventHandler(TbxImportFileTextChanged);
			this.form.cbxWriteModelFolder.CheckedChanged += 
				new EventHandler(CbxSaveModelFolderCheckedChanged);
			((Control)this.form.tbxWritePath).TextChanged += 
				new EventHandler(TbxSavePathTextChanged);
			this.form.cbxResetModel.CheckedChanged += 
				new EventHandler(CbxResetModelCheckedChanged);
			this.form.cbxReadDebugFile.CheckedChanged += 
				new EventHandler(CbxReadDebugFileCheckedChanged);
		}
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			((Control)this.form.tbxImportFile).TextChanged -= 
				new EventHandler(TbxImportFileTextChanged);
			this.form.cbxWriteModelFolder.CheckedChanged -= 
				new EventHandler(CbxSaveModelFolderCheckedChanged);
			((Control)this.form.tbxWritePath).TextChanged -= 
				new EventHandler(TbxSavePathTextChanged);
			this.form.cbxResetModel.CheckedChanged -= 
				new EventHandler(CbxResetModelCheckedChanged);
			this.form.cbxReadDebugFile.CheckedChanged -= 
				new EventHandler(CbxReadDebugFileCheckedChanged);
		}
		/// <summary>
		/// DoAction runs before Close, and nothing happens while no application is set.
		/// </summary>
		protected override void BtnOKClick(object sender, EventArgs e)
		{
			if (application != null) {
				this.Application.DoAction();
				Close();
			}
		}
		/// <summary>
		/// The settings change only for a trimmed path to an existing file. Errors from the path
		/// calls are swallowed so validation still runs.
		/// </summary>
		private void TbxImportFileTextChanged(object sender, EventArgs e)
		{
			string file = this.form.tbxImportFile.Text.Trim();
			try {
				if (!string.IsNullOrEmpty(file) && File.Exists(file)) {
					this.Application.Settings.FormSettings.ImportPath = Directory.GetParent(file).FullName;
					this.Application.Settings.FormSettings.ImportExtension = Path.GetExtension(file);
				}
			} catch {
			}
			CheckFormSettings();
		}

		private void CbxSaveModelFolderCheckedChanged(object sender, EventArgs e)
		{
			this.Application.Settings.FormSettings.WriteInModelFolder =
				this.form.cbxWriteModelFolder.Checked;
			UpdateSaveFolder();
			CheckFormSettings();
		}
		/// <summary>
		/// Every edit is stored, even a folder that does not exist; OK stays disabled until it
		/// exists.
		/// </summary>
		private void TbxSavePathTextChanged(object sender, EventArgs e)
		{
			this.Application.Settings.FormSettings.WritePath = ((Control)this.form.tbxWritePath).Text;
			UpdateSaveFolder();
			CheckFormSettings();
		}

		protected override void MnuOptionsClick(object sender, EventArgs e)
		{
			if (application != null) {
				this.Application.OpenOptions();
			}
		}

		/// <summary>
		/// If the user answers No, unchecking the box in code raises this handler again with the
		/// box unchecked, which clears ResetModel and re-enables the import box.
		/// </summary>
		private void CbxResetModelCheckedChanged(object sender, EventArgs e)
		{
			if (this.form.cbxResetModel.Checked) {
				if (MessageBox.Show(
					Traduction.TradWord(StringTable.Get(44202)) + 
					Environment.NewLine +
					Traduction.TradWord(StringTable.Get(44258)),
					this.Application.Name,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation) == DialogResult.Yes) {
					this.form.tbxImportFile.Enabled = false;
					this.Application.Settings.FormSettings.ResetModel = true;
					CheckFormSettings();
					return;
				}
				this.form.cbxResetModel.Checked = false;
				CheckFormSettings();
				return;
			}
			this.Application.Settings.FormSettings.ResetModel = false;
			this.form.tbxImportFile.Enabled = true;
			CheckFormSettings();
		}
		/// <summary>
		/// Only the user option is stored; OK's state does not depend on it, so no validation is
		/// needed.
		/// </summary>
		private void CbxReadDebugFileCheckedChanged(object sender, EventArgs e)
		{
			this.Application.Settings.UserOptions.ReadDebugfile = this.form.cbxReadDebugFile.Checked;
		}
		#endregion
	}
}
