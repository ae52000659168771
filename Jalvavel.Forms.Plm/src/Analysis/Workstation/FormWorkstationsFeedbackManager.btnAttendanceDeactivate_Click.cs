/*
 * Event handlers for a workstation feedback manager form. The attendance handler lets the user
 * pick a checkout time for the current workstation, bounded by its provisional presence data and
 * the current second, then checks the workstation out. The popup handler sets the bar-history
 * button's state, and the two history handlers open a revision dialog for the row selected in the
 * bars or parts grid. Each dialog manager is loaded, shown and then disposed.
 */
namespace Jalvavel.Forms.Plm.Analysis.Workstation {
	public sealed partial class FormWorkstationsFeedbackManager : Jalvavel.Forms.Data.FormStandardManager<FormWorkstationsFeedback> {
		private void btnAttendanceDeactivate_Click(object sender, System.EventArgs e) {
			ValvoNia.UI.Log.WriteLogClickButton(base.Form.btnAttendanceDeactivate);
			if (base.Form.bsWorkstation != null) {
				if (base.Form.bsWorkstation.Current != null) {
					NormeLin.Plm.Ws.Ws_Row workstation = base.Form.bsWorkstation.Current as NormeLin.Plm.Ws.Ws_Row;
					if (workstation != null) {
						// The provisional presence rows are fetched before the dialog opens and
						// later passed unchanged to the checkout call.
						NormeLin.Plm.WsActivity.WsActivity_Table activities = NormeLin.Plm.WsActivity.WsActivity_Factory.GetLastPresenceProvisionalForWorkstation(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstation.WS_ID, 0), null);
						FormInputDateTimeManager manager = new FormInputDateTimeManager(FormInputDateTimeManager.InputMode.StartAttendance, false, true);
						try {
							manager.Load();
							manager.SetTitle("");
							manager.SetMessage(string.Format(ValvoNia.Base.Traduction.TradWord(global::aps.aicm(506626)), workstation.WS_NAM, workstation.WS_DES));
							manager.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
							// With at least one row, the first row's check-in time becomes the
							// earliest selectable checkout time.
							if (((System.Collections.ObjectModel.Collection<NormeLin.Plm.WsActivity.WsActivity_Row>)activities).Count > 0) {
								manager.MinDate = System.Convert.ToDateTime(((System.Collections.ObjectModel.Collection<NormeLin.Plm.WsActivity.WsActivity_Row>)activities)[0].WSA_DAT_IN);
							}
							System.DateTime now = System.DateTime.Now;
							// Drops sub-second precision, e.g. 14:05:09.734 becomes 14:05:09, so
							// the preselected value is whole seconds.
							now = new System.DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
							manager.ValueObject = now;
							// One second above the preselected value, e.g. 14:05:09 allows up to
							// 14:05:10, so the default stays inside the range.
							manager.MaxDate = now + new System.TimeSpan(0, 0, 1);
							manager.AllowEmptyState = false;
							if (manager.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
								// Checkout happens only on OK; cancelling leaves the activities
								// untouched.
								NormeLin.Plm.WsActivity.WsActivity_Factory.CheckOutWorkstation(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstation.WS_ID, 0), (System.DateTime)manager.ValueObject, activities, null);
							}
						} finally {
							// Disposal runs even if the dialog throws; this handler has no catch,
							// so such exceptions propagate, unlike the history handlers.
							if (manager != null) {
								((System.IDisposable)manager).Dispose();
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Re-evaluated every time the popup opens: enabled state and visibility come from two
		/// separate checks.
		/// </summary>
		private void menuBars_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e) {
			((DevComponents.DotNetBar.BaseItem)base.Form.btnHistoBar).Enabled = aLoadCharts_HasRight(base.Form.btnHistoBar);
			((DevComponents.DotNetBar.BaseItem)base.Form.btnHistoBar).Visible = aLoadCharts_Enable(base.Form.btnHistoBar);
		}
		private void btnHistoBar_Click(object sender, System.EventArgs e) {
			ValvoNia.UI.Log.WriteLogClickButton(base.Form.btnHistoBar);
			try {
				// Nothing opens unless the save step returns true.
				if (base.ForceUserToSave()) {
					if (base.Form.dgvBars.CurrentRow != null) {
						// A current row bound to another type is ignored silently.
						NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row row = base.Form.dgvBars.CurrentRow.DataBoundItem as NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row;
						if (row != null) {
							Jalvavel.Forms.Plm.Analysis.Workstations.FormWorkstationFbkRevManager manager = new Jalvavel.Forms.Plm.Analysis.Workstations.FormWorkstationFbkRevManager(row);
							try {
								manager.Load();
								manager.ShowDialog();
							} finally {
								if (manager != null) {
									((System.IDisposable)manager).Dispose();
								}
							}
						}
					}
				}
			} catch (System.Exception ex) {
				// Any exception from saving, loading or the dialog ends up here and is shown to
				// the user.
				ElnoRa.MessageBox.Show(ex);
			}
		}
		/// <summary>
		/// Same flow as the bars history, but reads the selected row from the parts grid.
		/// </summary>
		private void btnHistoPart_Click(object sender, System.EventArgs e) {
			ValvoNia.UI.Log.WriteLogClickButton(base.Form.btnHistoPart);
			try {
				if (base.ForceUserToSave()) {
					if (base.Form.dgvParts.CurrentRow != null) {
						NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row row = base.Form.dgvParts.CurrentRow.DataBoundItem as NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row;
						if (row != null) {
							Jalvavel.Forms.Plm.Analysis.Workstations.FormWorkstationFbkRevManager manager = new Jalvavel.Forms.Plm.Analysis.Workstations.FormWorkstationFbkRevManager(row);
							try {
								manager.Load();
								manager.ShowDialog();
							} finally {
								if (manager != null) {
									((System.IDisposable)manager).Dispose();
								}
							}
						}
					}
				}
			} catch (System.Exception ex) {
				ElnoRa.MessageBox.Show(ex);
			}
		}
	}
}
