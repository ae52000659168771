/*
 * Turns a part's horizontal millings and its contours into drafter curve lines through
 * WriteCurves. Under the Standard generation method it can also add DrafterDprFileUpdater entries
 * to the updater list stored in DprFileUpdater under the current ini file's name. CreateMilling
 * handles each milling by kind. Multi-path millings write one line per offset path, bean-slot
 * millings may go through WillITstBoxLength, and the rest are written at insert 3, with an extra
 * slot updater when the path is a circle. CreateContour simplifies every contour, may hand inner
 * chamfer-free ones to tool-matching helpers, and then writes the remaining contours. Both methods
 * set the shared _type field before any write.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.WSPARAM;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator : DrafterBasePartCreator
    {
        /// <summary>
        /// יוצר שורת חריוץ
        /// </summary>
        /// <param name="millings"></param>
        /// <param name="generationMethod"></param>
        private void CreateMilling(List<PartMilling> millings, DprGenerationMethod generationMethod)
        {
            if (millings != null && millings.Count > 0)
            {
                // This stays null unless the method is Standard and DprFileUpdater has an entry
                // for this ini file. Every later updater step checks it, so other methods only
                // write curves.
                List<IDrafterDprFileUpdater> updaters = null;
                if (generationMethod == DprGenerationMethod.Standard)
                {
                    if (DprFileUpdater != null)
                    {
                        // The list comes from the dictionary by reference, so items added below go
                        // into the shared entry for this ini file.
                        DprFileUpdater.TryGetValue(_iniFile.Name, out updaters);
                    }
                }

                // The value -1 means the parameter has not been read yet. DrafterMillingParameter
                // is read at most once per call, on the first non-multi-path horizontal milling
                // under Standard.
                double boxDiameter = -1;
                _type = ToolingType.Milling;
                foreach (var milling in millings)
                {
                    // Millings on any plane other than horizontal are passed over entirely.
                    if (milling.Plane != PartPlane.Horizontal)
                    {
                        continue;
                    }

                    OnLog(LogEventType.Debug, "Skip Not CNC Milling " + milling.Key, "");

                    if (milling.Type == PartMillingType.MultiPath)
                    {
                        // Each offset path becomes its own drafter line, and index 0 is handled
                        // differently from the rest.
                        var paths = GetContourMillingOffsets(milling);
                        for (int j = 0;
                            j < paths.Count;
                            j++)
                        {

                            // The first path (j = 0) uses insert 22 and every later path uses
                            // insert 2. For example, three offsets give inserts 22, 2, 2.
                            var insert = 2;
                            if (j == 0)
                            {
                                insert = 22;
                            }


                            var curves = GetDrafterCurves(paths[j].Curves, 2, null, 0);
                            // The first path is written as curves only under Mill. Under Standard
                            // it is not written here but can still yield updaters below.
                            if (generationMethod == DprGenerationMethod.Mill || j != 0)
                            {
                                WriteCurves(0, insert, curves, null, PartContourProcess.Undefined, milling.Depth,
                                    null, -1, null, null, false);
                            }

                            if (generationMethod != DprGenerationMethod.Standard || updaters == null)
                            {
                                continue;
                            }


                            // Only full circles produce updaters; arcs and lines are ignored. Each
                            // circle becomes a one-point updater at its center, with OrderNumber
                            // set to the path index.
                            foreach (var curve in curves)
                            {
                                if (curve.CurveType == CurveType.Circle)
                                {
                                    var c = (Circle3D) curve;
                                    GenericTool toolToUse;
                                    // The first path does not query the parameter service. A tool
                                    // is built on the spot with code "22" and the circle's
                                    // diameter.
                                    if (j == 0)
                                    {
                                        var tool = new GenericTool(ToolCompareType.None)
                                        {
                                            Description = "Drafter Profile",
                                            Type = ToolType.Unknow,
                                            Code = 22.ToString(),
                                            Diameter = c.Diameter
                                        };
                                        toolToUse = tool;
                                    }
                                    else
                                    {
                                        toolToUse = WsParamGetter.GetTool(WsId, wsName, ToolType.MultilineMilling,
                                            c.Diameter, null, null, false, insert, 0, null, false);
                                    }

                                    // When the lookup finds no tool, that circle is dropped from
                                    // the updaters.
                                    if (toolToUse != null)
                                    {
                                        updaters.Add(new DrafterDprFileUpdater(c.Diameter,
                                            milling.Depth, new List<Point3D> { c.Center },
                                            toolToUse, 0, "", null, true) { OrderNumber = j });
                                    }
                                }
                            }
                        }

                        // Multi-path millings never fall through to the box or single-path
                        // handling below.
                        continue;
                    }

                    if (boxDiameter == -1 && generationMethod == DprGenerationMethod.Standard)
                    {
                        boxDiameter = Convert.ToDouble(WsParamGetter.GetParameter(WsId, wsName, "DrafterMillingParameter", true));
                    }

                    // The box route is taken only when the parameter read equals exactly 1. Any
                    // other value goes to the generic handling.
                    if (boxDiameter == 1 && generationMethod == DprGenerationMethod.Standard && updaters != null)
                    {
                        // A true result means the helper has already added the updater and written
                        // the curves, so nothing more is done for this milling.
                        if (WillITstBoxLength(milling, updaters))
                        {
                            continue;
                        }

                        // When the path is not a bean slot, or no tool is found, the milling is
                        // written at insert 3 with no updater.
                        WriteCurves(0, 3, GetDrafterCurves(milling.Path.Curves, 3, null, 0), null,
                            PartContourProcess.Undefined, milling.Depth, null, -1, null, null, false);
                        continue;
                    }

                    var millingInsert = 3;
                    // The circle test uses a 1e-06 tolerance. On a match, a slot updater is queued
                    // in addition to the curves written below.
                    if (updaters != null && milling.Path3D.IsCircle(1e-06))
                    {
                        // The diameter comes from the radius, so a radius of 4 gives 8.
                        var circleDiameter = milling.Path3D.CircleRadius * 2;
                        var circleTool = WsParamGetter.GetTool(WsId, wsName, ToolType.MultilineMilling,
                            circleDiameter, null, null, false, millingInsert, 0, null, false);

                        var circleCenters = new List<Point3D>();
                        foreach (var curve in milling.Path3D.Curves)
                        {
                            if (curve.CurveType == CurveType.Circle)
                            {
                                var circle = (Circle3D) curve;
                                // Duplicate centers are skipped, so repeated circles at one point
                                // give a single entry.
                                if (!circleCenters.Contains(circle.Center))
                                {
                                    circleCenters.Add(circle.Center);
                                }
                            }
                            else if (curve.CurveType == CurveType.Arc)
                            {
                                var arc = (Arc3D) curve;
                                // Arcs count only if their diameter is within 0.1 of the circle's.
                                // For a diameter of 8, an arc of 7.95 is kept and one of 8.2 is
                                // not.
                                if (!circleCenters.Contains(arc.Center) &&
                                    Math.Abs(arc.Diameter - circleDiameter) < 0.1)
                                {
                                    circleCenters.Add(arc.Center);
                                }
                            }
                        }

                        // The centers are copied into a new list. The depth goes in the fifth
                        // argument and the second is 0, unlike the multi-path updaters, which pass
                        // the depth second.
                        updaters.Add(new DrafterDprFileUpdater(circleDiameter, 0, new List<Point3D>(circleCenters),
                            circleTool, milling.Depth, wsName, SolrozoConstants.DrafterAttackType.Slot, false));
                    }

                    // Unlike the other writes, this one passes the depth to GetDrafterCurves as
                    // its last argument instead of 0.
                    WriteCurves(0, millingInsert,
                        GetDrafterCurves(milling.Path.Curves, millingInsert, null, milling.Depth), null,
                        PartContourProcess.Undefined, milling.Depth, null, -1, null, null, false);
                }


            }
        }

        /// <summary>
        /// בדיקת קיום מחרצת מרובעת ובווידבוקס להחלפה ומהתאמה תוצר עם סימולטור
        /// </summary>
        /// <param name="milling"></param>
        private bool WillITstBoxLength(PartMilling milling, List<IDrafterDprFileUpdater> updaters)
        {
            // Multi-arc segments are merged with a 0.0001 tolerance in the milling's plane before
            // IsBeanSlot checks the shape and reports its diameter.
            var path = Cam3DHelper.GetWithoutMultiArcs(milling.Path3D, Cam3DHelper.GetPlane(milling.Plane), null, 0.0001);

            double millingDiameter = 0;
            if (path.IsBeanSlot(out millingDiameter) == false)
            {
                return false;
            }

            // A zero-depth milling uses insert 2 and any other depth uses insert 3. The same
            // insert is used for the tool lookup and for the written curves.
            int insert = 3;
            if (milling.Depth == 0)
                insert = 2;

            var geneticTool = WsParamGetter.GetTool(WsId, wsName, 
                ToolType.MultilineMilling,
                millingDiameter,
                null, null, false, insert, 0, null, false);

            // Returning false without adding anything leaves the caller to write the milling
            // itself.
            if (geneticTool == null)
                return false;

            // Center collection matches the one in CreateMilling: distinct circle centers, plus
            // arc centers whose diameter is within 0.1 of the slot diameter.
            var centers = new List<Point3D>();
            foreach (var curve in path.Curves)
            {
                if (curve.CurveType == CurveType.Circle)
                {
                    var c = (Circle3D) curve;
                    if (!centers.Contains(c.Center))
                    {
                        centers.Add(c.Center);
                    }
                }
                else if (curve.CurveType == CurveType.Arc)
                {
                    var arc3D = (Arc3D) curve;
                    if (!centers.Contains(arc3D.Center) &&
                        Math.Abs(arc3D.Diameter - millingDiameter) < 0.1)
                    {
                        centers.Add(arc3D.Center);
                    }
                }
            }
            updaters.Add(new DrafterDprFileUpdater(millingDiameter, 0, new List<Point3D>(centers), geneticTool,
                milling.Depth,
                wsName, SolrozoConstants.DrafterAttackType.Slot, false));

            WriteCurves(0, insert, GetDrafterCurves(milling.Path.Curves, insert, null, 0), null,
                PartContourProcess.Undefined, milling.Depth, null, -1, null, null, false);
            return true;
        }



        /// <summary>
        /// יוצר שורת קונטורים
        /// </summary>
        /// <param name="contours"></param>
        /// <param name="holes"></param>
        /// <param name="generationMethod"></param>
        /// <param name="gProcess"></param>
        /// <param name="isCenter"></param>
        private void CreateContour(List<PartContour> contours, List<PartHole> holes,
            DprGenerationMethod generationMethod, double gProcess, bool isCenter)
        {
            if (contours != null && contours.Count > 0)
            {
                _type = ToolingType.Contour;

                // Each entry keeps the curves, chamfers, process and contour type, so all kept
                // contours can be written after the loop.
                var splitPaths = new List<Tuple<List<ICurve3D>, List<Core.Cad.Cam3D.Toolings.PartChamfer>,
                    PartContourProcess, PartContourType>>();
                foreach (var contour in contours)
                {
                    // Variable chamfers are split before being read. The path is then simplified
                    // in place with them, dropping curves shorter than 0.01 and splitting arcs at
                    // quarter circles.
                    contour.SplitVariableChamfers();
                    var chamfers = contour.GetChamfers();
                    Cam3DHelper.SimplifyPath(Cam3DHelper.GetPlane(contour.Plane), contour.Contour,
                        chamfers, new Cam3DSimplifyingOptions
                        {
                            MinimumCurveLength = 0.01,
                            ArcOrientationMethod = SimplifiedArcOrientation.Trigo,
                            ArcSplittingMethod = SimplifiedArcSplitting.QuarterCircle
                        });
                    // This shared field is overwritten for each contour, so after the loop it
                    // holds the chamfers of the last contour.
                    _partChamfers = chamfers;

                    // Only inner contours without chamfers, under Standard, are offered to the
                    // tool-matching helpers.
                    if (contour.Type == PartContourType.Inner &&
                        generationMethod == DprGenerationMethod.Standard &&
                        (chamfers == null || chamfers.Count == 0))
                    {
                        if (DprFileUpdater != null)
                        {
                            if (DprFileUpdater.TryGetValue(_iniFile.Name, out var updaters))
                            {
                                if (contour.Contour.IsCircle(1e-06))
                                {
                                    // A true result skips the contour entirely, so no line is
                                    // written for it.
                                    if (WillITstBoxLength(gProcess, updaters, contour.Contour))
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    // The slot helper's result is ignored, and the contour is
                                    // still written.
                                    if (contour.Contour.IsSlot())
                                        WillITst(gProcess, updaters, contour.Contour);
                                }
                            }
                        }
                    }

                    splitPaths.Add(Tuple.Create(contour.Contour.Curves, chamfers, contour.Process, contour.Type));
                }

                foreach (var tuple in splitPaths)
                {
                    // Because _partChamfers holds the last contour's chamfers, curveCenters is
                    // reset either for every entry or for none.
                    if (_partChamfers != null && _partChamfers.Count > 0)
                    {
                        curveCenters = new List<Point3D>();
                    }

                    // Contours are written with insert 0 and depth 0. The generation method,
                    // contour type, holes and isCenter flag are passed through.
                    WriteCurves(0, 0, tuple.Item1, tuple.Item2, tuple.Item3,
                        0, generationMethod, -1, tuple.Item4, holes, isCenter);
                }
            }
        }
    }
}
