/*
 * Prepares contour curves for tooling and answers the per-workstation feature questions used while
 * building the drafter output. The contour routine rebuilds a full circle as one circle and a
 * closing segment, or cleans a contour that has several arcs by merging touching arcs that share a
 * centre and radius and by dropping very short lines; each curve it drops goes through
 * RemoveChamfer, so chamfer curve indices keep pointing at the right output curves. The remaining
 * helpers read settings from _wsParamGetter for the current WsId. Most "enabled" checks also
 * require that the tooling type is not excluded and that ShouldIgnoreUsinage finds no matching
 * rows in the processing or group-removal tables.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {
        #region Conversion ContourChamfer2D en Toolings
        /// <summary>
        /// Returns one of three results: a new circle-plus-segment list for a full circle, a
        /// cleaned list of clones when there are two or more arcs, or null when clearedCurve is
        /// non-zero. Any other contour is returned as the same list instance, not a copy.
        /// </summary>
        private List<ICurve3D> ConvertToolingCurveAndVerifyContourChamfer(List<ICurve3D> contour, int curveOffset, List<PartChamfer> chamferList = null, double clearedCurve = 0)
        {
            if (contour.Count > 1 && Utility.IsCircle(contour, 1e-06))
            {
                //Cas du rond entier
                List<ICurve3D> processedCurves = new List<ICurve3D>();
                // The casts assume IsCircle only succeeds on contours made entirely of arcs. The
                // circle takes the plane, centre and radius of the first arc only.
                Arc3D arcStart = (Arc3D)contour[0];
                Arc3D arcEnd = (Arc3D)contour[contour.Count - 1];
                Segment3D segment = new Segment3D(arcStart.StartPoint, arcEnd.EndPoint);
                Circle3D newArc = new Circle3D(((Circle3D)arcStart).Plane, ((Circle3D)arcStart).Center, ((Circle3D)arcStart).Radius);
                // The output always has exactly two curves, so every chamfer is rewritten to
                // reference both the circle (0) and the segment (1), whatever indices it held
                // before.
                if (chamferList != null)
                {
                    foreach (var chamfer in chamferList)
                    {
                        chamfer.CurvesId.Clear();
                        chamfer.CurvesId.Add(0);
                        chamfer.CurvesId.Add(1);
                    }
                }
                processedCurves.Add(newArc);
                processedCurves.Add(segment);
                return processedCurves;
            }
            else if (contour.Count(curve => curve.CurveType == CurveType.Arc) > 1)
            {
                List<ICurve3D> processedCurves = new List<ICurve3D>();
                Arc3D prevArc = null;
                // offset is the index the current curve will have in processedCurves. Each removal
                // also shifts the chamfer indices down, so offset stays aligned with the chamfer
                // numbering. Example: input curves 0..4 with curve 2 merged away; chamfer ids 3
                // and 4 become 2 and 3, and input curve 3 is then handled with offset 2.
                int offset = 0;
                foreach (var curve in contour)
                {
                    // Curves are cloned so that later merges change only the output copies and
                    // never the caller's contour.
                    ICurve3D clonedCurve = (ICurve3D)((ICloneable)curve).Clone();
                    if (curve.CurveType == CurveType.Arc)
                    {
                        Arc3D arc = (Arc3D)clonedCurve;
                        if (prevArc != null) //Retirer les arcs consécutifs de rayon égal (LVTS2008007830)
                        {
                            // Arcs merge only when their centres are within 0.01 and their radii
                            // within 0.0001, and only when they also share an endpoint within
                            // 0.0001.
                            if (Point3D.Distance(((Circle3D)prevArc).Center, ((Circle3D)arc).Center, 8) < 0.01 && Math.Abs(((Circle3D)prevArc).Radius - ((Circle3D)arc).Radius) < 0.0001)
                            {
                                if (Point3D.Distance(prevArc.StartPoint, arc.EndPoint, 8) < 0.0001 ||
                                Point3D.Distance(prevArc.EndPoint, arc.StartPoint, 8) < 0.0001 ||
                                Point3D.Distance(prevArc.StartPoint, arc.StartPoint, 8) < 0.0001 ||
                                Point3D.Distance(prevArc.EndPoint, arc.EndPoint, 8) < 0.0001)
                                {
                                    // Each branch keeps the two free ends of the pair. For
                                    // example, if prevArc starts where arc ends, arc comes first,
                                    // so the merged arc runs from arc.StartPoint to
                                    // prevArc.EndPoint.
                                    Point3D startPoint = null;
                                    Point3D endPoint = null;
                                    if (Point3D.Distance(prevArc.StartPoint, arc.EndPoint, 8) < 0.0001)
                                    {
                                        startPoint = arc.StartPoint;
                                        endPoint = prevArc.EndPoint;
                                    }
                                    else if (Point3D.Distance(prevArc.EndPoint, arc.StartPoint, 8) < 0.0001)
                                    {
                                        startPoint = prevArc.StartPoint;
                                        endPoint = arc.EndPoint;
                                    }
                                    else if (Point3D.Distance(prevArc.StartPoint, arc.StartPoint, 8) < 0.0001)
                                    {
                                        startPoint = arc.EndPoint;
                                        endPoint = prevArc.EndPoint;
                                    }
                                    else if (Point3D.Distance(prevArc.EndPoint, arc.EndPoint, 8) < 0.0001)
                                    {
                                        startPoint = arc.StartPoint;
                                        endPoint = prevArc.StartPoint;
                                    }
                                    if (startPoint != null && endPoint != null)
                                    {
                                        // prevArc is the clone already stored in processedCurves,
                                        // so this widens that output arc in place. The current arc
                                        // is then skipped and offset is not advanced.
                                        prevArc.UpdatePoints(startPoint, endPoint, false, true, 0.001);
                                        if (chamferList != null)
                                        {
                                            RemoveChamfer(chamferList, offset);
                                        }
                                        continue;
                                    }

                                }
                            }
                        }
                        // After a merge, prevArc still points at the widened arc, so a run of
                        // three or more matching arcs collapses into one.
                        prevArc = arc;
                    }
                    else
                    {
                        // Any non-arc breaks the run, so arcs separated by a line are never
                        // merged.
                        prevArc = null;
                        // Lines shorter than 0.001 are removed and their chamfer references
                        // dropped, just like merged arcs.
                        if (curve.CurveType == CurveType.Line && curve.Length < 0.001)
                        {
                            if (chamferList != null)
                            {
                                RemoveChamfer(chamferList, offset);
                            }
                            continue;
                        }
                    }
                    processedCurves.Add(clonedCurve);
                    offset++;
                }
                return processedCurves;
            }
            else if (clearedCurve != 0)
            {
                return null;
            }

            return contour;
        }

        /// <summary>
        /// Removes curveIndex from every chamfer, deletes chamfers left with no curves, then shifts
        /// higher indices down by one. Example: removing 1 turns [1,3] into [2], and a chamfer
        /// holding only [1] is deleted.
        /// </summary>
        private static void RemoveChamfer(List<PartChamfer> chamferList, int curveIndex)
        {
            foreach (var chamfer in chamferList.Where(chamfer => chamfer.CurvesId.Contains(curveIndex)))
            {
                chamfer.CurvesId.Remove(curveIndex);
            }
            chamferList.RemoveAll(match => match.CurvesId.Count == 0);
            foreach (var chamfer in chamferList)
            {
                for (int j = 0; j < chamfer.CurvesId.Count; j++)
                { 
                    if (chamfer.CurvesId[j] >= curveIndex + 1)
                    {
                        chamfer.CurvesId[j]--;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Only Undefined defers to the workstation setting. Every value other than
        /// MillingByTumblerTool falls through to RearMilling.
        /// </summary>
        private ChamferToolType GetChamferToolType(PartContourProcess partContourProcess)
        {
            switch (partContourProcess)
            {
                case PartContourProcess.Undefined:
                    return _wsParamGetter.GetChamferToolType(WsId);
                case PartContourProcess.MillingByTumblerTool:
                    return ChamferToolType.TumblerAngularMilling;
                default:
                    return ChamferToolType.RearMilling;
            }
        }

        private List<Path3D> GetContourMillingOffsets(PartMilling partMilling)
        {
            //The step shouldn't exceed a value according to the Jalvavel preferences
            var maxStep = _wsParamGetter.GetMillingStep(WsId);
            // The offsets are built along the path's own normal, out to partMilling.Offset, with
            // each step capped at the workstation milling step.
            var paths = EyeshotHelper.GetOffsetsByStep(partMilling.Path, partMilling.Path.GetNormal(), partMilling.Offset, maxStep,
                0.5, 0.5);
            return paths;
        }

        /// <summary>
        /// Only RearDrilling has a custom tooling id; every other type yields null.
        /// </summary>
        private int? GetToolingId()
        {
            switch (_type)
            {
                case ToolingType.RearDrilling:
                    return _wsParamGetter.GetCustomEllipsisTooling(WsId, wsName);
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// The comparison is strict, so an angle exactly equal to the maximum passes. A rejected
        /// angle logs a warning and returns false.
        /// </summary>
        private bool VerifyChamferAngle(PartChamfer partChamfer, double angle)
        {
            double chamferMaxCutAngle = _wsParamGetter.GetChamferMaxCutAngle(WsId);
            if (angle > chamferMaxCutAngle)
            {
                OnLog(LogEventType.Warning, $"Angle de {partChamfer.Type} supérieur à {chamferMaxCutAngle}", "");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Without a nest row there are no part dimensions, so evacuation is refused. Otherwise the
        /// decision uses the part length, width and the workstation trap-door setting.
        /// </summary>
        private bool CanEvacuate()
        {
            if (_nestdet_Row != null)
            {
                return SolrozoHelper.CanEvacuate(_nestdet_Row.PCE_LEN.ToDouble(), _nestdet_Row.PCE_WDT.ToDouble(), _wsParamGetter.GetEvacuationTrapDoor(WsId, wsName));
            }
            return false;
        }

        /// <summary>
        /// The list is created on first use. The row id is added without checking for duplicates.
        /// </summary>
        private void AddElision()
        {
            if (_nestdet_Row != null)
            {
                _currentCupsElision = _currentCupsElision ?? new List<string>();
                _currentCupsElision.Add(_nestdet_Row.GetId());
            }
        }
        /// <summary>
        /// Returns true when the processing table has a row for this part and workstation whose
        /// USINAGE is one of the master operation's sub-operation codes, or when the group-removal
        /// table lists this group and operation. With no processing rows or no nest row, it returns
        /// false without consulting the group table.
        /// </summary>
        private bool ShouldIgnoreUsinage(Usinage_Maitre usinage)
        {
            if (_processing_Tooling != null && _processing_Tooling.Count > 0 && _nestdet_Row != null)
            {
                // lib_soususi is indexed by the enum's integer value, and each sub-operation
                // contributes its Correspondance code to the IN list.
                var subUsinagesText = string.Join(@",", ValvoNia.Base.Usinage.lib_soususi[(int) usinage].Select(subTooling => subTooling.Correspondance));
                var conditionStr = $"PCE_ID={_nestdet_Row.PCE_ID.ToInt32()} AND WS_ID={WsId} AND USINAGE in ({subUsinagesText})";
                
                var foundRows = _processing_Tooling.SelectDataRows(conditionStr);
                if (foundRows.Length > 0)
                {
                    return true;
                }

                conditionStr = $"GRP_ID={_nestdet_Row.GRP_ID.ToInt32()} AND USI_ID={(int) usinage}";
                return _groupWstoolsRemoved.SelectDataRows(conditionStr).Any();
            }

            return false;
        }

        private bool IsMillingEnabled()
        {
            return _wsParamGetter.IsMillingEnabled(WsId) && !IsToolingTypeExcluded(ToolingType.EllipsisMilling, null) && !ShouldIgnoreUsinage(Usinage_Maitre.Fraisage);
        }

        private bool IsScribingEnabled()
        {
            // Scribing and point-to-scribing conversion share the same exclusion and ignore
            // checks, so excluding Scribing disables both.
            return _wsParamGetter.IsScribingEnabled(WsId) && !IsToolingTypeExcluded(ToolingType.Scribing, null) && !ShouldIgnoreUsinage(Usinage_Maitre.Scribing);
        }

        private bool IsAutoMarkingEnabled()
        {
            return _wsParamGetter.IsAutoMarkingEnabled(WsId);
        }

        public bool IsAutoMarkingCatalogPartEnabled()
        {
            return _wsParamGetter.IsAutoMarkingCatalogPartEnabled(WsId);
        }

        /// <summary>
        /// Marking and drilling pass goodUsinages to the exclusion check. The other checks pass
        /// null.
        /// </summary>
        private bool IsMarkingEnabled(Dictionary<ToolingType, List<Usinage>> goodUsinages)
        {
            return _wsParamGetter.IsMarkingEnabled(WsId) && !IsToolingTypeExcluded(ToolingType.ThreadMarker, goodUsinages) && !ShouldIgnoreUsinage(Usinage_Maitre.Marquage);
        }

        private bool IsDrillingEnabled(Dictionary<ToolingType, List<Usinage>> goodUsinages)
        {
            return _wsParamGetter.IsDrillingEnabled(WsId) && !IsToolingTypeExcluded(ToolingType.RearDrilling, goodUsinages) && !ShouldIgnoreUsinage(Usinage_Maitre.Percage);
        }

        private bool IsConvertPointToScribingEnabled()
        {
            return _wsParamGetter.IsConvertPointToScribingEnable(WsId) && !IsToolingTypeExcluded(ToolingType.Scribing, null) && !ShouldIgnoreUsinage(Usinage_Maitre.Scribing);
        }

        private double GetConvertPointToScribingValue()
        {
            return _wsParamGetter.GetConvertPointToScribingValue(WsId);
        }

        private bool IsContourEnabled()
        {
            // Contour cutting is ignored through the DRAFT_MAITRE master operation.
            return _wsParamGetter.IsContourEnabled(WsId) && !IsToolingTypeExcluded(ToolingType.ContourCutting, null) && !ShouldIgnoreUsinage(Usinage_Maitre.DRAFT_MAITRE);
        }

        private bool IsChamferEnabled()
        {
            return _wsParamGetter.IsChamferEnabled(WsId) && !IsToolingTypeExcluded(ToolingType.Chamfer, null) && !ShouldIgnoreUsinage(Usinage_Maitre.Chanfrein);
        }

        private bool IsEvacuationEnabled()
        {
            return _wsParamGetter.IsEvacuationEnabled(WsId);
        }

        private bool IsEvacuationAllowed(double weight)
        {
            bool isAllowed = IsEvacuationEnabled();
            if (isAllowed)
            {
                var maxWeight = _wsParamGetter.GetEvacuationMaxWeight(WsId);
                // A maximum of 0 means there is no weight limit. Otherwise the limit is inclusive,
                // so with a maximum of 50, a weight of 50 is allowed and 50.1 is not.
                isAllowed = maxWeight == 0 || weight <= maxWeight;
            }

            return isAllowed;
        }

        private bool IsNestPointingEnabled()
        {
            return _wsParamGetter.IsNestPointingEnabled(WsId);
        }

        private bool IsTrueHoleEnabled()
        {
            // Raw parts never get true holes. The setting is looked up under the given key for
            // this workstation.
            return !_isRaw && _wsParamGetter.IsTrueHoleEnabled(WsId, wsName, "MARKING_TRUEHOLEDIAMETER-TRUEHOLEENABLED");
        }

        private bool IsTrueHoleSlotEnabled()
        {
            // As with true holes, raw parts are excluded before the workstation setting is read.
            return !_isRaw && _wsParamGetter.IsTrueHoleSlotEnabled(WsId, wsName);
        }

        private bool IsOptionRemoveNormalDrillAllowed()
        {
            return _wsParamGetter.IsOptionRemoveNormalDrillAllowed(WsId);
        }

        private bool IsMillStrictToolDiameter(int bigToolDiameter)
        {
            return _wsParamGetter.IsMillStrictToolDiameter(WsId, wsName);
        }
    }
}
