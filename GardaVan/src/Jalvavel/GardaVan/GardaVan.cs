using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Jalvavel.GardaVan
{
    public class GardaVan
    {
        static Mutex appMutex;

        const string MutexName = "Jalvavel.GardaVan.SystrayAppMutex";
        const string EventNotifyRunName = "Jalvavel.GardaVan.SystrayAppEvent";

        //Este método detecta cuando se está cerrando windows, para liberar el mutex
        private static void OnSessionEnding(object sender, SessionEndingEventArgs e)
        {
            // Lets a new instance start while this session is ending; this must run on the thread
            // that owns the mutex.
            appMutex.ReleaseMutex();
        }

        // Methods
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainMethod();
        }

        private static void MainMethod()
        {
            try
            {
                //SOLO SE EJECUTA UN OBJETO EN MEMORIA
                SystemEvents.SessionEnding += OnSessionEnding;
                bool createdNew;
                // Taking initial ownership makes createdNew true only for the first instance;
                // every later launch falls through to signal it.
                using (appMutex = new Mutex(true, MutexName, out createdNew))
                {
                    if (createdNew)
                    {
                        // The named auto-reset event is the channel a second launch uses to ask
                        // this instance to show its window.
                        using (var wakeupSignal = new EventWaitHandle(false, EventResetMode.AutoReset, EventNotifyRunName))
                        {
                            var mainForm = new GardaVan_UI();
                            Action restoreFormAction = () =>
                            {
                                mainForm.RestoreWindow();
                            };

                            ThreadPool.RegisterWaitForSingleObject(wakeupSignal, (object state, bool timeout) =>
                            {
                                // The callback is run within a ThreadPool thread, so
                                // we need to use Control.Invoke() to do the actual
                                // work on the GUI thread.
                                mainForm.Invoke(restoreFormAction);
                            }, null, Timeout.Infinite, false);

                            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurentDomain_UnhandledException);
                            Application.Run(mainForm);
                        }
                        // The mutex is disposed only after Application.Run returns, so it stays
                        // held for the whole life of the window.
                        return;
                    }
                    try
                    {
                        // Note: There is an inherent race condition here, where the
                        // application might terminate after we create but before we
                        // actually open it, so we need to account for this failure.
                        // The error is ignored.
                        EventWaitHandle wakeupSignal = EventWaitHandle.OpenExisting(EventNotifyRunName);
                        wakeupSignal.Set();
                    }
                    catch (WaitHandleCannotBeOpenedException)
                    {
                        // Ignore the error.  Not a mainstream error.
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during startup is only written to Error.log; the process then ends
                // without a message.
                LogException(ex);
            }
        }

        private static void LogException(Exception ex)
        {
            try
            {
                // Appends to Error.log next to the executable; failures while writing are
                // swallowed so logging can never throw.
                using (StreamWriter sw = new StreamWriter(Path.Combine(Application.StartupPath, "Error.log"), true))
                {
                    sw.WriteLine($"Timestamp:{DateTime.Now} Message:{ex.Message}");
                }
            }
            catch
            {
                // ignored
            }
        }

        private static void CurentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogException((Exception)e.ExceptionObject);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LogException(e.Exception);
        }
    }
}
