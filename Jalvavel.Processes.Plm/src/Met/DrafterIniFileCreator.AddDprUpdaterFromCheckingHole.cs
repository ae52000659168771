/*
 * Decides which drafting updater each checked hole should join, and with which tool, then records
 * the hole's points in that updater. Updaters live in the DprFileUpdater lookup under the current
 * ini file's name and are grouped by machining kind and exact hole diameter. A new diameter
 * creates an updater and makes it the current _drafterDprFileUpdater, while a repeated diameter
 * only appends points. Tool lookups and presence checks go through the workstation parameter
 * getter. Missing tools lead to fallbacks: centre-hole recentering, a generic drill chosen by the
 * drilling depth case, or tapping handling; if the lookup has no list for the ini file name,
 * nothing is recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Ini;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {
        /// <summary>
        /// Adds a recentering updater for the hole only when the tool found for this type and
        /// diameter also has a slave tool at the workstation; otherwise the hole is left untouched.
        /// </summary>
        void AddDprUpdaterFromCheckingHole(ActcutToolCodes toolCodes, double tool_diameter, PartHole hole, double refaceDepth)
        {
            var _drillTool = _wsParamGetter.GetTool(WsId, wsName, toolCodes.ToolType.Value, tool_diameter);
            
            // The slave check is keyed on the description of the tool just fetched, so that lookup
            // has to return a tool before this test can run.
            if (_wsParamGetter.IsSlaveToolPresent(wsName, _drillTool.Description, toolCodes.ToolType.Value))
            {
                AddDprFileUpdater(hole, _drillTool);
            }
        }

        void AddDprFileUpdater(PartHole hole, GenericTool plmTool)
        {
            // The empty list is only a placeholder: TryGetValue overwrites it, and when the ini
            // file name has no entry the method adds nothing.
            var _list = new List<IDrafterDprFileUpdater>();
            if (DprFileUpdater != null 
                && DprFileUpdater.TryGetValue(_iniFile.Name, out _list))
            {
                // Holes are grouped by exact equality of diameter (the updater keeps no chamfer of
                // the hole in this version). Depth and tool are not part of the key, so later holes
                // keep the first hole's depth and tool.
                var _sameDprFileUpdater = _list.FirstOrDefault(d =>
                    d.Usinage == Usinage.DrillingReCentering
                    && d.HoleDiameter == hole.Diameter);

                if (_sameDprFileUpdater == null)
                {
                    // A new group receives a new list built from the hole's Point3D points, while
                    // later holes append the array form of their points.
                    DrafterDprFileUpdater _drafterDprFileUpdater = new DrafterDprFileUpdater(hole.Diameter, 0, new List<Point3D>(hole.GetPoints()), plmTool, hole.Depth, wsName);
                    _list.Add(_drafterDprFileUpdater);
                    // this._drafterDprFileUpdater moves only when a new group is created, not when
                    // points are appended.
                    this._drafterDprFileUpdater = _drafterDprFileUpdater;
                }
                else
                {
                    _sameDprFileUpdater.ListPoints.AddRange(new List<double[,]>(hole.GetPointsArray()));
                }
            }
        }

        /// <summary>
        /// Add a dprFileUpdater in the dprFileUpdater list. If the dprFileUpdater already exists, we just add the coordinate.
        /// </summary>
        /// <param name="hole">The hole</param>
        /// <param name="checkHoles">we check if the hole is usined before</param>
        /// <param name="checkIfUsed">we check in the mdb is the hole is used</param>
        /// <param name="refaceDepth">depth of the refacing tool</param>
        /// <returns></returns>
        bool AddDprUpdaterCenterHoleFromCheckingHole_Return(PartHole hole, bool checkHoles, bool checkIfUsed, double refaceDepth)
        {
            // Returns whether the hole was handled. A recentering tool is looked up only when the
            // hole has zero depth or usage checking is off. Otherwise the method returns false if
            // checkHoles is off, or goes on with a null tool to the drill fallback. Example: depth
            // 5, checkIfUsed true and checkHoles true give no tool, so the drill fallback runs and
            // true is returned.
            GenericTool _tool = null;
            if (hole.Depth == 0 || !checkIfUsed)
                _tool = WsParamGetter.GetTool(WsId, wsName, ValvoNia.Base.Enums.ToolType.Drilling, hole.Diameter, null, null, false, 0, 0, null, false, refaceDepth);
            else if (!checkHoles)
                return false;

            if (_tool != null)
            {
                if (DprFileUpdater != null)
                {
                    List<IDrafterDprFileUpdater> _list = new List<IDrafterDprFileUpdater>();

                    // With a tool and a list for the ini file, the hole joins or starts a
                    // DrillingReCentering group by exact diameter, following the same rules as
                    // AddDprFileUpdater. The method then returns true without any drill fallback.
                    if (DprFileUpdater.TryGetValue(_iniFile.Name, out _list))
                    {
                        var _sameDprFileUpdater = _list.FirstOrDefault(d =>
                                                                           d.Usinage == Usinage.DrillingReCentering
                                                                           && d.HoleDiameter == hole.Diameter);

                        if (_sameDprFileUpdater == null)
                        {
                            DrafterDprFileUpdater _drafterDprFileUpdater = new DrafterDprFileUpdater(hole.Diameter, 0,
                                                                                                     new
                                                                                                         List
                                                                                                             <Point3D
                                                                                                             >(
                                                                                                            hole.
                                                                                                                GetPoints
                                                                                                                ()),
                                                                                                     _tool,
                                                                                                     hole.Depth,
                                                                                                     wsName);
                            _list.Add(_drafterDprFileUpdater);
                            this._drafterDprFileUpdater = _drafterDprFileUpdater;
                        }
                        else
                        {
                            _sameDprFileUpdater.ListPoints.AddRange(new List<double[,]>(hole.GetPointsArray()));
                        }
                        return true;
                    }
                    else if (!checkHoles)
                        return false;
                }
                else if (!checkHoles)
                    return false;

                // Reached when a tool exists but no updater list is available and checkHoles is
                // on; the hole is then handled as a plain drilling.
                AddDprUpdaterDrillFromCheckingHole(hole, refaceDepth);
                return true;
            }
            else if (!checkHoles)
                return false;
            else
                AddDprUpdaterDrillFromCheckingHole(hole, refaceDepth);

            // The result is false only when checkHoles is off and no recentering group received
            // the hole; every other path returns true.
            return true;
        }

        void AddDprUpdaterDrillFromCheckingHole(PartHole hole, double refaceDepth)
        {
            // Only depth case 7 leads to a generic drill; any other value, including unexpected
            // ones, goes to tapping handling.
            var _depthCase = GetDrillingDepthCase();
            switch (_depthCase)
            {
                case 7:
                    AddDprUpdaterDefaultDrill(hole, refaceDepth, false);
                    break;
                default:
                    AddDprUpdaterTapFromCheckingHole(hole);
                    break;
            }
        }

        /// <summary>
        /// Records the hole under a Percage updater with a tool built here rather than looked up.
        /// All three variants use code 22 and the hole's own diameter and differ in description;
        /// UNKNOWN_DRILL is the only one that sets Type, to None.
        /// </summary>
        void AddDprUpdaterDefaultDrill(PartHole hole, double refaceDepth, bool unknownTool = false)
        {
            if (DprFileUpdater != null)
            {
                List<IDrafterDprFileUpdater> _list;
                if (DprFileUpdater.TryGetValue(_iniFile.Name, out _list))
                {
                    GenericTool _tool = null;
                    if (unknownTool)
                    {
                        _tool = new GenericTool(ToolCompareType.Default)
                        {
                            Description = "UNKNOWN_DRILL",
                            Diameter = hole.Diameter,
                            Type = ValvoNia.Base.Enums.ToolType.None,
                            Code = 22.ToString()
                        };
                    }
                    else if (refaceDepth != 0
                             && IsTrueHoleEnabled()
                             && WsParamGetter.IsTrueHoleAllowed(WsId, wsName, new PartHoleProperties(hole), refaceDepth, false))
                    {
                        // A true-hole drill needs a nonzero reface depth, true holes enabled, and
                        // the workstation allowing a true hole for these hole properties. The
                        // conditions short-circuit, so IsTrueHoleAllowed is queried only when the
                        // first two hold.
                        _tool = new GenericTool(ToolCompareType.Default)
                        {
                            Description = "TRUE_HOLE_DRILL",
                            Diameter = hole.Diameter,
                            Code = 22.ToString()
                        };
                    }
                    else
                    {
                        _tool = new GenericTool(ToolCompareType.Default)
                        {
                            Description = "DRILL",
                            Diameter = hole.Diameter,
                            Code = 22.ToString()
                        };
                    }

                    // Grouping uses Percage and exact diameter only. A hole that would get
                    // TRUE_HOLE_DRILL therefore joins an existing DRILL group of the same diameter
                    // and keeps that group's tool.
                    var _sameDprFileUpdater = _list.FirstOrDefault(d =>
                        d.Usinage == Usinage.Percage
                        && d.HoleDiameter == hole.Diameter);

                    if (_sameDprFileUpdater == null)
                    {
                        // Unlike recentering updaters, this constructor is given only the
                        // machining kind, the points and the tool.
                        DrafterDprFileUpdater _drafterDprFileUpdater = new DrafterDprFileUpdater(Usinage.Percage, new List<Point3D>(hole.GetPoints()), _tool);
                        _list.Add(_drafterDprFileUpdater);
                        this._drafterDprFileUpdater = _drafterDprFileUpdater;
                    }
                    else
                    {
                        _sameDprFileUpdater.ListPoints.AddRange(new List<double[,]>(hole.GetPointsArray()));
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when a drilling or tapping hole with a zero tool_diameter has no usable
        /// tool at the workstation. Any other tool type, or a nonzero tool_diameter, returns true
        /// without a check. With checkTools on, a missing tool also adds a fallback updater unless
        /// the hole is below the checking tools' minimum diameter.
        /// </summary>
        bool AddDprFileUpdaterDrillFromCheckingHole_Return(PartHole hole, ValvoNia.Base.Enums.ToolType toolType, double tool_diameter, int associatedToolRef = 0, bool isTallTool = false, double alumag = 0, bool forceAlesoirPointu = false, bool checkTools = true)
        {
            bool _return = true;
            if (toolType == ValvoNia.Base.Enums.ToolType.Drilling 
                || toolType == ValvoNia.Base.Enums.ToolType.Tapping)
            {

                if (tool_diameter == 0)
                {
                    // Drilling keeps SearchAllowed, so only tapping goes through
                    // CanTapSearchBeAllowed.
                    ToolSearchMode _tapSearchAllowed = ToolSearchMode.SearchAllowed;
                    var _isToolPresent = false;
                    if (toolType == ValvoNia.Base.Enums.ToolType.Tapping)
                    {
                        _tapSearchAllowed = CanTapSearchBeAllowed(hole, alumag, associatedToolRef, isTallTool);
                    }

                    // SearchNotAllowed leaves _isToolPresent false, so the hole counts as having
                    // no tool. For example, tapping with alumag 0 always ends on the fallback
                    // path.
                    if (_tapSearchAllowed == ToolSearchMode.SearchAllowed)
                    {
                        _isToolPresent = _wsParamGetter.IsToolPresent(WsId, wsName, toolType, hole.Diameter, null, isTallTool, 0, associatedToolRef, alumag);
                    }
                    else if (_tapSearchAllowed == ToolSearchMode.ToolPresentWithThicknessRange)
                    {
                        // A tapping tool with a thickness range counts as present without a
                        // separate presence query.
                        _isToolPresent = true;
                    }

                    if (!_isToolPresent)
                    {
                        OnLog(LogEventType.Info, $"Cannot find {toolType} with diameter : " + WsId.ToString(), "");

                        if (checkTools)
                        {
                            var _tapMinDiameter = _wsParamGetter.GetCheckingToolsMinDiameter(WsId);
                            // The drafter precision lowers the minimum. With a minimum of 3.2 and
                            // a precision of 0.25, a 3.0 hole passes because 3.0 >= 2.95.
                            if (hole.Diameter >= _tapMinDiameter - WsParamGetter.GetDrafterPrecision(WsId, wsName))
                            {
                                OnLog(LogEventType.Info, "Checking tools minimal diameter : {0}", _tapMinDiameter);
                                if (forceAlesoirPointu)
                                {
                                    // alumag is passed where the drill fallback expects a reface
                                    // depth.
                                    AddDprUpdaterDrillFromCheckingHole(hole, alumag);
                                }
                                else
                                {
                                    AddDprUpdaterTapFromCheckingHole(hole);
                                }
                            }
                            else
                            {
                                OnLog(LogEventType.Info, "No tap can realesage because it would be too small", "");
                            }
                            // Both outcomes return false, whether or not a fallback updater was
                            // added.
                            return false;
                        }

                        // With checkTools off, the missing tool is only logged and no fallback
                        // updater is added.
                        return false;
                    }
                }
            }
            return _return;
        }

        /// <summary>
        /// Decides whether a tap lookup may proceed, using alumag times the punching coefficient as
        /// a diameter threshold. A zero alumag always gives SearchNotAllowed.
        /// </summary>
        ToolSearchMode CanTapSearchBeAllowed(PartHole hole, double alumag, int associatedToolRef, bool isTallTool)
        {
            if (alumag != 0)
            {
                var _tool = _wsParamGetter.GetTool(WsId, wsName, ValvoNia.Base.Enums.ToolType.Tapping, hole.Diameter, null, null, isTallTool, associatedToolRef, 0, null, false, alumag, 0);
                if (_tool != null)
                {
                    // A thickness range counts only when both EMax and EMin are nonzero.
                    if (_tool.EMax != 0 && _tool.EMin != 0)
                    {
                        return ToolSearchMode.ToolPresentWithThicknessRange;
                    }
                    // With a tool found, the hole must reach the threshold. Alumag 2 and
                    // coefficient 1.5 give 3, so a 4 hole is SearchAllowed.
                    if (hole.Diameter >= alumag * _wsParamGetter.GetPunchingCoefficient(WsId))
                        return ToolSearchMode.SearchAllowed;
                    return ToolSearchMode.SearchNotAllowed;
                }
                // Without a tool the comparison goes the other way. The same 4 hole against
                // threshold 3 gives SearchNotAllowed, while a 2.5 hole gives SearchAllowed.
                if (hole.Diameter < alumag * _wsParamGetter.GetPunchingCoefficient(WsId))
                    return ToolSearchMode.SearchAllowed;
                return ToolSearchMode.SearchNotAllowed;
            }
            return ToolSearchMode.SearchNotAllowed;
        }
    }
}
