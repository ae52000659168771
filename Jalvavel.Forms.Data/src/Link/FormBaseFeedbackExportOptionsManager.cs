/*
 * Adds one control to the generic options manager: the btnEditLastId button shows only when
 * Variables.CanEditFeedbackLastId is true, and each click switches iiLastId between editable and
 * locked.
 */
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data.Link {

	public class FormBaseFeedbackExportOptionsManager<T>: FormBaseOptionsManager<T>, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly where T : FormBaseFeedbackExportOptions {
		#region Constructors
		public FormBaseFeedbackExportOptionsManager (bool isReadOnly)
			: base(isReadOnly) {
			this.Form.btnEditLastId.Visible = Variables.CanEditFeedbackLastId;


			
		}
		#endregion Constructors

		#region Methods
		/// <summary>
		/// The first click enables iiLastId and moves focus into it. The next click disables it
		/// again and leaves focus where it is.
		/// </summary>
		private void btnEditLastId_Click (object sender, System.EventArgs e) {
			this.Form.iiLastId.Enabled = !this.Form.iiLastId.Enabled;
			if (this.Form.iiLastId.Enabled) {
				this.Form.iiLastId.Select ();
				this.Form.iiLastId.Focus ();
			}
		}

		protected override void HandleEvents () {
			base.HandleEvents ();
			this.Form.btnEditLastId.Click += new System.EventHandler (btnEditLastId_Click);
		}

		protected override void UnhandleEvents () {
			base.UnhandleEvents ();
			// Removing a new delegate instance works because delegates compare by target and
			// method, which matches the one added in HandleEvents.
			this.Form.btnEditLastId.Click -= new System.EventHandler (btnEditLastId_Click);
		}
		#endregion Methods
	}

}
