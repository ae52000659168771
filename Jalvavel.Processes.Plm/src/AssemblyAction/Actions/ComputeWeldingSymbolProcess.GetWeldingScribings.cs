/*
 * Finds the scribings that join the two parts of one weld and uses them to search for a placement
 * of that weld's symbol. GetWeldingScribings runs a scribing computation for the weld's main and
 * secondary items and regroups the matching results by part id and item id.
 * ComputeWeldingSolutions first tries the segment already stored in weldSegments through
 * CollectWeldingSymbolInformations and GenerateWeldingSymbolArrow. For welds marked Around, it
 * then walks the curves of the stored scribing path, replacing that segment and retrying. Both
 * methods read the shared assemblyWelds, partIndexMap and weldSegments state, and
 * ComputeWeldingSolutions also writes weldSegments.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.Scribing;
using Jalvavel.Graphics;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class ComputeWeldingSymbolProcess : ApplicationProcess<ComputeWeldingSymbolProcessRunArgs, ComputeWeldingSymbolProcess.WeldingSymbolResult>
    {
        #region Private Methods
        /// <summary>
        /// Metodo necessario per ottenere gli scribings dei parti coinvolti in relazione ad una specifica saldatura
        /// </summary>
        /// <param name="weldId"></param>
        /// <returns></returns>
        private Dictionary<int, Dictionary<int, List<Tuple<int, PartPlane, Path3D, bool, bool>>>> GetWeldingScribings(int weldId)
        {
            // -1 is rejected as the value meaning no weld; ids beyond assemblyWelds are rejected below
            // before any indexing.
            if (weldId == -1)
                throw new ArgumentNullException(LC.G(""));
            // A null or empty weld list is rejected before any indexing.
            if (assemblyWelds == null || assemblyWelds.Count == 0)
                throw new ArgumentNullException(LC.G(""));
            // A slot holding null counts as a missing weld and is rejected the same way.
            if (weldId >= assemblyWelds.Count || assemblyWelds[weldId] is null)
                throw new ArgumentNullException(LC.G(""));
            var weld = assemblyWelds[weldId];
            //conterrà il ritorno dell'elenco degli scribings di tutti i parts coinvolti in relazione alla saldatura
            Dictionary<int, Dictionary<int, List<Tuple<int, PartPlane, Path3D, bool, bool>>>> weldingScribings = null;
            // orderList holds the flat part indices, the values of partIndexMap[partId][itemId],
            // first for the main item and then for the secondary item, and is passed to the
            // scribing process as ItemOrders.
            var orderList = new List<int>();
            //otteniamo l'item del principale
            orderList.Add(partIndexMap[weld.MainPartId][weld.MainPartItemId]);
            //otteniamo l'item del secondario
            orderList.Add(partIndexMap[weld.SecondaryPartId][weld.SecondaryPartItemId]);
            // The process is disposed when this block ends, after its result has been copied into
            // weldingScribings.
            using (var process = new ComputeScribingProcess())
            {
                // MaximumDistance and ProfileOptions are read from a freshly created
                // ScribingComputationOptions, EdgeGap is zero and the parts are not unfolded.
                var result = process.Run(new ComputeScribingProcessRunArgs(null, null)
                {
                    Assembly = assembly,
                    Graphics = projectPreview is null ? null : projectPreview,
                    AddScribingOnSecondaries = true,
                    MaximumDistance = new ScribingComputationOptions().MaximumDistance,
                    EdgeGap = 0d,
                    ProfileOptions = new ScribingComputationOptions().ProfileOptions,
                    ItemOrders = orderList,
                    IsWeldingProcess = true,
                    Unfolded = false
                });
                // If the process returns null or no scribings, the method returns null rather than
                // an empty dictionary, and ComputeWeldingSolutions then skips the curve walk.
                if (result != null && result.Scribings != null && result.Scribings.Count > 0)
                {
                    // Shape of the result: the outer key is the part id, the inner key is the item
                    // id, and each tuple copies Item3 to Item6 of a scribing plus a final flag
                    // that is always created false.
                    weldingScribings = new Dictionary<int, Dictionary<int, List<Tuple<int, PartPlane, Path3D, bool, bool>>>>();
                    var main = parts[partIndexMap[weld.MainPartId][weld.MainPartItemId]];
                    var secondary = parts[partIndexMap[weld.SecondaryPartId][weld.SecondaryPartItemId]];
                    // result.Scribings is keyed first by part Name and then by part id, and each
                    // scribing's Item1 and Item2 are compared with the flat indices of the two
                    // items.
                    if (result.Scribings.ContainsKey(main.Name) && result.Scribings[main.Name].Count > 0)
                    {
                        if (result.Scribings[main.Name].ContainsKey(weld.MainPartId))
                        {
                            foreach (var scribing in result.Scribings[main.Name][weld.MainPartId])
                            {
                                // Only scribings from the main item towards the secondary item are
                                // kept: with main index 3 and secondary index 7, an entry (3,7,…)
                                // is kept, while (3,5,…) and (7,3,…) are dropped.
                                if (scribing.Item1 == partIndexMap[weld.MainPartId][weld.MainPartItemId] && scribing.Item2 == partIndexMap[weld.SecondaryPartId][weld.SecondaryPartItemId])
                                {
                                    // Keys are created lazily, so a part with no matching scribing
                                    // gets no entry at all.
                                    if (!weldingScribings.ContainsKey(weld.MainPartId))
                                        weldingScribings.Add(weld.MainPartId, new Dictionary<int, List<Tuple<int, PartPlane, Path3D, bool, bool>>>());
                                    if (!weldingScribings[weld.MainPartId].ContainsKey(weld.MainPartItemId))
                                        weldingScribings[weld.MainPartId].Add(weld.MainPartItemId, new List<Tuple<int, PartPlane, Path3D, bool, bool>>());
                                    weldingScribings[weld.MainPartId][weld.MainPartItemId].Add(new Tuple<int, PartPlane, Path3D, bool, bool>(scribing.Item3, scribing.Item4, scribing.Item5, scribing.Item6, false));
                                }
                            }
                        }
                    }
                    // Mirror of the main-part pass: only scribings from the secondary item towards
                    // the main item are kept.
                    if (result.Scribings.ContainsKey(secondary.Name) && result.Scribings[secondary.Name].Count > 0)
                    {
                        if (result.Scribings[secondary.Name].ContainsKey(weld.SecondaryPartId))
                        {
                            foreach (var scribing in result.Scribings[secondary.Name][weld.SecondaryPartId])
                            {
                                if (scribing.Item1 == partIndexMap[weld.SecondaryPartId][weld.SecondaryPartItemId] && scribing.Item2 == partIndexMap[weld.MainPartId][weld.MainPartItemId])
                                {
                                    if (!weldingScribings.ContainsKey(weld.SecondaryPartId))
                                        weldingScribings.Add(weld.SecondaryPartId, new Dictionary<int, List<Tuple<int, PartPlane, Path3D, bool, bool>>>());
                                    if (!weldingScribings[weld.SecondaryPartId].ContainsKey(weld.SecondaryPartItemId))
                                        weldingScribings[weld.SecondaryPartId].Add(weld.SecondaryPartItemId, new List<Tuple<int, PartPlane, Path3D, bool, bool>>());
                                    weldingScribings[weld.SecondaryPartId][weld.SecondaryPartItemId].Add(new Tuple<int, PartPlane, Path3D, bool, bool>(scribing.Item3, scribing.Item4, scribing.Item5, scribing.Item6, false));
                                }
                            }
                        }
                    }
                }
            }
            // Either null or a dictionary whose keys are at most the weld's main and secondary
            // part ids.
            return weldingScribings;
        }
        /// <summary>
        /// Metodo ricorsivo per il calcolo di tutte le soluzioni admissible per la saldatura corrente
        /// </summary>
        /// <param name="weldId">Parametro indicante l'id di saldatura  corrente che si vuole computare</param>
        /// <returns>Valore booleano indicante se la computazione restituisce valori valid</returns>
        private bool ComputeWeldingSolutions(int weldId, Dictionary<int, Dictionary<int, List<Tuple<int, PartPlane, Path3D, bool, bool>>>> weldingScribings = null)
        {
            // Same validation as in GetWeldingScribings, with the same exceptions for -1, an empty
            // list, an out-of-range id or a null slot.
            if (weldId == -1)
                throw new ArgumentNullException(LC.G(""));
            if (assemblyWelds == null || assemblyWelds.Count == 0)
                throw new ArgumentNullException(LC.G(""));
            if (weldId >= assemblyWelds.Count || assemblyWelds[weldId] is null)
                throw new ArgumentNullException(LC.G(""));
            var weld = assemblyWelds[weldId];
            if (weld != null)
            {
                // Welds with no entry in weldSegments have no starting scribing to work from and always
                // yield false.
                if (weldSegments.ContainsKey(weldId))
                {
                    //verifichiamo se la saldatura è affine tramite il Ri del pezzo primario
                    if (CollectWeldingSymbolInformations(weldId))
                    {
                        // Traces the coordinate system gathered for this weld before the arrow is
                        // generated.
                        OnLog(ValvoNia.Base.Enums.LogEventType.Trace, LC.G(nameof(CollectWeldingSymbolInformations)) + ": " + partCoordinateSystems[weldId].Origin.ToString() + ", " + partCoordinateSystems[weld.Id].AxisX.ToString() + ", " + partCoordinateSystems[weldId].AxisY.ToString() + ", " + partCoordinateSystems[weldId].AxisZ.ToString(), "");
                        //controllo di cancel
                        if (Cancel)
                            throw new OperationCanceledException();
                        //core della computazione
                        if (GenerateWeldingSymbolArrow(weldId))
                        {
                            // Traces the two items of the symbol position that
                            // GenerateWeldingSymbolArrow stored for this weld.
                            OnLog(ValvoNia.Base.Enums.LogEventType.Trace, LC.G(nameof(GenerateWeldingSymbolArrow)) + ": " + weldingSymbolPositions[weldId].Item1.ToString() + ", " + weldingSymbolPositions[weldId].Item2.ToString(), "");
                            if (Cancel)
                                throw new OperationCanceledException();
                            // Success ends the search immediately, so no further curves are tried.
                            return true;
                        }
                    }
                    // Only the outer call passes weldingScribings. The recursive calls pass none,
                    // so each of them tests a single segment and returns, which keeps the
                    // recursion one level deep.
                    if (weldingScribings != null)
                    {
                        // The lookup is keyed by the part id and item id stored in weldSegments, and
                        // indexed by the scribing position stored there; it throws if
                        // weldingScribings lacks those keys or that position.
                        var scribingPath = weldingScribings[weldSegments[weldId].Item1][weldSegments[weldId].Item2][weldSegments[weldId].Item5].Item3;
                        // A weld that is not Around gets a single attempt and ends with false.
                        if (weld.Around)
                        {
                            if (scribingPath != null)
                            {
                                if (scribingPath.Curves != null && scribingPath.Curves.Count > 0)
                                {
                                    // The walk starts from the curve index stored as Item6 of the
                                    // weld's segment tuple.
                                    var visitedCurve = weldSegments[weldId].Item6;
                                    // Each pass rebuilds the tuple, keeping its first six items
                                    // and replacing only the Segment3D with the current curve's
                                    // start-to-end segment, then retries the whole computation.
                                    do
                                    {
                                        //setta il nuovo schribing visitato
                                        var sStartSegment = new Segment3D(scribingPath.Curves[visitedCurve].StartPoint, scribingPath.Curves[visitedCurve].EndPoint);
                                        //aggiorna il nuovo scribing visitato
                                        weldSegments[weld.Id] = new Tuple<int, int, int, PartPlane, int, int, Segment3D>(weldSegments[weld.Id].Item1, weldSegments[weld.Id].Item2, weldSegments[weld.Id].Item3, weldSegments[weld.Id].Item4, weldSegments[weld.Id].Item5, weldSegments[weld.Id].Item6, sStartSegment);
                                        //richiama se stessa il metodo
                                        if (ComputeWeldingSolutions(weldId))
                                            return true;
                                        // The index wraps to 0 after the last curve. With 4 curves
                                        // and a start index of 2, the walk visits 2, 3, 0 and 1,
                                        // then stops when it reaches 2 again, unless a retry
                                        // succeeds first.
                                        visitedCurve = visitedCurve >= scribingPath.Curves.Count - 1 ? 0 : visitedCurve + 1;
                                    }
                                    while (visitedCurve != weldSegments[weldId].Item6);
                                    // Reached when every curve of the path was tried without
                                    // producing an arrow.
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Also reached when the weld has no segment, when the symbol information does not
            // match and no scribings were given, or when the path has no curves.
            return false;
        }

        #endregion

    }
}
