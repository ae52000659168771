/*
 * Starts a WinForms application whose main form is T, allowing one running instance per module
 * name. Command-line arguments are first split into flags and an upper-cased list in Variables. If
 * another instance is already running, that list is sent byte by byte to its main window and this
 * process opens no UI. Otherwise it sets DPI awareness, visual styles and culture, and can migrate
 * an old config file. It then builds the form, starts the thread pool, local settings and logging,
 * runs Load and Show, and shuts those down in reverse. On both paths it then unloads remoting in
 * 64-bit processes and launches any queued exit process.
 */
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    public class ProgramManager
    {
        /// <summary>
        /// Key for the single-instance check, so instances with different module names do not block
        /// each other.
        /// </summary>
        private readonly string _moduleName;
        /// <summary>
        /// When true, Run checks the old config file and can migrate it before the form is created.
        /// </summary>
        private readonly bool _oldConfigFileChecking;

        public string ModuleName => _moduleName;

        public bool OldConfigFileChecking => _oldConfigFileChecking;

        public ProgramManager(string moduleName, bool oldConfigFileChecking = false)
        {
            _moduleName = moduleName;
            _oldConfigFileChecking = oldConfigFileChecking;
        }

        /// <summary>
        /// T needs a parameterless constructor because Run creates the form itself. Any exception
        /// from setup or from the form is caught and shown in a message box, and the remoting
        /// unload and exit-process launch below still run.
        /// </summary>
        public void Run<T>(string[] args)
            where T : IMainForm, new()
        {
            try
            {
                // The SingleInstance is disposed when the block is left, on both the
                // first-instance and second-instance paths.
                using (SingleInstance singleInstance = new SingleInstance(_moduleName))
                {
                    #region Trt lignes de commandes
                    // Flags are matched case-insensitively and are not added to MainArgs; every
                    // other argument is kept upper-cased, e.g. {"/log", "open"} gives LogArgs true
                    // and MainArgs ["OPEN"]. With no arguments, MainArgs is not reassigned here.
                    if (args.Length > 0)
                    {
                        Variables.MainArgs = new List<string>();

                        for (int i = 0; i < args.Length; i++)
                        {
                            if (args[i].ToUpperInvariant() == "/LOG")
                            {
                                Variables.LogArgs = true;
                            }
                            else if (args[i].ToUpperInvariant() == "/NOAUTOCLOSE")
                            {
                                Variables.AutoRestartWin32Process = false;
                            }
                            else
                            {
                                Variables.MainArgs.Add(args[i].ToUpperInvariant());
                            }
                        }
                    }
                    #endregion


                    // Second instance: it brings the running one to the foreground and forwards
                    // its arguments, and no form is created in this process.
                    if (singleInstance.IsRunning())
                    {
                        Process process = SingleInstance.SetForegroundOtherApp();
                        if (process != null)
                        {
                            if (Variables.MainArgs != null
                                && Variables.MainArgs.Count > 0)
                            {
                                //On transmet les paramètres principaux à l'application déjà en cours :
                                string param = string.Empty;
                                foreach (string arg in Variables.MainArgs)
                                {
                                    // Each argument is preceded by CRLF, so ["A", "B"] gives
                                    // "\r\nA\r\nB", which starts with a separator.
                                    param += "\r\n" + arg;
                                }

                                //On transfère le message :
                                IntPtr handleWindow = process.MainWindowHandle;
                                // If the running process has no main window handle, nothing is
                                // forwarded.
                                if (handleWindow != IntPtr.Zero)
                                {

                                    // The wParam acts as a marker: 0 opens a transfer, 1 carries
                                    // one byte of the text in lParam, and 2 closes it. The
                                    // receiver must rebuild the bytes in this order.
                                    WinApi.SendMessage(handleWindow, 0x0401, 0, 0);

                                    // In UTF-8, a non-ASCII character takes several bytes, so e.g.
                                    // "É" is sent in two messages.
                                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(param);
                                    byte val;
                                    for (int i = 0; i < buffer.Length; i++)
                                    {
                                        val = buffer[i];
                                        WinApi.SendMessage(handleWindow, 0x0401, 1, val);
                                    }
                                    WinApi.SendMessage(handleWindow, 0x0401, 2, 0);

                                }

                            }
                        }
                    }
                    else
                    {
                        bool startApp = false;
                        string exePathOldConfigFile;
                        // SetProcessDPIAware is called only when the OS major version is 6 or
                        // above.
                        if (Environment.OSVersion.Version.Major >= 6)
                        {
                            WinApi.SetProcessDPIAware();
                        }
                        Application.EnableVisualStyles();
                        Application.CurrentCulture = Variables.Culture;
                        startApp = true;
                        // This must run before any window is created, which is why it comes before
                        // the form is constructed.
                        Application.SetCompatibleTextRenderingDefault(false);
                        // The exit handler also unloads remoting in 64-bit processes, so this
                        // happens both on application exit and after Run's try block.
                        Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

                        if (this._oldConfigFileChecking)
                        {
                            // If FixOldConfigFile returns true, the form does not start; if it
                            // returns false, startup continues.
                            startApp = !SpConfiguration.FixOldConfigFile(false);

                            // Builds the old config path next to the executable; e.g.
                            // dir\Tool_remote.exe becomes dir\Tool.config.of after the extension
                            // change and the "_remote." removal.
                            exePathOldConfigFile = Path.Combine(Path.GetDirectoryName(Variables.ExecutingPath), Path.ChangeExtension(Path.GetFileName(Variables.ExecutingPath), ".config.of").Replace("_remote.", "."));

                            if (startApp)
                            {

                                //Ancienes fichiers de configs :
                                if (!File.Exists(Variables.LocalIniFile))
                                {
                                    if (File.Exists(exePathOldConfigFile))
                                    {
                                        try
                                        {
                                            // The copy happens before the delete. A failure in
                                            // either is swallowed and startup goes on, so if the
                                            // delete fails both files remain.
                                            File.Copy(exePathOldConfigFile, Variables.LocalIniFile);
                                            File.Delete(exePathOldConfigFile);
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }

                        if (startApp)
                        {
                            ValvoNia.UI.Variables.InitStyle();

                            // The form is created before the try so that the finally block can
                            // dispose it; if the constructor throws, the outer catch shows the
                            // message.
                            T form = new T();
                            try
                            {
                                Variables.ModuleName = form.ModuleName;

                                Variables.DisplayModuleName = form.DisplayModuleName;

                                Variables.PackageName = form.PackageName;

                                Variables.RabbitMQRootConfigName = "taldatec";

                                // Startup order is thread pool, local settings, then log session;
                                // shutdown saves settings, ends the log, then clears the thread
                                // pool.
                                ValvoNia.Base.Threading.ThreadPool.Initialize();

                                ValvoNia.Base.Configuration.LocalSettingsHelper.Initialize();
                                ValvoNia.Base.Configuration.LocalSettingsHelper.LoadFile(null);

                                Log.StartSession(form.LogTargets, form.LogFilePath);
                                ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Démarrage du programme");

                                // Everything after this runs only once Show returns, and only then
                                // are settings saved and the session closed.
                                form.Load();
                                form.Show();

                                ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Exécution du SplashScreen");
                                ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Affichage du formulaire principal");

                                ValvoNia.Base.Configuration.LocalSettingsHelper.SaveFile(null);
                                ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Fermeture du programme");

                                ValvoNia.Base.Log.EndSession();
                                ValvoNia.Base.Threading.ThreadPool.Clear();
                            }
                            finally
                            {
                                if (form != null)
                                {
                                    form.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; nothing is logged from here.
                MessageBox.Show(ex.Message, "Démarrage du programme", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (Environment.Is64BitProcess)
            {
                ValvoNia.Base.Remoting.RemotingManager.UnLoad();
            }

            // The queued process starts last, on both paths, including after a second instance has
            // forwarded its arguments.
            if (RunOnExit.ProcessToRun != null)
            {
                Process.Start(RunOnExit.ProcessToRun);
            }

        }

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (Environment.Is64BitProcess)
            {
                ValvoNia.Base.Remoting.RemotingManager.UnLoad();
            }
        }
    }
}
