/*
 * Reads production feedback from a CAM3D or XML file and writes the reported dates into user
 * attributes of assemblies and parts in the open model. Import calls the steps in turn and stops
 * as soon as one of them returns false. ReadModel collects assemblies whose Phase value contains
 * "01P" and their qualifying parts into entities and several ID maps. AnalyzeModel turns these
 * into two trees keyed by phase, assembly name, part position and attribute order. The two update
 * passes walk those trees, match each group against the feedback in the loaded cam3D data and
 * record updated or skipped objects in a text log. Most working fields are rebuilt by each Import
 * call, while cam3D and attributes are kept until Dispose clears them.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.CompanyData;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Cam3D.Index;
using ValvoNia.Cad.Cam3D.Production;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.UI;
using Jalvavel.Forms;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.Operations;
using QuavoRio.Import4D.Xml;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Math = System.Math;
using Directory = System.IO.Directory;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using Assembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;

namespace QuavoRio.Import4D
{
    /// <summary>
    /// Imports production progress from a planning export file into the open model. Import runs
    /// these steps in order: check the model, check and install the attribute definitions, read the
    /// file, load the attribute list, read the model, group the data, write the dates, then archive
    /// the file. Each step returns false or sets an error status to stop the run, and each one
    /// first checks for a cancellation request.
    /// </summary>
    internal sealed partial class Import4D : TeklaStructures
    {
        #region Fields

        /// <summary>
        /// The loaded input content, set by ReadCam3DFile or ReadXmlFile. The update passes read
        /// its drawings, assemblies, parts and production feedback. In reset mode nothing is read,
        /// so it keeps whatever an earlier run loaded, or null. Import does not clear it. Only
        /// Dispose does.
        /// </summary>
        private Cam3D cam3D;
        /// <summary>
        /// The result of CheckModel. When the user accepts out-of-date numbering, Import changes
        /// NumberingNotUpToDate to Valid so that the later steps still run.
        /// </summary>
        private ModelImportCheckingStatus checkingStatus;
        /// <summary>
        /// The path of the per-run text log: the working directory joined with the current process
        /// name plus ".log". For a process named Host the log is Host.log in that directory.
        /// </summary>
        private string importLogFilepath;
        /// <summary>
        /// The project number of the open model, stored by CheckModel. ReadInputFile requires the
        /// first project name in the input file to equal it.
        /// </summary>
        private string modelName;
        /// <summary>
        /// The attribute definitions built by LoadAttributes. The field is not reset by Import, so
        /// it stays set from the first successful load until Dispose.
        /// </summary>
        private UdaItems attributes;
        /// <summary>
        /// The upper-cased extension of the input file, or ".XML" in reset mode. LoadAttributes
        /// uses it to pick the list of feedback definitions.
        /// </summary>
        private string extension;
        /// <summary>
        /// The distinct assembly IDs that CheckModel has seen. The empty-model check uses its
        /// count, and the Contains test keeps the numbering check to one call per assembly.
        /// </summary>
        private List<int> assIds;
        /// <summary>
        /// Maps each definition name to the assemblies on which at least one of its two date
        /// properties could be read. LoadAttributes creates the keys and ReadModel fills the lists.
        /// </summary>
        private Dictionary<string, List<int>> attributeAssemblyIds;
        /// <summary>
        /// The same as attributeAssemblyIds, but for parts. ReadModel adds a part once per
        /// definition name, even when both its start and end properties could be read.
        /// </summary>
        private Dictionary<string, List<int>> attributePartIds;
        /// <summary>
        /// Maps an assembly ID to the IDs of its main part and secondaries that passed the "01P"
        /// filters. ReadModel adds the key before it filters the parts, so the key also marks the
        /// assembly as already visited.
        /// </summary>
        private Dictionary<int, List<int>> assemblyPartIdsLinks;
        /// <summary>
        /// The assemblies that have at least one qualifying part. CreateImportLogFile writes its
        /// count in the log header.
        /// </summary>
        private List<int> assemblyIdsInTasks;
        /// <summary>
        /// The parts that could be loaded again as full part objects. AnalyzeModel groups only the
        /// parts in this list.
        /// </summary>
        private List<int> partIdsInTasks;
        /// <summary>
        /// Maps the integer PHASE value to the IDs of the registered assemblies in that phase. It
        /// drives the outer loop of AnalyzeModel, and its keys become the phase keys of both trees.
        /// </summary>
        private Dictionary<int, List<int>> phaseAssemblyIdsLinks;
        /// <summary>
        /// Maps an assembly ID to the string read from its "Phase" property. This string is the
        /// assembly key of both trees and the name looked up in the input file.
        /// </summary>
        private Dictionary<int, string> assemblyNames;
        /// <summary>
        /// Maps a part ID to its position without prefix. AnalyzeModel groups parts by this value,
        /// and UpdateModelParts looks it up as a part name in the input file.
        /// </summary>
        private Dictionary<int, string> partNames;
        /// <summary>
        /// Maps a model object ID to its production entries, one entry for each attribute
        /// definition. Assembly entries and part entries are stored in the same map.
        /// </summary>
        private Dictionary<int, List<ProductionEntity>> entities;
        /// <summary>
        /// The assembly tree: phase, then assembly name, then attribute order, then a sorted list
        /// of production entries. Each entry's value is its assembly ID.
        /// </summary>
        private Dictionary<int, Dictionary<string, Dictionary<int, SortedList<ProductionAssembly, int>>>> phaseAssemblies;
        /// <summary>
        /// The part tree: phase, then assembly name, then part position, then attribute order, then
        /// a sorted list of part entries. Each entry's value is its part ID.
        /// </summary>
        private Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<int, SortedList<ProductionPart, int>>>>> assemblyParts;
        /// <summary>
        /// The number of order groups created in both trees. Both update passes divide their shared
        /// counter by it to report progress.
        /// </summary>
        private int nbUdas;
        /// <summary>
        /// The distinct assembly IDs that have at least one entry in the assembly tree. Its count
        /// is logged before the assembly pass starts.
        /// </summary>
        private List<int> assembliesToUpdate;
        /// <summary>
        /// The distinct assemblies whose end date was written in this run. UpdateModelAssemblies
        /// creates a new list each time it runs.
        /// </summary>
        private List<int> assembliesUpdated;
        /// <summary>
        /// The distinct part IDs that have at least one entry in the part tree. Its count is logged
        /// before the parts pass starts.
        /// </summary>
        private List<int> partsToUpdate;
        /// <summary>
        /// The distinct parts whose end date was written in this run. UpdateModelParts creates a
        /// new list each time it runs.
        /// </summary>
        private List<int> partsUpdated;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The base application field seen as an Import4DApplication. Settings, the working
        /// directory, the input file path and the main form are all read through this property.
        /// </summary>
        internal Import4DApplication Application
        {
            get
            {
                // The `as` cast returns null when the application has another type, and any member
                // access through this property then throws a NullReferenceException.
                return this.application as Import4DApplication;
            }
        }

        /// <summary>
        /// Returns a copy of the file's feedback types, or null when no file is loaded or the file
        /// has no types.
        /// </summary>
        internal List<FeedbackType> FeedbackTypes
        {
            get
            {
                if (cam3D != null)
                {
                    if (cam3D.CompanyData.FeedbackTypes != null && cam3D.CompanyData.FeedbackTypes.Count > 0)
                    {
                        // The list is new, so callers can change it without touching the file's
                        // own collection. The FeedbackType objects in it are the same instances,
                        // not copies.
                        return new List<FeedbackType>(cam3D.CompanyData.FeedbackTypes);
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the same instance that LoadAttributes built. It is null before the first
        /// successful load and again after Dispose.
        /// </summary>
        internal UdaItems Attributes
        {
            get
            {
                return attributes;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Passes the application to the base class and nothing more. The working fields are
        /// created by Import, not here.
        /// </summary>
        internal Import4D(QuavoRio.Application.TeklaApplication application)
            : base(application)
        {
        }

        /// <summary>
        /// A second way to build the object, taking the base library's application type. Like the
        /// other constructor, it leaves all fields unset.
        /// </summary>
        public Import4D(Core.Cad.Tekla.TeklaApplication type) : base(type)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Drops the loaded file data and attribute list so that a later run loads them again.
        /// </summary>
        internal override void Dispose()
        {
            this.cam3D = null;
            this.attributes = null;
            // The fields are cleared before the base class disposes, so a later Import on this
            // instance starts with no file data and no attribute definitions.
            base.Dispose();
        }

        /// <summary>
        /// Met à jour le fichier ou ensemble de fichiers de retours d'information passés en entrée
        /// </summary>
        internal void Import()
        {
            // Nothing happens when there is no background worker or when cancellation was
            // requested before the start. In that case status is left as it was.
            if (this.bgwfApplication != null && !this.bgwfApplication.CancellationPending)
            {
                // All working collections are rebuilt for each run, so no results carry over from
                // an earlier import on the same instance.
                assembliesToUpdate = new List<int>();
                partsToUpdate = new List<int>();
                // nbUdas must start at zero because AnalyzeModel only adds to it, and a total from
                // an earlier run would lower every progress percentage.
                nbUdas = 0;
                // The status starts as Valid and is replaced right away by the result of
                // CheckModel.
                checkingStatus = ModelImportCheckingStatus.Valid;
                // The log name comes from the running process, so every run in the same working
                // directory writes to the same file.
                importLogFilepath = Path.Combine(this.Application.WorkingDirectory, Process.GetCurrentProcess().ProcessName + ".log");
                // CheckModel adds to assIds, and a fresh list makes sure the empty-model test
                // counts only assemblies seen in this run.
                assIds = new List<int>();
                modelName = string.Empty;
                attributeAssemblyIds = new Dictionary<string, List<int>>();
                attributePartIds = new Dictionary<string, List<int>>();
                assemblyPartIdsLinks = new Dictionary<int, List<int>>();
                assemblyIdsInTasks = new List<int>();
                partIdsInTasks = new List<int>();
                phaseAssemblyIdsLinks = new Dictionary<int, List<int>>();
                assemblyNames = new Dictionary<int, string>();
                partNames = new Dictionary<int, string>();
                entities = new Dictionary<int, List<ProductionEntity>>();
                phaseAssemblies = new Dictionary<int, Dictionary<string, Dictionary<int, SortedList<ProductionAssembly, int>>>>();
                assemblyParts = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<int, SortedList<ProductionPart, int>>>>>();
                // This must follow the path assignment above. ResetLogFile empties the old log
                // before any step can write to it.
                this.ResetLogFile();
                // Besides returning a status, CheckModel stores the project number in modelName
                // and fills assIds.
                this.checkingStatus = this.CheckModel();

                #region Erreur de vérification du modèle

                // Any status other than Valid stops the run. The only exception is a numbering
                // problem that the user chooses to accept in the dialog.
                if (this.checkingStatus != ModelImportCheckingStatus.Valid)
                {
                    // exit starts as true, so every failing status ends the run unless the
                    // numbering dialog sets it to false.
                    bool exit = true;
                    switch (this.checkingStatus)
                    {
                        case ModelImportCheckingStatus.IncorrectProgramVersion:
                            // The version dialog only informs the user. The switch then falls
                            // through to the exit block, which ends the run.
                            ValvoNia.UI.MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(UpdateModelInvokeIncorrectProgramVersion));
                            break;

                        case ModelImportCheckingStatus.InvalidModelName:
                            // An empty project number shows its own dialog, and the run then ends
                            // through the exit block.
                            ValvoNia.UI.MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(UpdateModelInvokeInvalidModelName));
                            break;

                        case ModelImportCheckingStatus.EmptyModel:
                            // A model with no assemblies shows a warning dialog, and the run then
                            // ends with an error status.
                            ValvoNia.UI.MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(UpdateModelInvokeEmptyModel));
                            break;

                        case ModelImportCheckingStatus.NumberingNotUpToDate:
                            // The dialog runs on the UI thread. exit is read once InvokeMethod
                            // returns.
                            ValvoNia.UI.MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(() =>
                            {
                                if (UpdateModelInvokeNumberingNotUpToDate())
                                {
                                    exit = false;
                                }
                            }));
                            if (!exit)
                            {
                                // Once the user accepts, the run continues as Valid even though
                                // numbering is out of date.
                                checkingStatus = ModelImportCheckingStatus.Valid;
                                // The accepted warning is written to the worker log so the run's
                                // output shows that numbering was not up to date.
                                bgwfApplication.AddLogMessage(FORBIDDEN + Traduction.TradWord("from editor before Update4DFiles") + ENDCODE);
                                bgwfApplication.AddLogMessage(string.Empty);
                            }

                            break;
                    }

                    if (exit)
                    {
                        // The run ends here with an error status. The file has not been read and
                        // the model has not been changed.
                        status = ApplicationStatus.Error;
                        bgwfApplication.AddLogMessage(FORBIDDEN + Traduction.TradWord("numbering_task must be up to date") + ENDCODE);
                        bgwfApplication.AddLogMessage(string.Empty);
                        Log.WriteLog(LogEventType.ERROR, "CheckModel", "Import", string.Empty);
                        return;
                    }
                }

                #endregion Erreur de vérification du modèle

                // Any run that gets here has a Valid status, whether CheckModel returned it or the
                // user accepted out-of-date numbering.
                if (this.checkingStatus == ModelImportCheckingStatus.Valid)
                {
                    if (!bgwfApplication.CancellationPending)
                    {
                        if (!bgwfApplication.CancellationPending)
                        {
                            // CheckObjectsInputFile returns true when attributes.inp is missing or
                            // lacks one of the expected definitions, which is the case that needs
                            // an update.
                            Log.WriteLog(LogEventType.TRACE, "CheckObjectsInputFile", "Import", string.Empty);
                            // When the model's attributes.inp lacks the expected definitions, the
                            // user is asked before the attribute files are overwritten.
                            if (CheckObjectsInputFile())
                            {
                                // update is set inside the UI-thread callback and read only after
                                // InvokeMethod returns.
                                var update = false;
                                ValvoNia.UI.MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(() =>
                                {
                                    if (UpdateModelInvokeUpdateAttributes())
                                    {
                                        update = true;
                                    }
                                }));

                                if (update)
                                {
                                    // Update4DFiles returns false only when cancellation is
                                    // pending as it starts. File errors inside it throw instead.
                                    if (!Update4DFiles())
                                    {
                                        update = false;
                                    }
                                    else
                                    {
                                        // After a successful attribute install, the user may
                                        // choose to stop here. New attribute definitions need the
                                        // modelling program to reload them before they can be
                                        // used.
                                        var restart = false;
                                        // The message is logged before the restart question so
                                        // that the worker log shows the attribute change whatever
                                        // the user answers.
                                        bgwfApplication.AddLogMessage(FORBIDDEN + Traduction.TradWord("from editor before Update4DFiles") + ENDCODE);
                                        bgwfApplication.AddLogMessage(string.Empty);
                                        ValvoNia.UI.MultiThreading.InvokeMethod(this.Application.Main.Form, new MethodInvoker(() =>
                                        {
                                            if (UpdateModelInvokeRestart())
                                            {
                                                restart = true;
                                            }
                                        }));

                                        if (restart)
                                        {
                                            // The run ends without reading the file or touching
                                            // the model, and status is not set to Error.
                                            return;
                                        }
                                    }
                                }

                                // This is reached when the user declines the update or when
                                // Update4DFiles returns false. In both cases the import stops with
                                // an error.
                                if (!update)
                                {
                                    status = ApplicationStatus.Error;
                                    bgwfApplication.AddLogMessage(FORBIDDEN + Traduction.TradWord("numbering_task must be up to date") + ENDCODE);
                                    bgwfApplication.AddLogMessage(string.Empty);
                                    Log.WriteLog(LogEventType.ERROR, "CheckObjectsInputFile", "Import", string.Empty);
                                    return;
                                }
                            }
                        }

                        if (!bgwfApplication.CancellationPending)
                        {
                            // In reset mode no file is read, and the extension is forced to
                            // ".XML". LoadAttributes then uses the list of definitions for that
                            // format.
                            if (!this.Application.Settings.FormSettings.ResetModel)
                            {
                                Log.WriteLog(LogEventType.TRACE, "ReadInputFile", "Import", string.Empty);
                                // Each failure in ReadInputFile sets status to Error itself, so
                                // this call only needs to return.
                                if (!ReadInputFile())
                                {
                                    return;
                                }
                            }
                            else
                            {
                                extension = ".XML";
                            }
                        }

                        if (!bgwfApplication.CancellationPending)
                        {
                            if (!this.Application.Settings.FormSettings.ResetModel)
                            {
                                Log.WriteLog(LogEventType.TRACE, "model and 4D file's project are different?", "Import", string.Empty);
                                // The project number of the model must equal the name of the first
                                // project in the file. ReadInputFile checks this already, and the
                                // check here adds a separate message.
                                if (api.CurrentModel.GetProjectInfo().ProjectNumber != cam3D.ProjectStructure.Projects.GetFirst().Name)
                                {
                                    // A mismatch sets the error status. The block below adds the
                                    // messages and ends the run.
                                    status = ApplicationStatus.Error;
                                    {
                                        bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("check if the input file is the good one"));
                                        bgwfApplication.AddLogMessage(FORBIDDEN + Traduction.TradWord("numbering_task must be up to date") + ENDCODE);
                                        bgwfApplication.AddLogMessage(string.Empty);
                                        Log.WriteLog(LogEventType.ERROR, "CheckModel", "Import", string.Empty);
                                        return;
                                    }
                                }
                            }
                        }

                        if (!bgwfApplication.CancellationPending)
                        {
                            Log.WriteLog(LogEventType.TRACE, "LoadAttributes", "Import", string.Empty);
                            // LoadAttributes returns false when the attributes are already loaded.
                            // A second call to Import on the same instance therefore stops here.
                            if (!LoadAttributes())
                            {
                                return;
                            }
                        }

                        if (!bgwfApplication.CancellationPending)
                        {
                            Log.WriteLog(LogEventType.TRACE, "ReadModel", "Import", string.Empty);
                            // ReadModel returns false when no attribute definitions are loaded,
                            // which sets an error, or when a cancellation arrives.
                            if (!ReadModel())
                            {
                                return;
                            }
                        }

                        if (!bgwfApplication.CancellationPending)
                        {
                            Log.WriteLog(LogEventType.TRACE, "AnalyzeModel", "Import", string.Empty);
                            // AnalyzeModel returns false only when cancellation is pending, so
                            // this return leaves status as it was.
                            if (!AnalyzeModel())
                            {
                                return;
                            }
                        }

                        if (!bgwfApplication.CancellationPending)
                        {
                            Log.WriteLog(LogEventType.TRACE, "UpdateModel", "Import", string.Empty);
                            // UpdateModel sets the error status itself when one of its passes
                            // fails.
                            if (!UpdateModel())
                            {
                                return;
                            }
                        }

                        if (!bgwfApplication.CancellationPending)
                        {
                            if (!this.Application.Settings.FormSettings.ResetModel)
                            {
                                // The input file is moved away only after a successful update, and
                                // never in reset mode.
                                if (this.Application.Settings.UserOptions.ArchiveFile)
                                {
                                    Log.WriteLog(LogEventType.TRACE, "ArchiveInputFile", "Import", string.Empty);
                                    // ArchiveInputFile catches any exception while moving the file
                                    // and only logs it, so a failed archive does not change
                                    // status.
                                    this.ArchiveInputFile();
                                }
                            }
                        }

                        if (!bgwfApplication.CancellationPending)
                        {
                            if (status == ApplicationStatus.Success)
                            {
                                // The import log is shown to the user only when no step set an
                                // error.
                                bgwfApplication.LogFilePath = importLogFilepath;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the program version, the project number, that the model has assemblies, and that
        /// their numbering is up to date, in that order. It returns at the first failure, so the
        /// later checks do not run.
        /// </summary>
        private ModelImportCheckingStatus CheckModel()
        {
            if (!bgwfApplication.CancellationPending)
            {
                // Progress and the worker log both show that the model check has started.
                bgwfApplication.ReportProgress(-1, Traduction.TradWord("Checking_model"));
                bgwfApplication.AddLogMessage(LINEJUMP + Traduction.TradWord("Checking_model") + "..." + ENDCODE);

                // The program version string is taken up to its first space. If the result is
                // empty, the version check is skipped.
                string programVersion = ((ITeklaStructuresInfo)api.CreateNewInstance(typeof(ITeklaStructuresInfo), null)).GetCurrentProgramVersion();

                // An empty version string skips the version comparison, and the checks go on with
                // the project number.
                if (!string.IsNullOrEmpty(programVersion))
                {
                    // Only the text before the first space is kept. For example "2021.0 SR1" gives
                    // "2021.0".
                    string version = programVersion.Split(' ')[0];
                    string v;

                    // The major and first minor numbers are joined with nothing in between. For
                    // example, "2021.0" gives VERSION + "20210". This result must match the name
                    // of the enum value of the running version.
                    if (version.Split('.').Length > 1)
                    {
                        v = VERSION + version.Split('.')[0] + version.Split('.')[1];
                    }
                    else
                    {
                        // A version without a dot, such as "2021", gives VERSION + "2021". Clone
                        // returns the same string instance.
                        v = VERSION + (string)version.Clone();
                    }

                    // The name of the base class's version enum value is compared exactly,
                    // including case. A name that is not defined in the enum gives null and fails
                    // the comparison.
                    if (v != Enum.GetName(typeof(ValvoNia.Cad.Tekla.TeklaVersion), this.version))
                    {
                        bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Current_Tekla_version"));
                        // The log shows the version this tool supports, from GetVersion, next to
                        // the version that was detected.
                        bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Import4D_compatibility") + DOT + GetVersion());
                        bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("4D is compatible with") + DOT + version);
                        Log.WriteLog(LogEventType.ERROR, "Update4D", "checkModel", string.Empty);
                        Log.WriteLog(LogEventType.ERROR, "Update4D", "checkModel", GetVersion());
                        Log.WriteLog(LogEventType.ERROR, "Update4D", "checkModel", version);
                        return ModelImportCheckingStatus.IncorrectProgramVersion;
                    }
                }

                // The project number is kept for ReadInputFile. Import reads the project info
                // again later for its own project comparison.
                modelName = api.CurrentModel.GetProjectInfo().ProjectNumber;

                if (string.IsNullOrEmpty(modelName))
                {
                    bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Invalid_project_number"));
                    Log.WriteLog(LogEventType.ERROR, "Update4d", "checkModel", string.Empty);
                    return ModelImportCheckingStatus.InvalidModelName;
                }

                // The flag collects the numbering result over all assemblies, so each one is
                // checked instead of stopping at the first out-of-date assembly.
                var allValid = true;

                // One operation object serves every numbering check in the loop below.
                IOperation operation = (IOperation)api.CreateNewInstance(typeof(IOperation), null);
                IModelObjectSelector selector = api.CurrentModel.GetModelObjectSelector();
                IModelObjectEnumerator objects = selector.GetAllObjectsWithType(TModelObject.ModelObjectEnum.ASSEMBLY);
                // Instances are excluded, so each assembly is counted once for the empty and
                // numbering checks.
                objects.SelectInstances = false;

                // This first pass only tests whether any assembly exists. The enumerator has moved
                // forward by then, so a new one is fetched below.
                if (!objects.MoveNext())
                {
                    bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Empty_model"));
                    Log.WriteLog(LogEventType.ERROR, "Update4d", "checkModel", string.Empty);
                    return ModelImportCheckingStatus.EmptyModel;
                }

                objects = selector.GetAllObjectsWithType(TModelObject.ModelObjectEnum.ASSEMBLY);
                objects.SelectInstances = false;

                while (objects.MoveNext())
                {
                    // Null entries are skipped without a message.
                    if (objects.Current == null) continue;

                    // Each entry is turned into a full object before its type can be tested.
                    object teklaObject = api.CreateInstanceFrom(objects.Current);

                    if (teklaObject != null)
                    {
                        var o = (IModelObject)teklaObject;

                        // Objects that are not assemblies are left out of assIds and of the
                        // numbering check.
                        if (o is IAssembly)
                        {
                            // assIds removes duplicates, so each assembly's numbering is checked
                            // only once.
                            if (!assIds.Contains(o.Identifier.ID))
                            {
                                assIds.Add(o.Identifier.ID);
                                // One out-of-date assembly is enough to return
                                // NumberingNotUpToDate after the loop ends.
                                if (!operation.IsNumberingUpToDate(o))
                                {
                                    allValid = false;
                                }
                            }
                        }
                    }
                }

                // This covers a model where objects were enumerated but none turned into an
                // assembly.
                if (assIds.Count == 0)
                {
                    bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Empty_model"));
                    Log.WriteLog(LogEventType.ERROR, "Update4d", "checkModel", string.Empty);
                    return ModelImportCheckingStatus.EmptyModel;
                }

                if (!allValid)
                {
                    bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("numbering_itsnot_uptodate"));
                    Log.WriteLog(LogEventType.ERROR, "Update4d", "checkModel", string.Empty);
                    // This is the only status that Import lets the user override.
                    return ModelImportCheckingStatus.NumberingNotUpToDate;
                }

                // Success is logged only after all checks have passed.
                bgwfApplication.AddLogMessage(DONE + Traduction.TradWord("Import_Check_model") + ENTIRE + ENDCODE);
                bgwfApplication.AddLogMessage(string.Empty);
                return ModelImportCheckingStatus.Valid;
            }

            // When cancellation was pending on entry, Valid is returned without any check, and
            // Import's own cancellation tests then stop the run.
            return ModelImportCheckingStatus.Valid;
        }

        /// <summary>
        /// The existing log is emptied rather than deleted. This keeps the File.Exists checks in
        /// the row writers true until CreateImportLogFile rewrites the file.
        /// </summary>
        private void ResetLogFile()
        {
            if (File.Exists(importLogFilepath))
            {
                // Opening with append set to false cuts the file to zero length, and Close
                // releases it right away.
                new StreamWriter(importLogFilepath, false).Close();
            }
        }

        /// <summary>
        /// Writes the log header: a start time, the counts of assemblies and parts in tasks, and
        /// the column titles. The file is opened without append, so anything already in it is
        /// replaced. The working directory is created if it is missing.
        /// </summary>
        private void CreateImportLogFile()
        {
            if (!Directory.Exists(this.Application.WorkingDirectory))
            {
                Directory.CreateDirectory(this.Application.WorkingDirectory);
            }

            // The writer is opened before the cancellation check, so a cancelled run still leaves
            // an empty log file.
            var writer = new StreamWriter(this.importLogFilepath, false);

            if (!this.bgwfApplication.CancellationPending)
            {
                DateTime start = DateTime.Now;
                writer.WriteLine();
                // The start time carries seven decimal places of seconds, for example "2024-01-31
                // 08:05:09.1234567".
                var sdate = start.ToString("yyyy-MM-dd HH:mm:ss.fffffff");
                writer.WriteLine("************** Import started " + sdate + " **************");

                // Counts are written only when both assemblies and parts were found.
                if (this.assemblyIdsInTasks != null && this.assemblyIdsInTasks.Count > 0
                    && this.partIdsInTasks != null && this.partIdsInTasks.Count > 0)
                {
                    writer.WriteLine("Production CAM3D");
                    writer.WriteLine("Number of productions Assemblies " + this.assemblyIdsInTasks.Count.ToString());
                    writer.WriteLine("Number of productions Parts " + this.partIdsInTasks.Count.ToString());
                    writer.WriteLine();
                }

                // The header is built as one line from fixed-width column titles.
                string headers = string.Empty;
                // The header columns are padded to other widths than the data rows, so the columns
                // of the two do not line up.
                string objectType = "ObjInTasks".PadLeft(20, ' ');
                string vppObjectId = "SeqId".PadLeft(20, ' ');
                string partTaskName = "UdaName".PadLeft(20, ' ');
                string startDate = "StartDate".PadLeft(10, ' ');
                string endDate = "EndDate".PadLeft(10, ' ');
                string actualStartDate = "ActStartDate".PadLeft(10, ' ');
                string actualEndDate = "ActEndDate".PadLeft(10, ' ');
                string content = "Short Comment".PadLeft(35, ' ');
                headers += $"{vppObjectId}{objectType}{startDate}{endDate}{actualStartDate}{actualEndDate}{partTaskName}{content}";
                writer.WriteLine(headers);
            }
            // Flush and Close run whether or not the header was written.
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Appends one assembly row to the log. The file is opened and closed for each row, so rows
        /// stay on disk even if a later step throws.
        /// </summary>
        private void WriteAssemblyRowImportLogFile(int id, string phase, string assemblyName, string udaName, string endDate, string udaDate, string content)
        {
            // Nothing is written when the log file does not exist.
            if (File.Exists(this.importLogFilepath))
            {
                // The second argument set to true appends to the file instead of replacing it.
                var writer = new StreamWriter(this.importLogFilepath, true);

                string carriageRet = string.Empty;
                // The translated type word is padded to 10 characters but not cut, so a longer
                // translation moves the rest of the row to the right.
                string objectType = Traduction.TradWord("ASSEMBLY").PadLeft(10, ' ');
                // The ID is padded to 10 characters and not cut, so longer IDs widen the column.
                string vppObjectId = id.ToString().PadLeft(10, ' ');
                // Padding and then Substring fix each value to its column width and cut off longer
                // text. For example, a 25-character name keeps only its first 20 characters. The
                // date columns are padded but not cut.
                string phase_1 = phase.PadLeft(10, ' ').Substring(0, 10);
                string assemblyName_1 = assemblyName.PadLeft(20, ' ').Substring(0, 20);
                // The row has no start date column, so this blank takes its place.
                string actualStartDate = string.Empty.PadLeft(20, ' ');
                string partTaskName = udaName.PadLeft(20, ' ').Substring(0, 20);
                string endDate_1 = endDate.PadLeft(20, ' ');
                string actualEndDate = udaDate.PadLeft(20, ' ');
                // The status text is fixed at 35 characters. A translation longer than that is cut
                // off.
                string content1 = content.PadLeft(35, ' ').Substring(0, 35);

                // Columns are separated by TAB, and TAB2 ends the row.
                carriageRet += $"{TAB}{objectType}{TAB}{vppObjectId}{TAB}{phase_1}{TAB}{assemblyName_1}{TAB}{actualStartDate}{TAB}{partTaskName}{TAB}{endDate_1}{TAB}{actualEndDate}{TAB}{content1}{TAB2}";
                writer.WriteLine(carriageRet);

                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// Appends one part row to the log. It uses the same layout as the assembly row, except
        /// that the fifth column holds the part position instead of a blank start date.
        /// </summary>
        private void WritePartRowImportLogFile(int id, string phase, string assemblyName, string partName, string udaName, string endDate, string udaDate, string content)
        {
            // Like the assembly row writer, this adds nothing when the log file does not exist.
            if (File.Exists(this.importLogFilepath))
            {
                var writer = new StreamWriter(this.importLogFilepath, true);

                string carriageRet = string.Empty;
                // The translated type word is padded but not cut, in the same way as in the
                // assembly row.
                string objectType = Traduction.TradWord("general_part").PadLeft(10, ' ');
                string vppObjectId = id.ToString().PadLeft(10, ' ');
                string phase_1 = phase.PadLeft(10, ' ').Substring(0, 10);
                string assemblyName_1 = assemblyName.PadLeft(20, ' ').Substring(0, 20);
                // The part position is padded to 20 characters and not cut, unlike the assembly
                // name before it.
                string partName_1 = partName.PadLeft(20, ' ');
                string partTaskName = udaName.PadLeft(20, ' ').Substring(0, 20);
                string endDate_1 = endDate.PadLeft(20, ' ');
                string actualEndDate = udaDate.PadLeft(20, ' ');
                // The status text is cut at 35 characters, in the same way as in the assembly row.
                string content1 = content.PadLeft(35, ' ').Substring(0, 35);
                carriageRet += $"{TAB}{objectType}{TAB}{vppObjectId}{TAB}{phase_1}{TAB}{assemblyName_1}{TAB}{partName_1}{TAB}{partTaskName}{TAB}{endDate_1}{TAB}{actualEndDate}{TAB}{content1}{TAB2}";
                writer.WriteLine(carriageRet);

                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// Appends the end marker. UpdateModel calls it only after both passes succeed. A
        /// StreamWriter in append mode creates the file if it is missing, so the marker is written
        /// even when there was no header.
        /// </summary>
        private void EndImportLogFile()
        {
            if (!Directory.Exists(this.Application.WorkingDirectory))
            {
                Directory.CreateDirectory(this.Application.WorkingDirectory);
            }

            // The writer appends, so the header and every row written before are kept.
            var writer = new StreamWriter(this.importLogFilepath, true);

            var end = DateTime.Now;
            var edate = end.ToString("yyyy-MM-dd HH:mm:ss.fffffff");
            writer.WriteLine("************** Import ended " + edate + " **************");
            writer.WriteLine();
            writer.WriteLine();
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Returns true when an attribute update is needed or the file is missing. It returns false
        /// only when attributes.inp holds all the expected markers, or when cancellation is
        /// pending.
        /// </summary>
        private bool CheckObjectsInputFile()
        {
            if (!bgwfApplication.CancellationPending)
            {
                bgwfApplication.ReportProgress(-1, Traduction.TradWord("CheckObjectsInputFile") + "...");
                bgwfApplication.AddLogMessage(HYPHEN + Traduction.TradWord("CheckObjectsInputFile") + ENDCODE);
                // The project's attributes.inp must contain the user-defined attribute section,
                // the zero default rule, Phase_planning, and the start parameter of every feedback
                // definition. If any of them is missing, the attribute update is offered.
                var modelPath = Path.Combine(this.Application.Ts.GetModelPath(), "attributes.inp");

                // A missing attributes.inp skips all checks and falls through to the final return,
                // so an update is offered.
                if (File.Exists(modelPath))
                {
                    // The reader is closed before the checks, so the file is free for
                    // Update4DFiles to rewrite.
                    var stream = new StreamReader(modelPath);
                    var txt = stream.ReadToEnd();
                    stream.Close();
                    stream.Dispose();

                    if (txt.Contains("user-defined_attribute"))
                    {
                        if (txt.Contains("if_blank_or_negative:_zero"))
                        {
                            if (txt.Contains("Phase_planning"))
                            {
                                var update = true;
                                // The same list is used again by Update4DFiles to write and
                                // install the definitions.
                                FeedbackTypeDef[] feedbackTypes = FeedbackTypeDef.GetList();

                                for (var i = 0; i < feedbackTypes.Length; i++)
                                {
                                    FeedbackTypeDef feedbackType = feedbackTypes[i];
                                    // The loop stops at the first missing start parameter.
                                    if (!txt.Contains(feedbackType.GetStartParam()))
                                    {
                                        update = false;
                                        break;
                                    }
                                }

                                if (update)
                                {
                                    bgwfApplication.AddLogMessage(CROSS + Traduction.TradWord("CheckObjectsInputFile") + ENTIRE + "...");
                                    bgwfApplication.AddLogMessage(string.Empty);
                                    // Every marker was found, so false means no update is needed.
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // When cancellation is pending this returns false, and Import goes on to its own
            // cancellation checks.
            return !bgwfApplication.CancellationPending;
        }

        /// <summary>
        /// Installs the attribute definitions into the model folder. First it writes
        /// attributes.inp, then the planning and feedback environment files in the subfolder, then
        /// each definition's own files. It returns true once all of this is done, and false only
        /// when cancellation is pending on entry.
        /// </summary>
        private bool Update4DFiles()
        {
            if (!bgwfApplication.CancellationPending)
            {
                bgwfApplication.ReportProgress(-1, Traduction.TradWord("Updating_attributes") + "...");
                bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Updating_attributes") + "...");
                // attributes.inp in the model folder is both read and written by the steps below.
                var modelPath = Path.Combine(this.Application.Ts.GetModelPath(), "attributes.inp");

                if (File.Exists(modelPath))
                {
                    var reader = new StreamReader(modelPath);
                    // The existing content is read first so that it can be checked for the
                    // protected section marker.
                    var existingFileContent = reader.ReadToEnd();
                    reader.Close();
                    reader.Dispose();
                    // If the file contains the protected section marker, it is saved to
                    // attributes_save.inp and replaced in full. Otherwise the supplied content is
                    // appended to the end. A second run on a file without the marker appends the
                    // same content again.
                    var update = existingFileContent.Contains("END OF PROTECTED SECTION");

                    // The supplied attributes.inp is read without an existence check, so it must
                    // be present next to the executable.
                    var reader2 = new StreamReader(Path.Combine(Variables.ExecutableFolder, "attributes.inp"));
                    // The whole supplied file is held in memory and then written in a single call.
                    var updateFileContent = reader2.ReadToEnd();
                    reader2.Close();
                    reader2.Dispose();

                    if (update)
                    {
                        // The backup overwrites any earlier attributes_save.inp.
                        File.Copy(modelPath, Path.Combine(this.Application.Ts.GetModelPath(), "attributes_save.inp"), true);
                    }

                    var writer = new StreamWriter(modelPath, !update);
                    writer.Write(updateFileContent);
                    writer.Close();
                    writer.Dispose();
                }
                else
                {
                    // When the model has no attributes.inp, the supplied file is copied in. If the
                    // supplied file is missing as well, nothing is written and the method still
                    // goes on.
                    var sourcePath = Path.Combine(Variables.ExecutableFolder, "attributes.inp");
                    if (File.Exists(sourcePath))
                    {
                        File.Copy(sourcePath, modelPath, true);
                    }
                }

                // The progress text shows that attributes.inp has been handled before the
                // environment files.
                bgwfApplication.ReportProgress(-1, Traduction.TradWord("Updating_attributes") + "...OK!");
                bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Updating_attributes") + "...");

                // The planning and feedback environment files go into a subfolder of the model
                // folder, which is created if needed.
                var folder = Path.Combine(this.Application.Ts.GetModelPath(), BEL);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                bgwfApplication.ReportProgress(-1, Traduction.TradWord("Updating_attributes") + "...");
                bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Updating_attributes") + "...");

                // From here on modelPath names files in the subfolder, no longer the model's
                // attributes.inp.
                modelPath = Path.Combine(folder, "attributes_planning.env");

                // An existing planning environment file is never replaced.
                if (!File.Exists(modelPath))
                {
                    // The planning file is copied only when the model has none and a supplied copy
                    // exists.
                    var planningFileName = Path.Combine(Variables.ExecutableFolder, "attributes_planning.env");
                    if (File.Exists(planningFileName))
                    {
                        File.Copy(planningFileName, modelPath, true);
                    }
                }

                bgwfApplication.ReportProgress(-1, Traduction.TradWord("Updating_attributes") + "...");
                bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Updating_attributes") + "...");

                modelPath = Path.Combine(folder, "attributes_feedback.env");
                // This local array hides the FeedbackTypes property inside this method. It holds
                // the definition list, not the file's feedback types.
                var FeedbackTypes = FeedbackTypeDef.GetList();
                var update2 = false;

                if (File.Exists(modelPath))
                {
                    var reader = new StreamReader(modelPath);
                    // The existing feedback environment file is read as text so it can be searched
                    // for each definition name.
                    var existingFileContent = reader.ReadToEnd();
                    reader.Close();
                    reader.Dispose();

                    foreach (FeedbackTypeDef feedback in FeedbackTypes)
                    {
                        // When one feedback name is missing from the existing file, the whole file
                        // is overwritten by the supplied copy.
                        if (!existingFileContent.Contains(feedback.Name))
                        {
                            update2 = true;
                            break;
                        }
                    }
                }
                else
                {
                    // With no feedback environment file in the model, the supplied copy is always
                    // needed.
                    update2 = true;
                }

                if (update2)
                {
                    var fileName = Path.Combine(Variables.ExecutableFolder, "attributes_feedback.env");

                    // When no supplied file exists, the existing model file is left as it is.
                    if (File.Exists(fileName))
                    {
                        File.Copy(fileName, modelPath, true);
                    }
                }

                // Each feedback definition then updates its own files in the subfolder.
                foreach (FeedbackTypeDef feedbackType in FeedbackTypes)
                {
                    // Each definition receives the worker, for messages, together with the target
                    // subfolder and the executable folder to copy from.
                    feedbackType.Update(this.bgwfApplication, folder, Variables.ExecutableFolder);
                }

                bgwfApplication.AddLogMessage(DONE + Traduction.TradWord("Updating_attributes") + ENTIRE + ENDCODE);
                bgwfApplication.AddLogMessage(string.Empty);
                // Reaching here means every file step has run. Exceptions from file access leave
                // through this method, not through a false return.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the input file named by the application into cam3D and checks that it is complete
        /// and belongs to the open model. Every failure except a missing path sets status to Error,
        /// logs the reason and returns false.
        /// </summary>
        private bool ReadInputFile()
        {
            if (!bgwfApplication.CancellationPending)
            {
                bgwfApplication.ReportProgress(-1, Traduction.TradWord("Reading_input_file"));
                bgwfApplication.AddLogMessage(HYPHEN + Traduction.TradWord("Reading_input_file") + ENDCODE);

                // The file path comes from the application. In reset mode this method is not
                // called.
                var filepath = this.Application.InputFile;
                if (string.IsNullOrEmpty(filepath))
                {
                    // An empty input path throws an exception. A missing file only logs the
                    // problem and returns false.
                    throw new Import4DException("No_file_specified");
                }

                // A file that does not exist ends the step without throwing.
                if (!File.Exists(filepath))
                {
                    this.status = ApplicationStatus.Error;
                    bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Input_file_does_not_exist"));
                    bgwfApplication.AddLogMessage(NOESPACE + Traduction.TradWord("Import4D_aborded") + ENDCODE);
                    bgwfApplication.AddLogMessage(string.Empty);
                    Log.WriteLog(LogEventType.ERROR, "Import4d", "ReadInputFile", filepath);
                    return false;
                }

                // The extension is upper-cased so that ".cam3d" and ".Xml" are matched too.
                this.extension = Path.GetExtension(filepath);

                // A file without an extension keeps an empty value and ends in the default case
                // below.
                if (!string.IsNullOrEmpty(this.extension))
                {
                    this.extension = this.extension.ToUpper();
                }

                var result = false;
                // The switch matches the exact upper-cased text, so only ".CAM3D" and ".XML" are
                // accepted.
                switch (this.extension)
                {
                    case ".CAM3D":
                        // ReadCam3DFile returns false for a missing, corrupt, debug-only or
                        // non-CHECK file.
                        result = this.ReadCam3DFile(filepath);
                        break;

                    case ".XML":
                        // ReadXmlFile returns false when the XML cannot be read into an object or
                        // lacks a project, phases or production types.
                        result = this.ReadXmlFile(filepath);
                        break;

                    default:
                        this.status = ApplicationStatus.Error;
                        bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Input_file_extension_unknonw"));
                        bgwfApplication.AddLogMessage(NOESPACE + Traduction.TradWord("Import4D_aborded") + ENDCODE);
                        bgwfApplication.AddLogMessage(string.Empty);
                        Log.WriteLog(LogEventType.ERROR, "Import4d", "ReadInputFile", this.extension);
                        return false;
                }

                // A false result from either reader leads to the same message, whatever the
                // reason.
                if (!result)
                {
                    this.status = ApplicationStatus.Error;
                    bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Error_file_reading"));
                    bgwfApplication.AddLogMessage(NOESPACE + Traduction.TradWord("Import4D_aborded") + ENDCODE);
                    bgwfApplication.AddLogMessage(string.Empty);
                    Log.WriteLog(LogEventType.ERROR, "Import4d", "ReadInputFile", filepath);
                    return false;
                }

                // The readers can return true without loading anything when cancellation is
                // pending, and this check catches that case.
                if (this.cam3D == null)
                {
                    this.status = ApplicationStatus.Error;
                    bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Input_file_null"));
                    bgwfApplication.AddLogMessage(NOESPACE + Traduction.TradWord("Import4D_aborded") + ENDCODE);
                    bgwfApplication.AddLogMessage(string.Empty);
                    Log.WriteLog(LogEventType.ERROR, "Import4d", "ReadInputFile", filepath);
                    return false;
                }

                // The file must contain at least one feedback type, one project, one drawing and
                // one assembly.
                if (this.cam3D.CompanyData.FeedbackTypes.Count == 0
                    || this.cam3D.ProjectStructure.Projects.Count == 0
                    || this.cam3D.ProjectStructure.Drawings.Count == 0
                    || this.cam3D.ProjectStructure.Assemblies.Count == 0)
                {
                    this.status = ApplicationStatus.Error;
                    bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Input_file_null"));
                    bgwfApplication.AddLogMessage(NOESPACE + Traduction.TradWord("Import4D_aborded") + ENDCODE);
                    bgwfApplication.AddLogMessage(string.Empty);
                    Log.WriteLog(LogEventType.ERROR, "Import4d", "ReadInputFile", filepath);
                    return false;
                }

                // The first project name must equal the project number read in CheckModel.
                if (string.IsNullOrEmpty(this.cam3D.ProjectStructure.Projects.GetFirst().Name)
                    || this.cam3D.ProjectStructure.Projects.GetFirst().Name != this.modelName)
                {
                    this.status = ApplicationStatus.Error;
                    bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Update_model_project"));
                    bgwfApplication.AddLogMessage(NOESPACE + Traduction.TradWord("Import4D_aborded") + ENDCODE);
                    bgwfApplication.AddLogMessage(string.Empty);
                    // The log entry shows both names so that a project mismatch can be traced.
                    Log.WriteLog(LogEventType.ERROR, "Import4d", "ReadInputFile",
                        this.cam3D.ProjectStructure.Projects.GetFirst().Name + " and " + this.modelName);
                    return false;
                }
                // Success is logged only when every check has passed.
                bgwfApplication.AddLogMessage(DONE + Traduction.TradWord("Input_file_reading") + ENTIRE + ENDCODE);
                bgwfApplication.AddLogMessage(string.Empty);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens the header first to learn whether the file is corrupt or a debug file, then opens
        /// the full file in the matching mode. cam3D is set only for content of type CHECK.
        /// </summary>
        private bool ReadCam3DFile(string filepath)
        {
            bool corrupt;

            if (!bgwfApplication.CancellationPending)
            {
                Log.WriteLog(LogEventType.TRACE, "Import", "ReadCam3DFile -> Filepath", filepath);

                // corrupt is an out parameter, so it is set on every open and the later opens
                // replace its value.
                Cam3DFile file = Cam3DFile.OpenHeader(filepath, out corrupt);

                if (file != null && !corrupt)
                {
                    // A debug file is opened only when the user option allows it. Otherwise file
                    // becomes null and the read fails.
                    if (file.Debug && this.Application.Settings.UserOptions.ReadDebugfile)
                    {
                        // A debug file is read in full with OpenDebug only when the user option
                        // allows debug files.
                        file = Cam3DFile.OpenDebug(filepath, out corrupt);
                    }
                    else
                    {
                        file = file.Debug ? null : Cam3DFile.Open(filepath, out corrupt);
                    }

                    if (!corrupt && file != null)
                    {
                        // Only content of type CHECK is accepted.
                        if (file.Cam3D != null && file.Cam3D.Type == Cam3DType.CHECK)
                        {
                            // Only a CHECK file replaces cam3D, and any earlier content is
                            // dropped.
                            this.cam3D = file.Cam3D;
                            return true;
                        }
                    }
                }

                // The trace log names the first reason found: no file, then corruption, then
                // missing content, then the wrong type.
                if (file == null)
                {
                    Log.WriteLog(LogEventType.TRACE, "Import", "ReadCam3DFile -> 4DfileNull", string.Empty);
                }
                else if (corrupt)
                {
                    Log.WriteLog(LogEventType.TRACE, "Import", "ReadCam3DFile -> 4DFileCorrupt", string.Empty);
                }
                else
                {
                    if (file.Cam3D == null)
                    {
                        Log.WriteLog(LogEventType.TRACE, "Import", "ReadCam3DFile -> Cam3DNull", string.Empty);
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.TRACE, "Import", "ReadCam3DFile -> Cam3DNotCorrect", string.Empty);
                    }
                }

                // Every path that did not load CHECK content returns false.
                return false;
            }

            // On cancellation this returns true without loading anything. ReadInputFile then stops
            // at the null check on cam3D.
            return true;
        }

        /// <summary>
        /// Reads the XML file into an XmlFile object, checks its project, phases and production
        /// types, and converts it into the same cam3D structure that CAM3D files use. Exceptions
        /// from deserialization are not caught here and leave through Import.
        /// </summary>
        private bool ReadXmlFile(string filepath)
        {
            if (!bgwfApplication.CancellationPending)
            {
                Log.WriteLog(LogEventType.TRACE, "ReadXmlFile -> Filepath", "Import", filepath);

                StreamReader reader;

                XmlFile file = null;

                // The serializer is created on each call, for the XmlFile type only.
                var serializer = new XmlSerializer(typeof(XmlFile));
                // The reader is opened before the try block. If opening fails, the exception
                // leaves this method and there is nothing to close.
                reader = new StreamReader(filepath);
                try
                {
                    // DTD processing is prohibited and no resolver is set, so external entities in the
                    // input are not loaded.
                    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                    {
                        // The XmlReader is disposed at the end of the using block. The finally
                        // below then closes the underlying StreamReader.
                        file = (XmlFile)serializer.Deserialize(xmlReader);
                    }
                }
                finally
                {
                    // The file is closed even when deserialization throws.
                    reader.Close();
                }
                reader = null;

                // A null result means deserialization produced no object, and this returns false
                // without throwing.
                if (file == null)
                {
                    Log.WriteLog(LogEventType.ERROR, "ReadXmlFile -> Deserializa Xml Failed", "Import", string.Empty);
                    return false;
                }

                // An XML file needs a project with at least one phase and at least one production
                // type before it is converted.
                if (file.Project == null || file.ProductionTypes == null || file.ProductionTypes.Count == 0
                    || file.Project.Phases == null || file.Project.Phases.Count == 0)
                {
                    Log.WriteLog(LogEventType.ERROR, "ReadXmlFile -> Not valid", "Import", string.Empty);
                    return false;
                }

                if (!bgwfApplication.CancellationPending)
                {
                    Log.WriteLog(LogEventType.TRACE, "ReadXmlFile -> Convert", "Import", string.Empty);

                    // After conversion the later steps use the same cam3D object as for CAM3D
                    // files. Only LoadAttributes still looks at the extension.
                    this.cam3D = file.ConvertToCam3D();
                }
            }

            // On cancellation cam3D is not set. The caller's null check then rejects the result.
            return true;
        }

        /// <summary>
        /// Builds the attribute definitions for the current extension and creates an empty assembly
        /// ID list and part ID list for each definition name. An unknown extension leaves
        /// attributes as an empty non-null object and returns false, so later calls also return
        /// false.
        /// </summary>
        private bool LoadAttributes()
        {
            if (!bgwfApplication.CancellationPending)
            {
                // Attributes are loaded only once per instance. On any later call this method
                // returns false.
                if (this.attributes == null)
                {
                    // With no extension, attributes stays null and the method returns false.
                    if (!string.IsNullOrEmpty(this.extension))
                    {
                        // attributes is set before the switch, so even an unknown extension stops
                        // a later call from reloading.
                        this.attributes = new UdaItems();
                        switch (this.extension)
                        {
                            case ".CAM3D":
                                // CAM3D input uses the main definition list, which is the same
                                // list that CheckObjectsInputFile and Update4DFiles use.
                                FeedbackTypeDef[] DefList = FeedbackTypeDef.GetList();
                                for (var i = 0; i < DefList.Length; i++)
                                {
                                    // Each definition supplies one UdaItem, which holds its name,
                                    // its order and the names of its start and end date
                                    // attributes.
                                    UdaItem item = DefList[i].GetUdaItem();

                                    this.attributes.Udas.Add(item);
                                    // Each definition name needs its own lists. Dictionary.Add
                                    // throws if two definitions share a name.
                                    this.attributeAssemblyIds.Add(item.Name, new List<int>());
                                    this.attributePartIds.Add(item.Name, new List<int>());
                                }
                                // Returns from inside the switch once every definition has been
                                // added.
                                return true;

                            case ".XML":
                                // XML input uses a different list of feedback definitions from
                                // CAM3D input.
                                FeedbackTypeDef[] defList = FeedbackTypeDef.GetWinSerList();
                                for (var i = 0; i < defList.Length; i++)
                                {
                                    UdaItem item = defList[i].GetUdaItem();

                                    this.attributes.Udas.Add(item);
                                    this.attributeAssemblyIds.Add(item.Name, new List<int>());
                                    this.attributePartIds.Add(item.Name, new List<int>());
                                }
                                // Returns true once every XML definition has been added.
                                return true;

                            default:
                                break;
                        }
                    }
                }
            }

            // Reached on cancellation, on a missing or unknown extension, and when attributes were
            // already loaded.
            return false;
        }

        /// <summary>
        /// Walks every assembly in the model, including instances. It keeps assemblies whose Phase
        /// value contains "01P" and that have at least one part passing the same filter. For each
        /// one it records names, phase links and a production entry per attribute definition,
        /// holding the dates currently stored in the model.
        /// </summary>
        private bool ReadModel()
        {
            if (!bgwfApplication.CancellationPending)
            {
                bgwfApplication.ReportProgress(-1, Traduction.TradWord("Reading_model"));
                bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Reading_model") + ENTIRE + ENDCODE);

                // Without any attribute definitions there is nothing to read or write, so the run
                // stops.
                if (this.attributes.Udas == null || this.attributes.Udas.Count == 0)
                {
                    this.status = ApplicationStatus.Error;
                    bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Reading_model"));
                    bgwfApplication.AddLogMessage(NOESPACE + Traduction.TradWord("Import4D_aborded") + ENDCODE);
                    bgwfApplication.AddLogMessage(string.Empty);
                    Log.WriteLog(LogEventType.ERROR, "Import", "ReadModel", string.Empty);
                    return false;
                }

                // current starts at -1 so that the first object has index 0.
                var current = -1;
                var percent = 0;

                // This enumerator visits assemblies. Instances are switched on just below.
                IModelObjectEnumerator objects = api.CurrentModel.GetModelObjectSelector().GetAllObjectsWithType(TModelObject.ModelObjectEnum.ASSEMBLY);
                // Instances are included here, while CheckModel excludes them. The ID check below
                // keeps duplicates out.
                objects.SelectInstances = true;

                while (objects.MoveNext())
                {
                    current += 1;

                    // Progress uses the 0-based index. With 200 objects, the 51st one (index 50)
                    // reports 25%. A report is sent only when the rounded percentage changes.
                    var p = (int)Math.Round((double)current / objects.GetSize() * 100);
                    if (p != percent)
                    {
                        percent = p;
                        bgwfApplication.ReportProgress(percent);
                    }

                    // After a cancellation the loop keeps advancing the enumerator and reporting
                    // progress, but does no more work.
                    if (!bgwfApplication.CancellationPending)
                    {
                        if (objects.Current != null)
                        {
                            // Each entry is turned into a full object before its type can be
                            // checked.
                            object teklaObject = api.CreateInstanceFrom(objects.Current);

                            if (teklaObject != null)
                            {
                                var o = (IModelObject)teklaObject;
                                if (o is IAssembly)
                                {
                                    var assembly = (IAssembly)o;

                                    if (assembly != null)
                                    {
                                        // id keeps -1 unless the PHASE read succeeds, and it
                                        // becomes the key in phaseAssemblyIdsLinks.
                                        var id = -1;
                                        var phase = string.Empty;

                                        // The assembly must have both an integer "PHASE" property
                                        // and a string "Phase" property. The two names differ only
                                        // by case. The integer is the phase key used for grouping,
                                        // and the string is kept as the assembly name.
                                        if (assembly.GetReportProperty("PHASE", ref id))
                                        {
                                            if (assembly.GetReportProperty("Phase", ref phase))
                                            {
                                                // Only assemblies whose "Phase" value contains "01P"
                                                // take part in the import.
                                                if (!string.IsNullOrEmpty(phase) && phase.Contains("01P"))
                                                {
                                                    // An assembly can appear more than once when
                                                    // instances are selected. Only the first occurrence
                                                    // is processed.
                                                    if (!this.assemblyPartIdsLinks.ContainsKey(assembly.Identifier.ID))
                                                    {
                                                        // The key is added before the parts are filtered, so
                                                        // an assembly with no qualifying part is still
                                                        // marked as visited and is not processed again.
                                                        this.assemblyPartIdsLinks.Add(assembly.Identifier.ID, new List<int>());

                                                        var mainPartPosition = string.Empty;
                                                        // The main part goes through the same filters as the
                                                        // secondaries, but it is checked first.
                                                        IModelObject mainPart = assembly.GetMainPart();
                                                        if (mainPart != null)
                                                        {
                                                            // A failed position read leaves the main part out of
                                                            // the list without a message.
                                                            if (mainPart.GetReportProperty("PART_POS_WITHOUT_PREFIX", ref mainPartPosition))
                                                            {
                                                                // The position of the main part must also contain
                                                                // "01P" for the part to be linked.
                                                                if (!string.IsNullOrEmpty(mainPartPosition) && mainPartPosition.Contains("01P"))
                                                                {
                                                                    var mainPartPhase = string.Empty;

                                                                    if (mainPart.GetReportProperty("Phase_planning", ref mainPartPhase))
                                                                    {
                                                                        // A part whose Phase_planning value is exactly
                                                                        // "01P.00.00.00" is left out of the import.
                                                                        if (mainPartPhase != "01P.00.00.00")
                                                                        {
                                                                            // The main part is added to the list under its
                                                                            // assembly.
                                                                            this.assemblyPartIdsLinks[assembly.Identifier.ID].Add(mainPart.Identifier.ID);
                                                                            if (!this.partNames.ContainsKey(mainPart.Identifier.ID))
                                                                            {
                                                                                // The first name recorded for a part ID is kept, and
                                                                                // later occurrences do not replace it.
                                                                                this.partNames.Add(mainPart.Identifier.ID, mainPartPosition);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // mainPartPosition is reused here for each
                                                        // secondary. Whatever the last successful read
                                                        // stored is the name recorded for that part.
                                                        ArrayList secondaries = assembly.GetSecondaries();

                                                        // An assembly with no secondaries relies on its main
                                                        // part alone to qualify.
                                                        if (secondaries != null && secondaries.Count > 0)
                                                        {
                                                            foreach (IModelObject secondary in secondaries)
                                                            {
                                                                if (secondary.GetReportProperty("PART_POS_WITHOUT_PREFIX", ref mainPartPosition))
                                                                {
                                                                    if (!string.IsNullOrEmpty(mainPartPosition) && mainPartPosition.Contains("01P"))
                                                                    {
                                                                        var part_plan_task_01p = string.Empty;
                                                                        // Secondaries are dropped on the same Phase_planning
                                                                        // value as the main part.
                                                                        if (secondary.GetReportProperty("Phase_planning", ref part_plan_task_01p))
                                                                        {
                                                                            if (part_plan_task_01p != "01P.00.00.00")
                                                                            {
                                                                                // A qualifying secondary joins the main part in this
                                                                                // assembly's list.
                                                                                this.assemblyPartIdsLinks[assembly.Identifier.ID].Add(secondary.Identifier.ID);
                                                                                if (!this.partNames.ContainsKey(secondary.Identifier.ID))
                                                                                {
                                                                                    this.partNames.Add(secondary.Identifier.ID, mainPartPosition);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // An assembly is registered for the import only when
                                                        // at least one of its parts passed the filters
                                                        // above. An assembly with no qualifying part gets no
                                                        // entities and no phase link.
                                                        if (this.assemblyPartIdsLinks[assembly.Identifier.ID] != null && this.assemblyPartIdsLinks[assembly.Identifier.ID].Count > 0)
                                                        {
                                                            // Each linked part produces one entry per attribute
                                                            // definition before the assembly entries are
                                                            // created.
                                                            foreach (var pId in this.assemblyPartIdsLinks[assembly.Identifier.ID])
                                                            {
                                                                // Each linked part is selected again by its ID so
                                                                // that user properties can be read from a full part
                                                                // object. pO is used without a null check, so the
                                                                // part ID must still exist in the model.
                                                                var identifier = (IIdentifier)api.CreateNewInstance(typeof(IIdentifier), new object[] { pId });

                                                                IModelObject pO = api.CurrentModel.SelectModelObject(identifier);
                                                                IPart part = (IPart)api.CreateInstanceFrom(pO.Obj);

                                                                if (part != null)
                                                                {
                                                                    part.Select();

                                                                    // A part is counted once, however many definitions
                                                                    // it has.
                                                                    if (!this.partIdsInTasks.Contains(part.Identifier.ID))
                                                                    {
                                                                        this.partIdsInTasks.Add(part.Identifier.ID);
                                                                    }

                                                                    foreach (UdaItem udaItem in this.attributes.Udas)
                                                                    {
                                                                        ProductionPart prod;

                                                                        // The entry holds the part ID, the definition name
                                                                        // and its order. The order later becomes the group
                                                                        // key.
                                                                        prod = new ProductionPart(part.Identifier.ID, udaItem.Name, udaItem.Order);

                                                                        // The value -1 means "not set". Only values above -1
                                                                        // are treated as Unix timestamps and converted.
                                                                        double actualStartdate = -1;
                                                                        double actualEnddate = -1;

                                                                        // The attribute name is stored whether or not the
                                                                        // read succeeds, so the update pass can still write
                                                                        // to an attribute that has never been set.
                                                                        prod.RealStartDateUdaName = udaItem.UdaNameForActual;
                                                                        // A part is recorded under an attribute name as soon
                                                                        // as either its start or its end property can be
                                                                        // read, even when the value stays at -1.
                                                                        if (part.GetUserProperty(udaItem.UdaNameForActual, ref actualStartdate))
                                                                        {
                                                                            if (!this.attributePartIds[udaItem.Name].Contains(part.Identifier.ID))
                                                                            {
                                                                                this.attributePartIds[udaItem.Name].Add(part.Identifier.ID);
                                                                            }

                                                                            if (actualStartdate > -1)
                                                                            {
                                                                                // A value of exactly -1 leaves RealStartDate at its
                                                                                // default.
                                                                                prod.RealStartDate = DateTimeFunctions.UnixTimestampToDateTime(actualStartdate);
                                                                            }
                                                                        }

                                                                        // The end attribute name is kept for the update
                                                                        // pass, which writes the feedback end date into it.
                                                                        prod.RealEndDateUdaName = udaItem.UdaNameForActualEnd;
                                                                        // As with the start date, a read that fails leaves
                                                                        // the entry's end date unset, but the entry is still
                                                                        // stored.
                                                                        if (part.GetUserProperty(udaItem.UdaNameForActualEnd, ref actualEnddate))
                                                                        {
                                                                            if (!this.attributePartIds[udaItem.Name].Contains(part.Identifier.ID))
                                                                            {
                                                                                this.attributePartIds[udaItem.Name].Add(part.Identifier.ID);
                                                                            }

                                                                            if (actualEnddate > -1)
                                                                            {
                                                                                prod.RealEndDate = DateTimeFunctions.UnixTimestampToDateTime(actualEnddate);
                                                                            }
                                                                        }

                                                                        // entities is keyed by model object ID and holds one
                                                                        // production entry per attribute definition.
                                                                        // Assemblies and parts share this map, and
                                                                        // AnalyzeModel casts each entry back by the kind of
                                                                        // ID it looks up.
                                                                        if (!this.entities.ContainsKey(prod.Id))
                                                                        {
                                                                            this.entities.Add(prod.Id, new List<ProductionEntity>());
                                                                        }

                                                                        this.entities[prod.Id].Add(prod);
                                                                    }
                                                                }
                                                            }

                                                            // The assembly is counted once for the log header.
                                                            if (!this.assemblyIdsInTasks.Contains(assembly.Identifier.ID))
                                                            {
                                                                this.assemblyIdsInTasks.Add(assembly.Identifier.ID);
                                                            }

                                                            // phaseAssemblyIdsLinks groups assembly IDs by the
                                                            // integer PHASE value. The same assembly is never
                                                            // listed twice under one phase.
                                                            if (!this.phaseAssemblyIdsLinks.ContainsKey(id))
                                                            {
                                                                // The first assembly seen in a phase creates the
                                                                // list for that phase.
                                                                this.phaseAssemblyIdsLinks.Add(id, new List<int>());
                                                            }

                                                            if (!this.phaseAssemblyIdsLinks[id].Contains(assembly.Identifier.ID))
                                                            {
                                                                this.phaseAssemblyIdsLinks[id].Add(assembly.Identifier.ID);
                                                            }

                                                            if (!this.assemblyNames.ContainsKey(assembly.Identifier.ID))
                                                            {
                                                                // The value stored as the assembly name is the
                                                                // "Phase" string. Later this value is matched
                                                                // against assembly names in the input file.
                                                                this.assemblyNames.Add(assembly.Identifier.ID, phase);
                                                            }

                                                            // Assemblies
                                                            foreach (UdaItem udaItem in this.attributes.Udas)
                                                            {
                                                                // Assembly entries have the same shape as part
                                                                // entries: the ID, the definition name and the
                                                                // order.
                                                                var assemblyProduction = new ProductionAssembly(assembly.Identifier.ID, udaItem.Name, udaItem.Order);

                                                                double actualStartDate = -1;
                                                                double actualEndDate = -1;

                                                                assemblyProduction.RealStartDateUdaName = udaItem.UdaNameForActual;
                                                                // A successful read of either date property records
                                                                // the assembly under the definition name, even when
                                                                // the value is -1.
                                                                if (assembly.GetUserProperty(udaItem.UdaNameForActual, ref actualStartDate))
                                                                {
                                                                    if (!this.attributeAssemblyIds[udaItem.Name].Contains(assembly.Identifier.ID))
                                                                    {
                                                                        this.attributeAssemblyIds[udaItem.Name].Add(assembly.Identifier.ID);
                                                                    }

                                                                    if (actualStartDate > -1)
                                                                    {
                                                                        assemblyProduction.RealStartDate = DateTimeFunctions.UnixTimestampToDateTime(actualStartDate);
                                                                    }
                                                                }

                                                                assemblyProduction.RealEndDateUdaName = udaItem.UdaNameForActualEnd;
                                                                // The end date read works in the same way, and a
                                                                // second success does not add the ID twice.
                                                                if (assembly.GetUserProperty(udaItem.UdaNameForActualEnd, ref actualEndDate))
                                                                {
                                                                    if (!this.attributeAssemblyIds[udaItem.Name].Contains(assembly.Identifier.ID))
                                                                    {
                                                                        this.attributeAssemblyIds[udaItem.Name].Add(assembly.Identifier.ID);
                                                                    }

                                                                    if (actualEndDate > -1)
                                                                    {
                                                                        assemblyProduction.RealEndDate = DateTimeFunctions.UnixTimestampToDateTime(actualEndDate);
                                                                    }
                                                                }

                                                                if (!this.entities.ContainsKey(assemblyProduction.Id))
                                                                {
                                                                    this.entities.Add(assemblyProduction.Id, new List<ProductionEntity>());
                                                                }

                                                                // One assembly ends up with one entry per definition
                                                                // in entities.
                                                                this.entities[assemblyProduction.Id].Add(assemblyProduction);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The final progress report and the success message are skipped when a
                // cancellation arrived during the loop.
                if (!bgwfApplication.CancellationPending)
                {
                    bgwfApplication.ReportProgress(100, Traduction.TradWord("Reading_model"));

                    bgwfApplication.AddLogMessage(NOESPACE + Traduction.TradWord("Reading_model") + ENTIRE + ENDCODE);
                    bgwfApplication.AddLogMessage(string.Empty);
                    return true;
                }
            }
            // Returning false on cancellation ends Import without setting an error status.
            return false;
        }

        /// <summary>
        /// Sorts the entries from ReadModel into the assembly tree and the part tree, phase by
        /// phase. Each new order group adds one to nbUdas and each object is added to its update
        /// list. Returns false only when cancellation is pending.
        /// </summary>
        private bool AnalyzeModel()
        {
            if (!bgwfApplication.CancellationPending)
            {
                bgwfApplication.ReportProgress(-1, Traduction.TradWord("Analyzing_model"));
                bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Analyzing_model") + ENTIRE + ENDCODE);

                int current = -1;
                int percent = 0;

                // ReadModel already stops the run when there are no definitions, so this is
                // normally true.
                if (this.attributes.Udas.Count > 0)
                {
                    foreach (var phase in this.phaseAssemblyIdsLinks.Keys)
                    {
                        // Each phase gets its own empty group tables before its assemblies are
                        // added. Add throws if the same phase key is already present, which is why
                        // these tables are rebuilt on every Import call.
                        this.phaseAssemblies.Add(phase, new Dictionary<string, Dictionary<int, SortedList<ProductionAssembly, int>>>());
                        this.assemblyParts.Add(phase, new Dictionary<string, Dictionary<string, Dictionary<int, SortedList<ProductionPart, int>>>>());

                        // The assembly IDs of one phase are grouped in the order ReadModel added
                        // them.
                        foreach (var id in this.phaseAssemblyIdsLinks[phase])
                        {
                            // break leaves only this phase. The outer loop still adds empty tables
                            // for each remaining phase, and each of those then breaks at once.
                            if (bgwfApplication.CancellationPending)
                            {
                                break;
                            }

                            current += 1;

                            // The progress denominator is the number of named assemblies. For
                            // example, index 30 of 120 reports 25%.
                            int p = (int)Math.Round((double)current / assemblyNames.Count * 100);
                            if (p != percent)
                            {
                                percent = p;
                                bgwfApplication.ReportProgress(percent);
                            }

                            // ReadModel fills assemblyNames and phaseAssemblyIdsLinks together, so
                            // each ID here has a name.
                            if (this.assemblyNames.ContainsKey(id))
                            {
                                // Assemblies that share a "Phase" string share one name key, so
                                // their entries go into the same groups.
                                var assemblyName = this.assemblyNames[id];

                                if (!this.phaseAssemblies[phase].ContainsKey(assemblyName))
                                {
                                    // The name key is created even if no entries follow, so the
                                    // update pass may find it empty.
                                    this.phaseAssemblies[phase].Add(assemblyName, new Dictionary<int, SortedList<ProductionAssembly, int>>());
                                }

                                if (!this.assemblyParts[phase].ContainsKey(assemblyName))
                                {
                                    this.assemblyParts[phase].Add(assemblyName, new Dictionary<string, Dictionary<int, SortedList<ProductionPart, int>>>());
                                }

                                ProductionAssembly assemblyProduction = null;

                                // Every registered assembly has entries, because ReadModel adds
                                // one per definition.
                                if (this.entities.ContainsKey(id))
                                {
                                    foreach (ProductionEntity entity in this.entities[id])
                                    {
                                        // ReadModel stores ProductionAssembly entries under
                                        // assembly IDs, which is what this cast relies on.
                                        assemblyProduction = (ProductionAssembly)entity;

                                        // Groups are keyed by the order of the attribute
                                        // definition. nbUdas counts every new group. Its total is
                                        // the progress denominator in both update passes, where
                                        // each group advances the progress by one step.
                                        if (!this.phaseAssemblies[phase][assemblyName].ContainsKey(assemblyProduction.UdaOrder))
                                        {
                                            // For example, two assemblies with the same name and
                                            // one definition create one group, so nbUdas rises by
                                            // 1, not 2.
                                            this.phaseAssemblies[phase][assemblyName].Add(assemblyProduction.UdaOrder, new SortedList<ProductionAssembly, int>());

                                            this.nbUdas += 1;
                                        }

                                        // A SortedList throws on a duplicate key. Each production
                                        // entry is a separate object, so this only matters if the
                                        // same entry is added twice.
                                        this.phaseAssemblies[phase][assemblyName][assemblyProduction.UdaOrder].Add(assemblyProduction, id);

                                        // The same assembly is listed once, however many
                                        // definitions it has.
                                        if (!assembliesToUpdate.Contains(id))
                                        {
                                            assembliesToUpdate.Add(id);
                                        }
                                    }
                                }

                                // The phase table was added at the top of this loop, so this
                                // branch is always taken. The else branch is never reached.
                                if (this.assemblyParts.ContainsKey(phase))
                                {
                                    // Every assembly here has a key in assemblyPartIdsLinks,
                                    // because ReadModel adds the key before it links any part.
                                    foreach (var partId in this.assemblyPartIdsLinks[id])
                                    {
                                        if (bgwfApplication.CancellationPending)
                                        {
                                            break;
                                        }

                                        // Only parts that passed the ReadModel filters are
                                        // grouped. partNames is indexed without a check, so every
                                        // part in partIdsInTasks must have a name.
                                        if (this.partIdsInTasks.Contains(partId))
                                        {
                                            // Parts with the same position inside the same
                                            // assembly name share the entries below.
                                            var partName = this.partNames[partId];

                                            if (!this.assemblyParts[phase][assemblyName].ContainsKey(partName))
                                            {
                                                // The position key is created once for each name and
                                                // phase.
                                                this.assemblyParts[phase][assemblyName].Add(partName, new Dictionary<int, SortedList<ProductionPart, int>>());
                                            }

                                            ProductionPart prod = null;

                                            if (this.entities.ContainsKey(partId))
                                            {
                                                foreach (ProductionEntity entity in this.entities[partId])
                                                {
                                                    // Entries stored under a part ID are ProductionPart
                                                    // objects, which is what this cast relies on.
                                                    prod = (ProductionPart)entity;

                                                    // Parts are grouped by phase, then assembly name,
                                                    // then part position, then attribute order. Parts
                                                    // that share a position inside one assembly end up
                                                    // in the same sorted group.
                                                    if (!this.assemblyParts[phase][assemblyName][partName].ContainsKey(prod.UdaOrder))
                                                    {
                                                        // Every new part group adds one to nbUdas, just as
                                                        // assembly groups do.
                                                        this.assemblyParts[phase][assemblyName][partName].Add(prod.UdaOrder, new SortedList<ProductionPart, int>());

                                                        this.nbUdas += 1;
                                                    }

                                                    // The value stored with each entry is the part ID.
                                                    this.assemblyParts[phase][assemblyName][partName][prod.UdaOrder].Add(prod, partId);
                                                    if (!this.partsToUpdate.Contains(partId))
                                                    {
                                                        // A part is listed once for the parts-to-update
                                                        // count, however many groups it joins.
                                                        this.partsToUpdate.Add(partId);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    throw new InvalidOperationException(FORBIDDEN + "Error" + ENDCODE);
                                }
                            }
                        }
                    }
                }

                // The success report is skipped on cancellation, and the method then returns
                // false.
                if (!bgwfApplication.CancellationPending)
                {
                    bgwfApplication.ReportProgress(100, Traduction.TradWord("Analyzing_model"));
                    bgwfApplication.AddLogMessage(DONE + Traduction.TradWord("Analyzing_model") + ENTIRE + ENDCODE);
                    bgwfApplication.AddLogMessage(string.Empty);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the log, then runs the assembly pass followed by the parts pass. The first pass
        /// that fails sets status to Error and returns false, so the parts pass does not run after
        /// a failed assembly pass.
        /// </summary>
        private bool UpdateModel()
        {
            // Both counters are passed by reference, so the parts pass continues the progress from
            // where the assembly pass stopped.
            var current = -1;
            var percent = 0;

            if (!bgwfApplication.CancellationPending)
            {
                bgwfApplication.ReportProgress(-1, Traduction.TradWord("Updating_model"));
                bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Updating_model") + ENTIRE + ENDCODE);

                // With no definitions no log is created, both passes are skipped, and the method
                // still returns true.
                if (this.attributes.Udas.Count > 0)
                {
                    // The log file is created here, after analysis, because its header needs the
                    // counts of assemblies and parts in tasks. The per-row writers add nothing if
                    // the file does not exist yet.
                    this.CreateImportLogFile();

                    // Assemblies are processed before parts. The progress counters are passed by
                    // reference so both passes share one progress scale.
                    if (!this.UpdateModelAssemblies(ref current, ref percent))
                    {
                        // Status is set here because UpdateModelAssemblies returns false without
                        // setting it.
                        this.status = ApplicationStatus.Error;
                        bgwfApplication.AddLogMessage(FORBIDDEN + Traduction.TradWord("Error_during"));
                        bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Updating_model") + ENTIRECANCELED + ENDCODE);
                        bgwfApplication.AddLogMessage(string.Empty);
                        Log.WriteLog(LogEventType.ERROR, "Import", "UpdateModel", "");
                        return false;
                    }

                    // The parts pass runs only after the assembly pass returns true, which it also
                    // does after a cancellation.
                    if (!this.UpdateModelParts(ref current, ref percent))
                    {
                        this.status = ApplicationStatus.Error;
                        bgwfApplication.AddLogMessage(FORBIDDEN + Traduction.TradWord("Error_during"));
                        bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Updating_model") + ENTIRECANCELED + ENDCODE);
                        bgwfApplication.AddLogMessage(string.Empty);
                        Log.WriteLog(LogEventType.ERROR, "Import", "UpdateModel", "");
                        return false;
                    }

                    // The final 100% report comes after both passes, because their own counters
                    // stop just below 100.
                    bgwfApplication.ReportProgress(100, Traduction.TradWord("Updating_model_over"));
                    // The end marker is written only when both passes succeed.
                    this.EndImportLogFile();
                }

                // The closing messages are added whether or not the update block ran.
                bgwfApplication.AddLogMessage("");

                bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Updating_model") + ENTIRECANCELED + ENDCODE);
                bgwfApplication.AddLogMessage(string.Empty);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes feedback dates into the model assemblies, one order group at a time. Outside
        /// reset mode, each group needs a drawing named after the phase, a feedback type with the
        /// group's order, an assembly of the same name on that drawing, and feedback of that type.
        /// The dates then go to a window of positions in the sorted group. A failed attribute write
        /// returns false at once.
        /// </summary>
        private bool UpdateModelAssemblies(ref int current, ref int percent)
        {
            if (!bgwfApplication.CancellationPending)
            {
                bgwfApplication.AddLogMessage(string.Empty);
                // The count logged here is the number of distinct assemblies that have entries in
                // the tree.
                bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Parts_to_update") + DOT + assembliesToUpdate.Count.ToString());
                // The updated list is rebuilt on each call, so the final count covers this pass
                // only.
                assembliesUpdated = new List<int>();

                foreach (var phaseKey in this.phaseAssemblies.Keys)
                {
                    if (this.bgwfApplication.CancellationPending)
                    {
                        break;
                    }

                    // In reset mode dwg stays null and is never read.
                    Drawing dwg = null;

                    // Outside reset mode, each phase must exist as a drawing of the same name in
                    // the input file. Phases without a matching drawing are skipped.
                    if (!this.Application.Settings.FormSettings.ResetModel)
                    {
                        // The drawing name is the phase number as text. For example, phase 3 looks
                        // for a drawing named "3".
                        dwg = cam3D.ProjectStructure.Drawings.FindByName(phaseKey.ToString());
                    }

                    if (!this.Application.Settings.FormSettings.ResetModel)
                    {
                        if (dwg == null)
                        {
                            continue;
                        }
                    }

                    // The assembly keys are the "Phase" strings stored in assemblyNames.
                    foreach (var assemblyKey in this.phaseAssemblies[phaseKey].Keys)
                    {
                        if (this.bgwfApplication.CancellationPending)
                        {
                            break;
                        }

                        // udaKey is the order of an attribute definition. It is matched against
                        // the Order of the file's feedback types.
                        foreach (var udaKey in this.phaseAssemblies[phaseKey][assemblyKey].Keys)
                        {
                            if (this.bgwfApplication.CancellationPending)
                            {
                                break;
                            }

                            // current carries on from any earlier group and is shared with the
                            // parts pass.
                            current = current + 1;

                            // nbUdas is the total number of groups for assemblies and parts
                            // together. current carries on from the assembly pass into the part
                            // pass, so together they reach 100%. nbUdas is 0 only when no groups
                            // were built, and then this loop does not run.
                            int p = (int)Math.Round((double)current / this.nbUdas * 100);
                            if (p != percent)
                            {
                                percent = p;
                                this.bgwfApplication.ReportProgress(percent);
                            }

                            // In reset mode the name stays empty, but the check below that uses it
                            // is skipped as well.
                            string feedTypeName = string.Empty;

                            if (!this.Application.Settings.FormSettings.ResetModel)
                            {
                                // The feedback type is found by matching its Order value to the
                                // group key, which is the attribute order. FeedbackTypes returns
                                // null when the file has no types, and ReadInputFile rejects such
                                // a file.
                                foreach (FeedbackType type in ((Import4D)this.Application.Ts).FeedbackTypes)
                                {
                                    // The first type whose Order equals the group key supplies the
                                    // name.
                                    if (type.Order == udaKey)
                                    {
                                        feedTypeName = type.Name;
                                        break;
                                    }
                                }
                            }

                            if (!this.Application.Settings.FormSettings.ResetModel)
                            {
                                // A group with no matching feedback type is only written to the
                                // log as not updated.
                                if (string.IsNullOrEmpty(feedTypeName))
                                {
                                    foreach (ProductionAssembly assemblyProduction in this.phaseAssemblies[phaseKey][assemblyKey][udaKey].Keys)
                                    {
                                        // A notUpdated row shows the model's current end date and
                                        // leaves the new date column empty.
                                        this.WriteAssemblyRowImportLogFile(assemblyProduction.Id, phaseKey.ToString(), assemblyKey, assemblyProduction.UdaName, assemblyProduction.RealEndDate.ToShortDateString(), string.Empty, Traduction.TradWord("notUpdated"));
                                    }

                                    // The group is counted in progress even though nothing is
                                    // written.
                                    continue;
                                }
                            }

                            // Counts the objects in this group that already carry a production
                            // record. The position window below starts after them, so those
                            // objects are not overwritten.
                            int haveBeenProduced = 0;
                            foreach (ProductionAssembly assemblyProduction in this.phaseAssemblies[phaseKey][assemblyKey][udaKey].Keys)
                            {
                                // The count covers the whole group, whether or not feedback is
                                // found later.
                                if (assemblyProduction.HasBeenProduced)
                                {
                                    haveBeenProduced++;
                                }
                            }

                            Assembly assembly = null;

                            if (!this.Application.Settings.FormSettings.ResetModel)
                            {
                                // The assembly name must exist in the input file and must belong
                                // to the drawing of this phase. Otherwise the group is skipped
                                // without a log row.
                                assembly = cam3D.ProjectStructure.Assemblies.FindByName(assemblyKey);

                                // Groups whose assembly name is not in the file are counted in
                                // progress and skipped without a log row.
                                if (assembly == null)
                                {
                                    continue;
                                }

                                // The assembly must appear on the drawing of this phase.
                                if (assembly.GetDrawing(phaseKey.ToString()) == null)
                                {
                                    continue;
                                }
                            }

                            if (!this.Application.Settings.FormSettings.ResetModel)
                            {
                                // Feedback is looked up by drawing ID and assembly ID. Only the
                                // entries of the matching feedback type are then used.
                                IList<ProductionFeedback> feedbacks = cam3D.Production.ProductionFeedbacks.FindByIds(dwg.Id, assembly.Id);

                                // With no feedback for this drawing and assembly, the group is
                                // skipped without a log row.
                                if (feedbacks == null || feedbacks.Count <= 0)
                                {
                                    continue;
                                }

                                // Only the feedback of the matching type is used below.
                                var feedbacksWithFeedbackType = new List<ProductionFeedback>();

                                foreach (ProductionFeedback feedback in feedbacks)
                                {
                                    // Feedback whose type cannot be found is ignored.
                                    FeedbackType feedbackType = feedback.GetFeedbackType();

                                    if (feedbackType != null)
                                    {
                                        if (feedbackType.Name == feedTypeName)
                                        {
                                            feedbacksWithFeedbackType.Add(feedback);
                                            // The continue has no effect because it is the last
                                            // statement of the loop body.
                                            continue;
                                        }
                                    }
                                }

                                // Each matching feedback applies its own window to the same group.
                                // For example, with 1 produced and feedbacks of quantity 3 and
                                // then 5, the first writes positions 1 and 2 and the second writes
                                // positions 1 to 4, so the later feedback's dates are the ones
                                // that stay on positions 1 and 2.
                                foreach (ProductionFeedback feedback in feedbacksWithFeedbackType)
                                {
                                    // When the feedback quantity is no higher than the number of
                                    // objects already marked as produced, the feedback adds
                                    // nothing new. Every object in the group is logged as skipped
                                    // and the next feedback is tried.
                                    if (feedback.Quantity <= haveBeenProduced)
                                    {
                                        foreach (ProductionAssembly assemblyProduction in this.phaseAssemblies[phaseKey][assemblyKey][udaKey].Keys)
                                        {
                                            this.WriteAssemblyRowImportLogFile(assemblyProduction.Id, phaseKey.ToString(), assemblyKey, assemblyProduction.UdaName, assemblyProduction.RealEndDate.ToShortDateString(), feedback.EndDateTime.ToShortDateString(), Traduction.TradWord("Skipped"));
                                        }

                                        // Only this feedback is passed over. The next matching
                                        // feedback is still tried.
                                        continue;
                                    }

                                    // nb starts at -1, so the first key in the sorted group has
                                    // position 0.
                                    var nb = -1;

                                    // The keys are visited in the SortedList's sort order, and
                                    // that order decides which objects fall inside the window.
                                    foreach (var assemblyProduction in this.phaseAssemblies[phaseKey][assemblyKey][udaKey].Keys)
                                    {
                                        nb++;

                                        // Only the assemblies in positions haveBeenProduced to
                                        // Quantity - 1 of the sorted group are written; the others
                                        // are logged as skipped. For example, with 2 already
                                        // produced and a feedback quantity of 5, positions 2, 3
                                        // and 4 are updated while 0, 1 and any from 5 up are
                                        // skipped. This depends on the sorted order of the group's
                                        // keys staying the same from one run to the next.
                                        if (nb < haveBeenProduced || nb >= feedback.Quantity)
                                        {
                                            this.WriteAssemblyRowImportLogFile(assemblyProduction.Id, phaseKey.ToString(), assemblyKey, assemblyProduction.UdaName, assemblyProduction.RealEndDate.ToShortDateString(), feedback.EndDateTime.ToShortDateString(), Traduction.TradWord("Skipped"));
                                            continue;
                                        }

                                        // Each assembly is fetched from the model again by its ID
                                        // just before the write.
                                        IIdentifier identifier = (IIdentifier)api.CreateNewInstance(typeof(IIdentifier), new object[] { assemblyProduction.Id });

                                        IModelObject modelObject = api.CurrentModel.SelectModelObject(identifier);
                                        var modelAssembly = (IAssembly)api.CreateInstanceFrom(modelObject.Obj);

                                        // Without an end attribute name, the end date write and
                                        // its log row are skipped, but the start date may still be
                                        // written below.
                                        if (!string.IsNullOrEmpty(assemblyProduction.RealEndDateUdaName))
                                        {
                                            // The feedback end date is cut down to midnight before
                                            // conversion, so the time of day never reaches the
                                            // attribute. The timestamp must fit in an int, because
                                            // Convert.ToInt32 throws an OverflowException for a
                                            // value outside that range.
                                            if (modelAssembly.SetUserProperty(assemblyProduction.RealEndDateUdaName, Convert.ToInt32(DateTimeFunctions.DateTimeToUnixTimestamp(new DateTime(feedback.EndDateTime.Year, feedback.EndDateTime.Month, feedback.EndDateTime.Day)))))
                                            {
                                                // The log row shows the model's old end date next to
                                                // the feedback's end date.
                                                this.WriteAssemblyRowImportLogFile(assemblyProduction.Id, phaseKey.ToString(), assemblyKey, assemblyProduction.UdaName, assemblyProduction.RealEndDate.ToShortDateString(), feedback.EndDateTime.ToShortDateString(), Traduction.TradWord("Updated"));

                                                // An assembly updated by several feedbacks is
                                                // counted once.
                                                if (!this.assembliesUpdated.Contains(assemblyProduction.Id))
                                                {
                                                    this.assembliesUpdated.Add(assemblyProduction.Id);
                                                }
                                            }
                                            else
                                            {
                                                Log.WriteLog(LogEventType.ERROR, "Import", "Update",
                                                    assemblyProduction.Id.ToString() + ", " + "Can't update actual end date of " + feedback.EndDateTime.ToShortDateString());

                                                // A single failed write stops the assembly pass.
                                                // UpdateModel then marks the run as failed and the
                                                // parts pass is not run.
                                                return false;
                                            }
                                        }

                                        // The start date is written only when the user option asks
                                        // for it.
                                        if (this.Application.Settings.UserOptions.UpdateActualStartDate)
                                        {
                                            // With no start attribute name, this assembly's start
                                            // date is not written and the loop moves on to the
                                            // next entry.
                                            if (string.IsNullOrEmpty(assemblyProduction.RealStartDateUdaName))
                                            {
                                                continue;
                                            }

                                            // The start date is written only when the user option
                                            // asks for it, and is also cut down to midnight. If
                                            // this write fails, the whole assembly update stops.
                                            if (modelAssembly.SetUserProperty(assemblyProduction.RealStartDateUdaName, Convert.ToInt32(DateTimeFunctions.DateTimeToUnixTimestamp(new DateTime(feedback.StartDateTime.Year, feedback.StartDateTime.Month, feedback.StartDateTime.Day)))))
                                            {
                                                // A successful start date write moves on to the next
                                                // assembly in the group.
                                                continue;
                                            }

                                            Log.WriteLog(LogEventType.ERROR, "Import", "Update",
                                                assemblyProduction.Id.ToString() + ", " + "Can't update actual start date of " + feedback.StartDateTime.ToString());

                                            // A failed start date write ends the whole pass, just
                                            // like a failed end date write.
                                            return false;
                                        }
                                    }
                                }

                                // Outside reset mode, the reset branch below must not run for this
                                // group.
                                continue;
                            }

                            // Reset mode: every grouped assembly gets the attribute value
                            // converted from 1970-01-01, without looking at any feedback. The log
                            // row shows DateTime.MinValue as the new date.
                            foreach (var assemblyProduction in this.phaseAssemblies[phaseKey][assemblyKey][udaKey].Keys)
                            {
                                IIdentifier identifier = (IIdentifier)api.CreateNewInstance(typeof(IIdentifier), new object[] { assemblyProduction.Id });
                                IModelObject modelObject = api.CurrentModel.SelectModelObject(identifier);
                                var modelAssembly = (IAssembly)api.CreateInstanceFrom(modelObject.Obj);
                                // The same value is used for both the end date and the start date
                                // attributes in reset mode.
                                int converted = Convert.ToInt32(DateTimeFunctions.DateTimeToUnixTimestamp(new DateTime(1970, 1, 1)));

                                // As outside reset mode, the end date is written only when there
                                // is an end attribute name.
                                if (!string.IsNullOrEmpty(assemblyProduction.RealEndDateUdaName))
                                {
                                    if (modelAssembly.SetUserProperty(assemblyProduction.RealEndDateUdaName, converted))
                                    {
                                        this.WriteAssemblyRowImportLogFile(assemblyProduction.Id, phaseKey.ToString(), assemblyKey, assemblyProduction.UdaName, assemblyProduction.RealEndDate.ToShortDateString(), DateTime.MinValue.ToShortDateString(), Traduction.TradWord("Updated"));

                                        // Reset mode also counts each written assembly once.
                                        if (!this.assembliesUpdated.Contains(assemblyProduction.Id))
                                        {
                                            this.assembliesUpdated.Add(assemblyProduction.Id);
                                        }
                                    }
                                    else
                                    {
                                        Log.WriteLog(LogEventType.ERROR, "Import", "Update",
                                            assemblyProduction.Id.ToString() + ", " + "Can't update actual end date of " + DateTime.MinValue.ToShortDateString());

                                        // A failed write in reset mode also ends the pass with
                                        // false.
                                        return false;
                                    }
                                }

                                // Start dates are reset only when the user option asks for it.
                                if (this.Application.Settings.UserOptions.UpdateActualStartDate)
                                {
                                    if (string.IsNullOrEmpty(assemblyProduction.RealStartDateUdaName))
                                    {
                                        continue;
                                    }

                                    // A successful reset of the start date moves on to the next
                                    // assembly.
                                    if (modelAssembly.SetUserProperty(assemblyProduction.RealStartDateUdaName, converted))
                                    {
                                        continue;
                                    }

                                    Log.WriteLog(LogEventType.ERROR, "Import", "Update",
                                        assemblyProduction.Id.ToString() + ", " + "Can't update actual start date of " + DateTime.MinValue);

                                    // A failed start date reset ends the pass with false.
                                    return false;
                                }
                            }
                        }
                    }
                }

                // Reports the number of distinct assemblies whose end date was written.
                this.bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Total_model_part_to_updated") + DOT + this.assembliesUpdated.Count.ToString());
            }
            // true is returned even after a cancellation, and UpdateModel then runs the parts
            // pass, which checks for cancellation first.
            return true;
        }

        /// <summary>
        /// Works like UpdateModelAssemblies, with one more level for the part position. Outside
        /// reset mode, each group also needs a part of that position name that belongs to the named
        /// assembly in the input file. Feedback is then looked up by drawing, assembly and part,
        /// and the dates go to the same kind of position window. A failed attribute write returns
        /// false at once.
        /// </summary>
        private bool UpdateModelParts(ref int current, ref int percent)
        {
            if (!bgwfApplication.CancellationPending)
            {
                bgwfApplication.AddLogMessage(string.Empty);
                // The count logged here is the number of distinct parts that have entries in the
                // tree.
                bgwfApplication.AddLogMessage(TAB + Traduction.TradWord("Elements_to_update") + DOT + partsToUpdate.Count.ToString());
                // The parts updated list is rebuilt on each call, so the final count covers this
                // pass only.
                partsUpdated = new List<int>();

                foreach (var phaseKey in this.assemblyParts.Keys)
                {
                    if (this.bgwfApplication.CancellationPending)
                    {
                        break;
                    }

                    Drawing dwg = null;

                    if (!this.Application.Settings.FormSettings.ResetModel)
                    {
                        // The drawing is found by the phase number as text, in the same way as for
                        // assemblies.
                        dwg = cam3D.ProjectStructure.Drawings.FindByName(phaseKey.ToString());
                    }

                    if (!this.Application.Settings.FormSettings.ResetModel)
                    {
                        if (dwg == null)
                        {
                            continue;
                        }
                    }

                    // The assembly keys are the "Phase" strings shared with the assembly tree.
                    foreach (var assemblyKey in this.assemblyParts[phaseKey].Keys)
                    {
                        if (this.bgwfApplication.CancellationPending)
                        {
                            break;
                        }

                        Assembly assembly = null;

                        if (!this.Application.Settings.FormSettings.ResetModel)
                        {
                            // The assembly is looked up once for each name, before its part
                            // positions are visited.
                            assembly = cam3D.ProjectStructure.Assemblies.FindByName(assemblyKey);

                            if (assembly == null)
                            {
                                continue;
                            }

                            // An assembly that is not on this phase's drawing skips all of its
                            // part groups without a log row.
                            if (assembly.GetDrawing(phaseKey.ToString()) == null)
                            {
                                continue;
                            }
                        }

                        // positionKey is the part position stored in partNames.
                        foreach (var positionKey in this.assemblyParts[phaseKey][assemblyKey].Keys)
                        {
                            if (this.bgwfApplication.CancellationPending)
                            {
                                break;
                            }

                            // udaKey is again the order of an attribute definition.
                            foreach (var udaKey in this.assemblyParts[phaseKey][assemblyKey][positionKey].Keys)
                            {
                                if (this.bgwfApplication.CancellationPending)
                                {
                                    break;
                                }

                                // The counter carries on from the assembly pass. For example, with
                                // 4 assembly groups and 6 part groups nbUdas is 10, the assembly
                                // pass ends at index 3 (30%) and the parts pass ends at index 9
                                // (90%).
                                current = current + 1;

                                int p = (int)Math.Round((double)current / this.nbUdas * 100);
                                if (p != percent)
                                {
                                    percent = p;
                                    this.bgwfApplication.ReportProgress(percent);
                                }

                                string feedTypeName = string.Empty;

                                if (!this.Application.Settings.FormSettings.ResetModel)
                                {
                                    // The feedback type is found by its Order, in the same way as
                                    // in the assembly pass.
                                    foreach (FeedbackType type in ((Import4D)this.Application.Ts).FeedbackTypes)
                                    {
                                        if (type.Order == udaKey)
                                        {
                                            feedTypeName = type.Name;
                                            break;
                                        }
                                    }
                                }

                                if (!this.Application.Settings.FormSettings.ResetModel)
                                {
                                    // A group with no matching feedback type only gets notUpdated
                                    // rows in the log.
                                    if (string.IsNullOrEmpty(feedTypeName))
                                    {
                                        foreach (ProductionPart productionPart in this.assemblyParts[phaseKey][assemblyKey][positionKey][udaKey].Keys)
                                        {
                                            this.WritePartRowImportLogFile(productionPart.Id, phaseKey.ToString(), assemblyKey, positionKey, productionPart.UdaName, productionPart.RealEndDate.ToShortDateString(), string.Empty, Traduction.TradWord("notUpdated"));
                                        }

                                        // The group is counted in progress even though nothing is
                                        // written.
                                        continue;
                                    }
                                }

                                // Already produced parts are counted first so the position window
                                // below leaves them untouched.
                                int haveBeenProduced = 0;
                                foreach (ProductionPart part in this.assemblyParts[phaseKey][assemblyKey][positionKey][udaKey].Keys)
                                {
                                    // Already produced parts set where the position window starts.
                                    if (part.HasBeenProduced)
                                    {
                                        haveBeenProduced++;
                                    }
                                }

                                Part part2 = null;

                                if (!this.Application.Settings.FormSettings.ResetModel)
                                {
                                    // Outside reset mode, the part position must exist in the
                                    // input file and must belong to the assembly being processed.
                                    part2 = cam3D.ProjectStructure.Parts.FindByName(positionKey);
                                }

                                if (!this.Application.Settings.FormSettings.ResetModel)
                                {
                                    // A position that is not in the file skips the group without a
                                    // log row.
                                    if (part2 == null)
                                    {
                                        continue;
                                    }

                                    // The part must belong to this assembly in the input file.
                                    if (part2.GetAssembly(assemblyKey) == null)
                                    {
                                        continue;
                                    }
                                }

                                if (!this.Application.Settings.FormSettings.ResetModel)
                                {
                                    // Part feedback is looked up by drawing, assembly and part IDs
                                    // together.
                                    IList<ProductionFeedback> feedbacks = cam3D.Production.ProductionFeedbacks.FindByIds(dwg.Id, assembly.Id, part2.Id);

                                    // Without part-level feedback the group is skipped without a
                                    // log row.
                                    if (feedbacks == null || feedbacks.Count <= 0)
                                    {
                                        continue;
                                    }

                                    var feedbacksWithFeedbackType = new List<ProductionFeedback>();

                                    // Only feedback whose type name matches this group's type is
                                    // kept.
                                    foreach (ProductionFeedback feedback in feedbacks)
                                    {
                                        FeedbackType feedbackType = feedback.GetFeedbackType();

                                        if (feedbackType != null)
                                        {
                                            if (feedbackType.Name == feedTypeName)
                                            {
                                                feedbacksWithFeedbackType.Add(feedback);
                                                continue;
                                            }
                                        }
                                    }

                                    // Each matching feedback applies its window to the same sorted
                                    // group, so a later feedback can overwrite dates written by an
                                    // earlier one.
                                    foreach (ProductionFeedback feedback in feedbacksWithFeedbackType)
                                    {
                                        // A feedback whose quantity is covered by parts already
                                        // produced only writes skipped rows to the log.
                                        if (feedback.Quantity <= haveBeenProduced)
                                        {
                                            foreach (ProductionPart productionPart in this.assemblyParts[phaseKey][assemblyKey][positionKey][udaKey].Keys)
                                            {
                                                this.WritePartRowImportLogFile(productionPart.Id, phaseKey.ToString(), assemblyKey, positionKey, productionPart.UdaName, productionPart.RealEndDate.ToShortDateString(), feedback.EndDateTime.ToShortDateString(), Traduction.TradWord("Skipped"));
                                            }

                                            // Only this feedback is passed over. The next one is
                                            // still tried.
                                            continue;
                                        }

                                        // nb starts at -1, so the first part in the sorted group
                                        // has position 0.
                                        var nb = -1;

                                        foreach (var productionPart in this.assemblyParts[phaseKey][assemblyKey][positionKey][udaKey].Keys)
                                        {
                                            nb++;

                                            // Same position window as for assemblies. With 1 part
                                            // already produced and a feedback quantity of 3, only
                                            // positions 1 and 2 of the sorted group receive the
                                            // date.
                                            if (nb < haveBeenProduced || nb >= feedback.Quantity)
                                            {
                                                this.WritePartRowImportLogFile(productionPart.Id, phaseKey.ToString(), assemblyKey, positionKey, productionPart.UdaName, productionPart.RealEndDate.ToShortDateString(), feedback.EndDateTime.ToShortDateString(), Traduction.TradWord("Skipped"));
                                                continue;
                                            }

                                            // Each part in the window is fetched again by its ID
                                            // for the write.
                                            var identifier = (IIdentifier)api.CreateNewInstance(typeof(IIdentifier), new object[] { productionPart.Id });

                                            IModelObject modelObject = api.CurrentModel.SelectModelObject(identifier);
                                            var modelPart = (IPart)api.CreateInstanceFrom(modelObject.Obj);

                                            // Without an end attribute name the end write and its
                                            // log row are skipped.
                                            if (!string.IsNullOrEmpty(productionPart.RealEndDateUdaName))
                                            {
                                                // The feedback end date is cut down to midnight
                                                // before it is converted, in the same way as for
                                                // assemblies.
                                                if (modelPart.SetUserProperty(productionPart.RealEndDateUdaName,
                                                    Convert.ToInt32(DateTimeFunctions.DateTimeToUnixTimestamp(new DateTime(feedback.EndDateTime.Year, feedback.EndDateTime.Month, feedback.EndDateTime.Day)))))
                                                {
                                                    // The row shows the part's old end date next to the
                                                    // feedback end date.
                                                    this.WritePartRowImportLogFile(productionPart.Id, phaseKey.ToString(), assemblyKey, positionKey, productionPart.UdaName, productionPart.RealEndDate.ToShortDateString(), feedback.EndDateTime.ToShortDateString(), Traduction.TradWord("Updated"));

                                                    // A part updated by several feedbacks is counted
                                                    // once.
                                                    if (!this.partsUpdated.Contains(productionPart.Id))
                                                    {
                                                        this.partsUpdated.Add(productionPart.Id);
                                                    }
                                                }
                                                else
                                                {
                                                    Log.WriteLog(LogEventType.ERROR, "Import", "Update",
                                                        productionPart.Id.ToString() + ", " + "Can't update actual end date of " + feedback.EndDateTime.ToShortDateString());

                                                    // A failed write stops the parts pass, and
                                                    // UpdateModel reports the error.
                                                    return false;
                                                }
                                            }

                                            // The part start date follows the same user option as
                                            // for assemblies.
                                            if (this.Application.Settings.UserOptions.UpdateActualStartDate)
                                            {
                                                if (string.IsNullOrEmpty(productionPart.RealStartDateUdaName))
                                                {
                                                    continue;
                                                }

                                                // The start date is also cut down to midnight before
                                                // it is converted.
                                                if (modelPart.SetUserProperty(productionPart.RealStartDateUdaName,
                                                    Convert.ToInt32(DateTimeFunctions.DateTimeToUnixTimestamp(new DateTime(feedback.StartDateTime.Year, feedback.StartDateTime.Month, feedback.StartDateTime.Day)))))
                                                {
                                                    continue;
                                                }

                                                Log.WriteLog(LogEventType.ERROR, "Import", "Update",
                                                    productionPart.Id.ToString() + ", " + "Can't update actual start date of " + feedback.StartDateTime.ToShortDateString());

                                                // A failed start date write ends the parts pass, and
                                                // UpdateModel reports the error.
                                                return false;
                                            }
                                        }
                                    }

                                    // Outside reset mode the group ends here, so the reset loop
                                    // below does not run.
                                    continue;
                                }

                                // Reset mode for parts: writes the value converted from 1970-01-01
                                // into the end date attribute and, if the option is on, into the
                                // start date attribute.
                                foreach (ProductionPart productionPart in this.assemblyParts[phaseKey][assemblyKey][positionKey][udaKey].Keys)
                                {
                                    // In reset mode every part in the group is fetched and
                                    // written, with no window and no feedback lookup.
                                    var identifier = (IIdentifier)api.CreateNewInstance(typeof(IIdentifier), new object[] { productionPart.Id });
                                    IModelObject modelObject = api.CurrentModel.SelectModelObject(identifier);
                                    var modelPart = (IPart)api.CreateInstanceFrom(modelObject.Obj);
                                    // The same converted value is used for both date attributes of
                                    // the part.
                                    int converted = Convert.ToInt32(DateTimeFunctions.DateTimeToUnixTimestamp(new DateTime(1970, 1, 1)));

                                    if (!string.IsNullOrEmpty(productionPart.RealEndDateUdaName))
                                    {
                                        // A successful reset writes an Updated row, with
                                        // DateTime.MinValue as the new date.
                                        if (modelPart.SetUserProperty(productionPart.RealEndDateUdaName, converted))
                                        {
                                            this.WritePartRowImportLogFile(productionPart.Id, phaseKey.ToString(), assemblyKey, positionKey, productionPart.UdaName, productionPart.RealEndDate.ToShortDateString(), DateTime.MinValue.ToShortDateString(), Traduction.TradWord("Updated"));

                                            if (!this.partsUpdated.Contains(productionPart.Id))
                                            {
                                                this.partsUpdated.Add(productionPart.Id);
                                            }
                                        }
                                        else
                                        {
                                            Log.WriteLog(LogEventType.ERROR, "Import", "Update",
                                                productionPart.Id.ToString() + ", " + "Can't update actual end date of " + DateTime.MinValue.ToShortDateString());

                                            // A failed reset write ends the pass with false.
                                            return false;
                                        }
                                    }

                                    // The start date is reset only when the user option is on.
                                    if (this.Application.Settings.UserOptions.UpdateActualStartDate)
                                    {
                                        if (string.IsNullOrEmpty(productionPart.RealStartDateUdaName))
                                        {
                                            continue;
                                        }

                                        // A successful start reset moves on to the next part.
                                        if (modelPart.SetUserProperty(productionPart.RealStartDateUdaName, converted))
                                        {
                                            continue;
                                        }

                                        Log.WriteLog(LogEventType.ERROR, "Import", "Update",
                                            productionPart.Id.ToString() + ", " + "Can't update actual end date of " + DateTime.MinValue.ToShortDateString());

                                        // A failed start reset ends the parts pass.
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }

                // Reports the number of distinct parts whose end date was written.
                bgwfApplication.AddLogMessage(NOESPACE + Traduction.TradWord("Total_model_part_to_updated") + DOT + partsUpdated.Count.ToString());
            }
            // true is also returned after a cancellation inside the loops.
            return true;
        }

        /// <summary>
        /// Moves the input file under a time-stamped name into the write path or the working
        /// directory. Any exception is logged with the target path and not rethrown, so the file
        /// stays where it was.
        /// </summary>
        private void ArchiveInputFile()
        {
            if (!bgwfApplication.CancellationPending)
            {
                // Archiving needs either an output path or the model folder option.
                if (
                    !string.IsNullOrEmpty(this.Application.Settings.FormSettings.WritePath)
                    || this.Application.Settings.FormSettings.WriteInModelFolder
                    )
                {
                    // A file that no longer exists is not archived, and nothing is logged.
                    if (File.Exists(this.Application.InputFile))
                    {
                        string folder = string.Empty;
                        string filename = string.Empty;
                        try
                        {
                            string paramText = Path.GetFileNameWithoutExtension(this.Application.InputFile);
                            // This local holds the extension in its original case. The field of
                            // the same name holds the upper-cased one.
                            string extension = Path.GetExtension(this.Application.InputFile);
                            // The archive name is the original name followed by the time stamp and
                            // the original extension. The milliseconds are written with 5 digits,
                            // so 42 ms becomes "00042".
                            filename = paramText + "_"
                                + DateTime.Now.Year.ToString("0000")
                                + DateTime.Now.Month.ToString("00")
                                + DateTime.Now.Day.ToString("00")
                                + DateTime.Now.Hour.ToString("00")
                                + DateTime.Now.Minute.ToString("00")
                                + DateTime.Now.Second.ToString("00")
                                + DateTime.Now.Millisecond.ToString("00000")
                                + extension;

                            // By default the archive goes to the configured write path.
                            folder = this.Application.Settings.FormSettings.WritePath;

                            // The model folder option takes priority over WritePath.
                            if (this.Application.Settings.FormSettings.WriteInModelFolder)
                            {
                                // The working directory comes from the base application field.
                                folder = application.WorkingDirectory;
                            }

                            // Path.Combine ignores the earlier parts when a later part is rooted.
                            // So the target is folder/filename whenever folder is an absolute
                            // path.
                            File.Move(this.Application.InputFile, Path.Combine(this.Application.Settings.FormSettings.WritePath, Path.Combine(folder, filename)));
                        }
                        catch (Exception ioEx)
                        {
                            // If the move fails, for example because the target name already
                            // exists, the input file stays in place and the run carries on.
                            Log.WriteLog(ioEx, Path.Combine(folder, filename), "Import", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows an error dialog owned by the main form. Import calls it through InvokeMethod so
        /// that it runs on the UI thread.
        /// </summary>
        private void UpdateModelInvokeIncorrectProgramVersion()
        {
            // This dialog has only an OK button and gives no choice. The run ends after it closes.
            MessageBox.Show(this.Application.Main.Form, Traduction.TradWord(@"Incorrect_program_version"), this.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void UpdateModelInvokeInvalidModelName()
        {
            // Shown on the UI thread when the model has no project number.
            MessageBox.Show(this.Application.Main.Form, Traduction.TradWord(@"Invalid_project_number"), this.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void UpdateModelInvokeEmptyModel()
        {
            // An empty model gets a warning icon instead of an error icon, but it ends the run all
            // the same.
            MessageBox.Show(this.Application.Main.Form, Traduction.TradWord(@"Empty_model"), this.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns true only when the user chooses to import despite out-of-date numbering.
        /// </summary>
        private bool UpdateModelInvokeNumberingNotUpToDate()
        {
            // The numbering warning and the question are shown on separate lines, and only the Yes
            // button returns true.
            return MessageBox.Show(this.Application.Main.Form,
                Traduction.TradWord(@"numbering_itsnot_uptodate")
                + Environment.NewLine +
                Traduction.TradWord("Do_you_even_want_to_import")
                , this.Application.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /// <summary>
        /// Returns true when the user agrees to overwrite the attribute definition files.
        /// </summary>
        private bool UpdateModelInvokeUpdateAttributes()
        {
            // The four translated lines explain what will change before asking. Yes leads Import
            // to call Update4DFiles.
            return MessageBox.Show(this.Application.Main.Form,
                Traduction.TradWord("Attributes_update_required")
                + Environment.NewLine +
                Traduction.TradWord("Attributes_update_files")
                + Environment.NewLine +
                Traduction.TradWord("Attributes_update_model")
                + Environment.NewLine +
                Traduction.TradWord("Do_you_want_to_update")
                , this.Application.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /// <summary>
        /// Returns true when the user chooses to stop after the attribute install.
        /// </summary>
        private bool UpdateModelInvokeRestart()
        {
            // Yes ends Import right after the attribute install. No lets the run go on to read the
            // file.
            return MessageBox.Show(this.Application.Main.Form,
                Traduction.TradWord("UpdateModel_restart")
                + Environment.NewLine +
                Traduction.TradWord("Do_you_want_to_exit")
                , this.Application.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        #endregion Methods
    }
}
