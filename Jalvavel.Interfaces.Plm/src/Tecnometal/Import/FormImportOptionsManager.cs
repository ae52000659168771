/*
 * Drives the options dialog: the constructor prepares the form and binds the given ImportOptions
 * to the option control, Form_Load (subscribed in HandleEvents) loads the CAD parameter controls,
 * and Accept saves them before closing. Both the load and the save run only when CadParamsHelper
 * finds CAD parameter controls on the form.
 */
using System;
using System.Windows.Forms;

using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Plm.Tecnometal.Import
{
	public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
	{
		private ImportOptions importOption;

		#region Constructeur

		public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
			 : base(isReadOnly)
		{
			CadParamsHelper<FormImportOptions>.UpdateForm(base.Form);
			
			this.importOption = options;
			base.Form.tecnometalOptionControl.bsOptions.DataSource = importOption;
			// The unit picker is editable only when Param.UniteDefaut is false.
			base.Form.upImportUnit.Enabled = ValvoNia.Base.Param.UniteDefaut == false;
			base.Form.ts.SelectedTab = base.Form.tiOptions;
		}

		#endregion

		#region Protected Methods

		protected override void HandleEvents()
		{
			base.HandleEvents();
			base.Form.Load += Form_Load;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			base.Form.Load -= Form_Load;
		}

		protected override void Accept()
		{
			// If Verify fails, nothing is saved and base.Accept is skipped.
			if (Verify())
			{
				if (CadParamsHelper<FormImportOptions>.ContainsCadParams(base.Form))
				{
					CadParamsHelper<FormImportOptions>.GetMacroParamsControl(base.Form).SaveParams();
					CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(base.Form).SaveParams();
				}

				base.Accept();
			}
		}

		/// <summary>
		/// Always passes here; a derived manager can override it to block Accept.
		/// </summary>
		protected virtual bool Verify()
		{
			return true;
		}

		#endregion

		private void Form_Load(object sender, EventArgs e)
		{
			if (CadParamsHelper<FormImportOptions>.ContainsCadParams(base.Form))
			{
				CadParamsHelper<FormImportOptions>.GetMacroParamsControl(base.Form).LoadParams();
				CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(base.Form).LoadParams();
			}
		}
	}
}
