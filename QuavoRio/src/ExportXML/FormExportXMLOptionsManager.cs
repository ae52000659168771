using Core = ValvoNia;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using QuavoRio.Application;
using QuavoRio.Forms;

namespace QuavoRio.ExportXML
{
	/// <summary>
	/// Parameters form manager.
	/// </summary>
	internal sealed class FormExportXMLOptionsManager : FormOptionsManager<FormExportXMLOptions>
	{
		#region Fields
		
		/// <summary>
		/// Set only by UserOptionsPropertyChanged and cleared in Initialize; OK saves and Cancel
		/// reloads only when it is true, so an untouched dialog does no settings I/O.
		/// </summary>
		private bool optionsChanged;
		
		#endregion
		
		#region Construction
		
		/// <summary>
		/// s'instancie wrapper for specified form.
		/// </summary>
		/// <param name="application">Application. Must be not null.</param>
		internal FormExportXMLOptionsManager(TeklaApplication application) : base(application)
		{
		}

		#endregion

		#region Private implementation

		/// <summary>
		/// Performs specific initialization of controls.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			// Reset on every initialization so a change made in an earlier opening of the dialog
			// does not trigger a save or reload now.
			optionsChanged = false;

			// Switch to export tab
			form.tatbControl.SelectedTab = form.stiExport;
			
			// don't allow to resize
			Form.MaximumSize = Form.Size;
			// Pinning both limits to the current size fixes the window at whatever size the
			// designer produced.
			Form.MinimumSize = Form.Size;
			
			// disable export options if PLM not enabled
			if (form.chkExportPLM.Checked == true)
			{
				// Mirrors ChkExportPLMCheckedChanged; the handler only reacts to later toggles, so
				// the starting state must be applied here.
				form.chkExportAssemblies3D.Enabled = true;				
				form.chkExportWelds.Enabled = true;
				form.chkExportGuid.Enabled = true;
				form.chkPhasesAsProjects.Enabled = true;
				form.chkDstvExport.Enabled = true;
				form.chkExportLots.Enabled = true;
			}
			else
			{
				form.chkExportAssemblies3D.Enabled = false;
				form.chkExportLots.Enabled = false;
				form.chkExportWelds.Enabled = false;
				form.chkDstvExport.Enabled = false;
				form.chkExportGuid.Enabled = false;
				form.chkPhasesAsProjects.Enabled = false;
			};
			
			// disabled/enabled welding checker and scribe secondary part checker
			if (form.chkActivateScribing.Checked == true)
			{
				// Same initial sync as the PLM block, matching ChkActivateScribingCheckedChanged.
				form.chkNoWeldingCheck.Enabled = true;
				form.chkScribeSecondaryParts.Enabled = true;
			}
			else
			{
				form.chkNoWeldingCheck.Enabled = false;
				form.chkScribeSecondaryParts.Enabled = false;
			};
			
			// set unit field
			SetUnits();
			
			// bind to settings
			form.bsUserOptions.DataSource = ((ExportXMLSettings)application.Settings).UserOptions;
			
			// focus on OK button so we can hit Enter if don't want to change anything
			form.btnOk.Focus();
		}
		
		/// <summary>
		/// Sets title of specified window.
		/// </summary>
		/// <param name="text">The text of title</param>
		public override void SetTitle(string text)
		{
			if (form != null)
			{
				// The text argument is ignored; the title is always this fixed string whenever the
				// form exists.
				form.Text = "Export/Import Options";
			};
		}
		
		/// <summary>
		/// Sets fields types.
		/// </summary>
		private void SetUnits()
		{
			// mesurment input unit
			foreach (Control control in form.gbxParameters.Controls)
			{
				if (control is TexteBoxMesure)
				{
					TexteBoxMesure tbmCoor = (TexteBoxMesure)control;
					if (tbmCoor != null)
					{
						// Boxes whose SP_Val is zero or negative keep their current unit, so empty
						// fields are not converted when the picker changes.
						if (tbmCoor.SP_Val > 0)
						{
							// Only length fields follow the picker; other measurement types keep
							// their own unit.
							if (tbmCoor.SP_Type == Core.Base.Enums.MeasurementType.Distance)
								tbmCoor.SP_Unite = form.unitPicker.SP_Unite;
						}
					}
				};
			}

			// length filters
			foreach (Control control in form.pnlFilters.Controls)
			{
				// Same rule as the parameters group, applied to the filter panel. Only direct
				// children are scanned, so boxes nested in another container are skipped.
				if (control is TexteBoxMesure)
				{
					TexteBoxMesure tbmCoor = (TexteBoxMesure)control;
					if (tbmCoor != null)
					{
						if (tbmCoor.SP_Val > 0)
						{
							if (tbmCoor.SP_Type == Core.Base.Enums.MeasurementType.Distance)
								tbmCoor.SP_Unite = form.unitPicker.SP_Unite;
						}
					}
				};
			}
		}

		/// <summary>
		/// Sets handlers to controls.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			
			form.unitPicker.UnitChanged += UnitPickerUnitChanged;
			form.chkActivateScribing.CheckedChanged += ChkActivateScribingCheckedChanged;
			form.chkExportPLM.CheckedChanged += ChkExportPLMCheckedChanged;
			((ExportXMLSettings)application.Settings).UserOptions.PropertyChanged += UserOptionsPropertyChanged;
		}
		
		/// <summary>
		/// Removes handlers from controls.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			
			form.chkActivateScribing.CheckedChanged -= ChkActivateScribingCheckedChanged;
			form.chkExportPLM.CheckedChanged -= ChkExportPLMCheckedChanged;
			form.unitPicker.UnitChanged -= UnitPickerUnitChanged;
			((ExportXMLSettings)application.Settings).UserOptions.PropertyChanged -= UserOptionsPropertyChanged;
		}
		
		/// <summary>
		/// Handles general option changes.
		/// </summary>
		private void UserOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Raised by the bound UserOptions object, so any edit through the binding source marks
			// the dialog dirty.
			optionsChanged = true;
			
			// Enables buttons since options have changed.
			form.btnOk.Enabled = true;
			form.btnCancel.Enabled = true;
		}

		/// <summary>
		/// Handles OK button click.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void BtnOKClick(object sender, System.EventArgs e)
		{
			// Saves through both paths so the main options form sees the same values as this
			// dialog.
			if (optionsChanged)
			{
				((ExportXMLSettings)application.Settings).SaveOptions();
				// Also save to main options form (for compatibility)
				((ExportXMLSettings)application.Settings).SaveToOldSettings();

			}
			base.BtnOKClick(sender, e);
		}
		
		/// <summary>
		/// Handles cancel button click.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void BtnCancelClick(object sender, System.EventArgs e)
		{
			// Reloading discards edits already pushed into UserOptions by the binding, because the
			// bound controls write straight into the live settings object.
			if (optionsChanged)
			{
				((ExportXMLSettings)application.Settings).LoadOptions();
			}
			base.BtnCancelClick(sender, e);
		}
		
		/// <summary>
		/// disable/enabled PLM export options
		/// </summary>
		void ChkExportPLMCheckedChanged(object sender, EventArgs e)
		{
			// disabled/enabled cells if PLM not enabled
			if (form.chkExportPLM.Checked == true)
			{
				form.chkExportAssemblies3D.Enabled = true;
				form.chkExportWelds.Enabled = true;
				form.chkExportGuid.Enabled = true;
				form.chkPhasesAsProjects.Enabled = true;
				form.chkDstvExport.Enabled = true;
				form.chkExportLots.Enabled = true;
			}
			else
			{
				form.chkExportAssemblies3D.Enabled = false;
				form.chkExportGuid.Enabled = false;
				form.chkExportWelds.Enabled = false;
				form.chkDstvExport.Enabled = false;
				form.chkExportLots.Enabled = false;
				form.chkPhasesAsProjects.Enabled = false;
			}
		}
		
		/// <summary>
		/// disable/enabled scribing options
		/// </summary>
		void ChkActivateScribingCheckedChanged(object sender, EventArgs e)
		{
			// disabled/enabled cells if scribing not activated
			if (form.chkActivateScribing.Checked == true)
			{
				form.chkNoWeldingCheck.Enabled = true;
				form.chkScribeSecondaryParts.Enabled = true;
			}
			else
			{
				form.chkNoWeldingCheck.Enabled = false;
				form.chkScribeSecondaryParts.Enabled = false;
			}
		}
		#region Events handlers
		
		/// <summary>
		/// Converts the eligible length fields again each time the picker changes unit.
		/// </summary>
		void UnitPickerUnitChanged(object sender, EventArgs e)
		{
			SetUnits();
		}
		
		#endregion
		#endregion
	}
}
