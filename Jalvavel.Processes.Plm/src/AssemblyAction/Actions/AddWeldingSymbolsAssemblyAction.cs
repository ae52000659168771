/*
 * Adds welding symbols to assemblies as a batch action, and only when the 3D engine is switched
 * on. For each assembly row it takes the row's Cam3D project, calls Clone() on it and runs
 * ComputeWeldingSymbolProcess on the first assembly of the result, using the settings from
 * WeldingSymbolComputationOptions. The returned scribings are keyed by part name. Each one becomes
 * an editable-text PartScribing, which is added to the matching part of the cloned assembly and to
 * that part's row in the part table. After that, the part's tool correspondences are reassigned
 * and its BradavanUsi list is rebuilt from the shared tool table.
 * ComputeWeldingSymbolProcessRunArgs carries the assembly, the preview graphics and the settings
 * into the process.
 */
using SX;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Processes.Base;

using ValvoNia.Cad;
using ValvoNia.Cad.Extensions;

using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.WeldingSymbol;

using NormeLin.Plm;


using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

using ValvoNia.Services.Cad;

using Jalvavel.Logic;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public class AddWeldingSymbolsAssemblyAction : AssemblyActionBase
    {
        public override string Name
        {
            get
            {
                return "Symboles de soudures";
            }
        }
        public override bool CheckMultiAssemly
        {
            get
            {
                return true;
            }
        }

        public override bool DisplayNotUpdatedAssemblies
        {
            get
            {
                return true;
            }
        }
        public AddWeldingSymbolsAssemblyAction(IAssemblyActionContext assemblyActionForm, object parameter)
            : base(assemblyActionForm, parameter)
        {
        }

        /// <summary>
        /// Calls the base hook first, then throws WeldingSymbolComputationOptionsException if the
        /// parameter is not a WeldingSymbolComputationOptions or if its Validate() returns false.
        /// When it returns normally, the later cast of the parameter in ActionAssemblyRow is
        /// therefore non-null.
        /// </summary>
        protected override void OnProcessStarting(object param)
        {
            base.OnProcessStarting(param);
            if (!(param is WeldingSymbolComputationOptions options) || !options.Validate())
                throw new WeldingSymbolComputationOptionsException();
        }

        #region IAssemblyActionOperation Members

        protected override string GetDescription()
        {
            return "Ajout les symboles pour les soudures des assemblages";
        }


        /// <summary>
        /// Returns a pair made of the row result and a validity flag. The result stays NotUpdated
        /// unless the process returns scribings and the assembly has part rows. The flag starts
        /// false, becomes true when scribings are added to a part row, and drops back to false for
        /// good once any AddScribings call reports failure. Exceptions inside the 3D branch are
        /// logged, and the values reached so far are then returned.
        /// </summary>
        protected override (ActionAssemblyRowResult, bool) ActionAssemblyRow(NormeLin.Plm.Assembly.Assembly_Row assemblyRow, NormeLin.Plm.Part.Part_Table partTable, NormeLin.Plm.PartTool.PartTool_Table parttoolTable, string checkedElementName, object param)

        {
            // Options are validated again for every row. A bad parameter throws here, outside the
            // try, so the exception reaches the caller instead of being logged.
            OnProcessStarting(param);
            var valid = false;
            var scribingFailed = false;
            var fabResult = ActionAssemblyRowResult.NotUpdated;

            var opt = param as WeldingSymbolComputationOptions;

            // When the 3D engine is off, nothing is computed: a warning is logged and the method
            // returns NotUpdated with false.
            if (ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine)
            {
                try
                {
                    var project = ((Cam3DRowManager)assemblyRow.GetManager()).Cam3D;
                    var gobject = ((Cam3DRowManager)assemblyRow.GetManager()).Graphics;

                    try
                    {
                        if (project != null)
                        {
                            // The process runs on the object returned by Clone(), not on the row's
                            // own project, and only on its first assembly. A null project or a
                            // null first assembly leaves the result as NotUpdated and logs no
                            // warning.
                            var result = ((ValvoNia.Cad.Cam3D.Cam3D)project.Clone()).ProjectStructure.Assemblies.GetFirst();
                            if (result != null)
                            {
                                using (var process = new ComputeWeldingSymbolProcess())
                                {
                                    // The graphics object is cast to ProjectPreviewObject. If it
                                    // is non-null but of any other type, an InvalidCastException
                                    // is thrown here and is then logged by the outer catch. The
                                    // font sizes are passed as the integer forms of the option
                                    // values.
                                    var comp = process.Run(new ComputeWeldingSymbolProcessRunArgs
                                    {
                                        Assembly = result,
                                        Graphics = gobject != null ? (Graphics.ProjectPreviewObject)gobject : null,
                                        Mode = opt.Mode,
                                        Details = opt.Details,
                                        Precision = opt.Precision,
                                        MaxDistance = opt.MaxDistance,
                                        EdgeGap = opt.EdgeGap,
                                        FontWidth = opt.FontWidthInt,
                                        FontHeight = opt.FontHeightInt,
                                        Location = opt.Location
                                    });

                                    if (comp != null)
                                    {
                                        // Each key of comp.Scribings is a part name. Its value
                                        // maps further keys to sequences of pairs, and each pair
                                        // is used to build one PartScribing.
                                        if (comp.Scribings != null && comp.Scribings.Count > 0)
                                        {
                                            var parts = NormeLin.Plm.Part.Part_Factory.GetByAssId(assemblyRow.ASS_ID.ToInt32(0), false, false, false, false, null, false, false, CheckPartFilter.None);
                                            if (parts != null && parts.Count > 0)
                                            {
                                                var weldingLength = 0.0;
                                                var weldingCount = 0;
                                                foreach (NormeLin.Plm.Part.Part_Row row in parts)
                                                {
                                                    // A part row with an empty name can never match a
                                                    // scribing key, so it is skipped.
                                                    if (!string.IsNullOrEmpty(row.PCE_NAM.ToString()))
                                                    {
                                                        if (comp.Scribings.ContainsKey(row.PCE_NAM.ToString()))
                                                        {
                                                            var part = result.GetPart(row.PCE_NAM.ToString());
                                                            if (part != null)
                                                            {
                                                                // The counter limits work to the first key of each
                                                                // part's inner dictionary. With keys A and B, A runs
                                                                // with p equal to 0, then B raises p to 1 and the
                                                                // loop breaks.
                                                                var p = -1;
                                                                foreach (var key in comp.Scribings[row.PCE_NAM.ToString()].Keys)
                                                                {
                                                                    p++;
                                                                    if (p != 0)
                                                                        break;

                                                                    var scribings = new List<PartScribing>();
                                                                    foreach (var bradavan in comp.Scribings[row.PCE_NAM.ToString()][key])
                                                                    {
                                                                        var scrib = new PartScribing(bradavan.Item1, bradavan.Item2);
                                                                        scrib.Type = PartScribingType.Editable_Text;
                                                                        scribings.Add(scrib);
                                                                        // The tooling is added to the part of the cloned
                                                                        // assembly before the part row in the table is
                                                                        // looked up. A part that has no table row therefore
                                                                        // still receives it there.
                                                                        part.AddTooling(scrib);

                                                                        // Totals grow only for scribings with a non-empty
                                                                        // path, weighted by how many times the part appears
                                                                        // in this assembly. For example, a quantity of 2 and
                                                                        // a Path.Length of 4 add 2 to the count and 8 to the
                                                                        // length.
                                                                        if (scrib.Path != null && scrib.Path.Length > 0)
                                                                        {
                                                                            var ass = part.Assemblies.FindAssembly(result.Id);
                                                                            if (ass != null)
                                                                            {
                                                                                var qte = ass.Quantity;
                                                                                weldingCount += qte;
                                                                                weldingLength += scrib.Path.Length * qte;
                                                                            }
                                                                        }
                                                                    }

                                                                    // The part table is searched by PCE_ID. If no row is
                                                                    // found, continue moves to the next key, which ends
                                                                    // this part's loop at once because of the single-key
                                                                    // limit.
                                                                    var partRow = partTable.Select($@"PCE_ID={row.PCE_ID.ToInt32(0)}").FirstOrDefault();
                                                                    if (partRow == null)
                                                                        continue;

                                                                    // The lambda handed to OnInvokeMethod updates the
                                                                    // shared flags. scribingFailed is combined with OR,
                                                                    // so one failed AddScribings keeps valid false for
                                                                    // every later part and row.
                                                                    if (scribings != null)
                                                                        OnInvokeMethod(() => { var added = partRow.AddScribings(scribings, PartScribingType.Editable_Text); scribingFailed |= !added; valid = !scribingFailed; });

                                                                    #region  Partie Modification des correspondances
                                                                    // Reassigns the part's tool correspondences from its
                                                                    // Cam manager, the tool table, its revision number
                                                                    // and its PRF_CAT. This happens before BradavanUsi
                                                                    // is rebuilt from that same table.
                                                                    NormeLin.Plm.PartTool.PartTool_Factory.AffecteUsiCorrespondance(partRow.PCE_ID.ToInt32(0), partRow.GetManager(false).Cam, parttoolTable, partRow.ComNbRev, partRow, partRow.PRF_CAT);
                                                                    partRow.BradavanUsi = new List<int>();
                                                                    // The tool table is filtered to this part to rebuild
                                                                    // BradavanUsi, then the filter is cleared so the shared
                                                                    // table is seen whole by later parts and rows.
                                                                    parttoolTable.Filter = $@"PCE_ID={partRow.PCE_ID}";
                                                                    foreach (NormeLin.Plm.PartTool.PartTool_Row partToolRow in parttoolTable)
                                                                        partRow.BradavanUsi.Add(Convert.ToInt32(partToolRow.TOL_ID));
                                                                    parttoolTable.Filter = null;

                                                                    #endregion
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // Processed is set as soon as the assembly has any
                                                // part rows, even if none of them matched a scribing
                                                // key.
                                                fabResult = ActionAssemblyRowResult.Processed;
                                            }

                                        }
                                    }

                                    // This warning covers both a null result and a result without
                                    // scribings. When the process returns nothing to add, this is
                                    // the only sign the user sees.
                                    if (comp == null || comp.Scribings == null || comp.Scribings.Count == 0)
                                        OnLog(LogEventType.Warning, string.Format("Aucunes symboles de soudure dans la piece {0} pour la tâche {1}", checkedElementName, Traduction.TradWord("ajout symboles got ")));
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The row's manager is disposed whether the computation succeeds or
                        // throws, and this happens before the outer catch logs the error.
                        assemblyRow.DisposeManager();
                    }
                }
                catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex, "Erreur", "", false); }
            }
            else
                OnLog(LogEventType.Warning, string.Format("Aucunes symboles de soudure dans la piece {0} pour la tâche {1}", checkedElementName, Traduction.TradWord("Moteur 3d désactivé ")));

            return (fabResult, valid);
        }

        /// <summary>
        /// Forwards to the static check so the same rule can be applied without an action instance.
        /// </summary>
        public override bool CheckAssembly(NormeLin.Plm.Assembly.Assembly_Row assemblyRow)
        {
            return CheckAssemblyRow(assemblyRow);
        }

        /// <summary>
        /// Only assemblies whose check state is CheckedAndValid or Validated (the 2D and 2D/3D valid states) are offered to this
        /// action.
        /// </summary>
        public static bool CheckAssemblyRow(NormeLin.Plm.Assembly.Assembly_Row assemblyRow)
        {
            // ASS_CHK is converted to PartCheckState, and the result is compared against the two
            // accepted states.
            var res = assemblyRow.ASS_CHK.ToEnumType<PartCheckState>();

            return res == PartCheckState.CheckedAndValid || res == PartCheckState.Validated;
        }

        #endregion
    }

    /// <summary>
    /// Input bag for ComputeWeldingSymbolProcess.Run. In ActionAssemblyRow every property is filled
    /// through an object initializer, taken straight from the validated options.
    /// </summary>
    public class ComputeWeldingSymbolProcessRunArgs
    {
        public ValvoNia.Cad.Cam3D.ProjectStructure.Assembly Assembly { get; set; }
        public Graphics.ProjectPreviewObject Graphics { get; set; }
        public WeldingSymbolRepresentationMode Mode { get; set; }
        public WeldingSymbolPrecisionLevel Details { get; set; }
        public WeldingSymbolLocation Location { get; set; }
        public double Precision { get; set; }
        public double EdgeGap { get; set; }
        public double MaxDistance { get; set; }
        public int FontWidth { get; set; }
        public int FontHeight { get; set; }
        /// <summary>
        /// Both constructor arguments are optional and default to null. This is what allows the
        /// parameterless object-initializer form used by ActionAssemblyRow.
        /// </summary>
        public ComputeWeldingSymbolProcessRunArgs(ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly = null, Graphics.ProjectPreviewObject graphics = null)
        {
            Assembly = assembly;
            Graphics = graphics;
        }
    }
}
