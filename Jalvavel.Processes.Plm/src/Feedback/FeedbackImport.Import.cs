/*
 * Runs the enabled data-import links of every company one after another: each link names a plugin
 * assembly, which is loaded so that the class implementing IFeedbackDataImport whose link
 * attribute matches the link's order value can be configured and launched through reflection. If
 * that class exposes an ImportCompleted event, the private static ImportCompleted handler is
 * subscribed and the runner blocks on threadHandle until the handler signals or five minutes pass.
 * threadHandle and awaitedImport are static state shared by all calls, and RunImportsProcess
 * resets threadHandle, so RunImports must create it before any link is processed.
 */
using Jalvavel.Processes.Api.Model;
using System;
using System.Linq;
using System.Threading;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Reflection;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.Link;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Enums;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace Jalvavel.Processes.Plm.Feedback
{
    /// <summary>
    /// Class import process from Feedback.
    /// </summary>
    public static class FeedbackImportProcess
    {
        #region Member var

        /// <summary>
        /// Thread handle
        /// </summary>
        private static ManualResetEvent threadHandle;

        /// <summary>
        /// The importer whose completion threadHandle waits for
        /// </summary>
        private static object awaitedImport;

        #endregion Member var

        #region Public methods

        /// <summary>
        /// Run import dll process.
        /// </summary>
        public static void RunImports()
        {
            try
            {
                // Applies the configured culture to the calling thread, so formatting and parsing
                // during the whole run use it.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
                // The handle is created once and kept across runs. It starts unsignalled, and the
                // reset below clears any signal left over from an earlier run.
                if (threadHandle == null)
                {
                    threadHandle = new ManualResetEvent(false);
                }

                threadHandle.Reset();

                RunImportsProcess();
            }
            catch (Exception er)
            {
                Log.WriteLog(er, "RunImports", "", false);
                throw er;
            }
        }
        #endregion Public methods

        #region Private methods

        private static void RunImportsProcess()
        {
            Log.WriteLog(LogEventType.Information, "Start Import.", "RunImportsProcess");
            // Fetches the rows of the DLL data-import link type for all companies in one table.
            Link_Table links = Link_Factory.GetLinkByTypAnyCompany(LinkType.LinkFileDllDataImport);
            int currComp = -1;
            if (links.Count > 0)
            {
                // Rows are sorted by company id, with a missing id counted as 0. This keeps each
                // company's rows adjacent, so the company context below is loaded once per company
                // rather than once per row.
                foreach (Link_Row linkRow in links.OrderBy(lr => lr.CPY_ID.ToInt32(0)).ToList())
                {
                    // Only rows whose LNK_AUTO reads as 0 run here; an unreadable value also
                    // defaults to 0 and runs.
                    if (linkRow.LNK_AUTO.ToInt32(0) == 0)
                    {
                        Log.WriteLog(LogEventType.Information, $"Begin Import : {linkRow}.", "RunImportsProcess");

                        DirectoryInfo dir = null;
                        string dirName = null;
                        bool error = false;
                        try
                        {
                            // Keeps LNK_DIR up to and including its last backslash, so
                            // "C:\In\*.txt" gives "C:\In\". With no backslash, LastIndexOf gives
                            // -1 and Substring(0, 0) gives an empty string, so dir stays null and
                            // the row still runs.
                            dirName = linkRow.LNK_DIR.ToString().Substring(0, linkRow.LNK_DIR.ToString().LastIndexOf("\\") + 1);
                            if (!String.IsNullOrWhiteSpace(dirName))
                            {
                                dir = new DirectoryInfo(dirName);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while deriving the folder skips only this row; the loop
                            // goes on with the next link.
                            error = true;
                            Log.WriteLog(ex, "", "RunImportsProcess", false);
                        }
                        if (error == false)
                        {
                            // A row with no folder part (dir null) is let through, as is one whose
                            // folder exists.
                            if (dir == null || dir.Exists)
                            {
                                // CurrentCompany is global state, so it is switched, and the
                                // cutting and outline tooling reloaded, only when the company id
                                // changes.
                                if (currComp != linkRow.CPY_ID.ToInt32(0))
                                {
                                    CurrentCompany.ID = linkRow.CPY_ID.ToInt32(0);
                                    CurrentCompany.UsiCutting = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Cutting, null);
                                    CurrentCompany.UsiOutline = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Outline, null);
                                    currComp = linkRow.CPY_ID.ToInt32(0);
                                }

                                // Resetting before the launch matters because the event is
                                // subscribed before Initialize runs. A completion raised during
                                // the launch then leaves the handle set, and the wait below
                                // returns at once.
                                threadHandle.Reset();
                                // Returns true only when an ImportCompleted handler was attached,
                                // so only then is there a signal to wait for.
                                if (ProcessImportFromLinkRow(linkRow))
                                {
                                    Log.WriteLog(LogEventType.Debug, $"Waiting  Import : {linkRow.LNK_NAM} thread is completed.", "RunImportsProcess");
                                    // Blocks until the importer raises ImportCompleted (which sets
                                    // threadHandle) or 300000 ms (five minutes) pass. After a
                                    // timeout the next import starts; only the awaited importer
                                    // sets the handle, so a late completion cannot end its
                                    // successor's wait early.
                                    if (!WaitHandle.WaitAll(new WaitHandle[] { threadHandle }, 300000))
                                        Log.WriteLog(LogEventType.Warning, $"Import {linkRow.LNK_NAM} not completed after five minutes.", "RunImportsProcess");
                                }
                                else
                                {
                                    Log.WriteLog(LogEventType.Debug, "Import without thread.", "RunImportsProcess");
                                }
                            }
                            else
                            {
                                // The warning is logged only when LNK_DIR had a folder part;
                                // otherwise the row is skipped silently.
                                if (!String.IsNullOrWhiteSpace(dirName))
                                {
                                    Log.WriteLog(LogEventType.Warning, $"{linkRow.LNK_NAM} cannot be executed because the specified directory {dirName} does not exist.", "RunImportsProcess");
                                }
                            }
                        }
                    }
                }
            }
            Log.WriteLog(LogEventType.Information, "End Import.", "RunImportsProcess");
        }

        /// <summary>
        /// Execute import process for link
        /// </summary>
        public static bool ProcessImportFromLinkRow(Link_Row linkRow)
        {
            // Stays false unless the importer's ImportCompleted event gets subscribed.
            bool useThread = false;

            // Get Dll file
            string dllFile = Variables.InterfaceFolder;
            // LNK_DLL is combined with Variables.InterfaceFolder to form the assembly path.
            dllFile = Path.Combine(dllFile, linkRow.LNK_DLL.ToString());

            try
            {
                // A missing or unreadable order gives -1, which matches a type without a link
                // attribute, since typeLi is also -1 for that type.
                int linkOrder = linkRow.LNK_DLL_ORD.ToInt32(-1);
                Type[] assemblyToProcess = Assembly.LoadFile(dllFile).GetTypes();
                // Interfaces are matched by comparing full-name strings rather than by Type
                // equality, so the interface still matches when the assembly's copy of the type is
                // not the same Type object.
                TypeFilter impFilter = new TypeFilter((t, o) => t.ToString() == o.ToString());

                //Explorer les classes optenu par la dll
                Type impClass = null;
                foreach (Type type in assemblyToProcess)
                {
                    // FindInterfaces also returns interfaces inherited through base types.
                    if (type.FindInterfaces(impFilter, typeof(IFeedbackDataImport).FullName).Length > 0)
                    {
                        int? linkIdt = LinkAttributesHelper.GetLinkIdt(type);
                        int typeLi = linkIdt != null ? linkIdt.Value : -1;
                        // The first matching type in GetTypes order wins; later candidates with
                        // the same link value are ignored.
                        if (linkOrder == typeLi)
                        {
                            impClass = type;
                            break;
                        }
                    }
                }

                if (impClass != null)
                {
                    //Invoke
                    var impObject = Activator.CreateInstance(impClass);

                    IFeedbackDataImport imp;
                    object[] pms;
                    string sourceDir;
                    imp = (IFeedbackDataImport)impObject;
                    // UseThread is set to true on every importer, whether or not it exposes a
                    // completion event.
                    imp.UseThread = true;
                    //SetLinkDataRowForImport
                    impObject.GetType().GetProperty("LinkDataRow").SetValue(impObject, linkRow, null);
                    pms = new object[] { linkRow.LNK_OPT.ToString() };
                    impObject.GetType().GetMethod("SetOptionsInObject").Invoke(impObject, pms);
                    sourceDir = string.Empty;
                    // A null or DBNull LNK_DIR leaves sourceDir empty, so no files are collected.
                    if (!CompareFunctions.NullOrDbNull(linkRow.LNK_DIR))
                    {
                        sourceDir = linkRow.LNK_DIR.ToString().Trim();
                    }

                    string[] filesInDir = null;
                    string sourcePath = Convert.ToString(impObject.GetType().GetMethod("GetSourcePath").Invoke(impObject, null));
                    // filesInDir stays null unless GetSourcePath returns text, sourceDir is
                    // non-empty and that directory exists.
                    if (!string.IsNullOrEmpty(sourcePath))
                    {
                        if (!string.IsNullOrEmpty(sourceDir))
                        {
                            if (System.IO.Directory.Exists(sourceDir))
                            {
                                var searchOption = SearchOption.TopDirectoryOnly;
                                // Importers implementing ILinkFileSearchOptions choose the search
                                // depth; all others search the top directory only.
                                if (imp is ILinkFileSearchOptions)
                                {
                                    searchOption = ((ILinkFileSearchOptions)imp).Level;
                                }
                                filesInDir = ValvoNia.Base.Directory.GetFiles(sourceDir, sourcePath, searchOption, false, true);
                            }
                        }
                    }

                    //Connecter l'event
                    EventInfo eventInfo = impClass.GetEvent("ImportCompleted");

                    //Preparation de la procedure pour capter le event.
                    if (eventInfo != null)
                    {
                        // Builds a delegate of the event's own handler type that points at the
                        // private static ImportCompleted method. CreateDelegate throws if the
                        // signatures do not fit, and the catch below logs that.
                        Type typeTm = eventInfo.EventHandlerType;
                        MethodInfo method = typeof(FeedbackImportProcess).GetMethod("ImportCompleted", BindingFlags.Static | BindingFlags.NonPublic);
                        Delegate methoddelegate = Delegate.CreateDelegate(typeTm, method);
                        MethodInfo addMethod = eventInfo.GetAddMethod();
                        object[] addHandlerArgs = { methoddelegate };
                        // Subscribes through the event's add accessor, so the handler is attached
                        // to this instance only.
                        addMethod.Invoke(impObject, addHandlerArgs);
                        // Records this instance so that ImportCompleted sets threadHandle only for
                        // it.
                        awaitedImport = impObject;
                        // From here on, an exception during Initialize or OnBeforeLaunch still
                        // returns true, so the runner waits for the event or the timeout.
                        useThread = true;
                    }
                    else
                    {
                        // With no event, false is returned and the runner moves on without
                        // waiting.
                        Log.WriteLog(LogEventType.Warning, $"Import method not found in class {linkRow.LNK_NAM} dll {dllFile}.", "ProcessImportFromLinkRow");
                    }

                    Log.WriteLog(LogEventType.Information, $"Process Import {linkRow.LNK_NAM} dll {dllFile}.", "ProcessImportFromLinkRow");

                    //Lancer l'execution.
                    object[] argsimport;
                    object call;
                    // Initialize receives the collected file list, which may be null, and null as
                    // its second argument.
                    argsimport = new object[] { filesInDir, null };
                    impObject.GetType().GetMethod("Initialize").Invoke(impObject, argsimport);
                    // A string returned by OnBeforeLaunch replaces the link row's options in
                    // memory; any other result is ignored.
                    call = impObject.GetType().GetMethod("OnBeforeLaunch").Invoke(impObject, new dynamic[] { });
                    if (call != null)
                    {
                        if (call is String)
                        {
                            linkRow.LNK_OPT = call as String;
                        }
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Warning, $"Import No class found for {linkRow.LNK_NAM} dll {dllFile}.", "ProcessImportFromLinkRow");
                }
            }
            catch (Exception ex)
            {
                StringBuilder msg = new StringBuilder();
                // The inner exception's message is added because methods called through reflection
                // wrap their errors in TargetInvocationException.
                msg.AppendFormat("Link \"{0}\" file dll \"{1}\" ({2})" + Environment.NewLine, linkRow.LNK_NAM, dllFile, ex.InnerException != null ? ex.Message + Environment.NewLine + ex.InnerException.Message : ex.Message);

                // When GetTypes fails, each loader exception message is appended, one per line, to
                // show which types could not load.
                if (ex is ReflectionTypeLoadException)
                {
                    Exception[] loaderExceptions = (ex as ReflectionTypeLoadException).LoaderExceptions;
                    for (int i = 0; i < loaderExceptions.Length; i++)
                    {
                        Exception subEx = loaderExceptions[i];
                        msg.AppendLine(subEx.Message);
                    }
                }

                Log.WriteLog(LogEventType.Error, msg.ToString(), "ProcessImportFromLinkRow");
            }
            return useThread;
        }

        /// <summary>
        /// Handle event for the end of thread import.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ImportCompleted(object sender, EventArgs e)
        {
            // The sender may be the importer or its link data, and this decides whether options
            // can be saved.
            ILinkImport linkImporter = null;
            ILinkData dllTable = null;

            //Detection de l'import object ou link table row.
            if (sender is ILinkData)
            {
                // An object implementing both interfaces takes this branch, so its options are not
                // saved.
                dllTable = (ILinkData)sender;
            }
            else if (sender is ILinkImport)
            {
                linkImporter = (ILinkImport)sender;
                dllTable = linkImporter.LinkData;
            }
            else
            {
                // Any other sender returns without signalling, so the runner waits until its
                // timeout.
                return;
            }

            if (linkImporter != null)
            {
                if (linkImporter.GetOptions() != null)
                {
                    // Options are written back to the link table and saved only when the
                    // importer's options request SaveAfterRun.
                    if (linkImporter.GetOptions().SaveAfterRun)
                    {
                        dllTable.Options = linkImporter.SerializeOptions();
                        dllTable.SaveTable(false);
                    }
                }
            }
            Log.WriteLog(LogEventType.Information, $"Importer thread completed {dllTable.Name}.", "ImportCompleted");

            // Matching either the awaited importer itself or its LinkData lets both sender forms
            // release the wait. A completion from any other importer is logged but leaves the
            // handle untouched.
            if (threadHandle != null && (sender == awaitedImport || dllTable == (awaitedImport as ILinkImport)?.LinkData))
            {
                threadHandle.Set();
            }
        }

        #endregion Private methods
    }

}
