/*
 * Binds the export dialog's controls to the application's form settings: it copies stored values
 * into the controls and copies each control change back into those settings. Initialize loads the
 * export type list and restores the control states. It then runs UpdateExportFolder,
 * UpdateExportType and CheckFormSettings so the enabled groups and the OK button match the
 * settings. Most change handlers write the control value into the settings first and then re-run
 * the checks, which read only the settings, so that order matters. OK runs the application's
 * action and then closes the form.
 */
using System;

using ValvoNia.Base;
using QuavoRio.Application;
using QuavoRio.Forms;

namespace QuavoRio.ExportCAM3D
{
	internal sealed class FormExportCAM3DManager :
		FormMainManager<FormExportCAM3D>
	{
		/// <summary>
		/// Stays null until Initialize fills it, so ExportTypeCollection is only usable after
		/// Initialize.
		/// </summary>
		ExportTypeCollection exportTypeCollection = null;

		internal new ExportCAM3DApplication Application => (ExportCAM3DApplication)application;
		internal ExportTypeCollection ExportTypeCollection => exportTypeCollection;

		// Whole model or only selection.
		internal bool ModelExportChecked
		{
			// Reads the stored setting, not the checkboxes, so it reflects whatever
			// CbxModelExportCheckedChanged last wrote.
			get => Application.Settings.FormSettings.ModelExport != ModelExportType.NoModelExport;
			// Sets both boxes to the same value and then calls the handler directly, because
			// CheckedChanged does not fire when a box already holds that value. True gives
			// WholeModel, since the handler prefers it; false gives NoModelExport.
			set
			{
				form.cbxExportWholeModel.Checked = value;
				form.cbxExportSelection.Checked = value;
				CbxModelExportCheckedChanged(this, new EventArgs());
			}
		}

		// Folding parameters or material catalog or profile catalog.
		internal bool BaseDataExportChecked
		{
			// True when at least one of the three base data flags is set.
			get => (Application.Settings.FormSettings.ExportProfileCatalog == true
				|| Application.Settings.FormSettings.ExportMaterialCatalog == true
				|| Application.Settings.FormSettings.ExportFoldingParameters == true);
			// Setting false clears all three boxes; the direct handler call then writes false to
			// all three flags even if no box changed.
			set
			{
				form.cbxProfileCatalog.Checked = value;
				form.cbxMaterialCatalog.Checked = value;
				form.cbxFoldingParameters.Checked = value;
				CbxBaseDataExportCheckedChanged(this, new EventArgs());
			}
		}

		internal FormExportCAM3DManager(TeklaApplication application) : base(application)
		{
		}

		protected override void Initialize()
		{
			base.Initialize();

			(base.Form as System.Windows.Forms.Form).ClientSize = new System.Drawing.Size(681, 420);
			form.mnuOpen.Visible = false;

			exportTypeCollection = ExportTypeCollection.GetAll();
			exportTypeCollection.DoTrad();

			form.bsExportTypeCollection.DataSource = exportTypeCollection;

			// Starts from the first item, which needs a non-empty collection, and the loop below
			// replaces it with the item whose type matches the stored one; with no match the first
			// item stays.
			form.cbExportType.SelectedItem = exportTypeCollection[0];

			foreach (var item in exportTypeCollection)
			{
				if (item.Type == Application.Settings.FormSettings.SelectedExportType)
				{
					form.cbExportType.SelectedItem = item;
				}
			}

			// NoModelExport leaves both boxes unchecked.
			switch (Application.Settings.FormSettings.ModelExport)
			{
				case ModelExportType.WholeModel:
					form.cbxExportWholeModel.Checked = true;
					break;
				case ModelExportType.OnlySelection:
					form.cbxExportSelection.Checked = true;
					break;
				default:
					break;
			}

			form.cbxProfileCatalog.Checked = Application.Settings.FormSettings.ExportProfileCatalog;
			form.cbxMaterialCatalog.Checked = Application.Settings.FormSettings.ExportMaterialCatalog;
			form.cbxFoldingParameters.Checked = Application.Settings.FormSettings.ExportFoldingParameters;
			form.tbxExportPath.Text = Application.Settings.FormSettings.ExportPath;
			if(Application.Settings.FormSettings.ExportInModelFolder)
			{
				form.cbxExportModelFolder.Checked = true;
			}
			else
			{
				form.cbxExportModelFolder.Checked = false;
			}

			// UpdateExportType may clear the other group's boxes through the setters, so
			// CheckFormSettings runs last to see the final settings.
			UpdateExportFolder();
			UpdateExportType();
			CheckFormSettings();

			// Do not export debug file if Tech mode OFF.
			if (Variables.IsModeDebugTech == false)
			{
				form.cbxWriteDebugFile.Checked = false;
				form.cbxWriteDebugFile.Enabled = false;
				form.cbxWriteDebugFile.Visible = false;
			}

			// Focus to OK button.
			form.btnOk.Focus();
		}

		protected override void Trad()
		{
			base.Trad();

			form.cbExportType.Refresh();
		}

		/// <summary>
		/// ModelExport disables the base data group and clears its flags; BaseDataExport does the
		/// reverse. Any other type changes nothing, and a type switch therefore wipes the other
		/// group's choices.
		/// </summary>
		void UpdateExportType()
		{
			if (Application.Settings.FormSettings.SelectedExportType == ExportType.ModelExport)
			{
				form.gbxBaseDataExport.Enabled = false;
				form.gbxModelExport.Enabled = true;
				BaseDataExportChecked = false;
			}
			else if (Application.Settings.FormSettings.SelectedExportType == ExportType.BaseDataExport)
			{
				form.gbxBaseDataExport.Enabled = true;
				form.gbxModelExport.Enabled = false;
				ModelExportChecked = false;
			}
		}

		void UpdateExportFolder()
		{
			if(Application.Settings.FormSettings.ExportInModelFolder)
			{
				form.tbxExportPath.Enabled = false;
			}
			else
			{
				form.tbxExportPath.Enabled = true;
			}
		}

		/// <summary>
		/// OK is enabled only when the chosen type has at least one option set and, unless
		/// exporting into the model folder, ExportPath names an existing directory. Example:
		/// ModelExport with WholeModel but a nonexistent path and model folder off gives false.
		/// Other export types skip the panel check.
		/// </summary>
		void CheckFormSettings()
		{
			// Check panel settings.
			var continueCheck = true;

			if (Application.Settings.FormSettings.SelectedExportType == ExportType.ModelExport)
			{
				if (ModelExportChecked == false)
				{
					continueCheck = continueCheck && false;
				}
			}
			else if (Application.Settings.FormSettings.SelectedExportType == ExportType.BaseDataExport)
			{
				if (BaseDataExportChecked == false)
				{
					continueCheck = continueCheck && false;
				}
			}

			// Check folder settings.
			if (Application.Settings.FormSettings.ExportInModelFolder == false)
			{
				if (System.IO.Directory.Exists(Application.Settings.FormSettings.ExportPath) == false)
				{
					continueCheck = continueCheck && false;
				}
			}

			// Refresh.
			form.btnOk.Enabled = continueCheck;
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();

			form.cbExportType.SelectedIndexChanged += new EventHandler(CbExportTypeSelectedIndexChanged);
			form.cbxExportModelFolder.CheckedChanged += new EventHandler(CbxExportModelFolderCheckedChanged);
			form.tbxExportPath.TextChanged += new EventHandler(TbxExportPathTextChanged);
			form.cbxExportWholeModel.CheckedChanged += new EventHandler(CbxModelExportCheckedChanged);
			form.cbxExportSelection.CheckedChanged += new EventHandler(CbxModelExportCheckedChanged);
			form.cbxProfileCatalog.CheckedChanged += new EventHandler(CbxBaseDataExportCheckedChanged);
			form.cbxMaterialCatalog.CheckedChanged += new EventHandler(CbxBaseDataExportCheckedChanged);
			form.cbxFoldingParameters.CheckedChanged += new EventHandler(CbxBaseDataExportCheckedChanged);
			form.cbxWriteDebugFile.CheckedChanged += new EventHandler(CbxWriteDebugFileCheckedChanged);
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			// Removing a new delegate instance works because delegates compare equal by target and
			// method.
			form.cbExportType.SelectedIndexChanged -= new EventHandler(CbExportTypeSelectedIndexChanged);
			form.cbxExportModelFolder.CheckedChanged -= new EventHandler(CbxExportModelFolderCheckedChanged);
			form.tbxExportPath.TextChanged -= new EventHandler(TbxExportPathTextChanged);
			form.cbxExportWholeModel.CheckedChanged -= new EventHandler(CbxModelExportCheckedChanged);
			form.cbxExportSelection.CheckedChanged -= new EventHandler(CbxModelExportCheckedChanged);
			form.cbxProfileCatalog.CheckedChanged -= new EventHandler(CbxBaseDataExportCheckedChanged);
			form.cbxMaterialCatalog.CheckedChanged -= new EventHandler(CbxBaseDataExportCheckedChanged);
			form.cbxFoldingParameters.CheckedChanged -= new EventHandler(CbxBaseDataExportCheckedChanged);
			form.cbxWriteDebugFile.CheckedChanged -= new EventHandler(CbxWriteDebugFileCheckedChanged);
		}

		/// <summary>
		/// Close runs only after DoAction returns; with no application nothing happens and the form
		/// stays open.
		/// </summary>
		protected override void BtnOKClick(object sender, EventArgs e)
		{
			if (application != null)
			{
				Application.DoAction();

				Close();
			}
		}

		void CbExportTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which is skipped so the stored type is
			// kept.
			if (form.cbExportType.SelectedIndex > -1 && form.cbExportType.SelectedItem != null)
			{
				ExportTypeItem selectedItem = (ExportTypeItem)form.cbExportType.SelectedItem;
				Application.Settings.FormSettings.SelectedExportType = selectedItem.Type;
				// UpdateExportType reaches CheckFormSettings only through the setters it calls, so
				// for other export types the OK state is not recomputed here.
				UpdateExportType();
			}
		}

		void CbxExportModelFolderCheckedChanged(object sender, EventArgs e)
		{
			Application.Settings.FormSettings.ExportInModelFolder = form.cbxExportModelFolder.Checked;
			UpdateExportFolder();
			CheckFormSettings();
		}

		void TbxExportPathTextChanged(object sender, EventArgs e)
		{
			Application.Settings.FormSettings.ExportPath = form.tbxExportPath.Text;
			// The directory check in CheckFormSettings runs on every keystroke, so OK is disabled
			// while a partly typed path does not exist.
			UpdateExportFolder();
			CheckFormSettings();
		}

		/// <summary>
		/// Whole model wins over selection when both are checked, and NoModelExport is stored only
		/// when neither is.
		/// </summary>
		void CbxModelExportCheckedChanged(object sender, EventArgs e)
		{
			if (form.cbxExportWholeModel.Checked == true)
			{
				Application.Settings.FormSettings.ModelExport = ModelExportType.WholeModel;
			}
			else if (form.cbxExportSelection.Checked == true)
			{
				Application.Settings.FormSettings.ModelExport = ModelExportType.OnlySelection;
			}
			else
			{
				Application.Settings.FormSettings.ModelExport = ModelExportType.NoModelExport;
			}
			CheckFormSettings();
		}

		void CbxBaseDataExportCheckedChanged(object sender, EventArgs e)
		{
			Application.Settings.FormSettings.ExportProfileCatalog = form.cbxProfileCatalog.Checked;
			Application.Settings.FormSettings.ExportMaterialCatalog = form.cbxMaterialCatalog.Checked;
			Application.Settings.FormSettings.ExportFoldingParameters = form.cbxFoldingParameters.Checked;
			CheckFormSettings();
		}

		protected override void MnuOptionsClick(object sender, EventArgs e)
		{
			if (application != null)
			{
				Application.OpenOptions();
			}
		}

		void CbxWriteDebugFileCheckedChanged(object sender, EventArgs e)
		{
			// Writes to UserOptions rather than FormSettings and skips CheckFormSettings, since
			// this flag does not affect whether OK is enabled.
			Application.Settings.UserOptions.WriteDebugFile = form.cbxWriteDebugFile.Checked;
		}
	}
}
