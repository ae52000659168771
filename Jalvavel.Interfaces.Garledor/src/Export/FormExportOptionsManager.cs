/*
 * Runs the dialog that edits an export's ExportOptions. The constructor fills the
 * communication-type combo with translated CommunicationType items and binds the form to the
 * options object it is given. HandleEvents and UnhandleEvents pair the Shown and combo-change
 * subscriptions, and both handlers call UpdateFormState. That method enables the host, port and
 * entry-point fields only for WebApi. Accept goes on to the base only when Verify passes.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Garledor.Export {

	public sealed class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions> {

		/// <summary>
		/// The caller's own ExportOptions instance: the form binds to it, and Verify and
		/// UpdateFormState read it. Verify treats null as invalid.
		/// </summary>
		private ExportOptions _params;

		public FormExportOptionsManager( ExportOptions options, bool isReadOnly ) : base( isReadOnly ) {
			_params = options;

			// These names must match properties of TradComboListItem: the combo shows TradText and
			// stores Value.
			Form.cbComType.DisplayMember = "TradText";
			Form.cbComType.ValueMember = "Value";
			TradComboList<TradComboListItem> comboList = ValvoNia.Base.Tools.TradComboListHelper.GetAll<CommunicationType>();
			// Called before the list becomes the DataSource, so the combo shows its result from
			// the first display.
			comboList.DoTrad();
			Form.cbComType.DataSource = comboList;

			Form.exportOptionsBindingSource.DataSource = _params;
        }
		protected override void HandleEvents() {
			base.HandleEvents();
			Form.Shown += FormExportOptionsShown;
			Form.cbComType.SelectedIndexChanged += CommTypeChange;
		}

		protected override void UnhandleEvents() {
			base.UnhandleEvents();
			// Removes the same handlers HandleEvents added, in reverse order. A handler added
			// there but not removed here would stay attached to the form.
			Form.cbComType.SelectedIndexChanged -= CommTypeChange;
			Form.Shown -= FormExportOptionsShown;
		}
		#region Event
		#region Form

		#endregion

		#region Controls

		#endregion
		#endregion
		#region Accept
		/// <summary>
		/// When Verify fails, base.Accept is skipped and no message is shown here.
		/// </summary>
		protected override void Accept() {
			if ( Verify() ) {
				base.Accept();
			}
		}
		#endregion

		/// <summary>
		/// Any non-WebApi type passes whatever the fields hold. WebApi needs PcName and
		/// EntryPointInp not blank, and whitespace counts as blank: PcName "  " gives false. The
		/// port is not checked.
		/// </summary>
		public bool Verify() {
			if ( _params != null ) {
				if ( _params.CommType == CommunicationType.WebApi ) {
			        if ( string.IsNullOrEmpty( _params.PcName ) || string.IsNullOrWhiteSpace( _params.PcName ) ) {
						return false;
					}
				}

				if ( _params.CommType == CommunicationType.WebApi ) {
					if ( string.IsNullOrEmpty( _params.EntryPointInp ) || string.IsNullOrWhiteSpace( _params.EntryPointInp ) ) {
						return false;
					}
				}

				return true;
            }
			return false;
		}
		#region Binding

		private void CommTypeChange( object sender, EventArgs e ) {
			UpdateFormState();
		}

		private void FormExportOptionsShown( object sender, EventArgs e ) {
			UpdateFormState();
		}

		private void UpdateFormState() {

			// Disables all six controls first, then re-enables them for WebApi, so switching away
			// from WebApi leaves them disabled.
			Form.lblPcName.Enabled = false;
			Form.lblPortNum.Enabled = false;
			Form.tbEntryPointInp.Enabled = false;
			Form.tbPcName.Enabled = false;
			Form.iiPortNum.Enabled = false;
			Form.lblEntryPointInp.Enabled = false;
			if ( _params.CommType == CommunicationType.WebApi ) {
				Form.lblPcName.Enabled = true;
				Form.lblPortNum.Enabled = true;
				Form.tbEntryPointInp.Enabled = true;
				Form.tbPcName.Enabled = true;
				Form.iiPortNum.Enabled = true;
				Form.lblEntryPointInp.Enabled = true;
            }
		}
		#endregion
	}
}
