/*
 * Runs a WinForms dialog for exporting feedback data over a one-week period. It keeps a main
 * export date picker and a debug date picker in step, and refreshes the labels that show the
 * interval each date implies. The constructor loads both pickers from the supplied ExportOptions.
 * HandleEvents and UnhandleEvents attach and detach the handlers. The export button writes to the
 * temp folder, then offers to open the first file produced.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Lanrinix.Base;
using System;
using System.Diagnostics;
using System.IO;

namespace Jalvavel.Interfaces.Lanrinix.FeedbackExport
{
    public sealed class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
	{
		/// <summary>
		/// Options object shared with the caller; only the debug picker handler writes back into
		/// it.
		/// </summary>
		ExportOptions exportOptions;

		#region Event Handlers



		void OnExportDatePickerValueChange(object sender, EventArgs e)
		{
			// A future date is replaced by the start of the previous week period. Assigning Value
			// raises ValueChanged again, so the label and debug picker updates run in that nested
			// call, and the return keeps them from running twice.
			if (Form.dtpExportDate.Value.Date > DateTime.Now.Date)
			{
				DateTime previousWeekStart = default;
				DateTime previousWeekEnd = DateTime.Now;
				DateTimeFunctions.GetPreviousWeekPeriod(out previousWeekStart, out previousWeekEnd);
				{
					Form.dtpExportDate.Value = previousWeekStart;
					ShowInvalidDateMessageBox();
					return;
				}
			}
			UpdateExportDateIntervalLabel();
			var selectedDate = Form.dtpExportDate.Value;
			// Detached while the debug picker is written so its handler does not push a value back
			// into exportOptions and the main picker; it is reattached afterwards.
			Form.dtpSelectExportDateDebug.ValueChanged -= OnExportDebugDatePickerValueChange;
			// For example, if the selected date is today at 10:00 and it is now 15:00 today,
			// adding a day reaches past now, so the debug picker gets yesterday's date at
			// midnight. Otherwise it copies the main date unchanged.
			if (selectedDate.AddDays(1.0) >= DateTime.Now)
			{
				selectedDate = Form.dtpExportDate.Value;
				Form.dtpSelectExportDateDebug.Value = selectedDate.Date.AddDays(-1.0);
			}
			else
			{
				Form.dtpSelectExportDateDebug.Value = Form.dtpExportDate.Value;
			}
			Form.dtpSelectExportDateDebug.ValueChanged += OnExportDebugDatePickerValueChange;
			UpdateExportDateIntervalLabelDebug();
		}

		void OnExportDebugDatePickerValueChange(object sender, EventArgs e)
		{
			// Keeps the debug date at least one day in the past. For example, if it is Wednesday
			// 09:00 and Tuesday 12:00 is picked, Wednesday 12:00 is not before now, so the value
			// becomes Tuesday 09:00. That assignment re-enters this handler, which then passes the
			// check.
			if (Form.dtpSelectExportDateDebug.Value.AddDays(1.0) >= DateTime.Now)
			{
				Form.dtpSelectExportDateDebug.Value = DateTime.Now.AddDays(-1.0);
			}
			exportOptions.LatestSuccessfulExportDate = Form.dtpSelectExportDateDebug.Value;
			// Setting the main picker fires its handler when the value changes, and that handler
			// syncs the debug picker back with this handler detached.
			Form.dtpExportDate.Value = Form.dtpSelectExportDateDebug.Value;
			UpdateExportDateIntervalLabelDebug();
			UpdateExportDateIntervalLabel();
		}

		void OnClickExportBtn(object sender, EventArgs e)
		{
			try
			{
				LanrinixJobExport lanrinixJobExport = new LanrinixJobExport();
				// The export interval is derived from the main picker. array[0] is used as the
				// exported file's path.
				var (dateTime, now) = Helper.GetPreviousWeekInterval(Form.dtpExportDate.Value);
				var array = lanrinixJobExport.Execute(Path.GetTempPath(), dateTime, now, out var _, true);
				ShowExportCompleteMessageBox();
				if (AskForOpeningExportedFile(array[0]) == System.Windows.Forms.DialogResult.Yes)
				{
					OpenExportedFile(array[0]);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "", "");
				ShowOperationFailedMessageBox(ex.Message);
			}
		}

		void OnClickDebugBtn(object sender, EventArgs e)
		{
			Form.gpDebug.Enabled = true;
		}

		private void OnClickAbortBtn(object sender, EventArgs e)
		{
			Close();
		}

		private void OnClickOkBtn(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region Constructors
		public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
		{
			exportOptions = options;
			Form.lblExportDateInterval.Text = Traduction.TradWord("Intervalle de temps") + ":";
			// MinValue is treated as "no earlier export", so the pickers keep their own defaults.
			if (options.LatestSuccessfulExportDate != DateTime.MinValue)
			{
				Form.dtpExportDate.Value = options.LatestSuccessfulExportDate;
				Form.dtpSelectExportDateDebug.Value = options.LatestSuccessfulExportDate;
			}
			UpdateExportDateIntervalLabel();
			// The debug button and debug group are made visible only when this flag is set.
			if (Variables.CanEditFeedbackLastId)
			{
				Form.btnDebugMode.Visible = true;
				Form.gpDebug.Visible = true;
				Form.lblExportDateIntervalDebug.Text = Traduction.TradWord("Intervalle de temps") + ":";
			}
		}
		#endregion

		#region EventsManagment
		protected override void HandleEvents()
		{
			base.HandleEvents();
			Form.btnExport.Click			+= OnClickExportBtn;
			Form.dtpExportDate.ValueChanged += OnExportDatePickerValueChange;
			Form.dtpSelectExportDateDebug.ValueChanged += OnExportDebugDatePickerValueChange;
			Form.btnDebugMode.Click			+= OnClickDebugBtn;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			Form.btnExport.Click			-= OnClickExportBtn;
			Form.dtpSelectExportDateDebug.ValueChanged -= OnExportDebugDatePickerValueChange;
			Form.dtpExportDate.ValueChanged -= OnExportDatePickerValueChange;
			Form.btnDebugMode.Click			-= OnClickDebugBtn;
		}
		#endregion

		/// <summary>
		/// Sets the label to "Du &lt;interval&gt; (Semaine N)", where N is the week number of the
		/// interval's start. On MinValue it returns early and the label keeps its previous text.
		/// </summary>
		void UpdateExportDateIntervalLabel()
		{
			var interval = Traduction.TradWord("Du :");
			var exportDate = Form.dtpExportDate.Value;
			if (exportDate == DateTime.MinValue)
			{
				return;
			}
			var (weekStart, weekEnd) = Helper.GetPreviousWeekInterval(exportDate);
			interval = Helper.GetDayIntervalString(weekStart, weekEnd);
			var weekNumber = DateTimeFunctions.GetWeekNumber(weekStart);
			var text = string.Format("{0} {1} ({2} {3})", Traduction.TradWord("Du"), interval, Traduction.TradWord("Semaine"), weekNumber);
			Form.lblExportDateInterval.Text = text;
		}

		void UpdateExportDateIntervalLabelDebug()
		{
			var interval = Traduction.TradWord("Du :");
			var debugDate = Form.dtpSelectExportDateDebug.Value;
			if (debugDate == DateTime.MinValue)
			{
				return;
			}
			// The day after the debug date is passed to ComputeExportDates, and the resulting
			// range is shown after "Jusqu'au".
			var (startDate, endDate) = Helper.ComputeExportDates(debugDate.AddDays(1.0), null);
			interval = Helper.GetDayIntervalString(startDate, endDate);
			var text = Traduction.TradWord("Jusqu'au") + ": " + interval;
			Form.lblExportDateIntervalDebug.Text = text;
		}

		void OpenExportedFile(string fileName)
		{
			// The path is handed to Process.Start only if the file exists.
			if (File.Exists(fileName))
			{
				Process.Start(fileName);
			}
		}

		void ShowOperationFailedMessageBox(string message)
		{
			var items = new MessageBoxDescriptionItem[1];
			// A null translation falls back to an empty title.
			items[0] = new MessageBoxDescriptionItem(message, Traduction.TradWord("Erreur") ?? "", SP_Message_Image.Error);
			MessageBox.Show(new MessageBoxDescription(items, System.Windows.Forms.MessageBoxButtons.OK));
		}

		void ShowExportCompleteMessageBox()
		{
			var items = new MessageBoxDescriptionItem[1];
			items[0] = new MessageBoxDescriptionItem(
				Traduction.TradWord("L'intégration c'est bien déroulée avec succès") + ".",
				Traduction.TradWord("Intégration réussie") ?? "",
				SP_Message_Image.ImageSuccess);
			MessageBox.Show(new MessageBoxDescription(items, System.Windows.Forms.MessageBoxButtons.OK));
		}

		void ShowInvalidDateMessageBox()
		{
			MessageBox.Show(new MessageBoxDescription(new[]
			{
				new MessageBoxDescriptionItem(
					Traduction.TradWord("La date que vous avez choisi ne peut pas être superieur a la date actuelle") + ".",
					Traduction.TradWord("Date Invalide"),
					SP_Message_Image.Error)
			}, System.Windows.Forms.MessageBoxButtons.OK));
		}

		/// <summary>
		/// Shows only the file name, not the full temp path, and returns the Yes or No choice.
		/// </summary>
		System.Windows.Forms.DialogResult AskForOpeningExportedFile(string fileName)
		{
			var simpleFileName = Path.GetFileName(fileName);
			return MessageBox.Show(new MessageBoxDescription(new[]
			{
				new MessageBoxDescriptionItem(
					Traduction.TradWord("Un fichier a été créé.\nVoulez-vous l'ouvrir ?") + "\n\"" + simpleFileName + "\"",
					Traduction.TradWord("Question"),
					SP_Message_Image.Question)
			}, System.Windows.Forms.MessageBoxButtons.YesNo));
		}
    }
}
