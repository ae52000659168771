/*
 * Selects or filters Tekla model objects (the model, phases, assemblies and parts) by name or
 * number keys, through an api object that creates every model, filter, selector and view wrapper.
 * SelectElements and FilterElements switch on the TeklaObject kind and call private helpers. These
 * read the open model's project number and forward it to public methods that take a model name, an
 * optional phase key, an optional assembly key and a key array. Selection methods either build a
 * binary filter expression collection and enumerate the matching objects, or walk all objects and
 * match them in memory; either way they pass the collected list to a single
 * IModelObjectSelector.Select call. Filter methods build the same kind of expression, write it to
 * an .obj_filter file under the model folder and apply it to the first visible view. Each long
 * step checks the background worker for a pending cancellation and then returns a cancelled
 * status.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Cad.Tekla;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Model;
using QuavoRio.Application;
using AssemblyFilter = QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using PartFilter = QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using UI = QuavoRio.Api.Model.UI;

namespace QuavoRio.TeklaLink
{
    /// <summary>
    /// Implements both link interfaces on top of TeklaStructures, from which it takes the api,
    /// application, isMacro and bgwfApplication members and CheckModel. The two dispatchers throw
    /// when api is null. The other methods report their outcome as a TeklaSelectionStatus or
    /// TeklaFilteringStatus value.
    /// </summary>
    internal sealed class TeklaLink : TeklaStructures, ITeklaLink, ITeklaApplication
    {
        /// <summary>
        /// Both constructors only forward their argument to the base class. This internal one takes
        /// the QuavoRio application wrapper, and the public one below takes the ValvoNia.Cad.Tekla
        /// application type.
        /// </summary>
        internal TeklaLink(QuavoRio.Application.TeklaApplication application)
            : base(application)
        {
        }

        public TeklaLink(ValvoNia.Cad.Tekla.TeklaApplication type) : base(type)
        {
        }

        /// <summary>
        /// Runs one selection and, when isMacro is set, reports the outcome in a message box. It
        /// throws when no api connection exists. When isMacro is false, nothing is shown.
        /// </summary>
        internal void SelectElements(SelectionMode selection, TeklaObject element, string[] keys)
        {
            // A null api throws here, while the private helpers below report the same case as
            // NotModelOpen. Callers of SelectElements must be ready for the exception.
            if (api == null)
            {
                throw new UnauthorizedAccessException();
            }
            // The element kind picks one helper. The Phase helper accepts both ByName and ById
            // keys. The Assembly and Part helpers handle ByName only, and the Model helper ignores
            // both mode and keys.
            switch (element)
            {
                case TeklaObject.Model:
                    {
                        // SelectModel takes no keys, so the keys argument has no effect for the
                        // Model case.
                        TeklaSelectionStatus teklaSelectionStatus4 = SelectModel();
                        // A message is shown only when isMacro is set and the selection returned
                        // Success. Every other outcome returns silently.
                        if (!isMacro || teklaSelectionStatus4 != TeklaSelectionStatus.Success)
                        {
                            break;
                        }
                        // For a Success result in the model case, the Messages key and the
                        // Asterisk icon are used as they stand.
                        MessageBox.Show(Messages.NoModelsSelected, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                case TeklaObject.Phase:
                    {
                        // The private SelectPhases reads the project number itself, so no model
                        // name is passed in from here.
                        TeklaSelectionStatus teklaSelectionStatus = SelectPhases(selection, keys);
                        if (!isMacro)
                        {
                            // Without isMacro, break leaves the outer switch and the method ends,
                            // because nothing follows the switch.
                            break;
                        }
                        // Status values not listed below return without any message.
                        switch (teklaSelectionStatus)
                        {
                            case TeklaSelectionStatus.Success:
                                MessageBox.Show(Messages.NoPhasesSelected, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            // PhaseNotFound and NoComponentFound get the Exclamation icon, while
                            // Success gets Asterisk. InvalidModel, NoElementSelected,
                            // SelectionCancelled and NotModelOpen fall to the return after the
                            // inner switch and show nothing.
                            case TeklaSelectionStatus.PhaseNotFound:
                                MessageBox.Show(Messages.NoStructureOpen, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            case TeklaSelectionStatus.NoComponentFound:
                                MessageBox.Show(Messages.PhasesNotFound, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                        }
                        return;
                    }
                case TeklaObject.Assembly:
                    {
                        // With ById, SelectAssemblies returns NotModelOpen, which no case below
                        // handles, so no message appears even when isMacro is set.
                        TeklaSelectionStatus teklaSelectionStatus = SelectAssemblies(selection, keys);
                        if (!isMacro)
                        {
                            break;
                        }
                        switch (teklaSelectionStatus)
                        {
                            case TeklaSelectionStatus.Success:
                                MessageBox.Show(Messages.NoAssembliesSelected, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            // The same NoStructureOpen message key is shown for PhaseNotFound
                            // whether phases, assemblies or parts were being selected.
                            case TeklaSelectionStatus.PhaseNotFound:
                                MessageBox.Show(Messages.NoStructureOpen, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            case TeklaSelectionStatus.NoComponentFound:
                                MessageBox.Show(Messages.AssembliesNotFound, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                        }
                        return;
                    }
                case TeklaObject.Part:
                    {
                        // Part selection passes only the part keys. The private SelectParts leaves
                        // the phase and assembly constraints empty.
                        TeklaSelectionStatus teklaSelectionStatus = SelectParts(selection, keys);
                        if (!isMacro)
                        {
                            break;
                        }
                        switch (teklaSelectionStatus)
                        {
                            case TeklaSelectionStatus.Success:
                                MessageBox.Show(Messages.NoPartsSelected, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            case TeklaSelectionStatus.PhaseNotFound:
                                MessageBox.Show(Messages.NoStructureOpen, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            case TeklaSelectionStatus.NoComponentFound:
                                MessageBox.Show(Messages.PartsNotFound, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                        }
                        return;
                    }
                // Any other TeklaObject value returns at once without running a selection.
                default:
                    return;
            }
        }

        /// <summary>
        /// Uses the open model's project number as the model name passed to CheckModel.
        /// </summary>
        private TeklaSelectionStatus SelectModel()
        {
            // The ternary reduces to a null test on api. A null api means the current model cannot
            // be read, so NotModelOpen is returned instead of throwing.
            if ((!(api != null) ? 0 : 1) == 0)
            {
                return TeklaSelectionStatus.NotModelOpen;
            }
            // The name comes from the open model's project info, so the CheckModel call that
            // follows is made with a name taken from the open model itself.
            string modelName = api.CurrentModel.GetProjectInfo().ProjectNumber;
            return SelectModelByName(modelName);
        }

        /// <summary>
        /// Passes an empty list to the selector. Select returning true maps to Success. A
        /// missing selector or a false result maps to NoElementSelected.
        /// </summary>
        public TeklaSelectionStatus SelectModelByName(string modelName)
        {
            // CheckModel runs before any api instance is created, so a rejected name returns
            // InvalidModel without building a selector.
            if (!CheckModel(modelName))
            {
                return TeklaSelectionStatus.InvalidModel;
            }
            // The selector is created by type through the api. A null result is handled below as
            // NoElementSelected and is never dereferenced.
            UI.IModelObjectSelector modelObjectSelector = (UI.IModelObjectSelector)api.CreateNewInstance(typeof(UI.IModelObjectSelector));
            ArrayList arrayList = new ArrayList();
            if ((modelObjectSelector != null))
            {
                // Select receives the empty list created above, and its boolean result alone
                // decides between Success and NoElementSelected.
                if (!modelObjectSelector.Select(arrayList))
                {
                    return TeklaSelectionStatus.NoElementSelected;
                }
                return TeklaSelectionStatus.Success;
            }
            return TeklaSelectionStatus.NoElementSelected;
        }

        /// <summary>
        /// ByName and ById are forwarded. Any other mode is reported as NotModelOpen.
        /// </summary>
        private TeklaSelectionStatus SelectPhases(SelectionMode mode, string[] keys)
        {
            // This is the same null test as in SelectModel. It runs before the mode is looked at,
            // so a null api gives NotModelOpen for every mode.
            if ((!(api != null) ? 0 : 1) == 0)
            {
                return TeklaSelectionStatus.NotModelOpen;
            }
            string modelName = api.CurrentModel.GetProjectInfo().ProjectNumber;
            switch (mode)
            {
                // ByName goes to SelectPhasesByName and ById to SelectPhasesByNumber. Both end in
                // the same private SelectPhases, with the mode fixed.
                case SelectionMode.ByName:
                    return SelectPhasesByName(modelName, keys);
                case SelectionMode.ById:
                    return SelectPhasesByNumber(modelName, keys);
                default:
                    return TeklaSelectionStatus.NotModelOpen;
            }
        }

        /// <summary>
        /// Fixes the mode to ById, so each key is later trimmed and parsed as an integer phase
        /// number.
        /// </summary>
        public TeklaSelectionStatus SelectPhasesByNumber(string modelName, string[] phaseNumbers)
        {
            return SelectPhases(modelName, SelectionMode.ById, phaseNumbers);
        }

        /// <summary>
        /// Fixes the mode to ByName, so the keys later go to the phase-name comparison.
        /// </summary>
        public TeklaSelectionStatus SelectPhasesByName(string modelName, string[] phaseNames)
        {
            return SelectPhases(modelName, SelectionMode.ByName, phaseNames);
        }

        /// <summary>
        /// Returns SelectionCancelled (FilteringCancelled when filtering) before any model access when a background worker exists and
        /// has a cancellation pending. With no worker, the work always runs. Phase selection always
        /// goes through the filter-based path here.
        /// </summary>
        private TeklaSelectionStatus SelectPhases(string modelName, SelectionMode mode, string[] phases)
        {
            // The test passes when there is no background worker or when the worker has no
            // cancellation pending. The same two-part test recurs throughout the class.
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                return SelectPhasesWithFilter(modelName, mode, phases);
            }
            return TeklaSelectionStatus.SelectionCancelled;
        }

        /// <summary>
        /// This variant matches phases in memory instead of through a filter. It walks every
        /// assembly in the model and keeps those whose phase number equals one of the matched
        /// phases.
        /// </summary>
        private TeklaSelectionStatus SelectPhasesWithoutFilter(string modelName, SelectionMode mode, string[] phases)
        {
            // This is the same entry test as in the other entry points. When a cancellation is
            // already pending, the method skips the body and returns SelectionCancelled at its end
            // without touching the model.
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                // The current model is fetched before CheckModel, but nothing is read from it
                // until the name has been accepted.
                IModel currentModel = api.CurrentModel;
                if (!CheckModel(modelName))
                {
                    return TeklaSelectionStatus.InvalidModel;
                }
                // result records that some key matched, and list gathers the matched phases in the
                // order GetPhases yields them.
                bool result = false;
                List<IPhase> list = new List<IPhase>();
                // The cancellation check runs on each phase, so a long phase list can be
                // interrupted partway through.
                foreach (object phase in currentModel.GetPhases())
                {
                    if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                    {
                        return TeklaSelectionStatus.SelectionCancelled;
                    }
                    if (phase == null)
                    {
                        continue;
                    }
                    // Raw enumerator items are wrapped through the api before their properties are
                    // read.
                    IPhase phase2 = (IPhase)api.CreateInstanceFrom(phase);
                    switch (mode)
                    {
                        case SelectionMode.ById:
                            {
                                // TryParse always writes result2, so its starting value of -1
                                // never takes part in a comparison. A failed parse skips the key
                                // through the first half of the test.
                                int result2 = -1;
                                string[] array3 = phases;
                                foreach (string value in array3)
                                {
                                    // A key such as " 07 " is trimmed and parses to 7, so it
                                    // matches phase number 7.
                                    if ((int.TryParse(value.Trim(), out result2) ? 0 : 1) != 0 || phase2.PhaseNumber != result2)
                                    {
                                        continue;
                                    }
                                    list.Add(phase2);
                                    result = true;
                                    break;
                                }
                                break;
                            }
                        case SelectionMode.ByName:
                            {
                                string[] array2 = phases;
                                foreach (string value2 in array2)
                                {
                                    // Both sides are upper-cased and trimmed, so the keys " b1 "
                                    // and "B1" compare equal to the phase name "B1".
                                    if (phase2.PhaseName.ToUpper().Trim() != value2.ToUpper().Trim())
                                    {
                                        continue;
                                    }
                                    list.Add(phase2);
                                    result = true;
                                    break;
                                }
                                break;
                            }
                        // A mode other than ById or ByName skips every phase. result then stays
                        // false, and the method ends with PhaseNotFound.
                        default:
                            continue;
                    }
                }
                // If no key matched a phase, the assembly walk is skipped entirely.
                if ((!result ? 0 : 1) == 0 || list.Count <= 0)
                {
                    return TeklaSelectionStatus.PhaseNotFound;
                }
                // The selector is created only after at least one phase has matched.
                UI.IModelObjectSelector modelObjectSelector = (UI.IModelObjectSelector)api.CreateNewInstance(typeof(UI.IModelObjectSelector));
                ArrayList arrayList = new ArrayList();
                // When the selector is null, the walk is skipped and arrayList stays empty. The
                // result is then NoComponentFound, so Select is never called on a null selector.
                if ((modelObjectSelector != null))
                {
                    // Only ASSEMBLY objects are enumerated, so the list handed to Select holds
                    // assemblies, not parts.
                    IModelObjectEnumerator allObjectsWithType = currentModel.GetModelObjectSelector().GetAllObjectsWithType(TModelObject.ModelObjectEnum.ASSEMBLY);
                    while (allObjectsWithType.MoveNext())
                    {
                        if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                        {
                            return TeklaSelectionStatus.SelectionCancelled;
                        }
                        if (allObjectsWithType.Current == null)
                        {
                            continue;
                        }
                        // CreateInstanceFrom can return null. Such entries are skipped and do not
                        // end the walk.
                        object obj = api.CreateInstanceFrom(allObjectsWithType.Current);
                        if (obj == null)
                        {
                            continue;
                        }
                        IModelObject modelObject = (IModelObject)obj;
                        IPhase result3 = null;
                        // Assemblies whose phase cannot be read are skipped. An assembly is added
                        // once for each matched phase with its number. The list holds distinct
                        // phases, so that is at most once per assembly.
                        if ((modelObject.GetPhase(out result3) ? 0 : 1) == 0)
                        {
                            foreach (IPhase item in list)
                            {
                                // For matched phases 1 and 4, an assembly in phase 4 is added, and
                                // one in phase 2 is not.
                                if (item.PhaseNumber == result3.PhaseNumber)
                                {
                                    arrayList.Add(modelObject);
                                }
                            }
                        }
                    }
                }
                // Select is reached only with a non-null selector, because a null selector leaves
                // arrayList empty.
                if (arrayList.Count > 0)
                {
                    // The selector receives the whole collected list in a single call.
                    if ((modelObjectSelector.Select(arrayList) ? 0 : 1) == 0)
                    {
                        return TeklaSelectionStatus.Success;
                    }
                    return TeklaSelectionStatus.NoElementSelected;
                }
                return TeklaSelectionStatus.NoComponentFound;
            }
            return TeklaSelectionStatus.SelectionCancelled;
        }

        /// <summary>
        /// Selects every beam, contour plate and poly beam whose phase matches one of the keys. The
        /// phase list collects the phases that the keys name. The filter is then built from the
        /// numbers of those phases.
        /// </summary>
        private TeklaSelectionStatus SelectPhasesWithFilter(string modelName, SelectionMode mode, string[] phases)
        {
            // This is the same entry test as in the other selection methods. When a cancellation
            // is already pending, the body is skipped and SelectionCancelled is returned at the
            // end.
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                IModel currentModel = api.CurrentModel;
                if (!CheckModel(modelName))
                {
                    // When CheckModel rejects modelName, InvalidModel is returned before any phase
                    // is read.
                    return TeklaSelectionStatus.InvalidModel;
                }
                bool result = false;
                List<IPhase> list = new List<IPhase>();
                // Every phase of the model is visited, even after a match, so the list can hold
                // several phases when several keys match.
                foreach (object phase in currentModel.GetPhases())
                {
                    // Cancellation is checked once per phase here and once per object in the
                    // enumeration below, so a long run can stop at either stage.
                    if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                    {
                        return TeklaSelectionStatus.SelectionCancelled;
                    }
                    if (phase == null)
                    {
                        continue;
                    }
                    // The raw enumerator item is wrapped through the api before PhaseName or
                    // PhaseNumber is read.
                    IPhase phase2 = (IPhase)api.CreateInstanceFrom(phase);
                    switch (mode)
                    {
                        // Phase names are compared case-insensitively after trimming on both
                        // sides. For example, the key " level 2 " matches the phase "LEVEL 2".
                        case SelectionMode.ByName:
                            {
                                string[] array2 = phases;
                                foreach (string value in array2)
                                {
                                    if (phase2.PhaseName.ToUpper().Trim() != value.ToUpper().Trim())
                                    {
                                        continue;
                                    }
                                    list.Add(phase2);
                                    result = true;
                                    // The break stops at the first key that matches, so each phase
                                    // is added to the list at most once, even when duplicate keys
                                    // are given.
                                    break;
                                }
                                break;
                            }
                        case SelectionMode.ById:
                            {
                                // Keys that do not parse as integers are skipped, not treated as
                                // errors. For example, "3a" never matches, while " 3 " matches
                                // phase number 3 because it is trimmed before parsing.
                                int result2 = -1;
                                string[] array3 = phases;
                                foreach (string value2 in array3)
                                {
                                    if ((int.TryParse(value2.Trim(), out result2) ? 0 : 1) != 0 || phase2.PhaseNumber != result2)
                                    {
                                        continue;
                                    }
                                    list.Add(phase2);
                                    result = true;
                                    break;
                                }
                                break;
                            }
                        // Other modes skip the phase. If nothing matches at all, the method
                        // returns PhaseNotFound below.
                        default:
                            continue;
                    }
                }
                // PhaseNotFound is returned when no key matched any phase. This covers an empty
                // key array, which leaves the list empty.
                if ((!result ? 0 : 1) == 0 || list.Count <= 0)
                {
                    return TeklaSelectionStatus.PhaseNotFound;
                }
                // One phase attribute expression is shared by every comparison. Each matched
                // phase becomes "phase IS_EQUAL number", using the phase number found above.
                AssemblyFilter.IPhase psPhase = (AssemblyFilter.IPhase)api.CreateNewInstance(typeof(AssemblyFilter.IPhase), null);
                List<IBinaryFilterExpression> list2 = new List<IBinaryFilterExpression>();
                // Each matched phase number becomes a string, because the filter compares string
                // constants. A ByName key that matched the phase "LEVEL 2" with number 2 turns
                // into the constant "2", so phase names never reach the filter.
                string[] array4 = list.ConvertAll(p => p.PhaseNumber.ToString()).ToArray();
                foreach (string text in array4)
                {
                    // The constant is created through the api, with the phase number text as its
                    // single constructor argument.
                    IStringConstantFilterExpression filterName = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { text });
                    IBinaryFilterExpression item = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                    {
                        psPhase,
                        StringOperatorType.IS_EQUAL,
                        filterName
                    });
                    list2.Add(item);
                }
                if (list2.Count > 0)
                {
                    // The collection starts empty and receives one OR item per expression, in the
                    // order of the matched phases.
                    IBinaryFilterExpressionCollection binaryFilterExpressionCollection = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                    foreach (IBinaryFilterExpression item2 in list2)
                    {
                        // Each item carries BOOLEAN_OR, so the collection means "phase = k1 OR
                        // phase = k2 OR ...". For keys {"1", "4"}, the filter keeps objects in
                        // phase 1 or phase 4.
                        IBinaryFilterExpressionItem item3 = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                        {
                            item2,
                            BinaryFilterOperatorType.BOOLEAN_OR
                        });
                        binaryFilterExpressionCollection.Add(item3);
                    }
                    if (binaryFilterExpressionCollection.Count > 0)
                    {
                        // The selector is created only once the filter holds at least one term.
                        UI.IModelObjectSelector modelObjectSelector = (UI.IModelObjectSelector)api.CreateNewInstance(typeof(UI.IModelObjectSelector));
                        ArrayList arrayList = new ArrayList();
                        if ((modelObjectSelector != null))
                        {
                            // The model's object selector evaluates the filter. The loop below
                            // wraps each yielded object before testing its type.
                            IModelObjectEnumerator objectsByFilter = currentModel.GetModelObjectSelector().GetObjectsByFilter(binaryFilterExpressionCollection);
                            // SelectInstances is set to false before enumeration starts, so the
                            // enumerator only yields objects and does not also select them in the
                            // user interface. The explicit Select call below is then the only
                            // selection made.
                            objectsByFilter.SelectInstances = false;
                            while (objectsByFilter.MoveNext())
                            {
                                // Cancellation is checked before each object, so a large result
                                // can be abandoned partway. Nothing is selected in that case.
                                if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                                {
                                    return TeklaSelectionStatus.SelectionCancelled;
                                }
                                if (objectsByFilter.Current == null)
                                {
                                    continue;
                                }
                                // Objects the api cannot wrap come back null and are skipped.
                                object obj = api.CreateInstanceFrom(objectsByFilter.Current);
                                if (obj == null)
                                {
                                    continue;
                                }
                                IModelObject modelObject = (IModelObject)obj;
                                // Only beams, contour plates and poly beams are kept. Any other
                                // object the filter returns is dropped before selection.
                                if ((!(modelObject is IBeam) ? 0 : 1) == 0 && (!(modelObject is IContourPlate) ? 0 : 1) == 0 && !(modelObject is IPolyBeam))
                                {
                                    continue;
                                }
                                // Objects are added in enumeration order, and Select later
                                // receives the whole list in one call.
                                arrayList.Add(modelObject);
                            }
                        }
                        // An empty result gives NoComponentFound. If selection is attempted and the
                        // application rejects it, the result is NoElementSelected.
                        if (arrayList.Count > 0)
                        {
                            // A false result from Select gives NoElementSelected, which is
                            // distinct from the NoComponentFound returned for an empty list.
                            if ((modelObjectSelector.Select(arrayList) ? 0 : 1) == 0)
                            {
                                return TeklaSelectionStatus.Success;
                            }
                            return TeklaSelectionStatus.NoElementSelected;
                        }
                        return TeklaSelectionStatus.NoComponentFound;
                    }
                }
                // This is reached only when no filter expression could be built, which means the
                // key array was empty.
                return TeklaSelectionStatus.NoElementSelected;
            }
            return TeklaSelectionStatus.SelectionCancelled;
        }

        /// <summary>
        /// Only ByName is handled here. Any other mode returns NotModelOpen without touching the
        /// model.
        /// </summary>
        private TeklaSelectionStatus SelectAssemblies(SelectionMode mode, string[] keys)
        {
            // A null api gives NotModelOpen before the project number is read.
            if ((!(api != null) ? 0 : 1) == 0)
            {
                return TeklaSelectionStatus.NotModelOpen;
            }
            // The project number is passed on as modelName, to be checked by CheckModel in the
            // filter-based method.
            string modelName = api.CurrentModel.GetProjectInfo().ProjectNumber;
            switch (mode)
            {
                case SelectionMode.ByName:
                    // An empty phase key disables the phase constraint in the method called below.
                    return SelectAssembliesByName(modelName, string.Empty, keys);
                default:
                    return TeklaSelectionStatus.NotModelOpen;
            }
        }

        /// <summary>
        /// The phase key is always read as a phase number (ById), and the assembly keys are always
        /// read as names.
        /// </summary>
        public TeklaSelectionStatus SelectAssembliesByName(string modelName, string phaseNumber, string[] assemblyNames)
        {
            return SelectAssemblies(modelName, SelectionMode.ById, phaseNumber, SelectionMode.ByName, assemblyNames);
        }

        /// <summary>
        /// Assemblies are always selected through the filter-based path. The WithoutFilter variant
        /// is not reached from here.
        /// </summary>
        public TeklaSelectionStatus SelectAssemblies(string modelName, SelectionMode phaseSelection, string phaseKey, SelectionMode assemblySelection, string[] assemblyKeys)
        {
            // When the worker has a cancellation pending, this returns SelectionCancelled without
            // any model access. Otherwise the filter-based method does all the work.
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                return SelectAssembliesWithFilter(modelName, phaseSelection, phaseKey, assemblySelection, assemblyKeys);
            }
            return TeklaSelectionStatus.SelectionCancelled;
        }

        /// <summary>
        /// This variant matches assemblies in memory. A key is compared either with the
        /// ASSEMBLY_PREFIX report property (ByName) or with the object's integer ID (ById). When a
        /// phase key is given, the assembly's phase number must also equal that of the phase that
        /// was found.
        /// </summary>
        public TeklaSelectionStatus SelectAssembliesWithoutFilter(string modelName, SelectionMode phaseSelection, string phaseKey, SelectionMode assemblySelection, string[] assemblyKeys)
        {
            // This variant uses the same entry test and phase lookup as the filter-based one. Only
            // the way assemblies are matched differs.
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                IModel currentModel = api.CurrentModel;
                if (!CheckModel(modelName))
                {
                    return TeklaSelectionStatus.InvalidModel;
                }
                // result and result2 record the phase found for phaseKey. Both stay unset when
                // phaseKey is empty.
                bool result = false;
                IPhase result2 = null;
                // The phase lookup runs only when a phase key is given. With an empty or null key,
                // the phase variables stay unset and every phase is accepted.
                if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) == 0)
                {
                    // The phase enumerator is driven by hand with MoveNext. It runs to the end
                    // even after a match, and it checks for cancellation on each phase.
                    IEnumerator enumerator = currentModel.GetPhases().GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                        {
                            return TeklaSelectionStatus.SelectionCancelled;
                        }
                        if (enumerator.Current == null)
                        {
                            continue;
                        }
                        IPhase phase = (IPhase)api.CreateInstanceFrom(enumerator.Current);
                        switch (phaseSelection)
                        {
                            case SelectionMode.ByName:
                                if (phase.PhaseName.ToUpper().Trim() != phaseKey.ToUpper().Trim())
                                {
                                    continue;
                                }
                                result2 = phase;
                                result = true;
                                // result is always true at this point, so the break always leaves
                                // the switch. The while loop keeps running, and a later matching
                                // phase replaces the earlier one, so the last match wins.
                                if (result)
                                {
                                    break;
                                }
                                continue;
                            case SelectionMode.ById:
                                {
                                    int result3 = -1;
                                    // phaseKey is parsed again for each phase. A non-numeric key
                                    // such as "A" never matches, so the method ends with
                                    // PhaseNotFound.
                                    if ((int.TryParse(phaseKey.Trim(), out result3) ? 0 : 1) != 0 || phase.PhaseNumber != result3)
                                    {
                                        continue;
                                    }
                                    result2 = phase;
                                    result = true;
                                    if (result)
                                    {
                                        break;
                                    }
                                    continue;
                                }
                            default:
                                continue;
                        }
                    }
                }
                // Work continues if no phase was requested, or if the requested phase was found.
                // Otherwise the method returns PhaseNotFound.
                if (string.IsNullOrEmpty(phaseKey) || (result && result2 != null))
                {
                    // The selector is created only after the phase test has passed.
                    UI.IModelObjectSelector modelObjectSelector = (UI.IModelObjectSelector)api.CreateNewInstance(typeof(UI.IModelObjectSelector));
                    ArrayList arrayList = new ArrayList();
                    if ((modelObjectSelector != null))
                    {
                        // Every assembly in the model is enumerated, and the keys narrow them down
                        // in memory.
                        IModelObjectEnumerator allObjectsWithType = currentModel.GetModelObjectSelector().GetAllObjectsWithType(TModelObject.ModelObjectEnum.ASSEMBLY);
                        while (allObjectsWithType.MoveNext())
                        {
                            if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                            {
                                return TeklaSelectionStatus.SelectionCancelled;
                            }
                            if (allObjectsWithType.Current == null)
                            {
                                continue;
                            }
                            object obj = api.CreateInstanceFrom(allObjectsWithType.Current);
                            if (obj == null)
                            {
                                continue;
                            }
                            IModelObject modelObject = (IModelObject)obj;
                            string result4 = string.Empty;
                            // The ID is read up front so that it is ready for the ById comparison
                            // below.
                            int iD = modelObject.Identifier.ID;
                            // Assemblies without a readable ASSEMBLY_PREFIX are skipped, even in
                            // ById mode, where the prefix is not compared.
                            if (!modelObject.GetReportProperty("ASSEMBLY_PREFIX", ref result4))
                            {
                                continue;
                            }
                            bool flag = false;
                            string[] array = assemblyKeys;
                            // Each key is tested in turn. A matching key sets flag, which is reset
                            // right after, so the assembly is added once per matching key. For
                            // keys {"B1", "b1"}, an assembly with prefix B1 is added twice.
                            foreach (string text in array)
                            {
                                switch (assemblySelection)
                                {
                                    case SelectionMode.ByName:
                                        if (text.ToUpper().Trim() == result4.ToUpper().Trim())
                                        {
                                            flag = true;
                                        }
                                        break;
                                    case SelectionMode.ById:
                                        {
                                            int result5 = -1;
                                            // In ById mode, the key is compared with the model
                                            // object identifier, not with a phase or position
                                            // number.
                                            if (int.TryParse(text.Trim(), out result5) && result5 == iD)
                                            {
                                                flag = true;
                                            }
                                            break;
                                        }
                                }
                                if (!flag)
                                {
                                    continue;
                                }
                                flag = false;
                                // With no phase key, a matching assembly is added without any
                                // phase check.
                                if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) != 0)
                                {
                                    arrayList.Add(modelObject);
                                    continue;
                                }
                                IPhase result6 = null;
                                // result2 is non-null here, because an empty phase key returned
                                // above and a non-empty one had to match a phase to get this far.
                                if ((modelObject.GetPhase(out result6) ? 0 : 1) == 0 && !(result2.PhaseNumber != result6.PhaseNumber))
                                {
                                    arrayList.Add(modelObject);
                                }
                            }
                        }
                    }
                    // An empty assemblyKeys array matches nothing, so the result is
                    // NoComponentFound.
                    if (arrayList.Count > 0)
                    {
                        if ((modelObjectSelector.Select(arrayList) ? 0 : 1) == 0)
                        {
                            return TeklaSelectionStatus.Success;
                        }
                        return TeklaSelectionStatus.NoElementSelected;
                    }
                    return TeklaSelectionStatus.NoComponentFound;
                }
                return TeklaSelectionStatus.PhaseNotFound;
            }
            return TeklaSelectionStatus.SelectionCancelled;
        }

        /// <summary>
        /// Builds the filter "phase = phaseKey AND (position = a1 OR position = a2 ...)" and
        /// selects the matching parts. The phase term is left out when phaseKey is empty.
        /// </summary>
        public TeklaSelectionStatus SelectAssembliesWithFilter(string modelName, SelectionMode phaseSelection, string phaseKey, SelectionMode assemblySelection, string[] assemblyKeys)
        {
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                // The current model is fetched before the name check, but it is used only once
                // CheckModel has accepted modelName.
                IModel currentModel = api.CurrentModel;
                if (!CheckModel(modelName))
                {
                    return TeklaSelectionStatus.InvalidModel;
                }
                // result and result2 stay false and null when phaseKey is empty. The test below
                // then lets the method carry on without a phase term.
                bool result = false;
                IPhase result2 = null;
                // The phase is looked up first only to confirm it exists. The filter itself uses
                // the raw phaseKey text, not the number of the phase that was found.
                if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) == 0)
                {
                    // The phase loop has no early exit, so every phase is visited and the
                    // cancellation check runs for each one.
                    IEnumerator enumerator = currentModel.GetPhases().GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                        {
                            return TeklaSelectionStatus.SelectionCancelled;
                        }
                        if (enumerator.Current == null)
                        {
                            continue;
                        }
                        IPhase phase = (IPhase)api.CreateInstanceFrom(enumerator.Current);
                        switch (phaseSelection)
                        {
                            case SelectionMode.ByName:
                                if (phase.PhaseName.ToUpper().Trim() != phaseKey.ToUpper().Trim())
                                {
                                    continue;
                                }
                                result2 = phase;
                                result = true;
                                if (result)
                                {
                                    break;
                                }
                                continue;
                            case SelectionMode.ById:
                                {
                                    int result3 = -1;
                                    if ((int.TryParse(phaseKey.Trim(), out result3) ? 0 : 1) != 0 || phase.PhaseNumber != result3)
                                    {
                                        continue;
                                    }
                                    result2 = phase;
                                    result = true;
                                    if (result)
                                    {
                                        break;
                                    }
                                    continue;
                                }
                            default:
                                continue;
                        }
                    }
                }
                // Work continues when no phase was asked for, or when the lookup found one.
                // Otherwise PhaseNotFound is returned at the end.
                if (string.IsNullOrEmpty(phaseKey) || (result && result2 != null))
                {
                    // Without a phase key, this item stays null and is left out of the outer
                    // collection.
                    IBinaryFilterExpressionItem binaryFilterExpressionItem = null;
                    if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) == 0)
                    {
                        AssemblyFilter.IPhase psPhase = (AssemblyFilter.IPhase)api.CreateNewInstance(typeof(AssemblyFilter.IPhase), null);
                        // phaseKey goes into the filter as a string constant. A key found by name
                        // is therefore compared with the phase attribute as text, which is not the
                        // same as the number match used in the lookup.
                        IStringConstantFilterExpression filterPhaseNumber = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { phaseKey });
                        IBinaryFilterExpression left = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                        {
                            psPhase,
                            StringOperatorType.IS_EQUAL,
                            filterPhaseNumber
                        });
                        // BOOLEAN_AND joins this term to the next item in the outer collection.
                        // That item is the nested OR group of position numbers.
                        binaryFilterExpressionItem = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                        {
                            left,
                            BinaryFilterOperatorType.BOOLEAN_AND
                        });
                    }
                    // Assembly keys are matched against the assembly position number attribute.
                    // Each key adds one IS_EQUAL term.
                    AssemblyFilter.IPositionNumber psPositionNumber = (AssemblyFilter.IPositionNumber)api.CreateNewInstance(typeof(AssemblyFilter.IPositionNumber), null);
                    List<IBinaryFilterExpression> list = new List<IBinaryFilterExpression>();
                    string[] array = assemblyKeys;
                    // Assembly keys go into the filter as given, with no trimming or case change,
                    // unlike the in-memory variant.
                    foreach (string text in array)
                    {
                        IStringConstantFilterExpression filterPositionNumber = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { text });
                        IBinaryFilterExpression item = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                        {
                            psPositionNumber,
                            StringOperatorType.IS_EQUAL,
                            filterPositionNumber
                        });
                        list.Add(item);
                    }
                    // An empty assemblyKeys array builds no expression, and the method returns
                    // NoElementSelected.
                    if (list.Count > 0)
                    {
                        // The inner collection holds only the OR terms for the assembly keys.
                        IBinaryFilterExpressionCollection binaryFilterExpressionCollection = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                        foreach (IBinaryFilterExpression item2 in list)
                        {
                            IBinaryFilterExpressionItem item3 = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                            {
                                item2,
                                BinaryFilterOperatorType.BOOLEAN_OR
                            });
                            binaryFilterExpressionCollection.Add(item3);
                        }
                        if (binaryFilterExpressionCollection.Count > 0)
                        {
                            // The outer collection is ordered as: optional phase AND term, then
                            // the nested OR collection as a single item. For phaseKey "2" and keys
                            // {"B1", "B2"}, this gives phase = 2 AND (pos = B1 OR pos = B2).
                            IBinaryFilterExpressionCollection binaryFilterExpressionCollection2 = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                            if (binaryFilterExpressionItem != null)
                            {
                                binaryFilterExpressionCollection2.Add(binaryFilterExpressionItem);
                            }
                            // Wrapping the inner collection in one item makes its OR terms group
                            // together, instead of mixing with the outer AND.
                            binaryFilterExpressionCollection2.Add((IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[1] { binaryFilterExpressionCollection }));
                            // The selector is created after the filter is complete. If it is null,
                            // nothing is enumerated and the result is NoComponentFound.
                            UI.IModelObjectSelector modelObjectSelector = (UI.IModelObjectSelector)api.CreateNewInstance(typeof(UI.IModelObjectSelector));
                            ArrayList arrayList = new ArrayList();
                            if ((modelObjectSelector != null))
                            {
                                IModelObjectEnumerator objectsByFilter = currentModel.GetModelObjectSelector().GetObjectsByFilter(binaryFilterExpressionCollection2);
                                // Disabled for the same reason as in phase selection: only the
                                // explicit Select call below changes the user's selection.
                                objectsByFilter.SelectInstances = false;
                                while (objectsByFilter.MoveNext())
                                {
                                    // Cancellation is checked before each object, so a partly
                                    // built list is dropped without any selection being made.
                                    if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                                    {
                                        return TeklaSelectionStatus.SelectionCancelled;
                                    }
                                    if (objectsByFilter.Current == null)
                                    {
                                        continue;
                                    }
                                    object obj = api.CreateInstanceFrom(objectsByFilter.Current);
                                    if (obj == null)
                                    {
                                        continue;
                                    }
                                    IModelObject modelObject = (IModelObject)obj;
                                    // Assembly filters return parts here. Only beams, contour
                                    // plates and poly beams are passed to the selector.
                                    if ((!(modelObject is IBeam) ? 0 : 1) == 0 && (!(modelObject is IContourPlate) ? 0 : 1) == 0 && !(modelObject is IPolyBeam))
                                    {
                                        continue;
                                    }
                                    arrayList.Add(modelObject);
                                }
                            }
                            // Only beams, contour plates and poly beams reach this list. An empty
                            // list gives NoComponentFound.
                            if (arrayList.Count > 0)
                            {
                                if ((modelObjectSelector.Select(arrayList) ? 0 : 1) == 0)
                                {
                                    return TeklaSelectionStatus.Success;
                                }
                                return TeklaSelectionStatus.NoElementSelected;
                            }
                            return TeklaSelectionStatus.NoComponentFound;
                        }
                    }
                    return TeklaSelectionStatus.NoElementSelected;
                }
                // A non-empty phaseKey that matched no phase ends here, before any filter is
                // built.
                return TeklaSelectionStatus.PhaseNotFound;
            }
            return TeklaSelectionStatus.SelectionCancelled;
        }

        /// <summary>
        /// Only ByName is handled. Phase and assembly keys are passed empty, so the selection is
        /// constrained by part position only.
        /// </summary>
        private TeklaSelectionStatus SelectParts(SelectionMode mode, string[] keys)
        {
            // A null api gives NotModelOpen before the mode is looked at.
            if ((!(api != null) ? 0 : 1) == 0)
            {
                return TeklaSelectionStatus.NotModelOpen;
            }
            string modelName = api.CurrentModel.GetProjectInfo().ProjectNumber;
            switch (mode)
            {
                case SelectionMode.ByName:
                    // Both the phase key and the assembly key are empty strings, which turns off
                    // those two checks in the part method called here.
                    return SelectPartsByName(modelName, string.Empty, string.Empty, keys);
                default:
                    return TeklaSelectionStatus.NotModelOpen;
            }
        }

        /// <summary>
        /// The phase key is read as a number, and the assembly and part keys as names.
        /// </summary>
        public TeklaSelectionStatus SelectPartsByName(string modelName, string phaseNumber, string assemblyName, string[] partNames)
        {
            return SelectParts(modelName, SelectionMode.ById, phaseNumber, SelectionMode.ByName, assemblyName, SelectionMode.ByName, partNames);
        }

        /// <summary>
        /// Parts are always selected through the filter-based path.
        /// </summary>
        public TeklaSelectionStatus SelectParts(string modelName, SelectionMode phaseSelection, string phaseKey, SelectionMode assemblySelection, string assemblyKey, SelectionMode partSelection, string[] partKeys)
        {
            // When the worker has a cancellation pending, this returns SelectionCancelled without
            // touching the model. Otherwise SelectPartsWithFilter does the work.
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                return SelectPartsWithFilter(modelName, phaseSelection, phaseKey, assemblySelection, assemblyKey, partSelection, partKeys);
            }
            return TeklaSelectionStatus.SelectionCancelled;
        }

        /// <summary>
        /// This variant matches parts in memory, in three steps. First, the part key is matched
        /// against PART_POS or the object ID. Second, if a phase was found, the owning assembly's
        /// phase must match it. Third, if assemblyKey is set, the assembly's ASSEMBLY_PREFIX or ID
        /// must match it. Each step resets flag before it runs.
        /// </summary>
        public TeklaSelectionStatus SelectPartsWithoutFilter(string modelName, SelectionMode phaseSelection, string phaseKey, SelectionMode assemblySelection, string assemblyKey, SelectionMode partSelection, string[] partKeys)
        {
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                // The model is fetched before CheckModel, but it is not read until the name has
                // been accepted.
                IModel currentModel = api.CurrentModel;
                if (!CheckModel(modelName))
                {
                    return TeklaSelectionStatus.InvalidModel;
                }
                bool result = false;
                IPhase result2 = null;
                // The phase lookup runs only for a non-empty phaseKey. It visits every phase with
                // no early exit, so the last matching phase wins.
                if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) == 0)
                {
                    IEnumerator enumerator = currentModel.GetPhases().GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                        {
                            return TeklaSelectionStatus.SelectionCancelled;
                        }
                        if (enumerator.Current == null)
                        {
                            continue;
                        }
                        IPhase phase = (IPhase)api.CreateInstanceFrom(enumerator.Current);
                        switch (phaseSelection)
                        {
                            case SelectionMode.ByName:
                                if (phase.PhaseName.ToUpper().Trim() != phaseKey.ToUpper().Trim())
                                {
                                    continue;
                                }
                                result2 = phase;
                                result = true;
                                if (result)
                                {
                                    break;
                                }
                                continue;
                            case SelectionMode.ById:
                                {
                                    int result3 = -1;
                                    if ((int.TryParse(phaseKey.Trim(), out result3) ? 0 : 1) != 0 || phase.PhaseNumber != result3)
                                    {
                                        continue;
                                    }
                                    result2 = phase;
                                    result = true;
                                    if (result)
                                    {
                                        break;
                                    }
                                    continue;
                                }
                            default:
                                continue;
                        }
                    }
                }
                // Work continues if no phase was asked for or if the lookup found one. Otherwise
                // the method returns PhaseNotFound.
                if (string.IsNullOrEmpty(phaseKey) || (result && result2 != null))
                {
                    UI.IModelObjectSelector modelObjectSelector = (UI.IModelObjectSelector)api.CreateNewInstance(typeof(UI.IModelObjectSelector));
                    ArrayList arrayList = new ArrayList();
                    if ((modelObjectSelector != null))
                    {
                        IModelObjectSelector selector = currentModel.GetModelObjectSelector();
                        // Only these three part types are enumerated, so the cast to IPart below
                        // relies on this list.
                        List<Type> types = new List<Type>
                        {
                            typeof(IBeam),
                            typeof(IContourPlate),
                            typeof(IPolyBeam)
                        };
                        // The three types are passed as one array, so a single enumeration covers
                        // all of them.
                        IModelObjectEnumerator allObjectsWithType = selector.GetAllObjectsWithType(types.ToArray());
                        while (allObjectsWithType.MoveNext())
                        {
                            if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                            {
                                return TeklaSelectionStatus.SelectionCancelled;
                            }
                            if (allObjectsWithType.Current == null)
                            {
                                continue;
                            }
                            object obj = api.CreateInstanceFrom(allObjectsWithType.Current);
                            if (obj == null)
                            {
                                continue;
                            }
                            IModelObject modelObject = (IModelObject)obj;
                            // The cast goes through object, so the conversion to IPart is checked
                            // only at run time.
                            IPart part = (IPart)(object)modelObject;
                            string result4 = string.Empty;
                            // The part ID is read here for the ById comparison of part keys.
                            int iD = modelObject.Identifier.ID;
                            // Parts without a readable PART_POS are skipped, even in ById mode.
                            if (!modelObject.GetReportProperty("PART_POS", ref result4))
                            {
                                continue;
                            }
                            bool flag = false;
                            string[] array = partKeys;
                            // Each matching part key runs the phase and assembly steps once. A
                            // part that matches two keys and passes both steps is added twice.
                            foreach (string text in array)
                            {
                                switch (partSelection)
                                {
                                    case SelectionMode.ByName:
                                        if (text.ToUpper().Trim() == result4.ToUpper().Trim())
                                        {
                                            flag = true;
                                        }
                                        break;
                                    case SelectionMode.ById:
                                        {
                                            int result5 = -1;
                                            if (int.TryParse(text.Trim(), out result5) && result5 == iD)
                                            {
                                                flag = true;
                                            }
                                            break;
                                        }
                                }
                                if (!flag)
                                {
                                    continue;
                                }
                                flag = false;
                                // The phase is taken from the owning assembly, not from the part
                                // itself.
                                IAssembly assembly = part.GetAssembly();
                                // The phase check applies only when a phase key was given and a
                                // phase was found. Otherwise every part passes this step.
                                if ((!string.IsNullOrEmpty(phaseKey) & result ? 0 : 1) == 0 && result2 != null)
                                {
                                    IPhase result6 = null;
                                    // With found phase 3, a part whose assembly is in phase 3
                                    // passes. A part whose assembly's phase cannot be read fails.
                                    if ((assembly.GetPhase(out result6) ? 0 : 1) == 0 && !(result2.PhaseNumber != result6.PhaseNumber))
                                    {
                                        flag = true;
                                    }
                                }
                                else
                                {
                                    flag = true;
                                }
                                if (!flag)
                                {
                                    continue;
                                }
                                flag = false;
                                // An empty assemblyKey lets every assembly pass. An assembly whose
                                // ASSEMBLY_PREFIX cannot be read fails this step.
                                if ((!string.IsNullOrEmpty(assemblyKey) ? 0 : 1) == 0)
                                {
                                    string result7 = string.Empty;
                                    // The assembly ID is read for the ById comparison of
                                    // assemblyKey.
                                    int iD2 = assembly.Identifier.ID;
                                    if (((IModelObject)assembly).GetReportProperty("ASSEMBLY_PREFIX", ref result7))
                                    {
                                        switch (assemblySelection)
                                        {
                                            case SelectionMode.ByName:
                                                if (assemblyKey.ToUpper().Trim() == result7.ToUpper().Trim())
                                                {
                                                    flag = true;
                                                }
                                                break;
                                            case SelectionMode.ById:
                                                {
                                                    int result8 = -1;
                                                    if (int.TryParse(assemblyKey.Trim(), out result8) && result8 == iD2)
                                                    {
                                                        flag = true;
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                else
                                {
                                    flag = true;
                                }
                                // A part reaches this point only after passing the part, phase and
                                // assembly steps, in that order.
                                if (flag)
                                {
                                    arrayList.Add(modelObject);
                                    flag = false;
                                }
                            }
                        }
                    }
                    // An empty partKeys array matches nothing, so the result is NoComponentFound.
                    if (arrayList.Count > 0)
                    {
                        if ((modelObjectSelector.Select(arrayList) ? 0 : 1) == 0)
                        {
                            return TeklaSelectionStatus.Success;
                        }
                        return TeklaSelectionStatus.NoElementSelected;
                    }
                    return TeklaSelectionStatus.NoComponentFound;
                }
                return TeklaSelectionStatus.PhaseNotFound;
            }
            return TeklaSelectionStatus.SelectionCancelled;
        }

        /// <summary>
        /// Builds the filter "phase = phaseKey AND assemblyPos = assemblyKey AND (partPos = p1 OR
        /// ...)". The phase term and the assembly term are each left out when their key is empty.
        /// </summary>
        public TeklaSelectionStatus SelectPartsWithFilter(string modelName, SelectionMode phaseSelection, string phaseKey, SelectionMode assemblySelection, string assemblyKey, SelectionMode partSelection, string[] partKeys)
        {
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                // The model is fetched before CheckModel, but it is used only once the name has
                // been accepted.
                IModel currentModel = api.CurrentModel;
                if (!CheckModel(modelName))
                {
                    return TeklaSelectionStatus.InvalidModel;
                }
                // result and result2 hold the outcome of the phase lookup. With an empty phaseKey,
                // both stay unset and no phase term is built.
                bool result = false;
                IPhase result2 = null;
                if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) == 0)
                {
                    IEnumerator enumerator = currentModel.GetPhases().GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                        {
                            return TeklaSelectionStatus.SelectionCancelled;
                        }
                        if (enumerator.Current == null)
                        {
                            continue;
                        }
                        IPhase phase = (IPhase)api.CreateInstanceFrom(enumerator.Current);
                        switch (phaseSelection)
                        {
                            case SelectionMode.ByName:
                                if (phase.PhaseName.ToUpper().Trim() != phaseKey.ToUpper().Trim())
                                {
                                    continue;
                                }
                                result2 = phase;
                                result = true;
                                if (result)
                                {
                                    break;
                                }
                                continue;
                            case SelectionMode.ById:
                                {
                                    int result3 = -1;
                                    if ((int.TryParse(phaseKey.Trim(), out result3) ? 0 : 1) != 0 || phase.PhaseNumber != result3)
                                    {
                                        continue;
                                    }
                                    result2 = phase;
                                    result = true;
                                    if (result)
                                    {
                                        break;
                                    }
                                    continue;
                                }
                            default:
                                continue;
                        }
                    }
                }
                // Work continues without a phase key, or when a phase key was given and found.
                if (string.IsNullOrEmpty(phaseKey) || (result && result2 != null))
                {
                    IBinaryFilterExpressionItem binaryFilterExpressionItem = null;
                    // The phase term uses the raw phaseKey text, as in the assembly filter method.
                    // It carries BOOLEAN_AND to join it to the next item.
                    if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) == 0)
                    {
                        AssemblyFilter.IPhase psPhase = (AssemblyFilter.IPhase)api.CreateNewInstance(typeof(AssemblyFilter.IPhase), null);
                        IStringConstantFilterExpression filterPhaseNumber = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { phaseKey });
                        IBinaryFilterExpression left = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                        {
                            psPhase,
                            StringOperatorType.IS_EQUAL,
                            filterPhaseNumber
                        });
                        binaryFilterExpressionItem = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                        {
                            left,
                            BinaryFilterOperatorType.BOOLEAN_AND
                        });
                    }
                    // The assembly term uses the assembly position number attribute, while the
                    // part keys below use the part position number attribute. Swapping the two
                    // aliases would change what is matched.
                    IBinaryFilterExpressionItem binaryFilterExpressionItem2 = null;
                    if ((!string.IsNullOrEmpty(assemblyKey) ? 0 : 1) == 0)
                    {
                        AssemblyFilter.IPositionNumber psPositionNumber = (AssemblyFilter.IPositionNumber)api.CreateNewInstance(typeof(AssemblyFilter.IPositionNumber), null);
                        IStringConstantFilterExpression filterAssemblyNumber = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { assemblyKey });
                        IBinaryFilterExpression left2 = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                        {
                            psPositionNumber,
                            StringOperatorType.IS_EQUAL,
                            filterAssemblyNumber
                        });
                        // BOOLEAN_AND links this term to whatever follows it in the outer
                        // collection: either the assembly term or the nested part group.
                        binaryFilterExpressionItem2 = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                        {
                            left2,
                            BinaryFilterOperatorType.BOOLEAN_AND
                        });
                    }
                    // Part keys are compared with the position number attribute of the part filter
                    // category, with one IS_EQUAL term per key.
                    PartFilter.IPositionNumber psPositionNumber2 = (PartFilter.IPositionNumber)api.CreateNewInstance(typeof(PartFilter.IPositionNumber), null);
                    List<IBinaryFilterExpression> list = new List<IBinaryFilterExpression>();
                    string[] array = partKeys;
                    foreach (string text in array)
                    {
                        // Each key goes into the filter as given, with no trimming or case change.
                        IStringConstantFilterExpression filterName = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { text });
                        IBinaryFilterExpression item = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                        {
                            psPositionNumber2,
                            StringOperatorType.IS_EQUAL,
                            filterName
                        });
                        list.Add(item);
                    }
                    if (list.Count > 0)
                    {
                        // The inner collection holds only the OR terms for the part keys.
                        IBinaryFilterExpressionCollection binaryFilterExpressionCollection = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                        foreach (IBinaryFilterExpression item2 in list)
                        {
                            IBinaryFilterExpressionItem item3 = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                            {
                                item2,
                                BinaryFilterOperatorType.BOOLEAN_OR
                            });
                            binaryFilterExpressionCollection.Add(item3);
                        }
                        if (binaryFilterExpressionCollection.Count > 0)
                        {
                            // Item order is phase, then assembly, then the part group. Each AND
                            // operator sits on the item before the one it joins.
                            IBinaryFilterExpressionCollection binaryFilterExpressionCollection2 = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                            if (binaryFilterExpressionItem != null)
                            {
                                binaryFilterExpressionCollection2.Add(binaryFilterExpressionItem);
                            }
                            if (binaryFilterExpressionItem2 != null)
                            {
                                binaryFilterExpressionCollection2.Add(binaryFilterExpressionItem2);
                            }
                            // The part OR group is added last, as one nested item. For phaseKey
                            // "2", assemblyKey "A1" and keys {"P1", "P2"}, the outer collection
                            // reads phase = 2 AND assemblyPos = A1 AND (partPos = P1 OR partPos =
                            // P2).
                            binaryFilterExpressionCollection2.Add((IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[1] { binaryFilterExpressionCollection }));
                            UI.IModelObjectSelector modelObjectSelector = (UI.IModelObjectSelector)api.CreateNewInstance(typeof(UI.IModelObjectSelector));
                            ArrayList arrayList = new ArrayList();
                            if ((modelObjectSelector != null))
                            {
                                // The outer collection, not the inner OR group, is the filter
                                // given to the model.
                                IModelObjectEnumerator objectsByFilter = currentModel.GetModelObjectSelector().GetObjectsByFilter(binaryFilterExpressionCollection2);
                                // This is turned off for the same reason as in the other
                                // filter-based selections, so only the explicit Select call
                                // changes the selection.
                                objectsByFilter.SelectInstances = false;
                                while (objectsByFilter.MoveNext())
                                {
                                    // Cancellation is checked before each object, and a partly
                                    // built list is then dropped.
                                    if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                                    {
                                        return TeklaSelectionStatus.SelectionCancelled;
                                    }
                                    if (objectsByFilter.Current == null)
                                    {
                                        continue;
                                    }
                                    object obj = api.CreateInstanceFrom(objectsByFilter.Current);
                                    if (obj == null)
                                    {
                                        continue;
                                    }
                                    IModelObject modelObject = (IModelObject)obj;
                                    // Only the three part types are kept. Any other object the
                                    // filter yields is dropped.
                                    if ((!(modelObject is IBeam) ? 0 : 1) == 0 && (!(modelObject is IContourPlate) ? 0 : 1) == 0 && !(modelObject is IPolyBeam))
                                    {
                                        continue;
                                    }
                                    arrayList.Add(modelObject);
                                }
                            }
                            // If the selector was null, arrayList is empty here and the result is
                            // NoComponentFound.
                            if (arrayList.Count > 0)
                            {
                                if ((modelObjectSelector.Select(arrayList) ? 0 : 1) == 0)
                                {
                                    return TeklaSelectionStatus.Success;
                                }
                                return TeklaSelectionStatus.NoElementSelected;
                            }
                            return TeklaSelectionStatus.NoComponentFound;
                        }
                    }
                    // This is reached when partKeys is empty.
                    return TeklaSelectionStatus.NoElementSelected;
                }
                // A non-empty phaseKey that matched no phase ends here, before any filter term is
                // built.
                return TeklaSelectionStatus.PhaseNotFound;
            }
            return TeklaSelectionStatus.SelectionCancelled;
        }

        /// <summary>
        /// This is the filter counterpart of SelectElements. Messages appear only when isMacro is
        /// set. For phases, assemblies and parts, only PhaseNotFound and Success produce a
        /// message.
        /// </summary>
        internal void FilterElements(SelectionMode selection, TeklaObject element, string[] keys)
        {
            // A null api throws, as it does in SelectElements.
            if (api == null)
            {
                throw new UnauthorizedAccessException();
            }
            switch (element)
            {
                case TeklaObject.Model:
                    {
                        // The Model case ignores both mode and keys.
                        TeklaFilteringStatus teklaFilteringStatus3 = FilterModel();
                        if (!isMacro || teklaFilteringStatus3 != TeklaFilteringStatus.Success)
                        {
                            break;
                        }
                        // Only a Success result shows this message. Every other model status
                        // returns silently.
                        MessageBox.Show(Messages.NoModelsFiltered, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                case TeklaObject.Phase:
                    {
                        // Phase filtering accepts both ByName and ById keys.
                        TeklaFilteringStatus teklaFilteringStatus2 = FilterPhases(selection, keys);
                        if (!isMacro)
                        {
                            break;
                        }
                        // NoFilterApplied, InvalidModel, NotModelOpen and FilteringCancelled show
                        // no message.
                        if (teklaFilteringStatus2 == TeklaFilteringStatus.PhaseNotFound)
                        {
                            MessageBox.Show(Messages.PhasesError, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else if (teklaFilteringStatus2 == TeklaFilteringStatus.Success)
                        {
                            MessageBox.Show(Messages.NoPhasesFiltered, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        return;
                    }
                case TeklaObject.Assembly:
                    {
                        // Assembly filtering supports ByName only. ById yields NotModelOpen, which
                        // shows no message.
                        TeklaFilteringStatus teklaFilteringStatus = FilterAssemblies(selection, keys);
                        if (!isMacro)
                        {
                            break;
                        }
                        if (teklaFilteringStatus == TeklaFilteringStatus.PhaseNotFound)
                        {
                            MessageBox.Show(Messages.PhasesError, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else if (teklaFilteringStatus == TeklaFilteringStatus.Success)
                        {
                            MessageBox.Show(Messages.NoAssembliesFiltered, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        return;
                    }
                case TeklaObject.Part:
                    {
                        // Part filtering supports ByName only and applies no phase or assembly
                        // constraint.
                        TeklaFilteringStatus teklaFilteringStatus = FilterParts(selection, keys);
                        if (!isMacro)
                        {
                            break;
                        }
                        if (teklaFilteringStatus == TeklaFilteringStatus.PhaseNotFound)
                        {
                            MessageBox.Show(Messages.PhasesError, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else if (teklaFilteringStatus == TeklaFilteringStatus.Success)
                        {
                            MessageBox.Show(Messages.NoPartsFiltered, application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        return;
                    }
                default:
                    // Any other element kind returns without filtering.
                    return;
            }
        }

        private TeklaFilteringStatus FilterModel()
        {
            // A null api gives NotModelOpen before the project number is read.
            if ((!(api != null) ? 0 : 1) == 0)
            {
                return TeklaFilteringStatus.NotModelOpen;
            }
            // The open model's project number is passed as modelName, so CheckModel below sees a
            // name taken from the open model.
            string modelName = api.CurrentModel.GetProjectInfo().ProjectNumber;
            return FilterModelByName(modelName);
        }

        /// <summary>
        /// Writes an empty filter expression to DataBase/QuavoRio.obj_filter under the model folder
        /// and applies it to the first visible view. The DataBase folder is created if it is
        /// missing.
        /// </summary>
        public TeklaFilteringStatus FilterModelByName(string modelName)
        {
            // When the worker has a cancellation pending, this returns FilteringCancelled without
            // touching the model.
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                IModel currentModel = api.CurrentModel;
                if (!CheckModel(modelName))
                {
                    return TeklaFilteringStatus.InvalidModel;
                }
                // The collection is left empty, so the filter written below holds no conditions.
                IBinaryFilterExpressionCollection binaryFilterExpressionCollection = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                if ((binaryFilterExpressionCollection != null))
                {
                    // The filter object wraps the collection, which is passed as its single
                    // constructor argument.
                    IFilter filter = (IFilter)api.CreateNewInstance(typeof(IFilter), new object[1] { binaryFilterExpressionCollection });
                    // The folder path comes from the model info's ModelPath, while the model name
                    // came from the project info.
                    string text = Path.Combine(currentModel.GetInfo().ModelPath, "DataBase");
                    if ((!Directory.Exists(text) ? 0 : 1) == 0)
                    {
                        // CreateDirectory runs only when the folder is missing, so an existing
                        // folder and its files are left as they are.
                        Directory.CreateDirectory(text);
                    }
                    // The file is overwritten on every call, so the view always picks up the
                    // latest expression.
                    filter.CreateFile(FilterExpressionFileType.OBJECT_GROUP_VIEW, Path.Combine(text, "QuavoRio.obj_filter"));
                    // The view handler is created through the api to reach the views that are
                    // currently visible.
                    UI.IViewHandler viewHandler = (UI.IViewHandler)api.CreateNewInstance(typeof(UI.IViewHandler), null);
                    UI.IModelViewEnumerator visibleViews = viewHandler.GetVisibleViews();
                    // Only the first visible view receives the filter. With no visible view, the
                    // result is NoFilterApplied.
                    if (visibleViews.MoveNext())
                    {
                        // The view is wrapped through the api before its filter is set.
                        UI.IView iView = (UI.IView)api.CreateInstanceFrom(visibleViews.Current);
                        // The view filter is set by file name, which must match the name written
                        // just above. Modify must run before RedrawView, or the redraw shows the
                        // old filter.
                        iView.ViewFilter = "QuavoRio.obj_filter";
                        iView.Modify();
                        // Success is returned only when the redraw succeeds. Otherwise
                        // control falls through to NoFilterApplied.
                        if (viewHandler.RedrawView(iView))
                        {
                            return TeklaFilteringStatus.Success;
                        }
                    }
                }
                // NoFilterApplied covers a null collection, no visible view and a failed redraw
                // alike.
                return TeklaFilteringStatus.NoFilterApplied;
            }
            return TeklaFilteringStatus.FilteringCancelled;
        }

        /// <summary>
        /// This is the same null test and mode dispatch as the private SelectPhases, but it returns
        /// filtering statuses.
        /// </summary>
        private TeklaFilteringStatus FilterPhases(SelectionMode mode, string[] keys)
        {
            if ((!(api != null) ? 0 : 1) == 0)
            {
                return TeklaFilteringStatus.NotModelOpen;
            }
            string modelName = api.CurrentModel.GetProjectInfo().ProjectNumber;
            switch (mode)
            {
                case SelectionMode.ByName:
                    return FilterPhasesByName(modelName, keys);
                case SelectionMode.ById:
                    return FilterPhasesByNumber(modelName, keys);
                default:
                    return TeklaFilteringStatus.NotModelOpen;
            }
        }

        /// <summary>
        /// Fixes the mode to ById, so keys are trimmed and parsed as phase numbers during the
        /// lookup.
        /// </summary>
        public TeklaFilteringStatus FilterPhasesByNumber(string modelName, string[] phaseNumbers)
        {
            return FilterPhases(modelName, SelectionMode.ById, phaseNumbers);
        }

        /// <summary>
        /// Fixes the mode to ByName, so keys are compared with phase names during the lookup.
        /// </summary>
        public TeklaFilteringStatus FilterPhasesByName(string modelName, string[] phaseNames)
        {
            return FilterPhases(modelName, SelectionMode.ByName, phaseNames);
        }

        /// <summary>
        /// Checks that at least one key names a phase, then writes Filter/Phases.obj_filter with
        /// the OR of "phase = key" over all raw keys and applies it to the first visible view.
        /// </summary>
        private TeklaFilteringStatus FilterPhases(string modelName, SelectionMode mode, string[] phases)
        {
            // When the worker has a cancellation pending, this returns FilteringCancelled without
            // touching the model.
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                IModel currentModel = api.CurrentModel;
                if (!CheckModel(modelName))
                {
                    return TeklaFilteringStatus.InvalidModel;
                }
                // result and list only gate the method: they decide whether PhaseNotFound is
                // returned. The filter below is built from the keys, not from these.
                bool result = false;
                List<IPhase> list = new List<IPhase>();
                foreach (object phase in currentModel.GetPhases())
                {
                    // The check runs once per phase, so a long phase list can be cut short.
                    if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                    {
                        return TeklaFilteringStatus.FilteringCancelled;
                    }
                    if (phase == null)
                    {
                        continue;
                    }
                    IPhase phase2 = (IPhase)api.CreateInstanceFrom(phase);
                    switch (mode)
                    {
                        case SelectionMode.ByName:
                            {
                                string[] array3 = phases;
                                foreach (string value in array3)
                                {
                                    if (phase2.PhaseName.ToUpper().Trim() != value.ToUpper().Trim())
                                    {
                                        continue;
                                    }
                                    list.Add(phase2);
                                    result = true;
                                    break;
                                }
                                break;
                            }
                        case SelectionMode.ById:
                            {
                                int result2 = -1;
                                string[] array2 = phases;
                                foreach (string value2 in array2)
                                {
                                    if ((int.TryParse(value2.Trim(), out result2) ? 0 : 1) != 0 || phase2.PhaseNumber != result2)
                                    {
                                        continue;
                                    }
                                    list.Add(phase2);
                                    result = true;
                                    break;
                                }
                                break;
                            }
                        default:
                            continue;
                    }
                }
                // PhaseNotFound is returned when no key matched, which also covers an empty key
                // array.
                if ((!result ? 0 : 1) == 0 || list.Count <= 0)
                {
                    return TeklaFilteringStatus.PhaseNotFound;
                }
                // One phase attribute expression is shared by every term.
                AssemblyFilter.IPhase psPhase = (AssemblyFilter.IPhase)api.CreateNewInstance(typeof(AssemblyFilter.IPhase), null);
                List<IBinaryFilterExpression> list2 = new List<IBinaryFilterExpression>();
                // The filter uses every raw key, not the matched phase numbers. Keys {"1", "9"},
                // where only phase 1 exists, pass the check above, and both "1" and "9" appear in
                // the filter. With ByName keys, the names themselves become the compared
                // constants.
                string[] array4 = phases;
                foreach (string text in array4)
                {
                    IStringConstantFilterExpression filterName = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { text });
                    IBinaryFilterExpression item = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                    {
                        psPhase,
                        StringOperatorType.IS_EQUAL,
                        filterName
                    });
                    list2.Add(item);
                }
                // list2 holds one term per key. It is empty only for an empty key array, and the
                // PhaseNotFound check above already stops that case.
                if (list2.Count > 0)
                {
                    IBinaryFilterExpressionCollection binaryFilterExpressionCollection = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                    foreach (IBinaryFilterExpression item2 in list2)
                    {
                        IBinaryFilterExpressionItem item3 = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                        {
                            item2,
                            BinaryFilterOperatorType.BOOLEAN_OR
                        });
                        binaryFilterExpressionCollection.Add(item3);
                    }
                    if (binaryFilterExpressionCollection.Count > 0)
                    {
                        // The OR collection itself is the whole filter. Phases have no outer AND
                        // level.
                        IFilter filter = (IFilter)api.CreateNewInstance(typeof(IFilter), new object[1] { binaryFilterExpressionCollection });
                        // Phase filters are written to the Filter folder, which is created if it
                        // is missing.
                        string path = Path.Combine(currentModel.GetInfo().ModelPath, "Filter");
                        if ((!Directory.Exists(path) ? 0 : 1) == 0)
                        {
                            Directory.CreateDirectory(path);
                        }
                        filter.CreateFile(FilterExpressionFileType.OBJECT_GROUP_VIEW, Path.Combine(path, "Phases.obj_filter"));
                        UI.IViewHandler viewHandler = (UI.IViewHandler)api.CreateNewInstance(typeof(UI.IViewHandler), null);
                        UI.IModelViewEnumerator visibleViews = viewHandler.GetVisibleViews();
                        // Only the first visible view receives the filter. With no visible view,
                        // the method returns NoFilterApplied.
                        if (visibleViews.MoveNext())
                        {
                            UI.IView iView = (UI.IView)api.CreateInstanceFrom(visibleViews.Current);
                            // This name must stay in step with the file name passed to CreateFile
                            // above.
                            iView.ViewFilter = "Phases.obj_filter";
                            // Modify runs before RedrawView, so the redraw uses the new filter
                            // name.
                            iView.Modify();
                            if (viewHandler.RedrawView(iView))
                            {
                                return TeklaFilteringStatus.Success;
                            }
                        }
                    }
                }
                // This is reached when no view is visible or the redraw fails.
                return TeklaFilteringStatus.NoFilterApplied;
            }
            return TeklaFilteringStatus.FilteringCancelled;
        }

        /// <summary>
        /// Only ByName is handled. Other modes return NotModelOpen.
        /// </summary>
        private TeklaFilteringStatus FilterAssemblies(SelectionMode mode, string[] keys)
        {
            // A null api gives NotModelOpen before the project number is read.
            if ((!(api != null) ? 0 : 1) == 0)
            {
                return TeklaFilteringStatus.NotModelOpen;
            }
            string modelName = api.CurrentModel.GetProjectInfo().ProjectNumber;
            switch (mode)
            {
                case SelectionMode.ByName:
                    // The empty phase key leaves the phase term out of the assembly filter.
                    return FilterAssembliesByName(modelName, string.Empty, keys);
                default:
                    return TeklaFilteringStatus.NotModelOpen;
            }
        }

        /// <summary>
        /// The phase key is read as a number and the assembly keys as names.
        /// </summary>
        public TeklaFilteringStatus FilterAssembliesByName(string modelName, string phaseNumber, string[] assemblyNames)
        {
            return FilterAssemblies(modelName, SelectionMode.ById, phaseNumber, SelectionMode.ByName, assemblyNames);
        }

        /// <summary>
        /// Writes Filter/Assemblies.obj_filter containing "phase = phaseKey AND (assemblyPos = k1
        /// OR ...)". The phase term is left out when phaseKey is empty. PhaseNotFound is returned
        /// when a phase key is given but no phase matches it.
        /// </summary>
        public TeklaFilteringStatus FilterAssemblies(string modelName, SelectionMode phaseSelection, string phaseKey, SelectionMode assemblySelection, string[] assemblyKeys)
        {
            // When the worker has a cancellation pending, this returns FilteringCancelled without
            // touching the model.
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                IModel currentModel = api.CurrentModel;
                if (!CheckModel(modelName))
                {
                    return TeklaFilteringStatus.InvalidModel;
                }
                bool result = false;
                IPhase result2 = null;
                // The phase lookup only confirms that phaseKey names a phase. The filter below
                // uses the raw key text.
                if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) == 0)
                {
                    IEnumerator enumerator = currentModel.GetPhases().GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // Cancellation is checked once per phase.
                        if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                        {
                            return TeklaFilteringStatus.FilteringCancelled;
                        }
                        if (enumerator.Current == null)
                        {
                            continue;
                        }
                        IPhase phase = (IPhase)api.CreateInstanceFrom(enumerator.Current);
                        switch (phaseSelection)
                        {
                            case SelectionMode.ByName:
                                if (phase.PhaseName.ToUpper().Trim() != phaseKey.ToUpper().Trim())
                                {
                                    continue;
                                }
                                result2 = phase;
                                result = true;
                                if (result)
                                {
                                    break;
                                }
                                continue;
                            case SelectionMode.ById:
                                {
                                    int result3 = -1;
                                    if ((int.TryParse(phaseKey.Trim(), out result3) ? 0 : 1) != 0 || phase.PhaseNumber != result3)
                                    {
                                        continue;
                                    }
                                    result2 = phase;
                                    result = true;
                                    if (result)
                                    {
                                        break;
                                    }
                                    continue;
                                }
                            default:
                                continue;
                        }
                    }
                }
                // An empty phase key skips the phase check entirely.
                if (string.IsNullOrEmpty(phaseKey) || (result && result2 != null))
                {
                    IBinaryFilterExpressionItem binaryFilterExpressionItem = null;
                    // The phase term is built only for a non-empty phaseKey. It carries
                    // BOOLEAN_AND to join it to the nested assembly group.
                    if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) == 0)
                    {
                        AssemblyFilter.IPhase psPhase = (AssemblyFilter.IPhase)api.CreateNewInstance(typeof(AssemblyFilter.IPhase), null);
                        IStringConstantFilterExpression filterName = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { phaseKey });
                        IBinaryFilterExpression left = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                        {
                            psPhase,
                            StringOperatorType.IS_EQUAL,
                            filterName
                        });
                        binaryFilterExpressionItem = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                        {
                            left,
                            BinaryFilterOperatorType.BOOLEAN_AND
                        });
                    }
                    // Assembly keys are compared with the assembly position number attribute, as
                    // given and without trimming.
                    AssemblyFilter.IPositionNumber psPositionNumber = (AssemblyFilter.IPositionNumber)api.CreateNewInstance(typeof(AssemblyFilter.IPositionNumber), null);
                    List<IBinaryFilterExpression> list = new List<IBinaryFilterExpression>();
                    string[] array = assemblyKeys;
                    foreach (string text in array)
                    {
                        IStringConstantFilterExpression filterName2 = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { text });
                        IBinaryFilterExpression item = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                        {
                            psPositionNumber,
                            StringOperatorType.IS_EQUAL,
                            filterName2
                        });
                        list.Add(item);
                    }
                    // An empty assemblyKeys array writes no file and returns NoFilterApplied.
                    if (list.Count > 0)
                    {
                        IBinaryFilterExpressionCollection binaryFilterExpressionCollection = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                        foreach (IBinaryFilterExpression item2 in list)
                        {
                            IBinaryFilterExpressionItem item3 = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                            {
                                item2,
                                BinaryFilterOperatorType.BOOLEAN_OR
                            });
                            binaryFilterExpressionCollection.Add(item3);
                        }
                        if (binaryFilterExpressionCollection.Count > 0)
                        {
                            IBinaryFilterExpressionCollection binaryFilterExpressionCollection2 = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                            if (binaryFilterExpressionItem != null)
                            {
                                binaryFilterExpressionCollection2.Add(binaryFilterExpressionItem);
                            }
                            // The nested item keeps the OR group together under the outer AND.
                            binaryFilterExpressionCollection2.Add((IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[1] { binaryFilterExpressionCollection }));
                            // The outer collection becomes the filter. It holds the optional phase
                            // term and the nested OR group.
                            IFilter filter = (IFilter)api.CreateNewInstance(typeof(IFilter), new object[1] { binaryFilterExpressionCollection2 });
                            // Assembly filters share the Filter folder with phase filters but use
                            // their own file name.
                            string text2 = Path.Combine(currentModel.GetInfo().ModelPath, "Filter");
                            if ((!Directory.Exists(text2) ? 0 : 1) == 0)
                            {
                                Directory.CreateDirectory(text2);
                            }
                            filter.CreateFile(FilterExpressionFileType.OBJECT_GROUP_VIEW, Path.Combine(text2, "Assemblies.obj_filter"));
                            UI.IViewHandler viewHandler = (UI.IViewHandler)api.CreateNewInstance(typeof(UI.IViewHandler), null);
                            UI.IModelViewEnumerator visibleViews = viewHandler.GetVisibleViews();
                            if (visibleViews.MoveNext())
                            {
                                UI.IView iView = (UI.IView)api.CreateInstanceFrom(visibleViews.Current);
                                // This name must match the file name written above.
                                iView.ViewFilter = "Assemblies.obj_filter";
                                iView.Modify();
                                // Success requires the redraw to succeed. A failed redraw falls
                                // through to NoFilterApplied.
                                if (viewHandler.RedrawView(iView))
                                {
                                    return TeklaFilteringStatus.Success;
                                }
                            }
                        }
                    }
                    return TeklaFilteringStatus.NoFilterApplied;
                }
                // A non-empty phaseKey that matched no phase ends here, and no file is written.
                return TeklaFilteringStatus.PhaseNotFound;
            }
            return TeklaFilteringStatus.FilteringCancelled;
        }

        /// <summary>
        /// A null api gives NotModelOpen before the mode is looked at.
        /// </summary>
        private TeklaFilteringStatus FilterParts(SelectionMode mode, string[] keys)
        {
            if ((!(api != null) ? 0 : 1) == 0)
            {
                return TeklaFilteringStatus.NotModelOpen;
            }
            string modelName = api.CurrentModel.GetProjectInfo().ProjectNumber;
            switch (mode)
            {
                case SelectionMode.ByName:
                    // Empty phase and assembly keys leave both of those terms out of the part
                    // filter.
                    return FilterPartsByName(modelName, string.Empty, string.Empty, keys);
                default:
                    return TeklaFilteringStatus.NotModelOpen;
            }
        }

        /// <summary>
        /// The phase key is read as a number, and the assembly and part keys as names.
        /// </summary>
        public TeklaFilteringStatus FilterPartsByName(string modelName, string phaseNumber, string assemblyName, string[] partNames)
        {
            return FilterParts(modelName, SelectionMode.ById, phaseNumber, SelectionMode.ByName, assemblyName, SelectionMode.ByName, partNames);
        }

        /// <summary>
        /// Writes DBase/PART.obj_filter containing "phase AND assemblyPos AND (partPos = p1 OR
        /// ...)". The phase and assembly terms are included only when their keys are non-empty.
        /// </summary>
        public TeklaFilteringStatus FilterParts(string modelName, SelectionMode phaseSelection, string phaseKey, SelectionMode assemblySelection, string assemblyKey, SelectionMode partSelection, string[] partKeys)
        {
            // When the worker has a cancellation pending, this returns FilteringCancelled without
            // touching the model.
            if (((bgwfApplication == null) ? 0 : 1) == 0 || (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) == 0)
            {
                IModel currentModel = api.CurrentModel;
                if (!CheckModel(modelName))
                {
                    return TeklaFilteringStatus.InvalidModel;
                }
                bool result = false;
                IPhase result2 = null;
                // The lookup only confirms that phaseKey names a phase. The filter below uses the
                // raw key text.
                if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) == 0)
                {
                    IEnumerator enumerator = currentModel.GetPhases().GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        if (((bgwfApplication == null) ? 0 : 1) != 0 && (!((BackgroundWorker)bgwfApplication).CancellationPending ? 0 : 1) != 0)
                        {
                            return TeklaFilteringStatus.FilteringCancelled;
                        }
                        if (enumerator.Current == null)
                        {
                            continue;
                        }
                        IPhase phase = (IPhase)api.CreateInstanceFrom(enumerator.Current);
                        switch (phaseSelection)
                        {
                            case SelectionMode.ByName:
                                if (phase.PhaseName.ToUpper().Trim() != phaseKey.ToUpper().Trim())
                                {
                                    continue;
                                }
                                result2 = phase;
                                result = true;
                                if (result)
                                {
                                    break;
                                }
                                continue;
                            case SelectionMode.ById:
                                {
                                    int result3 = -1;
                                    if ((int.TryParse(phaseKey.Trim(), out result3) ? 0 : 1) != 0 || phase.PhaseNumber != result3)
                                    {
                                        continue;
                                    }
                                    result2 = phase;
                                    result = true;
                                    if (result)
                                    {
                                        break;
                                    }
                                    continue;
                                }
                            default:
                                continue;
                        }
                    }
                }
                // Work continues without a phase key, or when a phase key was given and found.
                if (string.IsNullOrEmpty(phaseKey) || (result && result2 != null))
                {
                    IBinaryFilterExpressionItem binaryFilterExpressionItem = null;
                    if ((!string.IsNullOrEmpty(phaseKey) ? 0 : 1) == 0)
                    {
                        AssemblyFilter.IPhase psPhase = (AssemblyFilter.IPhase)api.CreateNewInstance(typeof(AssemblyFilter.IPhase), null);
                        IStringConstantFilterExpression filterName = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { phaseKey });
                        IBinaryFilterExpression left = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                        {
                            psPhase,
                            StringOperatorType.IS_EQUAL,
                            filterName
                        });
                        binaryFilterExpressionItem = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                        {
                            left,
                            BinaryFilterOperatorType.BOOLEAN_AND
                        });
                    }
                    // The assembly term uses the assembly position number attribute and is built
                    // only for a non-empty assemblyKey. Its BOOLEAN_AND joins it to the part group
                    // that follows.
                    IBinaryFilterExpressionItem binaryFilterExpressionItem2 = null;
                    if ((!string.IsNullOrEmpty(assemblyKey) ? 0 : 1) == 0)
                    {
                        AssemblyFilter.IPositionNumber psAssemblyPositionNumber = (AssemblyFilter.IPositionNumber)api.CreateNewInstance(typeof(AssemblyFilter.IPositionNumber), null);
                        IStringConstantFilterExpression filterAssemblyNumber = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { assemblyKey });
                        IBinaryFilterExpression left2 = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                        {
                            psAssemblyPositionNumber,
                            StringOperatorType.IS_EQUAL,
                            filterAssemblyNumber
                        });
                        binaryFilterExpressionItem2 = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                        {
                            left2,
                            BinaryFilterOperatorType.BOOLEAN_AND
                        });
                    }
                    // Part keys are compared with the position number attribute of the part filter
                    // category, as given and without trimming.
                    PartFilter.IPositionNumber psPositionNumber = (PartFilter.IPositionNumber)api.CreateNewInstance(typeof(PartFilter.IPositionNumber), null);
                    List<IBinaryFilterExpression> list = new List<IBinaryFilterExpression>();
                    string[] array = partKeys;
                    foreach (string text in array)
                    {
                        IStringConstantFilterExpression filterName2 = (IStringConstantFilterExpression)api.CreateNewInstance(typeof(IStringConstantFilterExpression), new object[1] { text });
                        IBinaryFilterExpression item = (IBinaryFilterExpression)api.CreateNewInstance(typeof(IBinaryFilterExpression), new object[3]
                        {
                            psPositionNumber,
                            StringOperatorType.IS_EQUAL,
                            filterName2
                        });
                        list.Add(item);
                    }
                    // An empty partKeys array writes no file and returns NoFilterApplied.
                    if (list.Count > 0)
                    {
                        IBinaryFilterExpressionCollection binaryFilterExpressionCollection = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                        foreach (IBinaryFilterExpression item2 in list)
                        {
                            IBinaryFilterExpressionItem item3 = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[2]
                            {
                                item2,
                                BinaryFilterOperatorType.BOOLEAN_OR
                            });
                            binaryFilterExpressionCollection.Add(item3);
                        }
                        if (binaryFilterExpressionCollection.Count > 0)
                        {
                            // Items are added in the order phase, assembly, part group, as in
                            // SelectPartsWithFilter. With no phase key, assemblyKey "A1" and keys
                            // {"P1"}, the filter reads assemblyPos = A1 AND (partPos = P1).
                            IBinaryFilterExpressionCollection binaryFilterExpressionCollection2 = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection), null);
                            if (binaryFilterExpressionItem != null)
                            {
                                binaryFilterExpressionCollection2.Add(binaryFilterExpressionItem);
                            }
                            if (binaryFilterExpressionItem2 != null)
                            {
                                binaryFilterExpressionCollection2.Add(binaryFilterExpressionItem2);
                            }
                            binaryFilterExpressionCollection2.Add((IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem), new object[1] { binaryFilterExpressionCollection }));
                            // The outer collection, not the inner OR group, becomes the filter.
                            IFilter filter = (IFilter)api.CreateNewInstance(typeof(IFilter), new object[1] { binaryFilterExpressionCollection2 });
                            // Part filters are written to the DBase folder, which is created if it
                            // is missing.
                            string text2 = Path.Combine(currentModel.GetInfo().ModelPath, "DBase");
                            if ((!Directory.Exists(text2) ? 0 : 1) == 0)
                            {
                                Directory.CreateDirectory(text2);
                            }
                            // The folder and file name here differ from those of the phase and
                            // assembly filters. The view filter set below must use the same file
                            // name.
                            filter.CreateFile(FilterExpressionFileType.OBJECT_GROUP_VIEW, Path.Combine(text2, "PART.obj_filter"));
                            UI.IViewHandler viewHandler = (UI.IViewHandler)api.CreateNewInstance(typeof(UI.IViewHandler), null);
                            UI.IModelViewEnumerator visibleViews = viewHandler.GetVisibleViews();
                            if (visibleViews.MoveNext())
                            {
                                UI.IView iView = (UI.IView)api.CreateInstanceFrom(visibleViews.Current);
                                // This name must match the file name written above. Only the first
                                // visible view is changed.
                                iView.ViewFilter = "PART.obj_filter";
                                iView.Modify();
                                if (viewHandler.RedrawView(iView))
                                {
                                    return TeklaFilteringStatus.Success;
                                }
                            }
                        }
                    }
                    // This is reached when partKeys is empty, no view is visible or the redraw
                    // fails.
                    return TeklaFilteringStatus.NoFilterApplied;
                }
                // A non-empty phaseKey that matched no phase ends here, and no file is written.
                return TeklaFilteringStatus.PhaseNotFound;
            }
            return TeklaFilteringStatus.FilteringCancelled;
        }
    }
}
