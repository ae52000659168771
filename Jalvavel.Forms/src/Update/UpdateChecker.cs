/*
 * Runs an update check in the background, gated by the interval setting, the debug tech mode and a
 * next-check date stored in configuration. A pool task asks a fresh Updater whether a version is
 * available. A continuation then hands the outcome to MultiThreading.InvokeMethod with the parent
 * control, which either shows a reminder balloon or logs any fault and releases the updater. When
 * the balloon closes, its CloseAction decides the next step: postponing stores a new check date,
 * and downloading raises a cancelable event before opening the manager form with the same updater.
 * Any other choice releases the lock file and disposes the updater.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using static ValvoNia.Base.Variables;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using System.ComponentModel;
using ValvoNia.Base.Exceptions;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Update
{
    public class UpdateChecker
    {
        #region Events

        /// <summary>
        /// Raised only when the balloon closes with Download; setting Cancel skips the manager form
        /// and releases the updater instead.
        /// </summary>
        public event CancelEventHandler FormUpdateOpening;

        #endregion

        #region Constructors

        /// <summary>
        /// A null control throws ArgumentNullException; the control is the target that the check
        /// result is passed back to.
        /// </summary>
        public UpdateChecker(Control ctrl)
        {
            if (ctrl == null)
                throw new ArgumentNullException();

            m_ctrlParent = ctrl;
        }

        #endregion

        #region Public_Property

        /// <summary>
        /// Configuration key and format for the stored date; both writing and parsing use the
        /// current culture, so its date separator replaces the slash.
        /// </summary>
        public const string DateParamName = "NextUpdateCheckingDate";
        public const string DateFormat = "dd/MM/yy";

        #endregion

        #region Public_Method

        public void CheckUpdate(bool includeRevisions = false)
        {
            // A missing or unparsable stored date reads as MinValue, so the check runs. With a
            // stored 15/03/25, it is skipped on 14/03/25 and runs from 15/03/25, since the test is
            // strictly greater.
            if ((Variables.LocalSettings.GlobalOptions.UpdateIntervalChecking == UpdateIntervalChecking.Never) 
                || (Variables.IsModeDebugTech)
                || (NextUpdateCheckingDate > DateTime.Today))
                return;

            // Must be assigned before the task starts, because UpdateAvailable reads this field
            // and throws if it is null.
            updatedata = new Updater();

            var _taskCheckUpdate = Task<bool>.Factory.StartNew(() =>
            {
                return UpdateAvailable(includeRevisions);
            });


            // ContinueWhenAll runs whether or not the task faulted. Testing IsFaulted before
            // reading Result keeps Result from rethrowing the task's exception.
            var continuation = Task.Factory.ContinueWhenAll(new Task[] { _taskCheckUpdate }, (tasks) =>
            {
                MultiThreading.InvokeMethod(m_ctrlParent, () =>
                {
                    if (!_taskCheckUpdate.IsFaulted && _taskCheckUpdate.Result)
                    {
                        // The balloon is kept in a field so the closed handler can read its
                        // CloseAction; updatedata stays alive until then.
                        m_updateInfoBalloon = new FormUpdateInfoBalloonManager();
                        m_updateInfoBalloon.Load();
                        m_updateInfoBalloon.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Form_IconReminder_FormClosed);
                        m_updateInfoBalloon.UpdateLabel = string.Format(Traduction.TradWord("Une mise à jour est disponible sur le site BeltaZo (V{0})"), updatedata.UltimateNetVer);
                        m_updateInfoBalloon.Show();
                    }
                    else
                    {
                        if (_taskCheckUpdate.IsFaulted)
                            Log.WriteLog(_taskCheckUpdate.Exception, "Erreur de contrôle de mise à jour.", "", false);
                        // Reached both on a fault and on a clean "no update" result.
                        updatedata.ReleaseLockFile();
                        updatedata.Dispose();
                        updatedata = null;
                    }
                });
            });
        }

        #region Protected_Method

        protected virtual void OnFormUpdateOpening(CancelEventArgs e)
        {
            if (FormUpdateOpening != null)
                FormUpdateOpening(this, e);
        }

        #endregion

        #endregion

        #region Private_Method

        /// <summary>
        /// Reads the stored date; an empty or unparsable value becomes MinValue.
        /// </summary>
        private static DateTime NextUpdateCheckingDate
        {
            get
            {
                DateTime ret;

                string sDate = SpConfiguration.GetAttribute(DateParamName, string.Empty, true);

                if (string.IsNullOrEmpty(sDate))
                    ret = DateTime.MinValue;
                else if (!DateTime.TryParseExact(sDate, DateFormat, null, System.Globalization.DateTimeStyles.None, out ret))
                    ret = DateTime.MinValue;

                return ret;
            }
        }
        /// <summary>
        /// Monthly gives today plus one month and Weekly gives today plus seven days, so Weekly on
        /// 10/03/25 yields 17/03/25. Any other setting yields MaxValue.
        /// </summary>
        private static DateTime NextUpdateCheckingDateTodefine
        {
            get
            {
                UpdateIntervalChecking updateIntervalChecking = Variables.LocalSettings.GlobalOptions.UpdateIntervalChecking;
                if (updateIntervalChecking == UpdateIntervalChecking.Monthly)
                    return DateTime.Today.AddMonths(1);
                if (updateIntervalChecking == UpdateIntervalChecking.Weekly)
                    return DateTime.Today.AddDays(7);
                return DateTime.MaxValue;


            }
        }
        private static void SetNextUpdateCheckingDate(DateTime dte)
        {
            SpConfiguration.SetAttribute(DateParamName, string.Format("{0:" + DateFormat + "}", dte), true);
        }
        /// <summary>
        /// Requires an updater still in mode Null; otherwise InvalidOperationException faults the
        /// task, and the continuation logs it. Only UpdateException is caught here, so any other
        /// exception also faults the task.
        /// </summary>
        private bool UpdateAvailable(bool includeRevisions)
        {
            if ((updatedata == null) 
                || (updatedata.Updatemode != UpdateMode.Null))

                throw new InvalidOperationException();

            bool ret = false;

            try
            {
                // The mode is set to Net before CheckVersion, which is what makes the Null-mode
                // precondition fail on a second call with the same updater.
                updatedata.SetMode(UpdateMode.Net);
                updatedata.CheckVersion();
                ret = updatedata.UpdateAvailable(includeRevisions);
            }
            catch (UpdateException ex)
            {
                Log.WriteLog(ex, "Erreur de contrôle de mise à jour.", "", false);
            }

            return ret;
        }
        /// <summary>
        /// Runs on balloon close; a Postpon result stores the next check date even if updatedata is
        /// already null.
        /// </summary>
        private void Form_IconReminder_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_updateInfoBalloon.CloseAction == UpdateDialogResult.Postpon)
                UpdateChecker.SetNextUpdateCheckingDate(UpdateChecker.NextUpdateCheckingDateTodefine);

            //Clear
            if (updatedata != null)
            {
                if (m_updateInfoBalloon.CloseAction == UpdateDialogResult.Download)
                {
                    CancelEventArgs cancelEventArgs = new CancelEventArgs(false);
                    OnFormUpdateOpening(cancelEventArgs);
                    if (cancelEventArgs.Cancel)
                    {
                        // Cancelled: release updatedata here; the balloon is released below.
                        updatedata.ReleaseLockFile();
                        updatedata.Dispose();
                        updatedata = null;
                    }
                    else
                    {
                        // The manager is given the updater that was already checked, together with
                        // mode Null.
                        using (FormUpdateManager form = new FormUpdateManager(updatedata, UpdateMode.Null))
                        {
                            form.Load();
                            form.ShowDialog();
                        }
                    }
                }
                else
                {
                    updatedata.ReleaseLockFile();
                    // Release memory
                    updatedata.Dispose();
                    updatedata = null;
                }
            }
            // Unsubscribes the handler before disposing so the field can be set to null
            // afterwards.
            if (m_updateInfoBalloon != null)
            {
                m_updateInfoBalloon.FormClosed -= new FormClosedEventHandler(Form_IconReminder_FormClosed);
                m_updateInfoBalloon.Dispose();
                m_updateInfoBalloon = null;
            }
        }
        #region Private_Field

        /// <summary>
        /// Parent control used for marshalling, set once in the constructor.
        /// </summary>
        Control m_ctrlParent;
        /// <summary>
        /// The open reminder balloon, or null when none is shown.
        /// </summary>
        FormUpdateInfoBalloonManager m_updateInfoBalloon;
        /// <summary>
        /// The updater shared between the background check, the continuation and the close handler.
        /// </summary>
        Updater updatedata;
        #endregion

        #endregion
    }
}
