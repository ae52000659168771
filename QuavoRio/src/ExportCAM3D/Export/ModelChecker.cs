/*
 * Validates the Tekla model before a CAM 3D export and fills the shared ExportCAM3D collections
 * with the assemblies, parts and phases to export. CheckModel runs its checks in a fixed order:
 * program version, model name, then (except for Package exports) collection and a numbering check
 * over either the current selection or every assembly in the model. It returns on the first
 * failure with a matching ModelExportCheckingStatus, after writing to both the background worker
 * log and Log. GetAssemblyPhase is called for each assembly met, so AssPhases and ExportPhases are
 * filled as a side effect of the same pass.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Tekla;
using Jalvavel.Forms;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.Operations;
using QuavoRio.ExportCAM3D.Export;
using System;
using System.Collections;
using System.Drawing;
using TeklaVersion = ValvoNia.Cad.Tekla.TeklaVersion;

namespace QuavoRio.ExportCAM3D.Export
{
    /// <summary>
    /// Stateless apart from the inherited ExportCAM3D reference; every result is written into that
    /// object's PartIds, AssIds, AssPhases and ExportPhases.
    /// </summary>
    public class ModelChecker : ExportCAM3DBase
    {
        #region ------------------ Constructor ------------------
        internal ModelChecker(ExportCAM3D exportCAM3D) : base(exportCAM3D) { }
        #endregion ------------------ Constructor ------------------

        #region ------------------ Methods ------------------
        /// <summary>
        /// Returns Valid only after all checks pass; each failing check logs its reason and returns
        /// its own status at once, so collections may already be partly filled when a failure
        /// status comes back.
        /// </summary>
        public ModelExportCheckingStatus CheckModel()
        {
            // All checking and collection is done only when the background worker has no
            // cancellation pending at entry.
            if (!ExportCAM3D.BgwfApplication.CancellationPending)
            {
                ExportCAM3D.BgwfApplication.ReportProgress(-1, Traduction.TradWord("Model Checking"));
                ExportCAM3D.BgwfApplication.AddLogMessage("[" + DateTime.Now + "] " + Traduction.TradWord("Model Checking") + "...");
                // Version control
                string programVersion = ((ITeklaStructuresInfo)ExportCAM3D.Api.CreateNewInstance(typeof(ITeklaStructuresInfo), null)).GetCurrentProgramVersion();
                // An empty or null version string skips the version comparison entirely and
                // checking continues with the model name.
                if (!string.IsNullOrEmpty(programVersion))
                {
                    // The version text before the first space is kept and turned into an
                    // enum-style name: "2021.0 SP1" gives "2021.0", which splits on '.' into
                    // "2021" and "0" and yields "Tekla20210"; a value with no dot such as "2021"
                    // yields "Tekla2021".
                    string programVersionDigitsOnly = programVersion.Split(' ')[0];
                    string digitsTeklaVersion = "Tekla" + (string)programVersionDigitsOnly.Clone();
                    if (programVersionDigitsOnly.Split('.').Length > 1)
                        digitsTeklaVersion = "Tekla" + programVersionDigitsOnly.Split('.')[0] + programVersionDigitsOnly.Split('.')[1];

                    // The built name must equal the enum name of ExportCAM3D.Version exactly;
                    // Enum.GetName returns null for an undefined value, which never matches and so
                    // also ends in IncorrectProgramVersion.
                    if (digitsTeklaVersion != Enum.GetName(typeof(TeklaVersion), ExportCAM3D.Version))
                    {
                        ExportCAM3D.BgwfApplication.AddLogMessage("[" + DateTime.Now + "] " + Traduction.TradWord("Versione del programma non corretta"));
                        ExportCAM3D.BgwfApplication.AddLogMessage("[" + DateTime.Now + "] " + Traduction.TradWord("ATTENZIONE: La versione supportata dal plugin è la") + " "+ ExportCAM3D.GetVersion());
                        ExportCAM3D.BgwfApplication.AddLogMessage("[" + DateTime.Now + "] " + Traduction.TradWord("Versione in uso") + " " + programVersionDigitsOnly);
                        Log.WriteLog(LogEventType.WARNING, "Wrong Tekla version", "Plugin Info", "");
                        Log.WriteLog(LogEventType.WARNING, "Supported version", "Plugin Info", ExportCAM3D.GetVersion());
                        Log.WriteLog(LogEventType.WARNING, "Current version", "Plugin Info", programVersionDigitsOnly);
                        return ModelExportCheckingStatus.IncorrectProgramVersion;
                    }
                }

                // Model name check
                if (string.IsNullOrEmpty(ExportCAM3D.Api.CurrentModel.GetInfo().ModelName))
                {
                    // An empty ModelName from the current model's info stops the check with
                    // InvalidModelName before any objects are read.
                    ExportCAM3D.BgwfApplication.AddLogMessage("[" + DateTime.Now + "] " + Traduction.TradWord("Modello non salvato"));
                    Log.WriteLog(LogEventType.WARNING, "Please save the model before exporting", "Plugin Info", "");
                    return ModelExportCheckingStatus.InvalidModelName;
                }

                // Package exports skip part and assembly collection and the numbering check, so
                // PartIds and AssIds are not filled by this method in that case.
                if (ExportCAM3D.Options.SelectedExportType != ExportType.Package)
                {
                    // Cleared by any assembly whose numbering is stale; it is only acted on after
                    // the whole enumeration, so every ID is still collected first.
                    bool bIsNumberingUpToDate = true;
                    IOperation operation = (IOperation)ExportCAM3D.Api.CreateNewInstance(typeof(IOperation), null);

                    // OnlySelection walks the user's selected objects; any other ModelExport value
                    // walks every assembly in the model.
                    if (ExportCAM3D.Options.ModelExport == ModelExportType.OnlySelection)
                    {
                        Api.Model.UI.IModelObjectSelector selector = (Api.Model.UI.IModelObjectSelector)ExportCAM3D.Api.CreateNewInstance(typeof(Api.Model.UI.IModelObjectSelector), null);
                        IModelObjectEnumerator identifiersList = selector.GetSelectedObjects();
                        identifiersList.SelectInstances = false;
                        // This first MoveNext only probes for an empty selection and advances the
                        // enumerator, so a new enumerator is fetched below before the real pass.
                        if (!identifiersList.MoveNext())
                        {
                            ExportCAM3D.BgwfApplication.AddLogMessage("[" + DateTime.Now + "] " + Traduction.TradWord("Selezione vuota"));
                            Log.WriteLog(LogEventType.ERROR, "Empty Selection", "Plugin Info", "");
                            return ModelExportCheckingStatus.EmptySelection;
                        }

                        identifiersList = selector.GetSelectedObjects();
                        identifiersList.SelectInstances = false;

                        while (identifiersList.MoveNext())
                        {
                            // Once cancellation is requested the remaining objects are stepped
                            // over without processing, so the loop still runs to the end of the
                            // enumerator.
                            if (ExportCAM3D.BgwfApplication.CancellationPending)
                                continue;
                            if (identifiersList.Current != null)
                            {
                                object modelObjectInstance = ExportCAM3D.Api.CreateInstanceFrom(identifiersList.Current);
                                if (modelObjectInstance != null)
                                {
                                    IModelObject modelObj = (IModelObject)modelObjectInstance;
                                    // A selected part adds its own ID, then its assembly's ID,
                                    // main part and secondaries, so selecting one part brings in
                                    // the whole assembly it belongs to.
                                    if (modelObj is IPart)
                                    {
                                        IPart part = (IPart)modelObj;
                                        // The selected part's ID is recorded before the assembly
                                        // lookup, so a part with no assembly is still kept in
                                        // PartIds even though the loop then moves on.
                                        if (!ExportCAM3D.PartIds.Contains(part.Identifier.ID))
                                            ExportCAM3D.PartIds.Add(part.Identifier.ID);

                                        IAssembly assembly = part.GetAssembly();
                                        if (assembly == null)
                                            continue;
                                        // The phase is read before the duplicate check, so it runs
                                        // each time an assembly is reached, including repeats.
                                        GetAssemblyPhase(assembly);
                                        // AssIds acts as a visited set: when several selected
                                        // parts share one assembly, its parts and numbering are
                                        // handled only on the first.
                                        if (ExportCAM3D.AssIds.Contains(assembly.Identifier.ID))
                                            continue;

                                        ExportCAM3D.AssIds.Add(assembly.Identifier.ID);
                                        IModelObject mainPart = assembly.GetMainPart();
                                        if (!ExportCAM3D.PartIds.Contains(mainPart.Identifier.ID))
                                            ExportCAM3D.PartIds.Add(mainPart.Identifier.ID);
                                        foreach (IModelObject secondary in assembly.GetSecondaries())
                                        {
                                            if (!ExportCAM3D.PartIds.Contains(secondary.Identifier.ID))
                                                ExportCAM3D.PartIds.Add(secondary.Identifier.ID);
                                        }

                                        // Numbering is checked once per newly seen assembly.
                                        if (operation.IsNumberingUpToDate(assembly))
                                            continue;

                                        bIsNumberingUpToDate = false;
                                        if (!bIsNumberingUpToDate)
                                            continue;
                                    }
                                    // A selected assembly is handled like one found in whole-model
                                    // mode: dedup on AssIds, numbering check, then its parts.
                                    if (modelObj is IAssembly)
                                    {
                                        IAssembly assembly = (IAssembly)modelObj;
                                        if (assembly != null)
                                        {
                                            GetAssemblyPhase(assembly);
                                            if (ExportCAM3D.AssIds.Contains(assembly.Identifier.ID))
                                                continue;

                                            ExportCAM3D.AssIds.Add(assembly.Identifier.ID);

                                            if (!operation.IsNumberingUpToDate(assembly))
                                                bIsNumberingUpToDate = false;

                                            // The assembly is selected again from the current
                                            // model by its ID and wrapped through the API, and
                                            // that instance supplies the main part and
                                            // secondaries.
                                            IIdentifier tempIdentifier = (IIdentifier)ExportCAM3D.Api.CreateNewInstance(typeof(IIdentifier) , new object[1] { assembly.Identifier.ID});
                                            
                                            IModelObject tempModelObject = ExportCAM3D.Api.CurrentModel.SelectModelObject(tempIdentifier);
                                            IAssembly tempAssembly = (IAssembly)ExportCAM3D.Api.CreateInstanceFrom(tempModelObject.Obj);
                                            if (tempAssembly.GetMainPart() != null)
                                            {
                                                // The main part's ID and the secondaries' IDs are
                                                // added only when the main part can be wrapped as an
                                                // IPart; otherwise this assembly contributes only
                                                // its own ID.
                                                if ((IPart)ExportCAM3D.Api.CreateInstanceFrom(tempAssembly.GetMainPart().Obj) != null)
                                                {
                                                    IModelObject mainPartModelObj = tempAssembly.GetMainPart();
                                                    IPart mainPart = (IPart)ExportCAM3D.Api.CreateInstanceFrom(mainPartModelObj.Obj);
                                                    if (mainPart != null)
                                                    {
                                                        if (!ExportCAM3D.PartIds.Contains(mainPart.Identifier.ID))
                                                            ExportCAM3D.PartIds.Add(mainPart.Identifier.ID);
                                                    }
                                                    ArrayList secondaries = tempAssembly.GetSecondaries();
                                                    if (secondaries != null)
                                                    {
                                                        if (secondaries != null && secondaries.Count > 0)
                                                        {
                                                            // Secondary IDs are added without being wrapped
                                                            // through the API, using the identifiers the
                                                            // assembly returns.
                                                            foreach (IModelObject secondary in secondaries)
                                                            {
                                                                if (!ExportCAM3D.PartIds.Contains(secondary.Identifier.ID))
                                                                    ExportCAM3D.PartIds.Add(secondary.Identifier.ID);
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

                        // The test uses the shared AssIds collection as a whole; a selection
                        // holding only objects that are neither parts with an assembly nor
                        // assemblies leaves it empty and returns EmptySelection.
                        if (ExportCAM3D.AssIds.Count == 0)
                        {
                            ExportCAM3D.BgwfApplication.AddLogMessage("[" + DateTime.Now + "] " + Traduction.TradWord("Selezione vuota"));
                            Log.WriteLog(LogEventType.WARNING, "Empty Selection", "Plugin Info", "");
                            return ModelExportCheckingStatus.EmptySelection;
                        }
                    }
                    else
                    {
                        // In whole-model mode only objects of type ASSEMBLY are enumerated, so
                        // loose parts are reached only through their assembly's main part and
                        // secondaries.
                        IModelObjectSelector selector = ExportCAM3D.Api.CurrentModel.GetModelObjectSelector();
                        IModelObjectEnumerator allIdentifiersList = selector.GetAllObjectsWithType(TModelObject.ModelObjectEnum.ASSEMBLY);
                        allIdentifiersList.SelectInstances = false;
                        // Probe for an empty model; as in the selection branch, it consumes the
                        // enumerator, so the listing is requested again below.
                        if (!allIdentifiersList.MoveNext())
                        {
                            ExportCAM3D.BgwfApplication.AddLogMessage("[" + DateTime.Now + "] " + Traduction.TradWord("Modello vuoto"));
                            Log.WriteLog(LogEventType.WARNING, "Empty Model", "Plugin Info", "");
                            return ModelExportCheckingStatus.EmptyModel;
                        }

                        allIdentifiersList = selector.GetAllObjectsWithType(TModelObject.ModelObjectEnum.ASSEMBLY);
                        allIdentifiersList.SelectInstances = false;
                        while (allIdentifiersList.MoveNext())
                        {
                            if (allIdentifiersList.Current != null)
                            {
                                object modelObjectInstance = ExportCAM3D.Api.CreateInstanceFrom(allIdentifiersList.Current);
                                if (modelObjectInstance != null)
                                {
                                    IModelObject modelObject = (IModelObject)modelObjectInstance;
                                    if (modelObject is IAssembly)
                                    {
                                        // Phase is stored before the duplicate test, matching the
                                        // selection branch.
                                        GetAssemblyPhase((IAssembly)modelObject);
                                        if (ExportCAM3D.AssIds.Contains(modelObject.Identifier.ID))
                                            continue;

                                        ExportCAM3D.AssIds.Add(modelObject.Identifier.ID);

                                        // One stale assembly is enough to fail the whole check
                                        // later, but enumeration continues so all IDs are still
                                        // gathered.
                                        if (!operation.IsNumberingUpToDate(modelObject))
                                            bIsNumberingUpToDate = false;

                                        IIdentifier tempIdentifier = (IIdentifier)ExportCAM3D.Api.CreateNewInstance(typeof(IIdentifier), new object[1] { modelObject.Identifier.ID});
                                        IModelObject tempModelObject = ExportCAM3D.Api.CurrentModel.SelectModelObject(tempIdentifier);
                                        IAssembly tempAssembly = (IAssembly)ExportCAM3D.Api.CreateInstanceFrom(tempModelObject.Obj);
                                        // Each step from main part to its wrapped IPart is checked
                                        // for null; a failure at any step skips the main part and
                                        // secondaries of that assembly.
                                        if (tempAssembly.GetMainPart() != null)
                                        {
                                            if (tempAssembly.GetMainPart().Obj != null)
                                            {
                                                if ((IPart)ExportCAM3D.Api.CreateInstanceFrom(tempAssembly.GetMainPart().Obj) != null)
                                                {
                                                    IModelObject mainPartModelObj = tempAssembly.GetMainPart();
                                                    IPart mainPart = (IPart)ExportCAM3D.Api.CreateInstanceFrom(mainPartModelObj.Obj);
                                                    if (mainPart != null)
                                                    {
                                                        if (!ExportCAM3D.PartIds.Contains(mainPart.Identifier.ID))
                                                            ExportCAM3D.PartIds.Add(mainPart.Identifier.ID);
                                                    }
                                                    var secondaries = tempAssembly.GetSecondaries();
                                                    // GetSecondaries may return null or an empty list;
                                                    // both leave PartIds unchanged.
                                                    if (secondaries != null && secondaries.Count > 0)
                                                        foreach (IModelObject secondary in secondaries)
                                                        {
                                                            if (!ExportCAM3D.PartIds.Contains(secondary.Identifier.ID))
                                                                ExportCAM3D.PartIds.Add(secondary.Identifier.ID);
                                                        }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Reached when enumeration found objects but none were recorded in AssIds,
                        // for example when none could be wrapped as IAssembly.
                        if (ExportCAM3D.AssIds.Count == 0)
                        {
                            ExportCAM3D.BgwfApplication.AddLogMessage("[" + DateTime.Now + "] " + Traduction.TradWord("Modello vuoto"));
                            Log.WriteLog(LogEventType.WARNING, "Empty Model", "Plugin Info", "");
                            return ModelExportCheckingStatus.EmptyModel;
                        }
                    }

                    // Numbering is judged only after collection, so on NumberingNotUpToDate the ID
                    // collections are already filled for every assembly visited.
                    if (!bIsNumberingUpToDate)
                    {
                        ExportCAM3D.BgwfApplication.AddLogMessage("[" + DateTime.Now + "] " + Traduction.TradWord("Numerazione non aggiornata. Rinumerare gli oggetti e riavviare l'applicazione."));
                        Log.WriteLog(LogEventType.ERROR, "Numbering not up to date. Restart the Application", "Plugin Info", "");
                        return ModelExportCheckingStatus.NumberingNotUpToDate;
                    }
                }

                // The completion text is wrapped in a green colour tag and a closing tag for the
                // log view, followed by a blank line.
                ExportCAM3D.BgwfApplication.AddLogMessage(ColorAssignment.GetTag(ColorAssignment.GetColor(KnownColor.Green)) + Traduction.TradWord("Elaborazione completata") + ColorAssignment.GetTag() +  " ...");
                ExportCAM3D.BgwfApplication.AddLogMessage(string.Empty);
                return ModelExportCheckingStatus.Valid;
            }


            return ModelExportCheckingStatus.Valid;
        }
        /// <summary>
        /// Stores the phase of an assembly.
        /// </summary>
        /// <param name="assembly">The assembly</param>
        private void GetAssemblyPhase(IAssembly assembly)
        {
            // A null assembly records nothing.
            if (assembly == null)
                return;

            IPhase phase = (IPhase)ExportCAM3D.Api.CreateNewInstance(typeof(IPhase));

            // The phase is stored only when GetPhase reports success, keyed by the assembly ID in
            // AssPhases and also appended to ExportPhases.
            if (assembly.GetPhase(out phase))
            {
                this.ExportCAM3D.AssPhases[assembly.Identifier.ID] = phase;
                ExportCAM3D.ExportPhases.Add(phase);
            }
        }
        #endregion


    }
}
