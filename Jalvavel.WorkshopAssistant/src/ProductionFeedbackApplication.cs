/*
 * Starts and hosts the production-feedback desktop module and shows a cached graphics preview
 * window for parts, assemblies and nestings. Run sets up global state in a fixed order: style, an
 * optional database selection, command-line flags, package name and version info, local settings,
 * logging, language and culture, translations and an update check. It then loads the main manager
 * and runs that manager's form message loop. DisplayPreview by id takes graphics from a cache
 * keyed by type and id, or from the part, assembly or nest-bar factories, and passes them to an
 * overload that creates, restores or refreshes the one FormPreview. Closing that form clears the
 * last-shown key so the next request redraws, and Dispose closes the preview, drops the cache and
 * disposes the managers.
 */
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Base.Param;
using NormeLin.Base.Trad;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Graphics;
using Jalvavel.WorkshopAssistant.Forms;
using Jalvavel.WorkshopAssistant.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElnoRa.Data;
using DevComponents.DotNetBar.Schedule;
using Variables = ValvoNia.Base.Variables;
using Log = ValvoNia.Base.Log;
using Constants = ValvoNia.Base.Configuration.Constants;

namespace Jalvavel.WorkshopAssistant
{
    /// <summary>
    /// Holds at most one preview form at a time and the graphics already fetched for it.
    /// </summary>
    sealed class ProductionFeedbackApplication : IDisposable
    {
        string m_Name;
        FormMainManager m_Main;
        FormOptionsManager m_Options;
        FormPreview m_FormPreview;
        /// <summary>
        /// Cache of fetched graphics keyed by manager type and item id. DisplayPreview creates it
        /// on first use and stores only non-empty objects in it.
        /// </summary>
        Dictionary<Tuple<ManagerType, int>, GraphicsObject> m_Renderers;

        /// <summary>
        /// Type and id last passed to DisplayPreview, used to skip showing the same item twice in a
        /// row; the preview's FormClosed handler resets it to null.
        /// </summary>
        Tuple<ManagerType, int> m_LastEventArg;

        internal string Name { get { return m_Name; } }
        internal FormMainManager Main { get { return m_Main; } }
        internal FormOptionsManager Options { get { return m_Options; } }


        DevComponents.DotNetBar.StyleManager m_StyleManager = new DevComponents.DotNetBar.StyleManager();

        #region Constructor

        internal ProductionFeedbackApplication()
        {
            m_Name = "ProductionFeedback";
            m_Main = null;
            m_Options = null;
        }

        #endregion

        #region Managers

        /// <summary>
        /// Returns null when the cache has not been created yet or the key is absent. Tuple
        /// compares by value, so a new tuple with the same type and id finds the stored entry.
        /// </summary>
        private GraphicsObject GetPreview(Tuple<ManagerType, int> eventArgs)
        {
            if (m_Renderers != null && m_Renderers.ContainsKey(eventArgs))
            {
                return m_Renderers[eventArgs];
            }

            return null;
        }
        #endregion

        #region Start

        internal void Run(string[] args)
        {
            ValvoNia.UI.Variables.InitStyle();

            // When TimeSelectDB is positive, the user must first confirm a database choice;
            // cancelling logs a warning and ends Run before any other setup.
            if (Variables.TimeSelectDB > 0)
            {
                using (SqlDataBaseExplorerDialogue frm = new SqlDataBaseExplorerDialogue())
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    if (frm.ShowDialog() == DialogResult.Cancel)
                    {
                        Log.WriteLog(LogEventType.Warning, $"Don't want to reload data base after the selection time frame", "", "");
                        return;
                    }
                }
            }
            // Arguments are compared and stored upper-cased, so "-log" and "-LOG" both set the
            // flag. For example, {"-log", "abc"} sets LogArgs and gives MainArgs = {"ABC"}. With
            // no arguments MainArgs is left untouched.
            if (args.Length > 0)
            {
                Variables.MainArgs = new List<string>();
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i].ToUpperInvariant() == "-LOG")
                    {
                        Variables.LogArgs = true;
                    }
                    else
                    {
                        Variables.MainArgs.Add(args[i].ToUpperInvariant());
                    }
                }
            }

            Variables.ModuleName = "ProductionFeedback";

            // Takes the first constructor argument of the entry assembly's AssemblyProduct
            // attribute, which holds the product name string.
            var packageNameAttr = Assembly.GetEntryAssembly().GetCustomAttributesData().Where(a => a.AttributeType == typeof(AssemblyProductAttribute)).FirstOrDefault().ConstructorArguments.FirstOrDefault();


            // A product name containing "wa_cnc" in any letter case selects the CNC package. Any
            // other name, or a non-string value, selects the production-feedback package. The
            // RabbitMQ root config name below is the same in both cases.
            if (!(packageNameAttr.Value is string packageName))
                Variables.PackageName = "sp.bradavik_production_feedback";
            else if (packageName.ToLower().Contains("wa_cnc"))
                Variables.PackageName = "sp.workshop_assistant_cnc";
            else
                Variables.PackageName = "sp.bradavik_production_feedback";

            Variables.RabbitMQRootConfigName = "sp.bradavik_production_feedback";


            Variables.VersionApplication = PackageVersion.GetVersion("", true);
            Variables.PublicPackageVersionName = PackageVersion.GetPublicName("");
            Variables.IsBeta = PackageVersion.IsBeta("");
            Variables.BetaVersion = PackageVersion.GetBetaVersion("");

            Param.sBaseFolder = Param_Factory.ValeurParam(Constants.ParamBaseFolder, string.Empty).ToString().Trim().AddSlashToDirectory();

            // On machines whose name starts with this prefix, settings are kept next to the
            // executable. If no file is there but one exists in the roaming profile, that file is
            // copied in first. An I/O or permission error during the copy is shown to the user and
            // startup continues.
            if (Environment.GetEnvironmentVariable("COMPUTERNAME").ToLower().StartsWith("per25"))
            {
                if (File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Variables.AppName + Constants.LocalSettingsFilename)) == false)
                {
                    if (File.Exists(Path.Combine(Variables.UserRoamingProfileFolder, Variables.AppName + Constants.LocalSettingsFilename)) == true)
                    {
                        try
                        {
                            File.Copy(
                                Path.Combine(Variables.UserRoamingProfileFolder, Variables.AppName + Constants.LocalSettingsFilename),
                                Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Variables.AppName + Constants.LocalSettingsFilename)
                            );
                        }
                        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                    }
                }

                LocalSettingsHelper.Initialize(Path.GetDirectoryName(Application.ExecutablePath));
            }
            else
            {
                LocalSettingsHelper.Initialize(null);
            }

            // Must run after Initialize above and before Variables.LocalSettings is read for
            // language and unit below.
            LocalSettingsHelper.LoadFile(null);

            Log.StartSession(LogTarget.File, "", "STARTUP");

            Variables.Langue = (Langue)Variables.LocalSettings.ProductionFeedbackOptions.Language;
            Param.Unite = (Unite)Variables.LocalSettings.ProductionFeedbackOptions.Unit;

            CultureInfo old_ci = ValvoNia.Base.Traduction.GetCultureFromLangEnum(Variables.Langue);
            // Forces "." as the decimal separator whatever language is chosen, so numbers
            // formatted or parsed on this thread use a dot.
            old_ci.NumberFormat.NumberDecimalSeparator = ".";

            Thread.CurrentThread.CurrentCulture = old_ci;

            Trad_Factory.InitDicoTblCol();
            Trad_Factory.ChargeDictionnaireTrad();

            Application.CurrentCulture = Variables.Culture;
            Application.ApplicationExit += Application_ApplicationExit;
            ScheduleSettings.CurrentCulture = Variables.Culture;

            ValvoNia.UI.Traduction.HandleDotNetBarLocalizationKeys();

            string baseVersion = Param_Factory.ValeurParam(Constants.ParamBaseVersion, "0").ToString();
            string connectionString = Param_Factory.ValeurParam(Constants.ParamBaseVersion, string.Empty).ToString();
            int updateTimeOut = Param_Factory.ValeurParam("UPDATE_TIMEOUT", 0).ToInt32(0);

            Variables.DbVersionBase = Param_Factory.ValeurParam(Constants.ParamBaseVersion, 0, "Database version").ToInt32(0);

            // The CNC package uses its own version check. Other packages pass the base version, a
            // timeout and a callback that stores the revision in BASE_VERSION_REV. If either check
            // returns false, Run ends before the main form is built.
            if (Variables.PackageName == "sp.workshop_assistant_cnc")
            {
                Log.WriteLog(LogEventType.Information, "Workshop Assistant CNC is lunching", "", "");
                if (AutoUpdateHelper.CheckVersionWaCnc() == false)
                {
                    return;
                }
            }
            else
            {
                if (AutoUpdateHelper.CheckVersion(
                        baseVersion,
                        connectionString,
                        updateTimeOut,
                        versionRevision => Param_Factory.UpdateParam("BASE_VERSION_REV", versionRevision),
                        null)
                    == false)
                {
                    return;
                }
            }

            try
            {
                // Remoting is loaded only in a 64-bit process. It is unloaded under the same
                // condition both after the message loop and in the ApplicationExit handler.
                if (System.Environment.Is64BitProcess)
                    RemotingManager.Load(false);

                m_Main = new FormMainManager();
                m_Main.Load();

                // Blocks until the main form closes.
                Application.Run(m_Main.GetForm());

                if (System.Environment.Is64BitProcess)
                    RemotingManager.UnLoad();

            }
            catch (Exception ex)
            {
                // Any exception from loading or from the message loop is shown to the user instead
                // of leaving Run.
                ElnoRa.Data.MessageBox.Show(ex);
            }

        }

        void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (System.Environment.Is64BitProcess)
                RemotingManager.UnLoad();
        }

        #endregion


        #region preview

        /// <summary>
        /// Each loader fetches the entity by id and returns the graphics of the first result; the
        /// nest-bar loader passes an extra true flag to its factory.
        /// </summary>
        GraphicsObject GetPlmPartGraphics(int id)
        {
            return Part_Factory.GetById(id).GetFirst().Graphics;
        }

        GraphicsObject GetAssemblyGraphics(int id)
        {
            return Assembly_Factory.GetById(id).GetFirst().Graphics;
        }

        GraphicsObject GetNestBarGraphics(int id)
        {
            return NestBar_Factory.GetById(id, true)
                .GetFirst().Graphics;
        }

        /// <summary>
        /// Trace: showing (Part, 5) fetches and caches its graphics. Asking for (Part, 5) again
        /// returns early with nothing redrawn. Asking for (Part, 7) or (AssemblyPreview, 5) checks
        /// the cache and fetches only on a miss.
        /// </summary>
        internal void DisplayPreview(IWin32Window owner, ManagerType type, int itmId, string name)
        {
            // Only these four types are accepted; any other throws before the cache or the
            // last-shown key is touched.
            switch (type)
            {
                case ManagerType.Part:
                case ManagerType.AssemblyPreview:
                case ManagerType.BarNestingPreview:
                case ManagerType.PlateNestingPreview:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("ManagerType not supported in preview");
            }

			GraphicsObject gObj = null;

            var eventArgs = Tuple.Create(type, itmId);

            // A different type, or no earlier request, goes straight to the cache. The same type
            // and the same id means the item is already on screen, so the method returns.
            if (m_LastEventArg == null || m_LastEventArg.Item1 != eventArgs.Item1)
            {
                gObj = GetPreview(eventArgs);
            }
            else
            {
				if (m_LastEventArg.Item2 == eventArgs.Item2)
				{
					return;
				}
				else
				{
					gObj = GetPreview(eventArgs);
				}
            }

            if (gObj == null)
            {
                switch (type)
                {
                    case ManagerType.Part:
                        gObj = GetPlmPartGraphics(itmId);
                        break;

                    case ManagerType.AssemblyPreview:
                        gObj = GetAssemblyGraphics(itmId);
                        break;

                    case ManagerType.BarNestingPreview:
                        gObj = GetNestBarGraphics(itmId);
                        break;
                    // Plate nestings are loaded through the same nest-bar factory as bar nestings.
                    case ManagerType.PlateNestingPreview:
                        gObj = GetNestBarGraphics(itmId);
                        break;
                    case ManagerType.Profile:
                        break;
                    default:
                        break;
                }

                // Null or empty graphics are not cached, so they are fetched again on the next
                // request, but they are still passed on for display.
                if (gObj != null && !gObj.IsEmpty())
                {
                    if (m_Renderers == null)
                    {
                        m_Renderers = new Dictionary<Tuple<ManagerType, int>, GraphicsObject>();
                    }

                    m_Renderers[eventArgs] = gObj;
                }
            }

            // Recorded even when gObj is null, so an immediate repeat of the same request returns
            // early.
            m_LastEventArg = eventArgs;

            DisplayPreview(owner, type, gObj, name);
        }

        /// <summary>
        /// With no form open, a window is created only when there is graphics to show.
        /// </summary>
        void DisplayPreview(IWin32Window owner, ManagerType type, GraphicsObject graphics, string name)
        {
            var displayProps = new
            {
                owner,
                sender = this
            };

            if (m_FormPreview == null)
            {
                if (graphics != null)
                {
                    m_FormPreview = new FormPreview();

                    m_FormPreview.FormClosed += frmPreview_FormClosed;

                    // The show call goes through the main form's Invoke so it runs on the main
                    // form's thread, with the given window as owner.
                    m_Main.Form.Invoke((Action)(() => m_FormPreview.Show(displayProps.owner)));

                }
            }
            else
            {
                if (graphics != null)
                {
                    // An open form that is minimized is brought to the front and restored. A form
                    // that is not minimized just receives the new graphics below.
                    if (m_FormPreview.WindowState == FormWindowState.Minimized)
                    {
                        m_Main.Form.Invoke((Action)(() =>
                        {
                            Helper.SetForegroundWindow(m_FormPreview.Handle);
                            Helper.ShowWindow(m_FormPreview.Handle,
                                WindowShowStyle.Restore);
                        }));
                    }
                }
                else
                {
                    // With the form open and no graphics, the current content stays as it is.
                    return;
                }
            }

            if (m_FormPreview != null)
            {
                m_FormPreview.DisplayPreview(type, graphics, name);
            }
        }

        public void CloseFormPreview()
        {
            if (m_FormPreview != null)
            {
                m_FormPreview.Close();
                // Close raises FormClosed, whose handler sets the field to null; this second check
                // disposes the form only if the handler has not already cleared it.
                if (m_FormPreview != null)
                {
                    m_FormPreview.Dispose();
                    m_FormPreview = null;
                }
            }
        }

        public bool IsFormPreviewOpen()
        {
            return m_FormPreview != null;
        }

        public bool IsFormPreviewOnOtherScreen()
        {
            return m_FormPreview != null && m_FormPreview.IsOnOtherScreen;
        }

        /// <summary>
        /// The returned key is read before the field is cleared. A key other than None is queued
        /// with BeginInvoke on the main form's thread for the current form's ManageKeyDown, so it
        /// runs after the close finishes.
        /// </summary>
        void frmPreview_FormClosed(object sender, FormClosedEventArgs e)
        {
            var displayProps = new
            {
                sender = this,
                key = m_FormPreview.KeyCodeReturn
            };


            m_LastEventArg = null;
            m_FormPreview = null;

            if (displayProps.key != Keys.None)
            {
                if (Main != null && Main.CurrentForm != null)
                {
                    Main.Form.BeginInvoke((Action)(() => Main.CurrentForm.ManageKeyDown(displayProps.key)));
                }
            }
        }

        #endregion

        #region IDisposable members

        /// <summary>
        /// The preview is closed first, then the cache is dropped, then the managers are disposed.
        /// </summary>
        public void Dispose()
        {
            CloseFormPreview();
            if (m_Renderers != null)
            {
                m_Renderers.Clear();
                m_Renderers = null;
            }

            if (m_Options != null)
            {
                m_Options.Dispose();
            }
            if (m_Main != null)
            {
                m_Main.Dispose();
            }
        }

        #endregion
    }
}
