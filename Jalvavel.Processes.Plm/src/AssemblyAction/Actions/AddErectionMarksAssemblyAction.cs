/*
 * Computes erection marks for an assembly on a cloned 3D model and writes the resulting scribings
 * and markings onto the model's parts and into the part and part-tool tables. For each assembly
 * row, ActionAssemblyRow first validates the options through OnProcessStarting. It then runs
 * ComputeErectionMarksProcess on the first assembly of the cloned Cam3D and hands the scribings
 * and the markings to CreateScribings and CreateMarkings. Both helpers find the editable part row,
 * add the toolings, call AffecteUsiCorrespondance, and rebuild BradavanUsi while they briefly
 * filter the shared part-tool table. CheckAssemblyRow admits only rows whose check state is
 * Warning or ErrorsAndWarnings.
 */
namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using NormeLin.Plm.Assembly;
    using NormeLin.Plm.Part;
    using NormeLin.Plm.PartTool;
    using Jalvavel.Graphics;
    using Jalvavel.Processes.Plm.ProductionTree.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// AddErectionMarksAssemblyAction to add erection marks on dictionary markings/scribings
    /// </summary>
    /// <seealso cref="Jalvavel.Processes.Plm.AssemblyAction.Actions.AssemblyActionBase" />
    public class AddErectionMarksAssemblyAction : AssemblyActionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddErectionMarksAssemblyAction"/> class.
        /// </summary>
        /// <param name="assemblyActionForm">The assembly action form.</param>
        /// <param name="parameter">The parameter.</param>
        public AddErectionMarksAssemblyAction(IAssemblyActionContext assemblyActionForm, object parameter) : base(assemblyActionForm, parameter)
        {
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name => Traduction.TradWord("A_MARQUE_MONTAGE");

        /// <summary>
        /// Gets a value indicating whether [display not updated assemblies].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [display not updated assemblies]; otherwise, <c>false</c>.
        /// </value>
        public override bool DisplayNotUpdatedAssemblies => true;

        /// <summary>
        /// Called when [process starting].
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <exception cref="Jalvavel.Processes.Plm.AssemblyAction.Actions.ErectionMarksComputationOptionsException"></exception>
        protected override void OnProcessStarting(object param)
        {
            // The base handler runs before validation, so it still runs when the options then turn
            // out to be invalid.
            base.OnProcessStarting(param);

            // The as cast yields null for any parameter that is not an
            // ErectionMarksComputationOptions, so a wrong type is rejected by the same throw as a
            // failed Validate.
            var erectionMarksComputationOptions = param as ErectionMarksComputationOptions;

            if (erectionMarksComputationOptions == null || erectionMarksComputationOptions.Validate() == false)
            {
                throw new ErectionMarksComputationOptionsException();
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <returns></returns>
        protected override string GetDescription()
        {
            // Uses the same translation key as Name, so the description and the display name
            // always show the same text.
            return Traduction.TradWord("A_MARQUE_MONTAGE");
        }

        /// <summary>
        /// Actions the assembly row.
        /// </summary>
        /// <param name="assemblyRow">The assembly row.</param>
        /// <param name="partTable">The part table.</param>
        /// <param name="parttoolTable">The parttool table.</param>
        /// <param name="checkedElementName">Name of the checked element.</param>
        /// <param name="param">The parameter.</param>
        /// <returns></returns>
        protected override (ActionAssemblyRowResult, bool) ActionAssemblyRow(Assembly_Row assemblyRow, Part_Table partTable, PartTool_Table parttoolTable,
           string checkedElementName, object param)
        {
            // Validation is repeated for every row and sits outside the try below, so invalid
            // options raise ErectionMarksComputationOptionsException to the caller instead of
            // being logged and swallowed.
            OnProcessStarting(param);

            // These defaults are what gets returned when the 3D engine is off, when there is no
            // Cam3D or first assembly, when the process returns null, or when the computed marks
            // are empty.
            var updatePartAndTooling = false;
            var result = ActionAssemblyRowResult.NotUpdated;

            // Erection marks need the 3D engine; when it is disabled, the row is only reported
            // with a warning.
            if (ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine)
            {
                try
                {
                    // The manager is fetched twice for the Cam3D and the graphics, and the finally
                    // block below disposes it, so neither object should be used after this method
                    // returns.
                    var cam = assemblyRow.GetManager().Cam3D;
                    var graphics = assemblyRow.GetManager().Graphics;

                    if (cam != null)
                    {
                        // The process and the later AddTooling calls work on the object returned
                        // by Clone, and only the first assembly of its project structure is used.
                        var assembly = ((Cam3D)cam.Clone()).ProjectStructure.Assemblies.GetFirst();
                        if (assembly != null)
                        {
                            // This cannot be null here, because the OnProcessStarting call at the
                            // top of the method has already thrown for any other parameter.
                            var erectionMarksComputationOptions = param as ErectionMarksComputationOptions;

                            var process = new ComputeErectionMarksProcess();
                            try
                            {
                                // A null graphics object is passed as null and any other is cast
                                // to ProjectPreviewObject. The five option values are copied
                                // one-to-one into the run arguments.
                                var erectionMarksResult = process.Run(new ComputeErectionMarksProcessRunArgs()
                                {
                                    Assembly = assembly,
                                    Graphics = graphics != null ? (ProjectPreviewObject)graphics : null,
                                    NorthPosition = erectionMarksComputationOptions.NorthPosition,
                                    MaxLengthToExtremity = erectionMarksComputationOptions.MaxLengthToExtremity,
                                    MarkLocation = erectionMarksComputationOptions.MarkLocation,
                                    MarkSymbol = erectionMarksComputationOptions.MarkSymbol,
                                    MaxAngleForColumn = erectionMarksComputationOptions.MaxAngleForColumn
                                });

                                // A null result leaves the row NotUpdated without any log entry,
                                // while a result without toolings logs the warning below.
                                if (erectionMarksResult != null)
                                {
                                    if (erectionMarksResult.HasToolings())
                                    {
                                        // Part rows for this assembly are loaded separately by
                                        // assembly id. The helpers use them to match part names,
                                        // but they edit the rows found in partTable.
                                        var partTableLocal = Part_Factory.GetByAssId(assemblyRow.ASS_ID.ToInt32(0));
                                        if ((partTableLocal != null) && (partTableLocal.Count > 0))
                                        {
                                            // Scribings
                                            var scribings = erectionMarksResult.Scribings;
                                            // Scribings are written before markings, so by the
                                            // time markings are added each matched part row
                                            // already has its erection-mark scribings and
                                            // refreshed tooling ids.
                                            if ((scribings != null) && (scribings.Count > 0))
                                            {
                                                updatePartAndTooling = CreateScribings(partTable, parttoolTable, assembly, erectionMarksResult.Scribings, partTableLocal);
                                                result = ActionAssemblyRowResult.Processed;
                                            }

                                            // Markings
                                            var markings = erectionMarksResult.Markings;
                                            if ((markings != null) && (markings.Count > 0))
                                            {
                                                // This result is combined with the flag set by
                                                // CreateScribings, so when both scribings and
                                                // markings exist the returned updatePartAndTooling
                                                // is true if either step reports it.
                                                updatePartAndTooling |= CreateMarkings(partTable, parttoolTable, assembly, erectionMarksResult.Markings, partTableLocal);
                                                // Processed is set whenever markings exist, even
                                                // when CreateMarkings returns false, so the result
                                                // tells whether marks were found, not whether saving
                                                // them succeeded.
                                                result = ActionAssemblyRowResult.Processed;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Reported when the computation returned a result that has
                                        // no toolings at all.
                                        OnLog(LogEventType.Warning, string.Format(Traduction.TradWord("CALCUL_ELEVATION_MANQUANT"), checkedElementName, Traduction.TradWord("FABRICANT")));
                                    }
                                }
                            }
                            finally
                            {
                                process?.Dispose();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the 3D step is logged and not rethrown, so the returned
                    // tuple keeps whatever was assigned before the throw. For example, if
                    // CreateMarkings throws after scribings were written, the method still returns
                    // Processed.
                    ValvoNia.Base.Log.WriteLog(ex, Traduction.TradWord("ERR_UPDATE_COLIS"), "", false);
                }
                finally
                {
                    // Runs on success and on failure, so the row's manager is always released
                    // after the 3D step.
                    assemblyRow.DisposeManager();
                }
            }
            else
            {
                // Same warning text as above, but naming the 3D computation as the missing step.
                OnLog(LogEventType.Warning, string.Format(Traduction.TradWord("CALCUL_ELEVATION_MANQUANT"), checkedElementName, Traduction.TradWord("DEMARRAGE_CALCUL_3D")));
            }

            // Item1 is the processing status and Item2 tells the caller whether parts and toolings
            // were updated.
            return new ValueTuple<ActionAssemblyRowResult, bool>(result, updatePartAndTooling);
        }

        /// <summary>
        /// Creates the markings.
        /// </summary>
        /// <param name="partTable">The part table.</param>
        /// <param name="parttoolTable">The parttool table.</param>
        /// <param name="assembly">The assembly.</param>
        /// <param name="markings">The markings.</param>
        /// <param name="partTableLocal">The part table local.</param>
        /// <returns></returns>
        private bool CreateMarkings(Part_Table partTable, PartTool_Table parttoolTable, Assembly assembly, Dictionary<string, PartMarking> markings, Part_Table partTableLocal)
        {
            // isValid is overwritten inside the delegate for each part that gets a marking, so the
            // return value reflects the last AddMarkings call only. For example, true for the
            // first part and false for the second gives false.
            bool isValid = false;

            // Each key is a part name and each value is the single marking computed for that part.
            foreach (KeyValuePair<string, PartMarking> pair in markings)
            {
                var partName = pair.Key;
                // Names that are not found as parts in the cloned assembly are skipped.
                var assemblyPart = assembly.GetPart(partName);
                if (assemblyPart != null)
                {
                    // The part name is trimmed before the comparison. When no row matches,
                    // FirstOrDefault yields 0, and that 0 is then used as the primary key below.
                    var keypart = partTableLocal.Where(pr => pr.PCE_NAM.ToTrim() == partName).Select(pr => pr.PCE_ID.ToInt32(0)).FirstOrDefault();

                    // Some parts have markings.
                    // Create markings in objects part and tooling
                    // Create markings in table of markings

                    var partRow = partTable.FindPrimaryKey(new object[] { keypart });

                    // Nothing is written for a part whose id has no row in partTable.
                    if (partRow != null)
                    {
                        PartMarking partMarking = pair.Value;
                        if (partMarking != null)
                        {
                            // The marking is attached to the cloned model's part before the table
                            // row receives it.
                            assemblyPart.AddTooling(partMarking);

                            // Create markings in table of markings
                            OnInvokeMethod(() => isValid = partRow.AddMarkings(new List<PartMarking>() { partMarking }, PartMarkingType.ErectionMark));

                            // Runs for every part that received a marking, and reads the part's
                            // Cam through GetManager(false).
                            PartTool_Factory.AffecteUsiCorrespondance((partRow.PCE_ID.ToInt32(0)), (partRow.GetManager(false).Cam), parttoolTable,
                                partRow.ComNbRev, partRow, partRow.PRF_CAT, null);

                            // BradavanUsi is rebuilt from scratch with the tooling ids of this part.
                            // The filter is cleared afterwards so later reads of the shared table
                            // see every row again.
                            partRow.BradavanUsi = new List<int>();
                            parttoolTable.Filter = "PCE_ID = " + partRow.PCE_ID;
                            foreach (PartTool_Row parttoolRow in parttoolTable)
                            {
                                partRow.BradavanUsi.Add(Convert.ToInt32(parttoolRow.TOL_ID));
                            }
                            parttoolTable.Filter = null;
                        }
                    }
                }
            }

            // False when no marking was added, for example when every name failed to match.
            return isValid;
        }

        /// <summary>
        /// Creates the scribings.
        /// </summary>
        /// <param name="partTable">The part table.</param>
        /// <param name="parttoolTable">The parttool table.</param>
        /// <param name="assembly">The assembly.</param>
        /// <param name="scribings">The scribings.</param>
        /// <param name="partTableLocal">The part table local.</param>
        /// <returns></returns>
        private bool CreateScribings(Part_Table partTable, PartTool_Table parttoolTable, Assembly assembly, Dictionary<string, Dictionary<int, List<Tuple<PartPlane, Path3D>>>> scribings, Part_Table partTableLocal)
        {
            double dLength = 0;
            int nTotalCount = 0;

            // As in CreateMarkings, only the last AddScribings call decides the returned value.
            bool isValid = false;

            // The loop follows the rows of partTableLocal, so scribings keyed by a name that is
            // not in that table are never written. Rows with a blank name are skipped.
            foreach (Part_Row partRow1 in partTableLocal)
            {
                if (!string.IsNullOrWhiteSpace(partRow1.PCE_NAM.ToString()))
                {
                    // The key is matched against the untrimmed PCE_NAM text, unlike
                    // CreateMarkings, which trims the name first.
                    if (scribings.ContainsKey(partRow1.PCE_NAM.ToString()))
                    {
                        var part = assembly.GetPart(partRow1.PCE_NAM.ToString());
                        if (part != null)
                        {
                            // The turn counter stops the loop at the second key, so only the first
                            // zone the inner dictionary yields is processed. For example, with
                            // zones 1 and 2, only zone 1's scribings are added.
                            int turn = -1;
                            foreach (var Front in scribings[partRow1.PCE_NAM.ToString()].Keys)
                            {
                                turn++;
                                if (turn != 0)
                                {
                                    break;
                                }

                                var scribingZone = Front;
                                var scribingList = scribings[partRow1.PCE_NAM.ToString()][scribingZone];
                                var listToAdd = new List<PartScribing>();
                                foreach (var scribing in scribingList)
                                {
                                    // Each plane-and-path tuple becomes one erection-mark
                                    // scribing. It is attached to the model part and also
                                    // collected for the table row.
                                    var partScribing = new PartScribing(scribing.Item1, scribing.Item2);
                                    partScribing.Type = PartScribingType.ErectionMark;
                                    listToAdd.Add(partScribing);
                                    part.AddTooling(partScribing);

                                    if (partScribing.Path != null && partScribing.Path.Length > 0)
                                    {
                                        var partAss = part.Assemblies.FindAssembly(assembly.Id, null);
                                        if (partAss != null)
                                        {
                                            var qty = partAss.Quantity;
                                            nTotalCount += qty;
                                            // The path length is weighted by the part's quantity
                                            // in this assembly. For example, a 120-long path with
                                            // quantity 3 adds 360 to dLength and 3 to nTotalCount.
                                            dLength += partScribing.Path.Length * qty;
                                        }
                                    }
                                }

                                // The editable row is found with a DataTable filter expression on
                                // PCE_ID, and only the first match is used.
                                var dbPartRows = partTable.Select("PCE_ID = " + partRow1.PCE_ID.ToInt32(0));
                                if (dbPartRows != null && dbPartRows.Length > 0)
                                {
                                    var dbPartRow = dbPartRows[0];
                                    if (listToAdd != null)
                                    {
                                        // AddScribings is called even when the zone's list was
                                        // empty, in which case listToAdd has no items.
                                        OnInvokeMethod(() => isValid = dbPartRow.AddScribings(listToAdd, PartScribingType.ErectionMark));
                                    }

                                    // Mirrors the tooling correspondance step in CreateMarkings,
                                    // here for the scribed part.
                                    PartTool_Factory.AffecteUsiCorrespondance((dbPartRow.PCE_ID.ToInt32(0)), dbPartRow.GetManager(false).Cam, parttoolTable,
                                        dbPartRow.ComNbRev, dbPartRow, (dbPartRow.PRF_CAT), null);

                                    // BradavanUsi is rebuilt from the filtered table, just as for
                                    // markings, and the filter is cleared right after so the
                                    // shared table shows all rows again.
                                    dbPartRow.BradavanUsi = new List<int>();
                                    parttoolTable.Filter = "PCE_ID = " + dbPartRow.PCE_ID;
                                    foreach (PartTool_Row parttoolRow in parttoolTable)
                                    {
                                        dbPartRow.BradavanUsi.Add(Convert.ToInt32(parttoolRow.TOL_ID));
                                    }
                                    parttoolTable.Filter = null;
                                }
                            }
                        }
                    }
                }
            }

            // False when no part row received scribings.
            return isValid;
        }

        /// <summary>
        /// Checks the assembly.
        /// </summary>
        /// <param name="assemblyRow">The assembly row.</param>
        /// <returns></returns>
        public override bool CheckAssembly(Assembly_Row assemblyRow)
        {
            // Delegates to the static check so the same rule can be applied without an action
            // instance.
            return CheckAssemblyRow(assemblyRow);
        }

        /// <summary>
        /// Checks the assembly row.
        /// </summary>
        /// <param name="assemblyRow">The assembly row.</param>
        /// <returns></returns>
        public static bool CheckAssemblyRow(Assembly_Row assemblyRow)
        {
            // The assembly's ASS_CHK value is read as a PartCheckState. Only Warning and
            // ErrorsAndWarnings return true, and every other state returns false.
            var checkErrorLevel = assemblyRow.ASS_CHK.ToEnumType<PartCheckState>();
            return checkErrorLevel == PartCheckState.ErrorsAndWarnings || checkErrorLevel == PartCheckState.Warning;
        }
    }
}
