using System;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;
using ValvoNia.Base;

/// <summary>
/// FormImportOptionsManager
/// </summary>
namespace Jalvavel.Interfaces.Ralnenex.Import
{
	/// <summary>
	/// Description of FormImportOptionsManager.
	/// </summary>
	public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
	{
		private ImportOptions importOptions;

		/// <summary>
		/// manager Constructor.
		/// </summary>
		/// <param name="options"></param>
		/// <param name="isReadOnly"></param>
		public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
			: base(isReadOnly)
		{
			importOptions = options;

			// Binds the controls to this instance, so edits in the dialog change the caller's
			// options directly.
			Form.bsOptions.DataSource = this.importOptions;
			// When a default unit is forced, the unit picker stays locked.
			Form.upImportUnit.Enabled = !Param.UniteDefaut;
		}

		/// <summary>
		/// Enables the unit and notch options when BLM is unchecked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ChBLMCheckedChanged(object sender, EventArgs e)
		{
			// Checking BLM locks the unit and notch controls, as neither applies to BLM files.
			// The unit picker stays locked while a default unit is forced.
			Form.upImportUnit.Enabled = !Form.chBLM.Checked && !Param.UniteDefaut;
			Form.notchTransformOptionsControl.Enabled = !Form.chBLM.Checked;
		}

		/// <summary>
		/// HandleEvents.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			// Each HandleEvents subscription must be paired with the removal in UnhandleEvents to
			// avoid duplicate handlers.
			Form.chBLM.CheckedChanged += ChBLMCheckedChanged;
		}

		/// <summary>
		/// UnhandleEvents.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			Form.chBLM.CheckedChanged -= ChBLMCheckedChanged;
		}
	}
}
