/*
 * Drives the XML export dialog: it copies the stored form settings into the checkboxes and path
 * box on initialization, then writes each user change back into those settings and re-evaluates
 * whether OK may be pressed. The OK button is enabled only when some model export is chosen and
 * either the model folder is used or the typed path is an existing directory. Progress and error
 * events raised by the form are forwarded to the application, and OK runs the export before
 * closing. Handlers are attached in HandleEvents and detached in UnhandleEvents.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms;
using QuavoRio.Application;
using QuavoRio.Forms;
using Directory = System.IO.Directory;

namespace QuavoRio.ExportXML;

internal sealed class FormExportXMLManager : FormMainManager<FormExportXML>
{
	/// <summary>
	/// Casts the base application to the export-specific type, returning null when no application
	/// is set.
	/// </summary>
	internal ExportXMLApplication? Application
	{
		get
		{
			object? application = base.application;
			if (application != null)
			{
				return (ExportXMLApplication)application;
			}
			return null;
		}
	}

	internal bool ModelExportChecked
	{
		// Reads the stored setting rather than the checkboxes, so callers see the value last
		// written by the change handlers.
		get
		{
			return Application.Settings.FormSettings.ModelExport != ModelExportType.NoModelExport;
		}
		// Both boxes get the same state, and the handler is then called directly so the settings
		// and OK button are refreshed even when Checked did not change and no CheckedChanged event
		// fired; with true, the handler picks WholeModel because it tests that box first.
		set
		{
			form.cbxExportWholeModel.Checked = value;
			form.cbxExportSelection.Checked = value;
			CbxModelExportCheckedChanged(this, new EventArgs());
		}
	}

	internal FormExportXMLManager(TeklaApplication application)
		: base(application)
	{
	}

	protected override void Initialize()
	{
		base.Initialize();
		ExportXMLFormSettings formSettings = Application.Settings.FormSettings;
		base.Form.ClientSize = new System.Drawing.Size(800, 240);
		form.mnuOpen.Visible = false;
		ModelExportType modelExport = formSettings.ModelExport;
		// NoModelExport, like any unlisted value, leaves both boxes unchecked.
		switch (modelExport)
		{
		case ModelExportType.WholeModel:
			form.cbxExportWholeModel.Checked = true;
			break;
		case ModelExportType.OnlySelection:
			form.cbxExportSelection.Checked = true;
			break;
		}
		form.tbxExportPath.Text = Application.Settings.FormSettings.ExportPath;
		form.cbxExportModelFolder.Checked = Application.Settings.FormSettings.ExportInModelFolder != false;
		// Brings the path box's enabled state and the OK button in line with the loaded settings.
		UpdateExportFolder();
		CheckFormSettings();
		// Outside the debug-tech mode the debug-file option is forced off and hidden entirely.
		if (!Variables.IsModeDebugTech)
		{
			form.cbxWriteDebugFile.Checked = false;
			form.cbxWriteDebugFile.Enabled = false;
			form.cbxWriteDebugFile.Visible = false;
		}
		form.btnOk.Focus();
	}

	protected override void Trad()
	{
		base.Trad();
	}

	private void UpdateExportFolder()
	{
		if (Application.Settings.FormSettings.ExportInModelFolder)
		{
			form.tbxExportPath.Enabled = false;
		}
		else
		{
			form.tbxExportPath.Enabled = true;
		}
	}

	private void CheckFormSettings()
	{
		bool isEnabled = true;
		// ModelExportChecked reads the settings, so each handler must update the settings before
		// calling this method.
		if (!ModelExportChecked)
		{
			isEnabled = false;
		}
		// The path is tested only when the model folder is not used; an empty or nonexistent path
		// fails Directory.Exists and disables OK.
		if (!Application.Settings.FormSettings.ExportInModelFolder && !Directory.Exists(Application.Settings.FormSettings.ExportPath))
		{
			isEnabled = false;
		}
		form.btnOk.Enabled = isEnabled;
	}

	protected override void HandleEvents()
	{
		base.HandleEvents();
		form.cbxExportModelFolder.CheckedChanged += CbxExportModelFolderCheckedChanged;
		form.tbxExportPath.TextChanged += TbxExportPathTextChanged;
		form.cbxWriteDebugFile.CheckedChanged += CbxWriteDebugFileCheckedChanged;
		form.cbxExportSelection.CheckedChanged += CbxModelExportCheckedChanged;
		form.cbxExportWholeModel.CheckedChanged += CbxModelExportCheckedChanged;
		form.ProgressionMessageReport += ExportXMLProgressionMessageReport;
		form.ErrorMessageReport += ExportXMLErrorMessageReport;
		form.ProgressBarInitialize += ExportXMLProgressBarInitialize;
		form.ProgressBarPerformStep += ExportXMLProgressBarPerformStep;
	}

	protected override void UnhandleEvents()
	{
		base.UnhandleEvents();
		form.cbxExportModelFolder.CheckedChanged -= CbxExportModelFolderCheckedChanged;
		form.cbxExportWholeModel.CheckedChanged -= CbxModelExportCheckedChanged;
		form.tbxExportPath.TextChanged -= TbxExportPathTextChanged;
		form.cbxWriteDebugFile.CheckedChanged -= CbxWriteDebugFileCheckedChanged;
		form.cbxExportSelection.CheckedChanged -= CbxModelExportCheckedChanged;
		form.ProgressionMessageReport -= ExportXMLProgressionMessageReport;
		form.ErrorMessageReport -= ExportXMLErrorMessageReport;
		form.ProgressBarInitialize -= ExportXMLProgressBarInitialize;
		form.ProgressBarPerformStep -= ExportXMLProgressBarPerformStep;
	}

	protected override void BtnOKClick(object? sender, EventArgs e)
	{
		// Closes only after DoAction returns; with no application set the click does nothing.
		if (application != null)
		{
			Application.DoAction();
			Close();
		}
	}

	private void CbxExportModelFolderCheckedChanged(object sender, EventArgs e)
	{
		Application.Settings.FormSettings.ExportInModelFolder = form.cbxExportModelFolder.Checked;
		UpdateExportFolder();
		CheckFormSettings();
	}

	private void TbxExportPathTextChanged(object? sender, EventArgs e)
	{
		// Runs on every keystroke, so OK toggles as soon as the typed text names an existing
		// directory.
		Application.Settings.FormSettings.ExportPath = form.tbxExportPath.Text;
		UpdateExportFolder();
		CheckFormSettings();
	}

	/// <summary>
	/// Whole model takes priority: with both boxes checked the setting becomes WholeModel,
	/// unchecking that box then yields OnlySelection, and unchecking both yields NoModelExport.
	/// </summary>
	private void CbxModelExportCheckedChanged(object? sender, EventArgs e)
	{
		if (form.cbxExportWholeModel.Checked)
		{
			Application.Settings.FormSettings.ModelExport = ModelExportType.WholeModel;
		}
		else if (form.cbxExportSelection.Checked)
		{
			Application.Settings.FormSettings.ModelExport = ModelExportType.OnlySelection;
		}
		else
		{
			Application.Settings.FormSettings.ModelExport = ModelExportType.NoModelExport;
		}
		CheckFormSettings();
	}

	protected override void MnuOptionsClick(object? sender, EventArgs e)
	{
		if (application != null)
		{
			Application.OpenOptions();
		}
	}

	private void CbxWriteDebugFileCheckedChanged(object? sender, EventArgs e)
	{
		Application.Settings.UserOptions.WriteDebugFile = form.cbxWriteDebugFile.Checked;
	}

	protected override void MnuLanguagePropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		base.MnuLanguagePropertyChanged(sender, e);
		// Maps the selected language to a two-letter code; ANGLAIS, CHINOIS, JAPONAIS, HOLLANDAIS
		// and any unlisted value fall back to EN, and the settings are saved at once.
		if (e.PropertyName == "Language")
		{
			Langue language = Application.Settings.Language;
			switch (language)
			{
			case Langue.FRANCAIS:
				Application.Settings.UserOptions.Language = "FR";
				break;
			case Langue.ALLEMAND:
				Application.Settings.UserOptions.Language = "DE";
				break;
			case Langue.ESPAGNOL:
				Application.Settings.UserOptions.Language = "SP";
				break;
			case Langue.ITALIEN:
				Application.Settings.UserOptions.Language = "IT";
				break;
			case Langue.PORTUGAIS:
				Application.Settings.UserOptions.Language = "PO";
				break;
			case Langue.ANGLAIS:
			case Langue.CHINOIS:
			case Langue.JAPONAIS:
			case Langue.HOLLANDAIS:
			default:
				Application.Settings.UserOptions.Language = "EN";
				break;
			}
			Application.Settings.SaveSettings();
		}
	}

	private void ExportXMLProgressBarPerformStep(object? sender, IntegerSendingEventArgs e)
	{
		// Passes the step value from the form's event to the application; events arriving with no
		// application are dropped, as in the other forwarding handlers below.
		if (Application != null)
		{
			Application.ExportXMLPerformStepProgressbar(e.Value);
		}
	}

	private void ExportXMLProgressBarInitialize(object? sender, IntegerSendingEventArgs e)
	{
		// Forwards the value the progress bar is initialized with.
		if (Application != null)
		{
			Application.ExportXMLInitializeProgressbar(e.Value);
		}
	}

	private void ExportXMLErrorMessageReport(object? sender, StringSendingEventArgs e)
	{
		if (Application != null)
		{
			Application.ExportXMLReportErrorMessage(e.Message);
		}
	}

	private void ExportXMLProgressionMessageReport(object? sender, StringSendingEventArgs e)
	{
		if (Application != null)
		{
			Application.ExportXMLReportProgressionMessage(e.Message);
		}
	}
}
