/*
 * Runs a model export as background work. Export first calls CheckModel, asks the user what to do
 * when a check fails, and only then launches an external exporter executable and waits for it to
 * finish. CheckModel compares the connected program version with the version this instance targets
 * and checks the model name. It also fills assIds with the unique assembly IDs of the selection or
 * of the whole model and tests the numbering of each one. ExportModel makes sure the model
 * connection is live, reports the assembly count and calls ProcessXmlExport. ProcessXmlExport
 * builds the executable name from the program version and passes the export type, output folder
 * and parent process id on its command line. The background worker's cancellation flag is checked
 * between steps, and if it is raised while the child process runs, the child is killed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Tekla;
using ValvoNia.UI;
using Jalvavel.Forms;
using QuavoRio.Api;
using QuavoRio.Application;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.Operations;
using QuavoRio.Api.Model.UI;
using Directory = System.IO.Directory;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using TeklaVersion = ValvoNia.Cad.Tekla.TeklaVersion;

namespace QuavoRio.ExportXML
{
    /// <summary>
    /// Drives one export run on top of the TeklaStructures base, which supplies api, version,
    /// connectionStatus, status, bgwfApplication and GetVersion. Export is the entry point; the
    /// other steps are private and run in a fixed order: check, then export, then the external
    /// process.
    /// </summary>
    internal sealed class ExportXML : TeklaStructures
    {
        /// <summary>
        /// Export XML Program Name
        /// </summary>
        internal const string ExportXmlProgramName = "ScribingSP";

        /// <summary>
        /// Both constructors only hand their application object to the base class; no state of this
        /// class is set up until Export runs.
        /// </summary>
        internal ExportXML(QuavoRio.Application.TeklaApplication application)
            : base(application)
        {
        }

        public ExportXML(ValvoNia.Cad.Tekla.TeklaApplication type)
            : base(type)
        {

        }

        /// <summary>
        /// Casts the base application with as, so it is null when the application is not an
        /// ExportXMLApplication. Every caller dereferences it directly, so construction must use an
        /// ExportXMLApplication.
        /// </summary>
        internal ExportXMLApplication Application
        {
            get
            {
                return this.application as ExportXMLApplication;
            }
        }

        /// <summary>
        /// Exposes the running exporter process so other code can observe it. It stays null before
        /// the launch, and it is set back to null when the run is cancelled while the process is
        /// running.
        /// </summary>
        internal Process Process
        {
            get
            {
                return this.process;
            }
        }

        /// <summary>
        /// Result of the last CheckModel call. Export may turn it to Valid after the user agrees to
        /// continue despite out-of-date numbering.
        /// </summary>
        private ModelExportCheckingStatus checkingStatus;

        /// <summary>
        /// Unique IDs of the assemblies to export, collected by CheckModel and later only counted
        /// by ExportModel. Export recreates it on each run, so IDs never carry over between runs.
        /// </summary>
        private List<int> assIds;

        private Process process;

        /// <summary>
        /// Drops the assembly list before the base class releases its own resources; the process
        /// field is left as it is.
        /// </summary>
        internal override void Dispose()
        {
            this.assIds = null;
            base.Dispose();
        }

        /// <summary>
        /// Does nothing when there is no background worker or when cancellation is already pending.
        /// Otherwise it resets the status to Valid and starts a fresh assIds list that CheckModel
        /// will fill.
        /// </summary>
        internal void Export()
        {
            if (this.bgwfApplication != null)
            {
                if (!this.bgwfApplication.CancellationPending)
                {
                    this.checkingStatus = ModelExportCheckingStatus.Valid;
                    this.assIds = new List<int>();

                    // Makes sure the working directory exists before any check runs, because it is
                    // later passed to the exporter as its output folder.
                    if (!Directory.Exists(this.Application.WorkingDirectory))
                    {
                        Directory.CreateDirectory(this.Application.WorkingDirectory);
                    }

                    this.checkingStatus = this.CheckModel();
                    if (this.checkingStatus != ModelExportCheckingStatus.Valid)
                    {
                        // Starts out true, so every failing status ends the run. Only the
                        // numbering case can clear it, and only when the user answers Yes.
                        bool exit = true;
                        switch (this.checkingStatus)
                        {
                            case ModelExportCheckingStatus.EmptySelection:
                                // Each message box is shown through MultiThreading.InvokeMethod on
                                // the main form, because this method runs on the background worker
                                // while the dialog needs the form as its owner.
                                MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(() => { MessageBox.Show(this.Application.Main.Form, Traduction.TradWord(ProjectTranslation.MessageSelectionEmpty) + Environment.NewLine + Traduction.TradWord(ProjectTranslation.MessageSelectAssemblies), this.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }));
                                break;

                            case ModelExportCheckingStatus.IncorrectProgramVersion:
                                MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(() => { MessageBox.Show(this.Application.Main.Form, Traduction.TradWord(ProjectTranslation.MessageIncorrectProgramVersion), this.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand); }));
                                break;

                            case ModelExportCheckingStatus.InvalidModelName:
                                MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(() => { MessageBox.Show(this.Application.Main.Form, Traduction.TradWord(ProjectTranslation.MessageInvalidModelName), this.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand); }));
                                break;

                            case ModelExportCheckingStatus.EmptyModel:
                                MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(() => { MessageBox.Show(this.Application.Main.Form, Traduction.TradWord(ProjectTranslation.MessageEmptyModel), this.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }));
                                break;

                            case ModelExportCheckingStatus.NumberingNotUpToDate:
                                MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(() =>
                                {
                                    // The Yes answer leaves the delegate through the captured exit
                                    // variable, which is read just after InvokeMethod returns.
                                    if (MessageBox.Show(this.Application.Main.Form, Traduction.TradWord(ProjectTranslation.MessageNumberingNotUpToDate) + Environment.NewLine + Traduction.TradWord(ProjectTranslation.DoYouWantToContinue), this.Application.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                                    {
                                        exit = false;
                                    }
                                }));
                                if (!exit)
                                {
                                    // Turning the status back to Valid is what lets the block
                                    // below reach ExportModel. The warning stays in the log so the
                                    // run records that numbering was out of date.
                                    this.checkingStatus = ModelExportCheckingStatus.Valid;
                                    this.bgwfApplication.AddLogMessage(Translation.Warning + Traduction.TradWord(ProjectTranslation.MessageNumberingNotUpToDate) + Translation.Point);
                                    this.bgwfApplication.AddLogMessage(string.Empty);
                                }
                                break;
                        }

                        // Any failure the user did not override marks the application status as
                        // Error, logs the cancellation and returns before anything is exported.
                        if (exit)
                        {
                            this.status = ApplicationStatus.Error;
                            this.bgwfApplication.AddLogMessage(Translation.Warning + Traduction.TradWord(ProjectTranslation.ExportCancelled) + Translation.Point);
                            this.bgwfApplication.AddLogMessage(string.Empty);
                            Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ExportCancelled, ProjectTranslation.Program, string.Empty);
                            return;
                        }
                    }

                    // Cancellation is tested again here because the dialogs above may have taken a
                    // while to be answered.
                    if (this.checkingStatus == ModelExportCheckingStatus.Valid)
                    {
                        if (!this.bgwfApplication.CancellationPending)
                        {
                            Log.WriteLog(LogEventType.DEBUG, ProjectTranslation.ApplicationStart, ProjectTranslation.Program, string.Empty);
                            this.ExportModel();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs a series of checks and returns the first failing status. The version check comes
        /// first, then the model name, then the selection or model contents, and numbering last, so
        /// numbering is only reported once there are assemblies to export. If cancellation is
        /// already pending, it returns Valid without checking; Export then stops on its own
        /// cancellation test.
        /// </summary>
        private ModelExportCheckingStatus CheckModel()
        {
            if (!this.bgwfApplication.CancellationPending)
            {
                this.bgwfApplication.ReportProgress(-1, Traduction.TradWord(ProjectTranslation.ModelChecking));
                this.bgwfApplication.AddLogMessage(Translation.Information + Traduction.TradWord(ProjectTranslation.ModelChecking) + Translation.Point);

                // The version is read from a freshly created program-info instance. When the
                // returned string is null or empty, the version comparison is skipped entirely.
                String connectedProgramVersion = ((ITeklaStructuresInfo)this.api.CreateNewInstance(typeof(ITeklaStructuresInfo), null)).GetCurrentProgramVersion();

                if (!String.IsNullOrEmpty(connectedProgramVersion))
                {
                    // Keeps only the text before the first space and turns it into an enum-style
                    // name. For "2021.0 SP3", the major release is "2021.0", the parts are "2021"
                    // and "0", and the name is "V20210". For a string without a dot such as
                    // "2023", the name is "V2023". Only the first two dotted parts are used, so
                    // "21.1.5" gives "V211".
                    string actualMajorRelease = connectedProgramVersion.Split(' ')[0];

                    string[] tabMajorRelease = actualMajorRelease.Split('.');
                    string actualProgramVersion = "V" + actualMajorRelease;
                    if (tabMajorRelease.Length > 1)
                    {
                        actualProgramVersion = "V" + tabMajorRelease[0] + tabMajorRelease[1];
                    }

                    // The built name must equal the name of the TeklaVersion member held in
                    // version. Any difference, including a member with no name, returns
                    // IncorrectProgramVersion.
                    if (actualProgramVersion != System.Enum.GetName(typeof(TeklaVersion), this.version))
                    {
                        this.bgwfApplication.AddLogMessage(Translation.Error + Traduction.TradWord(ProjectTranslation.ModelIncompatible));
                        this.bgwfApplication.AddLogMessage(Translation.Error + Traduction.TradWord(ProjectTranslation.TeklaInstalled) + Translation.TwoPoints + GetVersion());
                        this.bgwfApplication.AddLogMessage(Translation.Error + Traduction.TradWord(ProjectTranslation.TeklaNeeded) + Translation.TwoPoints + actualMajorRelease);
                        Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ModelIncompatible, ProjectTranslation.Program, string.Empty);
                        Log.WriteLog(LogEventType.ERROR, "Incorrect Tekla Structures version. Need For", ProjectTranslation.Program, GetVersion());
                        Log.WriteLog(LogEventType.ERROR, "Incorrect Tekla Structures version. Installed", ProjectTranslation.Program, actualMajorRelease);
                        return ModelExportCheckingStatus.IncorrectProgramVersion;
                    }
                }

                // An empty model name is reported as an unconnected model and stops the checks
                // before any objects are enumerated.
                if (String.IsNullOrEmpty(this.api.CurrentModel.GetInfo().ModelName))
                {
                    this.bgwfApplication.AddLogMessage(Translation.Error + Traduction.TradWord(ProjectTranslation.ModelNotConnected));
                    Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ModelNotConnected, ProjectTranslation.Program, string.Empty);
                    return ModelExportCheckingStatus.InvalidModelName;
                }

                // Set to false as soon as one unique assembly has out-of-date numbering. It is
                // only acted on after the whole list has been built, so assIds is complete even
                // when the user later chooses to continue.
                bool isNumberingUpToDate = true;
                IOperation iOperation = (IOperation)this.api.CreateNewInstance(typeof(IOperation), null);

                // OnlySelection reads the objects selected in the user interface. Any other
                // setting enumerates every assembly in the model, although ExportModel later only
                // accepts WholeModel or OnlySelection.
                if (this.Application.Settings.FormSettings.ModelExport == ModelExportType.OnlySelection)
                {
                    Api.Model.UI.IModelObjectSelector iModelObjectSelector = (Api.Model.UI.IModelObjectSelector)this.api.CreateNewInstance(typeof(Api.Model.UI.IModelObjectSelector), null);
                    IModelObjectEnumerator iModelObjectEnumerator = iModelObjectSelector.GetSelectedObjects();
                    iModelObjectEnumerator.SelectInstances = false;

                    // This first MoveNext only tests whether anything is selected. The enumerator
                    // is then fetched again so that the loop below starts from the first object
                    // instead of skipping it.
                    if (!iModelObjectEnumerator.MoveNext())
                    {
                        this.bgwfApplication.AddLogMessage(Translation.Error + Traduction.TradWord(ProjectTranslation.SelectionEmpty));
                        Log.WriteLog(LogEventType.WARNING, ProjectTranslation.TS__SelectionEmpty, ProjectTranslation.Program, string.Empty);
                        return ModelExportCheckingStatus.EmptySelection;
                    }

                    iModelObjectEnumerator = iModelObjectSelector.GetSelectedObjects();
                    iModelObjectEnumerator.SelectInstances = false;
                    while (iModelObjectEnumerator.MoveNext())
                    {
                        // When cancellation is pending, the remaining objects are still enumerated
                        // but ignored.
                        if (!this.bgwfApplication.CancellationPending)
                        {
                            if (iModelObjectEnumerator.Current != null)
                            {
                                object obj = this.api.CreateInstanceFrom(iModelObjectEnumerator.Current);
                                if (obj != null)
                                {
                                    IModelObject modelObject = (IModelObject)obj;

                                    // A selected part stands for its assembly. A part whose
                                    // GetAssembly returns null adds nothing, so a selection of
                                    // only such parts ends as EmptySelection below.
                                    if (modelObject is IPart)
                                    {
                                        IAssembly ass2 = ((IPart)modelObject).GetAssembly();
                                        // The ID check removes duplicates: selecting three parts
                                        // of one assembly, or a part together with its own
                                        // assembly, adds one ID and tests numbering once.
                                        if (ass2 != null && !this.assIds.Contains(ass2.Identifier.ID))
                                        {
                                            this.assIds.Add(ass2.Identifier.ID);
                                            if (!iOperation.IsNumberingUpToDate(ass2))
                                            {
                                                isNumberingUpToDate = false;
                                            }
                                        }
                                    }

                                    if (modelObject is IAssembly)
                                    {
                                        var arg = (IAssembly)modelObject;
                                        if (arg != null && !this.assIds.Contains(arg.Identifier.ID))
                                        {
                                            this.assIds.Add(arg.Identifier.ID);
                                            if (!iOperation.IsNumberingUpToDate(arg))
                                            {
                                                isNumberingUpToDate = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Reached when the selection held objects but none of them were parts or
                    // assemblies, so nothing can be exported.
                    if (this.assIds.Count == 0)
                    {
                        this.bgwfApplication.AddLogMessage(Translation.Error + Traduction.TradWord(ProjectTranslation.SelectionEmpty));
                        Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__SelectionEmpty, ProjectTranslation.Program, string.Empty);
                        return ModelExportCheckingStatus.EmptySelection;
                    }
                }
                else
                {
                    Api.Model.IModelObjectSelector iModelObjectSelector2 = this.api.CurrentModel.GetModelObjectSelector();
                    // Only objects of type ASSEMBLY are requested. The enumerator is fetched a
                    // second time below for the same reason as in the selection branch.
                    IModelObjectEnumerator iModelObjectEnumerator = iModelObjectSelector2.GetAllObjectsWithType(TModelObject.ModelObjectEnum.ASSEMBLY);
                    iModelObjectEnumerator.SelectInstances = false;

                    if (!iModelObjectEnumerator.MoveNext())
                    {
                        this.bgwfApplication.AddLogMessage(Translation.Error + Traduction.TradWord(ProjectTranslation.ModelEmpty));
                        Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ModelEmpty, ProjectTranslation.Program, string.Empty);
                        return ModelExportCheckingStatus.EmptyModel;
                    }

                    iModelObjectEnumerator = iModelObjectSelector2.GetAllObjectsWithType(TModelObject.ModelObjectEnum.ASSEMBLY);
                    iModelObjectEnumerator.SelectInstances = false;

                    while (iModelObjectEnumerator.MoveNext())
                    {
                        if (iModelObjectEnumerator.Current != null)
                        {
                            object obj = this.api.CreateInstanceFrom(iModelObjectEnumerator.Current);
                            if (obj != null)
                            {
                                IModelObject modelObject = (IModelObject)obj;

                                if (modelObject is IAssembly)
                                {
                                    // Repeated assemblies from the enumerator are counted and
                                    // checked only once.
                                    if (!this.assIds.Contains(modelObject.Identifier.ID))
                                    {
                                        this.assIds.Add(modelObject.Identifier.ID);
                                        if (!iOperation.IsNumberingUpToDate(modelObject))
                                        {
                                            isNumberingUpToDate = false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The enumerator yielded at least one item, but none of them became an
                    // assembly instance, so the model is treated as empty.
                    if (this.assIds.Count == 0)
                    {
                        this.bgwfApplication.AddLogMessage(Translation.Error + Traduction.TradWord(ProjectTranslation.ModelEmpty));
                        Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ModelEmpty, ProjectTranslation.Program, string.Empty);
                        return ModelExportCheckingStatus.EmptyModel;
                    }
                }

                if (!isNumberingUpToDate)
                {
                    this.bgwfApplication.AddLogMessage(Translation.Error + Traduction.TradWord(ProjectTranslation.TeklaModelNumberingNotUpToDate));
                    Log.WriteLog(LogEventType.WARNING, ProjectTranslation.TS__ModelNumberingNotUpToDate, ProjectTranslation.Program, string.Empty);
                    return ModelExportCheckingStatus.NumberingNotUpToDate;
                }
                // Reaching this point means every check passed, and the ImportMessage warning is
                // logged before the export starts.
                this.bgwfApplication.AddLogMessage(Translation.Warning + Traduction.TradWord(ProjectTranslation.ImportMessage) + Translation.Point);
                this.bgwfApplication.AddLogMessage(string.Empty);
                return ModelExportCheckingStatus.Valid;
            }
            return ModelExportCheckingStatus.Valid;
        }

        /// <summary>
        /// Logs the start of the export, then requires a non-null api object, reconnecting to the
        /// current model if it has no model. It throws when the connection is not live or the
        /// export type is unknown, and otherwise hands over to ProcessXmlExport.
        /// </summary>
        private void ExportModel()
        {
            if (!this.bgwfApplication.CancellationPending)
            {
                Log.WriteLog(LogEventType.DEBUG, ProjectTranslation.StartExportModel, ProjectTranslation.Program, string.Empty);

                this.bgwfApplication.ReportProgress(-1, Traduction.TradWord(ProjectTranslation.Export));
                this.bgwfApplication.AddLogMessage(Translation.Warning + Traduction.TradWord(ProjectTranslation.Export) + Translation.Point);

                if (this.api == null)
                {
                    Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ApiNull, ProjectTranslation.Program, string.Empty);
                    throw new ArgumentNullException(ProjectTranslation.TS__ApiNull);
                }

                if (this.api.CurrentModel == null)
                {
                    // A failed reconnection is swallowed here. The connection test below then
                    // turns it into an InvalidOperationException.
                    try
                    {
                        this.api.ConnectToCurrentModel();
                    }
                    catch (Exception)
                    {
                    }
                }

                Api.Model.IModel iModel = this.api.CurrentModel;

                if (iModel != null && iModel.GetConnectionStatus())
                {
                    if (this.Application.Settings.FormSettings.ModelExport == ModelExportType.WholeModel || this.Application.Settings.FormSettings.ModelExport == ModelExportType.OnlySelection)
                    {
                        // The count logged here is the number of unique assemblies collected by
                        // CheckModel; the IDs themselves are not passed to the exporter.
                        this.bgwfApplication.AddLogMessage(Translation.Information + Traduction.TradWord(ProjectTranslation.NumberOfAssemblyType) + Translation.TwoPoints + this.assIds.Count.ToString());
                        Log.WriteLog(LogEventType.DEBUG, ProjectTranslation.TS__NumberOfAssemblyType, ProjectTranslation.Program, this.assIds.Count.ToString());

                        if (this.bgwfApplication.CancellationPending) { return; }

                        this.ProcessXmlExport();
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ExportModelNotManaged, ProjectTranslation.Program, string.Empty);
                        throw new InvalidOperationException(ProjectTranslation.TS__ExportModelNotManaged);
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ApiNotConnected, ProjectTranslation.Program, string.Empty);
                    throw new InvalidOperationException(ProjectTranslation.TS__ApiNotConnected);
                }
            }
        }

        /// <summary>
        /// Checks that the api object is present, the connection is live and a version is set. It
        /// then finds the exporter executable next to this program, starts it with its arguments,
        /// and blocks until it exits or the run is cancelled. Every failing check logs an error and
        /// throws, so the caller sees the failure as an exception.
        /// </summary>
        private void ProcessXmlExport()
        {
            if (!this.bgwfApplication.CancellationPending)
            {
                Log.WriteLog(LogEventType.DEBUG, ProjectTranslation.TS__ExportXmlProcess, ProjectTranslation.Program, string.Empty);
                if (this.api != null && this.connectionStatus == TeklaConnectionStatus.Connected && this.version != default(TeklaVersion))
                {
                    string programVersion = this.GetVersion();

                    if (!String.IsNullOrEmpty(programVersion))
                    {
                        Log.WriteLog(LogEventType.DEBUG, ProjectTranslation.TS__TsVersion, ProjectTranslation.Program, programVersion);

                        // Sous enlève les 0 s'il y en
                        programVersion = programVersion.Replace(ProjectTranslation.ZeroChar, "");

                        if (!String.IsNullOrEmpty(programVersion))
                        {
                            // Only cleaned versions of 3 to 5 characters are accepted. With 4
                            // characters, for example, the file looked up in
                            // Variables.ExecutableFolder is ExportXmlProgramName followed by those
                            // 4 characters and ".exe".
                            if (programVersion.Length == 3 || programVersion.Length == 4 || programVersion.Length == 5)
                            {
                                string executableFile = ExportXmlProgramName + programVersion + ".exe";
                                string exportXmlPath = System.IO.Path.Combine(Variables.ExecutableFolder, executableFile);
                                if (System.IO.File.Exists(exportXmlPath))
                                {
                                    Log.WriteLog(LogEventType.DEBUG, ProjectTranslation.TS__ExportXmlPath, ProjectTranslation.Program, exportXmlPath);

                                    this.bgwfApplication.AddLogMessage(Translation.Warning + Traduction.TradWord(ProjectTranslation.Export) + ProjectTranslation.LaunchedMessage);
                                    this.bgwfApplication.AddLogMessage(string.Empty);
                                    this.bgwfApplication.AddLogMessage(Translation.Information + executableFile + ProjectTranslation.MessageLaunch);
                                    this.bgwfApplication.AddLogMessage(string.Empty);

                                    string path = this.Application.WorkingDirectory;

                                    // Removes one trailing backslash, so "C:\work\" becomes
                                    // "C:\work" before it is passed as the output folder; an empty
                                    // path is left unchanged.
                                    if (path.Length > 0)
                                    {
                                        if (path[path.Length - 1] == '\\')
                                        {
                                            path = path.Substring(0, path.Length - 1);
                                        }
                                    }

                                    this.process = new Process();
                                    this.process.StartInfo = new ProcessStartInfo(exportXmlPath);
                                    this.process.StartInfo.Arguments = ProjectTranslation.ExportXmlArguments;
                                    // The exporter is told whether to export the selection or the
                                    // model, matching the mode CheckModel used to build assIds.
                                    this.process.StartInfo.Arguments += " -ExportType=" + (this.Application.Settings.FormSettings.ModelExport == ModelExportType.OnlySelection ? "SELECTION" : "MODEL");

                                    this.process.StartInfo.Arguments += " -OutputFolder=" + path + " -PluginName=" + Configuration.AppName;

                                    // Passes this program's own process id to the child as its
                                    // parent process id.
                                    this.process.StartInfo.Arguments += " -ParentProcessId=" + Process.GetCurrentProcess().Id.ToString();

                                    if (this.Application.Settings.UserOptions.WriteDebugFile)
                                    {
                                        this.process.StartInfo.Arguments += " -WriteLogFile";
                                    }

                                    Log.WriteLog(LogEventType.DEBUG, ProjectTranslation.TS__LaunchProcessExportXml, ProjectTranslation.Program, executableFile);

                                    this.process.Start();

                                    // Polls until the child exits, pumping Windows messages on
                                    // each pass. On cancellation the child is killed and the field
                                    // set to null, which ends the loop, and the Done messages
                                    // below are still logged.
                                    while (this.process != null && !this.process.HasExited)
                                    {
                                        System.Windows.Forms.Application.DoEvents();
                                        if (this.bgwfApplication.CancellationPending)
                                        {
                                            this.process.Kill();
                                            this.process = null;
                                        }
                                    }

                                    Log.WriteLog(LogEventType.DEBUG, ProjectTranslation.TS__EndOfPrecessExportXML, ProjectTranslation.Program, executableFile);
                                    this.bgwfApplication.AddLogMessage(string.Empty);
                                    this.bgwfApplication.AddLogMessage(ProjectTranslation.Done + executableFile + ProjectTranslation.MessageLaunch);
                                    this.bgwfApplication.AddLogMessage(string.Empty);
                                }
                                else
                                {
                                    Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ExportXmlMissing, ProjectTranslation.Program, string.Empty);
                                    throw new InvalidOperationException(ProjectTranslation.TS__ModelNotConnected);
                                }
                            }
                            else
                            {
                                Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ExportXmlMissing, ProjectTranslation.Program, string.Empty);
                                throw new InvalidOperationException(ProjectTranslation.TS__ModelNotConnected);
                            }
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ExportXmlMissing, ProjectTranslation.Program, string.Empty);
                            throw new InvalidOperationException(ProjectTranslation.TS__ModelNotConnected);
                        }
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ExportXmlMissing, ProjectTranslation.Program, string.Empty);
                        throw new ArgumentNullException(ProjectTranslation.TS__ModelNotConnected);
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.ERROR, ProjectTranslation.TS__ApiNull, ProjectTranslation.Program, string.Empty);
                    throw new ArgumentNullException(ProjectTranslation.TS__ApiNull);
                }
            }
        }
    }
}
