/*
 * Provides static helpers for a WinForms workshop client: detecting and activating a second
 * instance, parsing and formatting clock times and time barcodes, resolving barcode actions,
 * showing modal alert dialogs, attendance toasts and grid row selection. Most methods stand alone
 * and keep no state. The exception is the attendance path: check-in and check-out set the static
 * toast colour and font, then call the shared routine. That routine disables the main form, shows
 * the toast and re-enables the form on the UI thread after the toast delay plus half a second.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.EmployeeActivity;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Processes.Plm.ViewModels;
using Jalvavel.WorkshopAssistant.Forms;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.WA;
using ValvoNia.Base.WA.Extensions;
using ValvoNia.Base.Module;
using ZalneBex.Enums;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.WorkshopAssistant
{
    /// <summary>
    /// Extension methods such as OtherInstanceOnSameMachineSession require the class to be static;
    /// every member is static, so nothing is shared between calls except the static
    /// ToastNotification settings.
    /// </summary>
    static class Helper
    {
        #region BYTE

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal extern static bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal extern static bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern short GetKeyState(int keyCode);

        /// <summary>
        /// Synthesizes keyboard input at the system level; SetKeyboardButton is its only caller
        /// here.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, int dwExtraInfo);

        #endregion

        #region Process related things

        /// <summary>
        /// Check if there is already a running instance of the same application
        /// </summary>
        public static bool CheckRunningApplications()
        {
            // Process.GetProcessesByName returns the current process too, so the loop depends on
            // the Id check in OtherInstanceOnSameMachineSession to skip itself.
            var current = Process.GetCurrentProcess();
            var processes = Process.GetProcessesByName(current.ProcessName);
            var index = 0;

            while (index < processes.Length)
            {
                var process = processes[index];

                var otherInstanceOnSameMachineSession = current.OtherInstanceOnSameMachineSession(process);

                // Only the first matching process is activated and the loop stops there; any
                // further instances are not visited.
                if (otherInstanceOnSameMachineSession)
                {
                    // Set into the foreground
                    SetForegroundWindow(process.MainWindowHandle);
                    // Restore the form if minimized
                    ShowWindow(process.MainWindowHandle, WindowShowStyle.Restore);

                    return true;
                }

                index++;
            }
            // Reached when no other process matches, for example when the list holds only the
            // current process.
            return false;
        }

        /// <summary>
        /// Returns whether another instance of this process is running using the same machine's session
        /// </summary>
        /// <param name="p">The original process</param>
        /// <param name="q">The other process</param>
        public static bool OtherInstanceOnSameMachineSession(this Process p, Process q)
        {
            // All four conditions must hold; instances of the same executable in another Windows
            // session, such as another remote desktop user, do not count as running.
            return p.ProcessName == q.ProcessName && p.MachineName == q.MachineName &&
                   p.SessionId == q.SessionId && p.Id != q.Id;
        }

        #endregion

        #region Input methods

        /// <summary>
        /// Reads three two-digit fields at offsets 0, 3 and 6 and never checks the separators at 2
        /// and 5, so "01:30:15" gives 3600 + 1800 + 15 = 5415. A null, too short or non-numeric
        /// input throws inside the try and yields 0.
        /// </summary>
        internal static int GetTimeInSeconds(string maskedText)
        {
            var result = 0;

            try
            {
                var hour = 0;
                var minute = 0;
                var seconde = 0;

                hour = int.Parse(maskedText.Substring(0, 2));
                minute = int.Parse(maskedText.Substring(3, 2));
                seconde = int.Parse(maskedText.Substring(6, 2));

                result = hour * 3600 + minute * 60 + seconde;
            }
            catch (Exception)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Converts a seconds count into hh, mm and ss joined by a separator, with hours not
        /// wrapped at 24, so 90000 gives hours 25. A null value makes ToString throw inside both
        /// tries and yields all zeros.
        /// </summary>
        internal static string GetFormattedTime(object value)
        {
            var seconds = 0;

            try
            {
                // Parsing as double first accepts fractional text, which is truncated: "3725.9"
                // becomes 3725, which formats as 01, 02, 05.
                seconds = (int)double.Parse(value.ToString());
            }
            catch (Exception)
            {
                seconds = 0;
            }

            try
            {
                // Overwrites the value only when the text is a plain integer; for "3725.9" this
                // throws and the truncated 3725 stays.
                seconds = int.Parse(value.ToString());
            }
            catch (Exception)
            {
                // keep the value parsed above
            }

            var h = seconds / 3600;
            // Minutes and seconds are the remainders after removing whole hours, then whole
            // minutes.
            var m = (seconds - h * 3600) / 60;
            var s = (seconds - h * 3600 - m * 60);

            return h.ToString("00") + dv.ceo(34978) + m.ToString("00") + dv.ceo(34978) + s.ToString("00");
        }

        internal static bool IsCapsLockEnabled()
        {
            // Uses the WinForms lock-state query; the imported GetKeyState is not involved.
            return Control.IsKeyLocked(Keys.Capital);
        }

        internal static void SetKeyboardButton(Keys keyCode)
        {
            // Sends a key press followed by a key release with the same scan code. Flag 0x1 marks
            // an extended key and 0x2 marks key-up. Casting to byte keeps only the low eight bits
            // of the Keys value, so modifier flags are dropped.
            keybd_event((byte)keyCode, 0x45, 0x1 | 0, 0);
            keybd_event((byte)keyCode, 0x45, 0x1 | 0x2, 0); // keyup 
        }

        internal static BarcodeType GetBarcodeType(string barCode)
        {
            return ValvoNia.Base.WA.WaHelper.GetBarcodeType(barCode);
        }

        /// <summary>
        /// Returns the enum's default value when the barcode is not of Action type or when no
        /// member's description matches.
        /// </summary>
        internal static ProdFbkBarcodeAction GetBarcodeAction(string barCode)
        {
            var result = default(ProdFbkBarcodeAction);

            if (GetBarcodeType(barCode) == BarcodeType.Action)
            {
                foreach (ProdFbkBarcodeAction value in Enum.GetValues(typeof(ProdFbkBarcodeAction)))
                {
                    // The comparison is case-insensitive because both the barcode's inner value
                    // and each member's description are upper-cased with the invariant culture
                    // before comparing.
                    if (barCode.InnerValue().ToUpperInvariant() == value.GetDescription().ToUpperInvariant())
                    {
                        return value;
                    }
                }
            }

            return result;
        }

        internal static void AlertInvalidBarCode(string barCode, Form owner)
        {
            AlertHelper.AlertInvalidBarCode(barCode, owner);
        }

        internal static void AlertUnknownItem(System.Windows.Forms.Form owner)
        {
            // The alert methods below share this pattern: a modal FormConfirm centred on the owner
            // and using the owner's font, disposed by the using block when the dialog closes. The
            // owner must not be null because its Font is read.
            using (var formConfirm = new FormConfirm(Traduction.TradWord(dv.ceo(34980)), Jalvavel.WorkshopAssistant.Program.App.Name, false) { StartPosition = System.Windows.Forms.FormStartPosition.CenterParent })
            {
                formConfirm.Font = owner.Font;

                formConfirm.ShowDialog(owner);
            }
        }

        internal static void AlertUnavailableFilter(BarcodeType barcodeType, System.Windows.Forms.Form owner)
        {
            var fil = Traduction.TradWord(dv.ceo(35171));
            var wst = barcodeType.GetTrad();

            // The format string receives the translated filter word as argument 0 and the barcode
            // type's translation as argument 1.
            using (var formConfirm = new FormConfirm(string.Format(dv.ceo(35193), fil, wst), Jalvavel.WorkshopAssistant.Program.App.Name, false) { StartPosition = System.Windows.Forms.FormStartPosition.CenterParent })
            {
                formConfirm.Font = owner.Font;

                formConfirm.ShowDialog(owner);
            }
        }

        internal static void AlertUnavailableItem(BarcodeType barcodeType, System.Windows.Forms.Form owner)
        {
            AlertHelper.AlertUnavailableItem(barcodeType, owner);
        }

        internal static void AlertNoNestingSelected(System.Windows.Forms.Form owner)
        {
            using (var formConfirm = new FormConfirm(Traduction.TradWord(dv.ceo(35159)), Program.App.Name, false) { StartPosition = System.Windows.Forms.FormStartPosition.CenterParent })
            {
                formConfirm.Font = owner.Font;

                formConfirm.ShowDialog(owner);
            }
        }

        internal static void AlertNoWorkstationDefined(System.Windows.Forms.Form owner)
        {
            using (var formConfirm = new FormConfirm(Traduction.TradWord(dv.ceo(35096)), Program.App.Name, false) { StartPosition = System.Windows.Forms.FormStartPosition.CenterParent })
            {
                formConfirm.Font = owner.Font;

                formConfirm.ShowDialog(owner);
            }
        }

        internal static void AlertUnavailableWorkstation(string wsName, System.Windows.Forms.Form owner)
        {
            // The workstation name is placed between fixed message fragments, and the dialog title
            // is a fixed string rather than the application name.
            using (var formConfirm = new FormConfirm(string.Concat(Traduction.TradWord(dv.ceo(35255)), dv.ceo(35230), wsName, dv.ceo(35400)), dv.ceo(35376), false) { StartPosition = System.Windows.Forms.FormStartPosition.CenterParent })
            {
                formConfirm.Font = owner.Font;

                formConfirm.ShowDialog(owner);
            }
        }

        internal static void AlertUnknownOperator(System.Windows.Forms.Form owner, string message = null)
        {
            // A null, empty or whitespace-only message falls back to a default text.
            if (string.IsNullOrWhiteSpace(message))
            {
                message = dv.ceo(35569);

            }

            using (var formConfirm = new FormConfirm(message, dv.ceo(35555), true))
            {
                formConfirm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

                formConfirm.Font = owner.Font;

                formConfirm.ShowDialog(owner);
            }
        }

        internal static void AlertSupervisorRequired(Form owner)
        {
            using (var formConfirm = new FormConfirm(dv.ceo(35565), dv.ceo(35522), true) { StartPosition = System.Windows.Forms.FormStartPosition.CenterParent })
            {
                formConfirm.Font = owner.Font;

                formConfirm.ShowDialog(owner);
            }
        }

        internal static void AlertIsOnHandlingLoading(Form owner)
        {
            using (var formConfirm = new FormConfirm(dv.ceo(35624), Program.App.Name, true) { StartPosition = System.Windows.Forms.FormStartPosition.CenterParent })
            {
                formConfirm.Font = owner.Font;
                formConfirm.ShowDialog(owner);
            }
        }

        internal static TimeSpan DecodeTimeBarcode(TimeSpan timespan, string barcode)
        {
            try
            {
                // Drops the Time barcode prefix, measured by the length of its description. The
                // first remaining character selects the unit, the second may be a sign, and the
                // rest is the number.
                var data = barcode.Mid(BarcodeType.Time.GetDescription().Length);

                var chiffre = 0;
                // Starts at -1 so the second sign branch subtracts; only the first sign branch
                // switches it to 1. The replace branch leaves it unused.
                var increament = -1;
                var replaceValue = false;
                // Throws when fewer than two characters remain; the catch then returns the input
                // unchanged.
                var signChar = data.Substring(1, 1);

                if (signChar == dv.ceo(35823))
                {
                    chiffre = data.Right(data.Length - 2).ToInt32();
                    increament = 1;
                }
                else if (signChar == dv.ceo(35793))
                {
                    chiffre = data.Right(data.Length - 2).ToInt32();
                }
                else
                {
                    // Without a sign, every character after the unit character is the number, and
                    // that number replaces the unit's component instead of being added.
                    chiffre = data.Right(data.Length - 1).ToInt32();
                    replaceValue = true;
                }

                var startChar = data.Left(1);

                if (startChar == dv.ceo(35785)) // minutes
                {
                    if (replaceValue)
                    {
                        // TimeSpan's constructor normalises out-of-range parts, so replacing
                        // minutes with 75 adds an hour and keeps 15 minutes. Milliseconds are lost
                        // in any replace.
                        timespan = new TimeSpan(timespan.Days, timespan.Hours, chiffre, timespan.Seconds);
                    }
                    else
                    {
                        // Example: an input of 1:10:00 with an additive minutes code of 15 gives
                        // 1:25:00; the subtractive sign gives 0:55:00.
                        timespan = timespan.Add(new TimeSpan(0, increament * chiffre, 0));
                    }
                }
                else if (startChar == dv.ceo(35733)) // hours
                {
                    if (replaceValue)
                    {
                        // Replacing hours keeps the days component, like the minutes and days
                        // branches, which keep the other parts.
                        timespan = new TimeSpan(timespan.Days, chiffre, timespan.Minutes, timespan.Seconds);
                    }
                    else
                    {
                        timespan = timespan.Add(new TimeSpan(increament * chiffre, 0, 0));
                    }
                }
                else if (startChar == dv.ceo(35735)) // days
                {
                    if (replaceValue)
                    {
                        timespan = new TimeSpan(chiffre, timespan.Hours, timespan.Minutes, timespan.Seconds);
                    }
                    else
                    {
                        timespan = timespan.Add(new TimeSpan(increament * chiffre, 0, 0, 0));
                    }
                }
            }
            catch (Exception)
            {

            }

            // The timespan is only reassigned after parsing and construction succeed, so any
            // exception, such as a TimeSpan overflow, or an unknown unit character returns the
            // input unchanged.
            return timespan;
        }

        #endregion Input methods

        #region Attendance

        internal static void AlertEmployeeAttendance(IWaTimeAttendanceForm waMainForm, string action, Employee employee)
        {
            // The delay is used both as the toast duration and, in milliseconds, by Thread.Sleep
            // below.
            var timeout = Variables.LocalSettings.ProductionFeedbackOptions.TimeAttendanceNotificationDelay;
            var essai = EmployeeActivity_Factory.GetActivityInfo(employee.Id);

            // A null activity record counts as zero seconds of attendance today.
            var todayAttendanceDuration = essai?.TodayAttendanceDuration ?? 0;
            var todayAttendanceDurationStr = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(todayAttendanceDuration));

            var reaError = waMainForm.IsReaderDisabled;
            var reaErrorMsg = waMainForm.ReaderDisableLabel;

            // The form stays disabled until the continuation below re-enables it.
            waMainForm.DisableUI();

            var format = dv.ceo(36741);

            // Each line goes through the same format string, which keeps the toast lines
            // consistently laid out: name, action, current time and today's duration.
            var str = string.Concat(string.Format(format, dv.ceo(35864) + $"{employee.GetFullName()}" + dv.ceo(36089)),
                // Employee name here
                string.Format(format, $"{action}"), // Arrivée -/- départ
                string.Format(format, dv.ceo(35864) + GetAttendanceNow() + dv.ceo(36089)),
                // hour of attendance
                string.Format(format, dv.ceo(35864) + $"{todayAttendanceDurationStr}" + dv.ceo(36089))
                // today attendance duration
            );

            // The reader message line is added only when the form reports its reader as disabled.
            if(reaError)
                str = string.Concat(str,
                   string.Format(format, dv.ceo(35864) + $"{reaErrorMsg}" + dv.ceo(36089)) // Message derreur de la clock
                );


            // The continuation runs on the synchronization context captured here, so this method
            // must be called from the UI thread. Re-enabling waits half a second longer than the
            // toast stays visible.
            Task.Factory.StartNew(
                    () => { Thread.Sleep(timeout + 500); })
                .ContinueWith(t => { waMainForm.EnableUIForTimeAttendance(); }, TaskScheduler.FromCurrentSynchronizationContext());

            ToastNotification.Show(waMainForm.GetForm(), str.ToHtmlString(), Properties.Resources.Employee_clock, timeout, eToastGlowColor.Blue, eToastPosition.BottomCenter);
        }

        internal static void AlertEmployeeAttendanceCheckIn(IWaTimeAttendanceForm waMainForm, Employee employee)
        {
            // ToastNotification colour and font are static, so these settings also apply to any
            // later toast until they are changed again.
            ToastNotification.ToastForeColor = System.Drawing.Color.LightGreen;
            var actionText = Traduction.TradWord(dv.ceo(33108));
            ToastNotification.ToastFont = new System.Drawing.Font(dv.ceo(33148), 18.0f);
            AlertEmployeeAttendance(waMainForm, actionText, employee);
        }

        internal static void AlertEmployeeAttendanceCheckOut(IWaTimeAttendanceForm waMainForm, Employee employee)
        {
            ToastNotification.ToastForeColor = System.Drawing.Color.Tomato;
            var actionText = Traduction.TradWord(dv.ceo(33083));
            ToastNotification.ToastFont = new System.Drawing.Font(dv.ceo(33029), 18.0f);
            AlertEmployeeAttendance(waMainForm, actionText, employee);
        }

        internal static string GetAttendanceNow()
        {
            return DateTime.Now.ToString(dv.ceo(33259));
        }

        #endregion Attendance

        #region Operation & Grid

        /// <summary>
        /// Compares each row's bound item to the view model by reference and acts only on the first
        /// match. If no row matches, selection, current cell and scroll position are left
        /// untouched.
        /// </summary>
        internal static void EnsureVisible(ElnoRa.SP_DataGridView dgv, OperationViewModel operationVM)
        {
            var firstSelectedIndex = -1;

            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.DataBoundItem != operationVM)
                {
                    continue;
                }

                // This selects the row; calling it twice for the same row keeps it selected.
                row.Selected = true;
                firstSelectedIndex = row.Index;
                // Setting the current cell moves keyboard focus in the grid to the matched row's
                // first column.
                dgv.CurrentCell = row.Cells[0];
                break;
            }

            // Scrolls so the matched row becomes the first visible row.
            if (firstSelectedIndex >= 0) dgv.FirstDisplayedScrollingRowIndex = firstSelectedIndex;
        }

        #endregion

        #region Features Helpers

        internal static bool IsSchedulingAvailable()
        {
            // Scheduling counts as available only when the module manager reports that the
            // production scheduling module is present.
            return ModuleManager.Manager.HaveModule(Features.ProductionScheduling);
        }

        #endregion
    }
}
