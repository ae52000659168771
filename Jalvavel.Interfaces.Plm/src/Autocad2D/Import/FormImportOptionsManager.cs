/*
 * Runs the import options dialog. The constructor binds one ImportOptions instance to the form's
 * option, tooling, drilling and header controls, so edits go straight into that object. Event
 * handlers are attached and detached in matching pairs. On load and on accept, the CAD parameter
 * controls load and save their settings when the form contains them. Accept goes through only when
 * both option controls verify, and the save button stores a flagged clone in SavedImportOtpions.
 */
using System;

using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Cad.Autocad;


namespace Jalvavel.Interfaces.Plm.Autocad2D.Import
{
	public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
	{
		ImportOptions _Options;
		public ImportOptions SavedImportOtpions
		{
			get { return _SavedImportOtpions; }
		}
		ImportOptions _SavedImportOtpions;
		
		
		/// <summary>
		/// Every binding source points at the same _Options object, so accepting the dialog needs
		/// no copy-back step.
		/// </summary>
		public FormImportOptionsManager(ImportOptions options, bool isReadOnly, bool showSaveButton=false, bool lockReport=false)
			:base(isReadOnly)
		{
			CadParamsHelper<FormImportOptions>.UpdateForm(this.Form);

			_Options = options;
			form.bsOptions.DataSource = _Options;
			
			form.optionControl.bsOptions.DataSource = _Options;
			
			
			form.toolingOptionControl.Toolings = _Options.Toolings;
			
			form.drillingOptionControl.DrillingsBindingSource.DataSource = _Options.Drillings;
			form.headerOptionControl.bsOptions.DataSource = _Options.HeaderOptions;
			
			
			
			if(lockReport)form.tiHeader.Visible = false;
			
			form.upImportUnit.Enabled = !Param.UniteDefaut;
			
			form.ts.SelectedTab = form.tiOptions;
			
			
			
			if (Variables.IsModeDebug)
            {
                form.tiDebug.Visible = true;
            }
			else
			{
				form.tiDebug.Visible = false;
			}
			
			
			// This runs after the Param.UniteDefaut line, so showing the save button disables the
			// unit selector even where that line enabled it.
			if(showSaveButton)
			{
				form.btnSave.Visible = true;
				form.upImportUnit.Enabled = false;
			}
		}
		

		
		
		
		protected override void HandleEvents()
		{
			base.HandleEvents();
			
			form.upImportUnit.UnitChanged+=this.UpImportUnitUnitChanged;
			
			form.btnSave.Click += new System.EventHandler(BtnSaveClick);
			
			form.Load+=FormImportOptionsLoad;
			
			form.headerOptionControl.OnBtnResetClick+=HeaderOptionControlBtnResetClick;
		}
		
		
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			
			form.upImportUnit.UnitChanged-=this.UpImportUnitUnitChanged;
			
			// Removing a freshly built delegate still detaches the handler, because delegates
			// compare equal by target and method.
			form.btnSave.Click -= new System.EventHandler(BtnSaveClick);

			form.Load-=FormImportOptionsLoad;
			
			form.headerOptionControl.OnBtnResetClick-=HeaderOptionControlBtnResetClick;
		}
		
		protected override void Accept()
		{
			if(Verify())
			{
				if(CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
				{
					CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).SaveParams();
					CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).SaveParams();
				}
				
				base.Accept();
			}
		}
		
		protected virtual bool Verify()
		{
			// The && stops at the first failure: when the general options fail, the tooling
			// control is not verified at all.
			return form.optionControl.Verify() && form.toolingOptionControl.Verify();
		}
		
		protected void FormImportOptionsLoad(object sender, EventArgs e)
		{
			if(CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
			{
				CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).LoadParams();
				CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).LoadParams();
			}
		}
		
		protected void BtnSaveClick(object sender, EventArgs e)
		{
			// SavedImportOtpions stays null until the save button is clicked. Each click replaces
			// it with a new clone of the current edited values.
			_SavedImportOtpions = _Options.Clone() as ImportOptions;
			_SavedImportOtpions.SaveAfterRun=true;
			
		}
		
		void HeaderOptionControlBtnResetClick(object sender, EventArgs e)
		{
			_Options.LoadHeader();
		}
		
		protected void UpImportUnitUnitChanged(object sender, EventArgs e)
		{
			form.drillingOptionControl.UpdateUnit();
		}
	}
}
