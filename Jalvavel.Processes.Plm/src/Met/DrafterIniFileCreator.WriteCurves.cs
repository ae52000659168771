/*
 * WriteCurves writes each curve of a contour to the ini data through AddCoord, AddCoordArc or
 * AddCoordCircle, choosing the tool for each curve from the chamfer record whose Id matches its
 * position. Along the way it gathers the arc and circle centres of this call in curveCenters.
 * Under the DmccFixedQuantity method it reads workstation parameters to choose chamfer-side, notch
 * and outside-chamfer handling. It then queues DrafterDprFileUpdater entries in the list that
 * DprFileUpdater holds under _iniFile.Name. CreateIniComment keeps a single comment updater in
 * that list and sets _drafterIniFileUpdated whenever it changes it.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Helpers;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {
        /// <summary>
        /// Nothing is written when curvesList is null or empty. Chamfers are matched by position:
        /// the curve at index 2 in curvesList takes the chamfer whose Id is 2.
        /// </summary>
        internal void WriteCurves(int tooling, int tool, List<ICurve3D> curvesList, List<PartChamfer> curvesChamfers = null,
            PartContourProcess partContourProcess = PartContourProcess.Undefined, double other2Value = 0,
            DprGenerationMethod? method = null, int compensation = -1, PartContourType? partContourType = null,
            List<PartHole> bradavanHoles = null, bool hasCutToolAffectParam = false)
        {
            // Add contour to ini
            if (curvesList != null && curvesList.Count > 0)
            {
                int curveIndex;
                // curveCenters collects arc and circle centres for this call only, so it is cleared first.
                // Otherwise centres from an earlier contour would reach the notch update.
                if (curveCenters != null)
                    this.curveCenters.Clear();

                // curveIndex goes up once per curve after the switch, also for curve types the
                // switch does not handle, so positions stay aligned with curvesList.
                curveIndex = 0;

                bool isChamferSide;
                bool withNotches;
                bool isOutsideChamfer;
                // These two flags are set the first time any curve gets a chamfer of that kind and
                // are never reset in the loop, so after the loop they tell whether the whole list
                // held each kind.
                bool createCommentCurveChamfer = false;
                bool createCommentCurveNotch = false;
                // addPartTagsCheck starts equal to withNotches and can only be switched off
                // afterwards.
                bool addPartTagsCheck;

                // A null method fails the comparison, so chamfer-side mode needs
                // DmccFixedQuantity, at least one chamfer, and the parameter value not equal to 1.
                isChamferSide = method == DprGenerationMethod.DmccFixedQuantity && curvesChamfers != null &&
                                curvesChamfers.Count > 0 && _wsParamGetter.GetParameter(this.WsId, wsName,
                                    StringTable.Get(111341), true).ToInt32() != 1;

                withNotches = method == DprGenerationMethod.DmccFixedQuantity && partContourType == PartContourType.In &&
                              _wsParamGetter
                                  .GetParameter(this.WsId, wsName, StringTable.Get(111334), true).ToInt32() == 1;

                addPartTagsCheck = withNotches;

                // isOutsideChamfer requires !isChamferSide, so the two modes are never both true.
                isOutsideChamfer = !isChamferSide && method == DprGenerationMethod.DmccFixedQuantity &&
                                   partContourType == PartContourType.Out;

                // millChamferTool is declared outside the loop so that the value set by the last
                // qualifying circle is still available after the loop.
                GenericTool millChamferTool = null;
                foreach (ICurve3D curve in curvesList)
                {
                    var toolTrajectory = 0;
                    // Curves without a chamfer keep -1 here and keep the caller's tool.
                    var curveChamferId = -1;

                    var toolId = tool;
                    if (curvesChamfers != null && curvesChamfers.Count > 0)
                    {
                        // Find returns the first chamfer with this Id, so any later duplicate Id
                        // is ignored.
                        var partChamfer = curvesChamfers.Find(l => l.Id == curveIndex);
                        if (partChamfer != null)
                        {
                            var process = partChamfer.Process;
                            // The contour's process is used only when the chamfer's own process is
                            // Undefined; if both are Undefined, Undefined reaches
                            // GetChamferToolType.
                            if (process == PartContourProcess.Undefined)
                                if (partContourProcess != PartContourProcess.Undefined)
                                    process = partContourProcess;

                            // chamferNumbers gives each chamfer Id a number that stays the same across calls.
                            // New Ids are numbered from the map's current count plus one, so the
                            // first gets 1.
                            if (!chamferNumbers.TryGetValue(partChamfer.Id, out curveChamferId))
                            {
                                // For example, when the map already holds Ids 5 and 9, a new Id 3
                                // is numbered 3.
                                curveChamferId = chamferNumbers.Count + 1;
                                chamferNumbers.Add(partChamfer.Id, curveChamferId);
                            }

                            // A Milling result selects tool 2 and marks a notch; every other
                            // result selects tool 29 and marks a cut chamfer.
                            var chamferType = GetChamferToolType(process);

                            if (chamferType == ChamferToolType.Milling)
                            {
                                toolId = 2;
                                createCommentCurveNotch = true;
                            }
                            else
                            {
                                toolId = 29;
                                createCommentCurveChamfer = true;
                            }
                        }
                    }

                    // Because both flags stay set once raised, the part tags check stays off for
                    // the rest of this call after both kinds have appeared.
                    if (withNotches && createCommentCurveChamfer && createCommentCurveNotch)
                        addPartTagsCheck = false;

                    // Write ini file
                    switch (curve.CurveType)
                    {
                        case ValvoNia.Cad.Geometry.CurveType.Segment:
                            var segment = (Segment3D) curve;
                            AddCoord(tooling, segment.StartPoint.X, segment.StartPoint.Y, segment.EndPoint.X,
                                segment.EndPoint.Y, toolId, compensation, toolTrajectory, other2Value,
                                curveChamferId);
                            break;
                        case ValvoNia.Cad.Geometry.CurveType.Arc:
                            var arc = (Arc3D) curve;
                            // AddCoordArc receives 1 when the arc's path is not IsTrigo and 0 when
                            // it is.
                            bool isClockwise = !arc.ToPath().IsTrigo();
                            AddCoordArc(tooling, arc.StartPoint.X, arc.StartPoint.Y, arc.EndPoint.X,
                                arc.EndPoint.Y, arc.Center.X, arc.Center.Y,
                                isClockwise ? 1 : 0, toolId, compensation, toolTrajectory, other2Value,
                                curveChamferId);
                            if (curveCenters != null)
                                this.curveCenters.Add(arc.Center);
                            break;
                        case ValvoNia.Cad.Geometry.CurveType.Circle:
                            var circle = (Circle3D) curve;

                            // For an outside chamfer without hasCutToolAffectParam the circle is
                            // not written and its centre is not collected; only the updater entry
                            // below is queued.
                            if (!isOutsideChamfer || hasCutToolAffectParam)
                            {
                                AddCoordCircle(tooling, circle.Center.X, circle.Center.Y, circle.Radius, toolId,
                                    compensation, toolTrajectory, other2Value, curveChamferId);

                                if (curveCenters != null)
                                    this.curveCenters.Add(circle.Center);
                            }

                            // Get the defined notch tool
                            if (isChamferSide && createCommentCurveNotch)
                                millChamferTool = WsParamGetter.GetTool(this.WsId, wsName,
                                    ToolType.NotSet, circle.Radius * 2);
                            else if (isOutsideChamfer && !hasCutToolAffectParam)
                            {
                                // When no updater list exists for this ini file, nothing is queued
                                // for the circle.
                                if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name,
                                        out var updater))
                                {
                                    // millChamferTool is reset so that a tool built for an earlier
                                    // circle is not reused for this one.
                                    millChamferTool = null;
                                    // A hole matches when its diameter is within 0.01 of the
                                    // circle's diameter. For example, radius 2.5 gives 5.0, which
                                    // matches a 5.005 hole but not a 5.02 one.
                                    if (method == DprGenerationMethod.DmccFixedQuantity && bradavanHoles != null &&
                                        bradavanHoles.Count > 0 &&
                                        bradavanHoles.Exists(h => Math.Abs(circle.Radius * 2 - h.Diameter) <= 0.01))
                                    {
                                        millChamferTool = new GenericTool
                                        {
                                            Description = StringTable.Get(111359),
                                            Code = 22.ToString(),
                                            Diameter = circle.Radius * 2,
                                            Type = ToolType.Unknow,
                                        };
                                    }

                                    // When no hole matches, a tool with a different description
                                    // but the same code 22 is used.
                                    if (millChamferTool == null)
                                        millChamferTool = new GenericTool
                                        {
                                            Description = StringTable.Get(111241),
                                            Code = 22.ToString(),
                                            Diameter = circle.Radius * 2,
                                            Type = ToolType.Unknow,
                                        };

                                    // Each outside-chamfer circle gets its own updater that holds
                                    // only that circle's centre, with an empty workstation name
                                    // and a true final flag.
                                    updater.Add(new DrafterDprFileUpdater(circle.Radius * 2, 0,
                                        new List<Point3D> {circle.Center}, millChamferTool, 0, "", null, true));
                                }
                            }

                            break;
                    }

                    ++curveIndex;
                }

                if (isChamferSide)
                {
                    if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name, out var updater))
                    {
                        // Chamfer description process
                        var chamferPrefix = "";
                        // The cut-chamfer prefix text is picked by whether that parameter equals
                        // 0.
                        if (createCommentCurveChamfer)
                        {
                            if (_wsParamGetter.GetParameter(this.WsId, wsName, StringTable.Get(111263), true)
                                    .ToInt32() == 0)
                                chamferPrefix += StringTable.Get(111194);
                            else
                                chamferPrefix += StringTable.Get(111100);
                        }

                        var chamferPostfix = "";
                        if (createCommentCurveNotch)
                        {
                            chamferPostfix += StringTable.Get(110989);
                        }

                        // CreateIniComment is called even when neither flag is set; it may then
                        // create the comment updater with empty prefix and postfix.
                        CreateIniComment(createCommentCurveChamfer, createCommentCurveNotch, updater,
                            chamferPrefix,
                            chamferPostfix);

                        // One updater carries the tool from the last lookup together with every
                        // arc and circle centre collected in this call.
                        if (millChamferTool != null)
                        {
                            // A copy of curveCenters is passed so that clearing curveCenters on the next call leaves
                            // this update unchanged.
                            updater.Add(new DrafterDprFileUpdater(millChamferTool.Diameter, 0,
                                new List<Point3D>(curveCenters), millChamferTool, 0, wsName, null, false)
                            {
                                MillChamfer = chamferPostfix
                            });
                        }
                    }
                }

                // At most one tags-check updater is queued per call, and only when notches apply
                // and not both chamfer kinds appeared.
                if (addPartTagsCheck)
                {
                    if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name, out var tagsUpdater))
                    {
                        tagsUpdater.Add(new DrafterDprFileUpdater(Usinage.PerEcInt,
                            wsName, string.Empty, string.Empty) {CheckPartTags = true });
                    }
                }
            }
        }

        /// <summary>
        /// Only the first updater that matches IsIniCommentUpdater is used. A newly created one
        /// takes both texts as given. On an existing one, a text is filled only when it is still
        /// empty, so the first non-empty value stays across later calls.
        /// </summary>
        void CreateIniComment(bool createCommentCurveChamfer,
            bool createCommentCurveNotch, List<IDrafterDprFileUpdater> updater, string chamferPrefix,
            string chamferPostfix)
        {
            var cDprFileUpdater = updater.Where(IsIniCommentUpdater).FirstOrDefault();
            // If this kind of file updater doesn't exist create it !
            if (cDprFileUpdater == null)
            {
                cDprFileUpdater =
                    new DrafterDprFileUpdater(Usinage.PerEcInt, wsName, chamferPrefix, chamferPostfix);

                updater.Add(cDprFileUpdater);
                _drafterIniFileUpdated = true;

                return;
            }

            if (createCommentCurveChamfer)
                if (string.IsNullOrEmpty(cDprFileUpdater.CutChamfer))
                {
                    cDprFileUpdater.CutChamfer = chamferPrefix;
                    _drafterIniFileUpdated = true;
                }

            if (createCommentCurveNotch)
                if (string.IsNullOrEmpty(cDprFileUpdater.MillChamfer))
                {
                    cDprFileUpdater.MillChamfer = chamferPostfix;
                    _drafterIniFileUpdated = true;
                }
        }

        /// <summary>
        /// Each starting point passes its location and its lead-in and lead-out types and values to
        /// addReference, with -1 as the last argument. A null or empty list does nothing.
        /// </summary>
        void CreateIniCommentCompensation(List<StartingPoint> startingPoints)
        {
            if (startingPoints != null && startingPoints.Count > 0)
            {
                foreach (var startingPoint in startingPoints)
                    addReference(startingPoint.Location.X, startingPoint.Location.Y, startingPoint.LeadIn.Type, startingPoint.LeadOut.Type, startingPoint.LeadIn.Value, startingPoint.LeadOut.Value, -1);
            }
        }
    }
}
