/*
 * In a 32-bit process, runs a caller's work on a BackgroundWorker while a borderless, zero-size,
 * transparent modal form blocks the calling thread, and a background thread keeps that form
 * stacked just beneath the first titled visible window of the remote process. ShowDialog<T> makes
 * the remote form visible, starts the positioning thread and the worker, then shows the modal
 * form. When the worker finishes, it closes the form and passes back either the result or the
 * exception. The formShowing flag is shared between ShowDialog and the positioning thread, and
 * clearing it ends that thread's loop. In a 64-bit process the work simply runs inline.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.Tools;
using System.Collections.Generic;
using System.Threading;

namespace ValvoNia.UI.Remoting
{
    public abstract class RemotingFormBase : IDisposable
    {
        #region Nested Classes
        static class Win32
        {
            /// <summary>
            /// Collects visible, titled top-level windows keyed by handle, keeping those owned by
            /// the given process id; a filter of 0 keeps the windows of every process.
            /// </summary>
            public static IDictionary<IntPtr, String> GetOpenWindows(uint lpdwProcessIdFilter = 0)
            {
                IntPtr shellWindow = WinApi.GetShellWindow();
                Dictionary<IntPtr, String> windows = new Dictionary<IntPtr, String>();

                WinApi.EnumWindows(delegate (IntPtr hWnd, int lParam)
                {
                    // Returning true keeps the enumeration going, so a skipped window is simply
                    // not added.
                    if (hWnd == shellWindow) return true;
                    if (!WinApi.IsWindowVisible(hWnd)) return true;

                    int lenght = WinApi.GetWindowTextLength(hWnd);
                    if (lenght == 0)    return true;

                    StringBuilder lpString = new StringBuilder(lenght);
                    uint lpdwProcessId;

                    // The text length excludes the terminating null, so the buffer size passed is
                    // one larger, e.g. 5 for a five-character title.
                    WinApi.GetWindowText(hWnd, lpString, lenght + 1);
                    WinApi.GetWindowThreadProcessId(hWnd, out lpdwProcessId);

                    if (lpdwProcessIdFilter == 0 || lpdwProcessIdFilter == lpdwProcessId)
                        windows[hWnd] = lpString.ToString();

                    return true;
                }, 0);

                return windows;
            }
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Invisible modal placeholder, created only in 32-bit processes.
        /// </summary>
        Form form;

        bool disposed;

        /// <summary>
        /// True for the duration of a ShowDialog call; it rejects a nested call and keeps the
        /// positioning thread looping.
        /// </summary>
        bool formShowing;
        IntPtr formHandle = IntPtr.Zero;

        /// <summary>
        /// Process id returned by the optional callback; while it is 0, GetWindowForm filters on
        /// RemotingProcess.Id instead.
        /// </summary>
        int backgroundProcessId;
        #endregion

        #region Protected Properties
        protected abstract void SetRemoteFormVisible(bool visible);

        protected abstract void RefreshRemoteProcess();

        protected abstract Process RemotingProcess { get; }
        #endregion

        #region Constructor
        public RemotingFormBase()
        {
            if (!Environment.Is64BitProcess)
            {
                // RemotingManager must be loaded before any instance is constructed in a 32-bit
                // process.
                if (!RemotingManager.IsLoaded) throw new InvalidOperationException("RemotingFormBase not initialized!");
                form = new Form();
                form.BackColor = System.Drawing.Color.Red;
                form.ControlBox = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.ShowInTaskbar = false;
                // Zero size plus a TransparencyKey equal to the red back colour keeps the form
                // unseen while it is still modal.
                form.Size = new System.Drawing.Size(0, 0);
                form.StartPosition = FormStartPosition.CenterParent;
                form.AllowTransparency = true;
                form.TransparencyKey = form.BackColor;
                
                // Reading Handle creates the window now, so the positioning thread can compare it
                // with the foreground window.
                formHandle = form.Handle;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Wraps the action in a function returning true and discards that result.
        /// </summary>
        public void ShowDialog(RemotingFormInvok formInvok, RemotingFormProcessStarted formProcessId = null)
        {
            ShowDialog<bool>(() =>
            {
                formInvok.Invoke();
                return true;
            }, formProcessId);
        }

        public T ShowDialog<T>(RemotingFormInvok<T> formInvok, RemotingFormProcessStarted formProcessId = null)
        {
            if (!Environment.Is64BitProcess)
            {
                if (formShowing) throw new InvalidOperationException("The form appears to be showing");
                T result = default(T);
                Exception exception = null;
                formShowing = true;
                System.ComponentModel.DoWorkEventHandler doWork = delegate(object sender, System.ComponentModel.DoWorkEventArgs e)
                {
                    // Runs the caller's work off the UI thread; its return value travels in
                    // e.Result.
                    e.Result = formInvok();
                };
                System.ComponentModel.RunWorkerCompletedEventHandler workerCompleted = delegate(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
                {
                    // Both branches close the modal form, which releases the blocking ShowDialog
                    // call; a captured error is rethrown only after cleanup.
                    if (e.Error != null)
                    {
                        exception = e.Error;
                        form.Close();
                    }
                    else
                    {
                        result = (T)e.Result;
                        form.Close();
                    }
                };
                System.ComponentModel.BackgroundWorker backgroundWorker = null;
                try
                {
                    // A background thread, so it does not keep the process alive; it exits once
                    // formShowing is cleared or the instance is disposed.
                    new System.Threading.Thread(new ParameterizedThreadStart(FormPositioned)) { IsBackground = true}.Start(formProcessId);

                    backgroundWorker = new System.ComponentModel.BackgroundWorker();
                    backgroundWorker.DoWork += doWork;

                    backgroundWorker.RunWorkerCompleted += workerCompleted;

                    //Базовый показ клиентского окна
                    System.Threading.Thread.Sleep(100);
                    SetRemoteFormVisible(true);
                    WinApi.SetForegroundWindow(Process.GetCurrentProcess().MainWindowHandle);
                    backgroundWorker.RunWorkerAsync();

                    // Blocks until the worker's completion handler closes the form.
                    form.ShowDialog();
                    RefreshRemoteProcess();
                }
                finally
                {
                    // Runs even if showing throws: hides the remote form and unhooks the worker
                    // handlers before clearing formShowing, which stops the positioning thread.
                    SetRemoteFormVisible(false);
                    if (backgroundWorker != null)
                    {
                        backgroundWorker.DoWork -= doWork;
                        backgroundWorker.RunWorkerCompleted -= workerCompleted;
                        backgroundWorker.Dispose();
                        backgroundWorker = null;
                    }
                    formShowing = false;
                }
                if (exception != null) throw exception;
                return result;
            }
            else
            {
                // With no placeholder form in a 64-bit process, the work runs directly on the
                // calling thread.
                return formInvok();
            }
        }
        #endregion
        #region Private
        private IntPtr GetWindowForm()
        {
            foreach (KeyValuePair<IntPtr, String> keyValue in Win32.GetOpenWindows((uint)(backgroundProcessId == 0 ? this.RemotingProcess.Id : backgroundProcessId)))
            {
                RefreshRemoteProcess();
                // Returns the first window with a non-empty title, in enumeration order, or
                // IntPtr.Zero if none.
                if (keyValue.Value != string.Empty) return keyValue.Key;
            }
            return IntPtr.Zero;
        }

        private void FormPositioned(object state)
        {
            while (!disposed && formShowing)
            {
                try
                {
                    if (this.RemotingProcess != null)
                    {
                        // The callback is called again on every pass, so a newly started process
                        // can replace the id.
                        if (state != null && state is RemotingFormProcessStarted)
                            backgroundProcessId = ((RemotingFormProcessStarted)state)();
                        IntPtr windowHandle = GetWindowForm();
                        // Only while the invisible form is in the foreground: it is placed
                        // directly behind the remote window in z-order, without moving or
                        // resizing, and focus is handed to the remote window.
                        if (windowHandle != IntPtr.Zero) if ((IntPtr)WinApi.GetForegroundWindow() == formHandle)
                            {
                                WinApi.SetWindowPos(formHandle, windowHandle, 0, 0, 0, 0, WinApi.SetWindowPosFlags.NoMove | WinApi.SetWindowPosFlags.NoSize);
                                WinApi.SetForegroundWindow(windowHandle);
                            }
                    }
                }
                catch
                { }
                // Polls every 100 ms; exceptions in a pass are swallowed so the loop keeps
                // running.
                Thread.Sleep(100);
            }
        }
        #endregion
        public void Dispose()
        {
            // Only the first call does work; the form exists only in 32-bit processes, so only
            // there is it disposed.
            if (!disposed)
            {
                if (!Environment.Is64BitProcess)
                {
                    form.Dispose();
                    form = null;
                }
                disposed = true;
            }
        }
    }
}
