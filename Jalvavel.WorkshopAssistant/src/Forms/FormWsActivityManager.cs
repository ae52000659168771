/*
 * Runs a dialog that shows the latest presence of the current workstation and employee and lets
 * the user check either one in or out. OnShown fills both panels through the two display methods,
 * each click handler writes a check-in or check-out through its factory and then redraws only its
 * own panel, and Escape or the cancel button closes the dialog. The display methods are the only
 * code that turns the buttons back on, so the constructor's disabled state lasts until OnShown has
 * read the stored presences. Exceptions raised while filling the panels on show are reported in an
 * error dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;

using ElnoRa.Data;
using NormeLin.Plm;
using NormeLin.Plm.WsActivity;
using NormeLin.Plm.EmployeeActivity;

using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Data;

using Jalvavel.WorkshopAssistant.Modules;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;



using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.WorkshopAssistant.Forms
{
	public class FormWsActivityManager : FormDialogManager<FormWsActivity>
	{
		//--------------------------------------------------------------------------------------------------
		// Constructors
		//--------------------------------------------------------------------------------------------------
		public FormWsActivityManager(Modules.Context context) : base(context)
		{
			Form.btnCheckInWs.Shortcuts.Add(eShortcut.CtrlP);
			Form.btnCheckOutWs.Shortcuts.Add(eShortcut.CtrlShiftV);
			Form.BtnMessage.Visible = Variables.IsMessagerieEnabled;

			// All four tiles start disabled so none can be clicked before the stored state is
			// known; each display method later enables exactly one tile of its pair.
			Form.btnCheckInWs.Enabled = false;
			Form.btnCheckOutWs.Enabled = false;
			Form.btnCheckInEmp.Enabled = false;
			Form.btnCheckOutEmp.Enabled = false;
		}

		//--------------------------------------------------------------------------------------------------
		// Methods
		//--------------------------------------------------------------------------------------------------
		private void accDisplayStateWorkstation()
		{
			// Both flags stay false when no presence row exists, which sends the tiles below to
			// the check-in state.
			bool isWsCheckedIn = false;
			bool isWsCheckedOut = false;

			// Only the first row returned is used, and LastPresence is null when the query returns
			// nothing.
			WsActivity_Row LastPresence = (from x in WsActivity_Factory.GetLastPresenceForWorkstation(Context.WsId) select x).FirstOrDefault();

			if (LastPresence != null)
			{
				// A date counts as set only when it is neither null nor DBNull.
				isWsCheckedIn = !LastPresence.WSA_DAT_IN.IsNullOrDbNull();
				isWsCheckedOut = !LastPresence.WSA_DAT_OUT.IsNullOrDbNull();

				if(isWsCheckedIn == false)
				{
					Form.tbStartDateWs.Text = string.Empty;
				}
				else
				{
					Form.tbStartDateWs.Text = LastPresence.WSA_DAT_IN.ToDateTime(true).ToString(DateTimePicker.DefaultShortCompleteDateFormat);
				}
				if(isWsCheckedOut == false)
				{
					Form.tbEndDateWs.Text = string.Empty;
				}
				else
				{
					Form.tbEndDateWs.Text = LastPresence.WSA_DAT_OUT.ToDateTime(true).ToString(DateTimePicker.DefaultShortCompleteDateFormat);
				}
			}
			else
			{
				Form.tbStartDateWs.Text = string.Empty;
				Form.tbEndDateWs.Text = string.Empty;
			}

			// Only an open presence, with an in date and no out date, allows check-out. No row, a
			// closed row, or a row without an in date all allow check-in, so the two tiles are
			// never enabled together.
			if (isWsCheckedIn && isWsCheckedOut == false)
			{
				Form.btnCheckInWs.Enabled = false;
				Form.btnCheckOutWs.Enabled = true;
			}
			else
			{
				Form.btnCheckInWs.Enabled = true;
				Form.btnCheckOutWs.Enabled = false;
			}

			// The duration labels are refreshed only when a row exists; with no row they keep
			// whatever text they already had.
			if (LastPresence != null)
			{
				var activityInfo = WsActivity_Factory.GetActivityInfo(Context.WsId);

				// This text is kept for a duration that is negative.
				string lastmachineduration = LangTool.Get(119);
				string todaymachineduration = LangTool.Get(119);

				if (activityInfo.LastAttendanceDuration >= 0)
				{
					// Durations are in seconds, and any value of 60 or less is shown as 10
					// seconds. For example, 45 and 0 both display as 10 seconds, 3600 displays as
					// one hour, and -1 keeps the default text.
					lastmachineduration = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(activityInfo.LastAttendanceDuration > 60 ? activityInfo.LastAttendanceDuration : 10));
				}
				if (activityInfo.TodayAttendanceDuration >= 0)
				{
					todaymachineduration = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(activityInfo.TodayAttendanceDuration > 60 ? activityInfo.TodayAttendanceDuration : 10));
				}

				Form.lblLastAttendanceDurWs.Text = lastmachineduration;
				Form.lblTodayAttendanceDurWs.Text = todaymachineduration;
			}
		}
		private void accDisplayStateEmployee()
		{
			bool isEmployeeCheckedIn = false;
			bool isEmployeeCheckedOut = false;

			// Same flow as the workstation panel, but the rows come from
			// GetLastPresenceValidForEmployee for Context.EmpId and fill the employee controls.
			EmployeeActivity_Row LastPresence =(from x in EmployeeActivity_Factory.GetLastPresenceValidForEmployee(Context.EmpId) select x).FirstOrDefault();

			if (LastPresence != null)
			{
				isEmployeeCheckedIn = !LastPresence.EMA_DAT_IN.IsNullOrDbNull();
				isEmployeeCheckedOut = !LastPresence.EMA_DAT_OUT.IsNullOrDbNull();

				if (isEmployeeCheckedIn == false)
				{
					Form.tbStartDateEmp.Text = string.Empty;
				}
				else
				{
					Form.tbStartDateEmp.Text = LastPresence.EMA_DAT_IN.ToDateTime(true).ToString(DateTimePicker.DefaultShortCompleteDateFormat);
				}
				if (isEmployeeCheckedOut == false)
				{
					Form.tbEndDateEmp.Text = string.Empty;
				}
				else
				{
					Form.tbEndDateEmp.Text = LastPresence.EMA_DAT_OUT.ToDateTime(true).ToString(DateTimePicker.DefaultShortCompleteDateFormat);
				}
			}
			else
			{
				Form.tbStartDateEmp.Text = string.Empty;
				Form.tbEndDateEmp.Text = string.Empty;
			}

			// Same rule as the workstation tiles: only an open presence enables check-out.
			if (isEmployeeCheckedIn && isEmployeeCheckedOut == false)
			{
				Form.btnCheckInEmp.Enabled = false;
				Form.btnCheckOutEmp.Enabled = true;
			}
			else
			{
				Form.btnCheckInEmp.Enabled = true;
				Form.btnCheckOutEmp.Enabled = false;
			}

			if (LastPresence != null)
			{
				var activityInfo = EmployeeActivity_Factory.GetActivityInfo(Context.EmpId);

				string lastemployeeduration = LangTool.Get(119);
				string todayemployeeduration = LangTool.Get(119);

				// Same rule as the workstation labels: 60 seconds or less shows as 10 seconds, and
				// a negative value keeps the default text.
				if (activityInfo.LastAttendanceDuration >= 0)
				{
					lastemployeeduration = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(activityInfo.LastAttendanceDuration > 60 ? activityInfo.LastAttendanceDuration : 10));
				}
				if (activityInfo.TodayAttendanceDuration >= 0)
				{
					todayemployeeduration = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(activityInfo.TodayAttendanceDuration > 60 ? activityInfo.TodayAttendanceDuration : 10));
				}

				this.Form.lblLastAttendanceDurEmp.Text = lastemployeeduration;
				this.Form.lblTodayAttendanceDurEmp.Text = todayemployeeduration;
			}
		}

		#region IHM

		public override void ManageKeyDown(System.Windows.Forms.Keys keyCode)
		{
			// Every key other than Escape is ignored here.
			if (keyCode == System.Windows.Forms.Keys.Escape)
			{
				Close();
			}
		}

		#endregion IHM

		protected override void Trad()
		{
			base.Trad();

			// The chained assignment stores the translated title and reuses it as the tooltip, so
			// both show the same text.
			Form.btnCheckOutWs.Tooltip = Form.btnCheckOutWs.TitleText = Traduction.TradWord(Form.btnCheckOutWs.TitleText);
			Form.btnCheckOutEmp.Tooltip = Form.btnCheckOutEmp.TitleText = Traduction.TradWord(Form.btnCheckOutEmp.TitleText);
			Form.btnCheckInWs.Tooltip = Form.btnCheckInWs.TitleText = Traduction.TradWord(Form.btnCheckInWs.TitleText);
			Form.btnCheckInEmp.Tooltip = Form.btnCheckInEmp.TitleText = Traduction.TradWord(Form.btnCheckInEmp.TitleText);
		}

		protected override void OnShown()
		{
			// The employee panel is filled before the workstation panel. If it throws, the
			// workstation tiles stay disabled from the constructor.
			Form.Cursor = Cursors.WaitCursor;
			try
			{
				accDisplayStateEmployee();
				accDisplayStateWorkstation();
				// Pumps pending messages so the new texts and tile states paint while the wait
				// cursor is still up.
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				OnException(ex);
			}
			finally
			{
				// Runs even after an exception, so the cursor is always restored and base.OnShown
				// is always called.
				Form.Cursor = null;
				Application.DoEvents();
				base.OnShown();
			}
		}

		#region Evenements

		// The tiles' handlers are named after another layout: each tile is wired to the handler that does its work
		// (the workstation tiles check the workstation in and out, the employee tiles the employee).
		protected override void HandleEvents()
		{
			base.HandleEvents();
			Form.btnCheckInWs.Click += OnbtnConnectEmp_Click;
			Form.btnCheckOutWs.Click += OnbtnDeconnectWs_Click;
			Form.btnCheckInEmp.Click += OnbtnConnectWs_Click;
			Form.btnCheckOutEmp.Click += OnbtnDeconnectEmp_Click;
			Form.BtnCancel.Click += OnbtnQuitter_Click;
			Form.BtnMessage.Click += BtnMessageClick;
			Form.KeyDown += OnKeyDown;
		}

		protected override void UnhandleEvents()
		{
			// Must detach exactly the handlers HandleEvents attached, or a later HandleEvents
			// would register them twice.
			base.UnhandleEvents();
			Form.btnCheckInWs.Click -= OnbtnConnectEmp_Click;
			Form.btnCheckOutWs.Click -= OnbtnDeconnectWs_Click;
			Form.btnCheckInEmp.Click -= OnbtnConnectWs_Click;
			Form.btnCheckOutEmp.Click -= OnbtnDeconnectEmp_Click;
			Form.BtnCancel.Click -= OnbtnQuitter_Click;
			Form.BtnMessage.Click -= BtnMessageClick;
			Form.KeyDown -= OnKeyDown;
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			ManageKeyDown(e.KeyCode);
			// Leaving Handled false lets the key go on to any other handler.
			e.Handled = false;
		}
		private void OnbtnQuitter_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void OnbtnDeconnectWs_Click(object sender, EventArgs e)
		{
			// Stamps local time, then redraws the panel so the tiles swap. Exceptions here are not
			// passed to OnException.
			WsActivity_Factory.CheckOutWorkstation(Context.WsId, DateTime.Now);
			accDisplayStateWorkstation();
		}
		private void OnbtnConnectEmp_Click(object sender, EventArgs e)
		{
			WsActivity_Factory.CheckInWorkstation(Context.WsId, DateTime.Now);
			accDisplayStateWorkstation();
		}
		private void OnbtnDeconnectEmp_Click(object sender, EventArgs e)
		{
			EmployeeActivity_Factory.CheckOutEmployee(Context.EmpId, DateTime.Now);
			accDisplayStateEmployee();
		}
		private void OnbtnConnectWs_Click(object sender, EventArgs e)
		{
			// Unlike the other three actions, employee check-in also passes null and the company's
			// EmployeeAttendanceAnalysis parameter.
			EmployeeActivity_Factory.CheckInEmployee(Context.EmpId, DateTime.Now, null, Context.Company.Parameters.EmployeeAttendanceAnalysis);
			accDisplayStateEmployee();
		}


		#endregion Evenements

		#region Exceptions

		/// <summary>
		/// Only the message of the exception and of its first inner exception reach the dialog;
		/// deeper inner exceptions are dropped.
		/// </summary>
		private void OnException(Exception ex)
		{
			string msg = ex.Message;
			var iex = ex.InnerException;

			string innerMsg = (iex != null ? iex.Message : null);

			OnException(msg, innerMsg);
		}

		private void OnException(string text, string innerText = null)
		{
			var title = LangTool.Get(120);

			string msg = text;
			string innerMsg = innerText;
			// The error dialog is centred on its parent and uses the manager's form font;
			// ShowDialog blocks until the user closes it.
			var dialog = new FormConfirm(msg, title, true, true, innerMsg, ConfirmMode.Error)
			{
				StartPosition = FormStartPosition.CenterParent,
				Font = this.form.Font,
			};

			dialog.ShowDialog();
		}

		#endregion Exceptions
	}
}
