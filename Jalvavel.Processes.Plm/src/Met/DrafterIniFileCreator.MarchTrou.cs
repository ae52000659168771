/*
 * Turns part holes into drafter machining output. MarchTrou reduces a hole's 3D outline to
 * circles, and MakeLatNotch can space extra circles along the line between the first and last of
 * them. The first CreatePartHole overload copies a template hole onto each circle centre and hands
 * it to the second overload. That overload settles the process: DPR precision filter, sloped-angle
 * override, then HoleProcessResolver. It then picks a tool class, checks it against the tool store
 * and either emits one CBuildOperation per point, draws the hole, queues a DPR update or builds a
 * sloped hole. ReplaceByThreadCutterHole supports the thread-cutter path with a store lookup.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using NormeLin.Plm.WSPARAM;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {
        /// <summary>
        /// Compared with the tool class code to send PRG-file generation to
        /// ReplaceByThreadCutterHole; the tapping code below sends it to ReplaceByTappingHole.
        /// </summary>
        private const int ThreadCutterToolCode = 58;
        private const int TappingToolCode = 59;
        /// <summary>
        /// Detected version at or above which a spot-face option is emitted with depth 0 instead of
        /// the option's own depth.
        /// </summary>
        private const int CountersinkWithoutDepthVersion = 36;
        /// <summary>
        /// Tool type for which the IsToolPresent store check is skipped in CreatePartHole.
        /// </summary>
        private const ToolType ToolTypeWithoutStoreCheck = (ToolType)2;

        /// <summary>
        /// Marches the trou.
        /// </summary>
        /// <param name="pt">The pt.</param>
        /// <param name="useBend">if set to <c>true</c> [use bend].</param>
        /// <returns></returns>
        private List<ICurve3D> MarchTrou(PartHole pt, bool useBend = true)
        {
            // Stays null when the hole has no 3D geometries, so callers receive null in that case.
            List<ICurve3D> curves = null;
            // ptr is never changed, so OffsetCurves is always called with 0.
            var ptr = 0;
            foreach (var tooling in pt.Get3DGeometries())
            {
                var ps = tooling;
                var ptLines = OffsetCurves(ps.Solid.Face.Outline.Curves, ptr);

                // A new list is made on each pass, so only the last geometry's circles (possibly
                // notched) are returned.
                curves = new List<ICurve3D>();
                foreach (var curve in ptLines)
                {
                    // Only circles and arcs are kept; any other outline curve type is dropped.
                    if (curve.CurveType == CurveType.Circle)
                    {
                        curves.Add(curve);
                    }

                    if (curve.CurveType == CurveType.Arc)
                    {
                        // An arc is widened to a full circle with the same centre and radius, so
                        // later code can cast every element to Circle3D.
                        var arcAdd = (Arc3D)curve;
                        var arcAdd2 = new Circle3D(arcAdd.Center, arcAdd.Radius);
                        curves.Add(arcAdd2);
                    }
                }

                if (useBend == false)
                {
                    // With useBend false the circles become a chain of evenly spaced holes from
                    // the first centre to the last.
                    curves = MakeLatNotch(curves, pt.Diameter, pt.Length);
                }
            }

            return curves;
        }

        /// <summary>
        /// Makes the lat notch.
        /// </summary>
        /// <param name="curves">The curves.</param>
        /// <param name="diameter">The diameter.</param>
        /// <param name="length">The length.</param>
        /// <returns></returns>
        private List<ICurve3D> MakeLatNotch(List<ICurve3D> curves, double diameter, double length)
        {
            List<ICurve3D> newCurves = null;
            // With fewer than two circles there is no direction to walk, so the input list is
            // returned unchanged.
            if (curves.Count >= 2)
            {
                // The slot roughness is the largest ridge height allowed between neighbouring
                // circles; it is floored at 0.05 so the step can never reach zero.
                var radius = _wsParamGetter.GetSlotRoughness(WsId); // Précision d’ébauche des perçages débouchants.
                if (radius < 0.05)
                {
                    radius = 0.05;
                }

                var radiusCurve = diameter / 2;

                // A roughness at least equal to the hole radius would make the Asin argument zero
                // or negative, so it is replaced by a tenth of the diameter.
                if (radius >= radiusCurve)
                {
                    radius = Math.Abs(diameter / 10);
                }

                // Centre spacing is chosen so that the ridge left between two overlapping circles
                // of radius r equals the roughness h: spacing = 2·sqrt(r² − (r − h)²). Example:
                // diameter 10 and h 0.5 give 10·cos(asin(0.9)) ≈ 4.36.
                var tetaStep = diameter * Math.Cos(Math.Asin((radiusCurve - radius) / radiusCurve));

                // The casts rely on MarchTrou having produced only Circle3D curves.
                var pt = ((Circle3D)curves[0].Clone()).Center; // Obtenir le premier point
                var lastPt =
                    ((Circle3D)curves[curves.Count - 1].Clone()).Center; // obtenir le dernier point
                // Only X and Y are used, so the chain is laid out in the plane of the centres.
                var vLine = new Vector2D(lastPt.X - pt.X, lastPt.Y - pt.Y); // Vecteur primaire
                var originalLength = vLine.Length;
                vLine.Normalize(); // Normaliser le vecteur
                newCurves = new List<ICurve3D>();
                newCurves.Add(curves[0]);
                var vecX = vLine.X * tetaStep;
                var vecY = vLine.Y * tetaStep;
                var i = 1;
                // Intermediate circles are added while their distance from the first centre is
                // below the full length. Example: length 20 with step 4.36 adds circles at 4.36,
                // 8.72, 13.08 and 17.44, giving six circles in total.
                while (i * tetaStep < originalLength)
                {
                    // New circles take the hole radius, not the roughness radius.
                    var ptNew = new Circle3D(new Point3D(pt.X + (i * vecX), pt.Y + (i * vecY)),
                        radiusCurve);
                    newCurves.Add(ptNew);
                    i++;
                }

                // The closing hole is the last element, the end point used for the direction
                // above.
                newCurves.Add(curves[curves.Count - 1]);
            }
            else
            {
                return curves;
            }

            return newCurves;
        }

        /// <summary>
        /// Crée un trou PART avec l'outil par défaut en fonction des paremetre de l'EST
        /// </summary>
        /// <param name="pht"></param>
        /// <param name="process"></param>
        /// <param name="isEst">parce que c'est comme dans un EST</param>
        /// <param name="isUserPerceuse">si perceuse est utilisee</param>
        /// <param name="diameterMachine"></param>
        /// <param name="curves"></param>
        private void CreatePartHole(PartHole pht, PartHoleProcess process, bool isEst, bool isUserPerceuse,
            double diameterMachine, List<ICurve3D> curves, int rsDecPerceuse, int rsDec)
        {
            // One PartHole instance is reused: each loop pass overwrites its fields and position
            // before passing it on, so the callee gets the same object every time.
            var newPht = new PartHole(PartHoleGeometry.Round);
            foreach (Circle3D pt in curves)
            {
                newPht.ItemParent = pht.ItemParent;
                newPht.Depth = pht.Depth;
                // The tool code string is cloned from the template rather than shared.
                newPht.ToolCode = (string)pht.ToolCode.Clone();
                newPht.Diameter = pht.Diameter;
                newPht.Process = process;
                newPht.ToolNumber = pht.ToolNumber;
                // Each copy is referenced internally at the circle's centre on the template's
                // plane.
                newPht.RefPoints = new PartHoleRefPoints(newPht, pht.RefPoints.Plane,
                    PartHoleReference.Intern, pt.Center, 0);
                CreatePartHole(newPht, isEst, isUserPerceuse, diameterMachine, rsDecPerceuse,
                    rsDec);
            }
        }

        /// <summary>
        /// Crée un trou PART avec l'outil par défaut en fonction des paremetre de l'EST
        /// </summary>
        /// <param name="pht"></param>
        /// <param name="isEst">parce que c'est comme dans un EST</param>
        /// <param name="isUserPerceuse">si perceuse est utilisee</param>
        /// <param name="diameterMachine"></param>
        private void CreatePartHole(PartHole pht, bool isEst, bool isUserPerceuse, double diameterMachine,
            int rsDecPerceuse, int rsDec, DprGenerationMethod? dprGenerationMethod = null)
        {
            var autoProcess = pht.Process;

            // With DPR generation active, an undefined-process hole whose rounded diameter plus
            // drafter precision is below the machine diameter is skipped. Example: 4.996 rounds to
            // 5.00, and with precision 0.1 against machine 6, 5.1 − 6 < 0 means it returns.
            if (IsDprGenerationActivated())
            {
                var diameter = ValvoNia.Base.Tools.Math.Round(pht.Diameter, 2, false);
                var precision = WsParamGetter.GetDrafterPrecision(WsId, wsName);

                if (autoProcess == PartHoleProcess.Undefined && (diameter + precision - diameterMachine < 0))
                {
                    return;
                }
            }

            // Any nonzero sloped angle forces the sloped-angle process, whatever the hole's stored
            // process is.
            if (pht.SlopedAngle != 0)
            {
                autoProcess = PartHoleProcess.SlopedAngle;
            }

            //PartHole cone dans EST - creation des lignes de surlignage
            if (pht.SlopedAngle == 0 && dprGenerationMethod == DprGenerationMethod.WithPrgFiles && pht.Depth == 0 && pht.Quality == PartHoleQuality.Notch)
            {
                // A flat notch of depth 0 under PRG generation is only drawn when the iso-level
                // option is off; with it on, processing continues below.
                if (!IsSurCindrageIsoNiveauxEnabled())
                {
                    DrawPartHole(pht, diameterMachine);
                    return;
                }
            }

            if (autoProcess == PartHoleProcess.Undefined)
            {
                // Only undefined processes are resolved; if the resolver throws, the error is
                // logged and the process stays Undefined, which leads to the Undefined case of the
                // switch.
                using (HoleProcessResolver hpr = new HoleProcessResolver(WsId, wsName, pht, _wsParamGetter))
                {
                    try
                    {
                        hpr.Run();
                        if (hpr.Result != null)
                        {
                            autoProcess = hpr.Result.Value;
                        }
                        else if (pht.Process != PartHoleProcess.Undefined)
                        {
                            autoProcess = pht.Process;
                        }
                    }
                    catch (Exception ex)
                    {
                        OnLog(ex);
                    }
                }
            }

            // Logs either the change from the stored process to the resolved one or confirms that
            // they match.
            if (autoProcess != pht.Process)
            {
                OnLog(LogEventType.Debug, Messages.PartHoleProcess01, pht.Process, autoProcess);
            }
            else
            {
                OnLog(LogEventType.Debug, Messages.PartHoleProcess02, autoProcess);
            }

            switch (autoProcess)
            {
                case PartHoleProcess.Drilling:
                case PartHoleProcess.Punching:
                case PartHoleProcess.ThreadTapping:
                case PartHoleProcess.SpotFacing:
                    // For tapping or spot facing in an EST with PRG files and a non-null but empty
                    // options list, a matching store tool ends processing here.
                    if ((dprGenerationMethod == DprGenerationMethod.WithPrgFiles) &&
                        (autoProcess == PartHoleProcess.ThreadTapping ||
                         autoProcess == PartHoleProcess.SpotFacing) && isEst)
                    {
                        if (pht.Options != null && pht.Options.Count == 0)
                        {
                            if (FindTheRightToolForHoleWithOption(pht, false, false, diameterMachine))
                                return;
                        }
                    }

                    ActcutToolCodes tool = new Unknown();
                    double depth = pht.Depth;
                    var diameter = ValvoNia.Base.Tools.Math.Round(pht.Diameter, 1, false);

                    // Punching gets a Pointing tool only when the user drill is used; the other
                    // three processes get a tool only in an EST. In every other case nothing is
                    // emitted.
                    if (autoProcess == PartHoleProcess.Punching)
                    {
                        if (isUserPerceuse)
                        {
                            tool = new Pointing();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (isEst)
                        {
                            // Tapping and spot facing start from the Drilling class, plain
                            // drilling from the Punching class; an option below may replace
                            // either.
                            if (autoProcess == PartHoleProcess.ThreadTapping ||
                                autoProcess == PartHoleProcess.SpotFacing)
                            {
                                tool = new Drilling();
                            }
                            else
                            {
                                tool = new Punching();
                            }
                        }
                        else
                        {
                            return;
                        }
                    }

                    // Only the first option counts: its diameter and depth replace the hole's, and
                    // its type can switch the tool to Countersink or Tapping.
                    if (pht.Options != null && pht.Options.Count > 0)
                    {
                        diameter = ValvoNia.Base.Tools.Math.Round(pht.Options[0].Diameter, 1, false);
                        PartHoleOptionType type = pht.Options[0].Type;
                        if (type == PartHoleOptionType.SpotFace)
                        {
                            tool = new Countersink();
                        }
                        else if (type == PartHoleOptionType.Thread)
                        {
                            tool = new Tapping();
                        }

                        depth = pht.Options[0].Depth;
                        if (type == PartHoleOptionType.SpotFace &&
                            (int)ActcutManager.DetectedVersion >= CountersinkWithoutDepthVersion)
                        {
                            depth = 0;
                        }
                    }

                    // The tool code is read after option handling, so it reflects any Countersink
                    // or Tapping replacement.
                    var toolCode = tool.ClassToolCode;

                    OnLog(LogEventType.Debug, Messages.PartHoleProcess03, diameter, toolCode, depth);
                    if (tool.ToolType.HasValue)
                    {
                        // Tapping and spot facing are matched with tool code 0, the other
                        // processes with the class tool code; a failed match stops the hole.
                        if (autoProcess == PartHoleProcess.ThreadTapping ||
                            autoProcess == PartHoleProcess.SpotFacing)
                        {
                            if (!FindTheRightToolForHoleWithOption(pht, tool.ToolType.Value, depth, 0, false,
                                    diameterMachine, dprGenerationMethod == DprGenerationMethod.WithPrgFiles, true))
                                return;
                        }
                        else
                        {
                            if (!FindTheRightToolForHoleWithOption(pht, tool.ToolType.Value, depth, toolCode, false,
                                    diameterMachine, dprGenerationMethod == DprGenerationMethod.WithPrgFiles, true))
                                return;
                        }
                    }

                    // Skipped for the store-exempt type; for others, a tool missing from the store
                    // at this diameter means no operation.
                    if (tool.ToolType != ToolTypeWithoutStoreCheck)
                    {
                        if (!_wsParamGetter.IsToolPresent(WsId, wsName, tool.ToolType.Value, diameter))
                        {
                            return;
                        }
                    }

                    if (dprGenerationMethod == DprGenerationMethod.WithPrgFiles)
                    {
                        // For the thread cutter under PRG generation, the replacement builds a
                        // sloped hole. If the text between the first "x" and the next "," of the
                        // returned tool's description parses as a positive number, the hole is
                        // finished and no drilling operation is emitted.
                        if (tool.ClassToolCode == ThreadCutterToolCode)
                        {
                            GenericTool r = ReplaceByThreadCutterHole(tool, diameter, pht, diameterMachine);
                            if (r != null)
                            {
                                try
                                {
                                    var desc = r.Description;
                                    desc = desc.Substring(desc.IndexOf("x") + 1);
                                    desc = desc.Left(desc.IndexOf(","));

                                    if (double.TryParse(desc, out double d0) &&
                                        ObjectExtensions.ToDouble(desc, 0d) > 0)
                                    {
                                        return;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        if (tool.ClassToolCode == TappingToolCode)
                        {
                            // The tapping replacement's result is not checked; per-point
                            // operations are still emitted after it.
                            ReplaceByTappingHole(tool, diameter, pht, diameterMachine);
                        }
                    }

                    // One operation per hole point, each with the final diameter, tool code and
                    // depth.
                    foreach (var point in pht.GetPoints())
                    {
                        CBuildOperation(2, point.X, point.Y, diameter, toolCode, -1, depth);
                    }

                    break;
                case PartHoleProcess.SlopedAngle:

                    // Sloped handling runs only in an EST and only for holes above the oxy minimum
                    // diameter or with a nonzero slope.
                    if (isEst && ((pht.Diameter > _wsParamGetter.GetOxyMinDiameter(WsId) || pht.SlopedAngle != 0)))
                    {
                        // Flat holes under PRG generation are never built as sloped holes; they
                        // are drawn or queued for the DPR file instead.
                        if (dprGenerationMethod == DprGenerationMethod.WithPrgFiles && pht.SlopedAngle == 0)
                        {
                            if (IsSurCindrageIsoNiveauxEnabled())
                            {
                                // Notches skip the true-hole check; other holes that are not
                                // allowed as true holes are drawn instead.
                                if (pht.Quality != PartHoleQuality.Notch)
                                {
                                    if (!WsParamGetter.IsTrueHoleAllowed(WsId, wsName,
                                            new PartHoleProperties(pht), diameterMachine, false))
                                    {
                                        DrawPartHole(pht, diameterMachine);
                                        return;
                                    }
                                }

                                // Without an updater list keyed by this INI file's name the hole
                                // falls back to being drawn.
                                if (DprFileUpdater == null ||
                                    !DprFileUpdater.TryGetValue(_iniFile.Name, out var list))
                                {
                                    DrawPartHole(pht, diameterMachine);
                                    return;
                                }

                                //Macro = "Lamage Pik"
                                var fr = new GenericTool(ToolCompareType.All)
                                { Description = "Lamage Pik", Diameter = pht.Diameter };

                                // The queued entry carries a copy of the hole points and a tool
                                // matched on all fields, for a later DPR update.
                                list.Add(new DrafterDprFileUpdater(Usinage.SurcintrageIsoNiveaux, new List<Point3D>(pht.GetPoints()),
                                    fr));
                                return;
                            }

                            DrawPartHole(pht, diameterMachine);
                            return;
                        }

                        CreateSlopedHole(pht, 0, 0, 0, rsDecPerceuse, rsDec);
                    }

                    break;
                case PartHoleProcess.Undefined:
                case PartHoleProcess.MARKING:
                case PartHoleProcess.SpotFaceAndMark:
                    // Outside an EST these processes produce nothing; inside, PRG generation draws
                    // the hole and any other mode builds a sloped hole with zero offsets.
                    if (isEst)
                    {
                        if (dprGenerationMethod == DprGenerationMethod.WithPrgFiles)
                        {
                            DrawPartHole(pht, diameterMachine);
                        }
                        else
                        {
                            CreateSlopedHole(pht, 0, 0, 0, 0, 0); //gearbox
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Remplace le trou par un usinage à la fraise à fileter
        /// </summary>
        /// <param name="tool">outil d'origine</param>
        /// <param name="diameter">diamètre de l'outil</param>
        /// <param name="pht">trou concerné</param>
        /// <param name="diamPerceuse">diamètre de la perceuse</param>
        /// <returns></returns>
        private GenericTool ReplaceByThreadCutterHole(ActcutToolCodes tool, double diameter, PartHole pht,
            double diamPerceuse)
        {
            // Looks up a store tool of the thread cutter's type at the given diameter, also
            // passing the hole's own diameter.
            var toolFoundInStore = _wsParamGetter.GetTool(WsId, wsName, tool.ToolType.Value, diameter, null, null, false, 0, 0d,
                null, false, 0d, pht.Diameter);
            var toolTypesForTiges = new ToolType[1] { tool.ToolType.Value };
            // Without a slave tool for the found tool's description and type, the sloped hole is
            // built from the drill diameter; otherwise it is built from the found store tool.
            if (!_wsParamGetter.IsSlaveToolPresent(wsName, toolFoundInStore.Description, toolTypesForTiges))
            {
                CreateSlopedHole(pht, diamPerceuse, true);
            }
            else
            {
                CreateSlopedHole(pht, toolFoundInStore);
            }

            // The store tool is returned so the caller can parse its description to decide whether
            // the hole is already handled.
            return toolFoundInStore;
        }
    }
}
