/*
 * Reclassifies girder parts for laser welding by cutting each part's entity with a plane normal to
 * X at the positions returned by drillingPoints and comparing the bounding boxes of the section
 * curves. LaserWeldTest first marks errored parts as FrontWeb, then at each X finds the highest
 * section top in Z and flags parts whose tops lie far below it as BackWeb.
 * LaserWeldTestForFoldedStructure marks hidden parts as TopFlange, splits them into top and bottom
 * groups by their Y against a reference point, then uses the Y extremes of each group to mark
 * far-off parts as HorizontalStiffener. Both methods share _partFunctionTypeDic,
 * _progressiveItemIdDic, _inputErrorDic and _design, and each pass reads the flags written by the
 * pass before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using Jalvavel.Processes.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm;
using NormeLin.Plm;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : Processes.Base.Link.IProjectExport
    {
        /// <summary>
        /// Marks every part in _erroredPartIds as FrontWeb, then re-flags a part as BackWeb when its section at
        /// the same X sits far below the highest section there. Runs only when _cam3D, _partIdBradavan, _partFunctionTypeDic and
        /// _erroredPartIds are set and _partIdBradavan and _erroredPartIds are non-empty.
        /// </summary>
        private void LaserWeldTest()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(67697), ih.ffq(67615), "");
            // _progressiveItemIdDic, _inputErrorDic and _design are used below without being
            // checked here, so they must already be set; if the guard fails, only the start
            // message is logged and no flag changes.
            if (_cam3D != null && _partIdBradavan != null && _partIdBradavan.Count > 0 && _partFunctionTypeDic != null && _erroredPartIds != null && _erroredPartIds.Count > 0)
            {
                SortedDictionary<double, List<int>> indDict;
                foreach (int ind in _erroredPartIds)
                {
                    if (_partFunctionTypeDic.ContainsKey(ind))
                    {
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(67778), ih.ffq(67615), ind.ToString());
                        // Only indices already present in _partFunctionTypeDic are flagged, so parts unknown to _partFunctionTypeDic
                        // stay out of the result.
                        _partFunctionTypeDic[ind] = PartFunctionType.FrontWeb;
                    }
                }
                // The result maps X positions to the ids found there, and as a SortedDictionary it
                // is walked in ascending X. A null or empty result leaves only the FrontWeb flags
                // set above.
                indDict = drillingPoints(_erroredPartIds);
                if (indDict != null && indDict.Count > 0)
                {
                    foreach (double x in indDict.Keys)
                    {
                        //Check this position
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(67811), ih.ffq(67615), x.ToString() + ih.ffq(68590) + indDict[x].Count);
                        // A single part at an X has nothing to be compared against, so such
                        // positions are skipped and that part stays FrontWeb.
                        if (indDict[x].Count <= 1)
                        {
                            continue;
                        }
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(68481), ih.ffq(67615), x.ToString());

                        //Find the boundary of the z values along LU direction
                        Plane planeU = new Plane(new Point3D(x, 0, 0), Vector3D.AxisX);
                        // bb starts at double.MinValue so the first section read always replaces
                        // it; bbb keeps the Z height of the section whose top is highest, not the
                        // largest height seen.
                        double bb = double.MinValue;
                        double bbb = 0;
                        for (int i = 0; i < indDict[x].Count; i++)
                        {
                            // Only parts present in _progressiveItemIdDic and recorded in _inputErrorDic as NoError are
                            // sectioned. Missing or faulty parts keep their current flag.
                            if (!_progressiveItemIdDic.ContainsKey(indDict[x][i]))
                            {
                                continue;
                            }

                            // An id missing from _inputErrorDic is handled like a faulty one and
                            // skipped.
                            if (!_inputErrorDic.ContainsKey(indDict[x][i]) || _inputErrorDic[indDict[x][i]] != PartErrorType.None)
                            {
                                continue;
                            }
                            // Entities that are neither Mesh nor Solid leave Curves null and are
                            // skipped, as are sections that return no curves.
                            Entity en = _GetEntity(indDict[x][i]);
                            ICurve[] Curves = null;
                            if (en is Mesh)
                            {
                                Curves = ((Mesh)en).Section(planeU, 0.1);
                            }
                            else if (en is Solid)
                            {
                                Curves = ((Solid)en).Section(planeU, 0.1);
                            }
                            if (Curves != null && Curves.Length > 0)
                            {
                                CompositeCurve cc = new CompositeCurve(Curves);
                                // The curve is added to _design only while its bounding box is read,
                                // and it is removed again right after, so _design ends up as it was
                                // for each section.
                                _design.Entities.Add(cc);

                                if (cc.BoxMax.Z > bb)
                                {
                                    bb = cc.BoxMax.Z;
                                    bbb = cc.BoxMax.Z - cc.BoxMin.Z;
                                }

                                _design.Entities.Remove(cc);
                            }
                        }

                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(68524), ih.ffq(67615), bb.ToString());
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(68534), ih.ffq(67615), bbb.ToString());
                        // A value still at double.MinValue means no part at this X gave a section,
                        // so there is no reference top to compare with.
                        if (bb == double.MinValue)
                        {
                            continue;
                        }
                        // With a zero height the limit below would be 5 * 0, so any part even
                        // slightly below the top would be flagged; such positions are skipped
                        // instead.
                        if (bbb <= 0)
                        {
                            continue;
                        }

                        //Find the bounary of the horizontal length of a part
                        for (int i = 0; i < indDict[x].Count; i++)
                        {
                            // This loop applies the same filters and sectioning as the first one,
                            // so it sees the same sections and tests each against the bb and bbb
                            // found there.
                            if (!_progressiveItemIdDic.ContainsKey(indDict[x][i]))
                            {
                                continue;
                            }

                            if (!_inputErrorDic.ContainsKey(indDict[x][i]) || _inputErrorDic[indDict[x][i]] != PartErrorType.None)
                            {
                                continue;
                            }
                            Entity en = _GetEntity(indDict[x][i]);
                            ICurve[] Curves = null;
                            if (en is Mesh)
                            {
                                Curves = ((Mesh)en).Section(planeU, 0.1);
                            }
                            else if (en is Solid)
                            {
                                Curves = ((Solid)en).Section(planeU, 0.1);
                            }
                            if (Curves != null && Curves.Length > 0)
                            {
                                CompositeCurve cc = new CompositeCurve(Curves);
                                _design.Entities.Add(cc);

                                // A part becomes BackWeb when its top is below the highest top by
                                // more than five times that section's height. Example: bb = 100
                                // and bbb = 2 give a limit of 10; a top at 85 differs by 15 and is
                                // flagged, a top at 95 differs by 5 and stays FrontWeb. The
                                // section that set bb never qualifies, because its top is not
                                // below bb.
                                if (cc.BoxMax.Z < bb && Math.Abs(bb - cc.BoxMax.Z) > 5 * bbb)
                                {
                                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(68174), ih.ffq(67615), indDict[x][i].ToString());
                                    _partFunctionTypeDic[indDict[x][i]] = PartFunctionType.BackWeb;
                                }

                                _design.Entities.Remove(cc);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the parts in _hiddenPartIds into TopFlange, BottomFlange and HorizontalStiffener. It compares
        /// each part's closest point with the reference point at its X position, then compares
        /// section extents in Y.
        /// </summary>
        private void LaserWeldTestForFoldedStructure()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(68286), ih.ffq(68944), "");
            // Unlike LaserWeldTest this also requires _vecX, and it works on _hiddenPartIds
            // instead of _erroredPartIds.
            if (_cam3D != null && _partIdBradavan != null && _partIdBradavan.Count > 0 && _partFunctionTypeDic != null && _vecX != null && _hiddenPartIds != null && _hiddenPartIds.Count > 0)
            {
                SortedDictionary<double, List<int>> indDict;
                // Every known hidden part starts as TopFlange; the passes below only move parts
                // away from it, so a part they never reach stays TopFlange.
                foreach (int ind in _hiddenPartIds)
                {
                    if (_partFunctionTypeDic.ContainsKey(ind))
                    {
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(68983), ih.ffq(68944), ind.ToString());
                        _partFunctionTypeDic[ind] = PartFunctionType.TopFlange;
                    }
                }
                // indDict is built once and reused by both passes below, so both see the same X
                // positions and ids.
                indDict = drillingPoints(_hiddenPartIds);
                if (indDict != null && indDict.Count > 0)
                {
                    foreach (double x in indDict.Keys)
                    {
                        //Check this position
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(68885), ih.ffq(68944), x.ToString() + ih.ffq(69063) + indDict[x].Count);
                        // getCenter with a null id list gives the reference point for the plan at
                        // x, computed once per position and shared by every part there.
                        Point3D flangePoint = getCenter(_GetPlan(x), null);

                        for (int i = 0; i < indDict[x].Count; i++)
                        {
                            if (!_progressiveItemIdDic.ContainsKey(indDict[x][i]))
                            {
                                continue;
                            }

                            if (!_inputErrorDic.ContainsKey(indDict[x][i]) || _inputErrorDic[indDict[x][i]] != PartErrorType.None)
                            {
                                continue;
                            }
                            // Each part's own point comes from the same call limited to that
                            // single id.
                            Point3D pt = getCenter(_GetPlan(x), new List<int> { indDict[x][i] });
                            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(69084), ih.ffq(68944), indDict[x][i].ToString() + ih.ffq(69063) + pt.Y + ih.ffq(68669) + flangePoint.Y);
                            // Parts at least 10 above or below the reference in Y become TopFlange
                            // or BottomFlange; those inside the band keep their current flag.
                            // Example: with flangePoint.Y = 50, a part at 62 becomes TopFlange,
                            // one at 38 becomes BottomFlange, and one at 45 is left as it was.
                            if (pt.Y >= flangePoint.Y + 10)
                            {
                                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(69061), ih.ffq(68944), indDict[x][i].ToString());
                                //Change the flag of this flange
                                _partFunctionTypeDic[indDict[x][i]] = PartFunctionType.TopFlange;
                            }
                            else if (pt.Y <= flangePoint.Y - 10)
                            {
                                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(68757), ih.ffq(68944), indDict[x][i].ToString());
                                //Change the flag of this flange
                                _partFunctionTypeDic[indDict[x][i]] = PartFunctionType.BottomFlange;
                            }
                        }
                    }
                }

                // This pass reads the TopFlange and BottomFlange flags written by the loop above,
                // so it has to run after it.
                if (indDict != null && indDict.Count > 0)
                {
                    foreach (double x in indDict.Keys)
                    {
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(68885), ih.ffq(68944), x.ToString() + ih.ffq(69063) + indDict[x].Count);
                        // Unlike the classification pass, positions with a single part are skipped
                        // here, since the extremes would come from that part alone.
                        if (indDict[x].Count <= 1)
                        {
                            continue;
                        }
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(68799), ih.ffq(68944), x.ToString());
                        Plane planeU = new Plane(new Point3D(x, 0, 0), Vector3D.AxisX);
                        // topY and buttomY start at the sentinels so the first section of each
                        // group replaces them; the widths keep the Y height of the section that
                        // set the extreme.
                        double topY = double.MinValue;
                        double buttomY = double.MaxValue;
                        double widthTop = 0, widthButtom = 0;
                        for (int i = 0; i < indDict[x].Count; i++)
                        {
                            if (!_progressiveItemIdDic.ContainsKey(indDict[x][i]))
                            {
                                continue;
                            }

                            if (!_inputErrorDic.ContainsKey(indDict[x][i]) || _inputErrorDic[indDict[x][i]] != PartErrorType.None)
                            {
                                continue;
                            }
                            Entity en = _GetEntity(indDict[x][i]);
                            ICurve[] Curves = null;
                            if (en is Mesh)
                            {
                                Curves = ((Mesh)en).Section(planeU, 0.1);
                            }
                            else if (en is Solid)
                            {
                                Curves = ((Solid)en).Section(planeU, 0.1);
                            }
                            if (Curves != null && Curves.Length > 0)
                            {
                                CompositeCurve cc = new CompositeCurve(Curves);
                                _design.Entities.Add(cc);
                                //Top
                                if (_partFunctionTypeDic[indDict[x][i]] == PartFunctionType.TopFlange)
                                {
                                    // Only TopFlange parts reach this branch; every other flag,
                                    // not just BottomFlange, feeds the bottom extremes in the else
                                    // branch.
                                    if (cc.BoxMax.Y > topY)
                                    {
                                        topY = cc.BoxMax.Y;
                                        widthTop = cc.BoxMax.Y - cc.BoxMin.Y;
                                    }
                                }
                                else //Buttom
                                {
                                    // For bottom flanges this tracks the lowest lower edge and the
                                    // height of that section.
                                    if (cc.BoxMin.Y < buttomY)
                                    {
                                        buttomY = cc.BoxMin.Y;
                                        widthButtom = cc.BoxMax.Y - cc.BoxMin.Y;
                                    }
                                }

                                _design.Entities.Remove(cc);
                            }
                        }
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(69482), ih.ffq(68944), topY.ToString());
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(69386), ih.ffq(68944), widthTop.ToString());
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(69376), ih.ffq(68944), buttomY.ToString());
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(69492), ih.ffq(68944), widthButtom.ToString());
                        // The bottom values are checked only when the top ones are unusable, and
                        // the position is skipped only when both are. A group left at its sentinel
                        // still cannot change any part below, because no finite BoxMax.Y is below
                        // double.MinValue or above double.MaxValue.
                        if (topY == double.MinValue || widthTop <= 0)
                        {
                            if (buttomY == double.MaxValue)
                            {
                                continue;
                            }
                            if (widthButtom <= 0)
                            {
                                continue;
                            }
                        }

                        //Find the bounary of the elements length
                        for (int i = 0; i < indDict[x].Count; i++)
                        {
                            if (!_progressiveItemIdDic.ContainsKey(indDict[x][i]))
                            {
                                continue;
                            }

                            if (!_inputErrorDic.ContainsKey(indDict[x][i]) || _inputErrorDic[indDict[x][i]] != PartErrorType.None)
                            {
                                continue;
                            }
                            Entity en = _GetEntity(indDict[x][i]);
                            ICurve[] Curves = null;
                            if (en is Mesh)
                            {
                                Curves = ((Mesh)en).Section(planeU, 0.1);
                            }
                            else if (en is Solid)
                            {
                                Curves = ((Solid)en).Section(planeU, 0.1);
                            }
                            if (Curves != null && Curves.Length > 0)
                            {
                                CompositeCurve cc = new CompositeCurve(Curves);
                                _design.Entities.Add(cc);
                                //Top
                                if (_partFunctionTypeDic[indDict[x][i]] == PartFunctionType.TopFlange)
                                {
                                    // A top flange becomes HorizontalStiffener when its upper edge
                                    // lies below topY by more than five times widthTop. Example:
                                    // topY = 200 and widthTop = 8 give a limit of 40; an edge at
                                    // 150 differs by 50 and is changed, one at 180 differs by 20
                                    // and is not.
                                    if (cc.BoxMax.Y < topY && Math.Abs(topY - cc.BoxMax.Y) > 5 * widthTop)
                                    {
                                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(69396), ih.ffq(68944), indDict[x][i].ToString());
                                        _partFunctionTypeDic[indDict[x][i]] = PartFunctionType.HorizontalStiffener;
                                    }
                                }
                                else if (_partFunctionTypeDic[indDict[x][i]] == PartFunctionType.BottomFlange) //Buttom
                                {
                                    // For bottom flanges the upper edge must lie above buttomY
                                    // while the lower edge is measured against it. Example:
                                    // buttomY = 0 and widthButtom = 6 give a limit of 30; a
                                    // section from 40 to 48 qualifies, one from 20 to 28 does not.
                                    // Parts with any other flag are left unchanged here.
                                    if (cc.BoxMax.Y > buttomY && Math.Abs(buttomY - cc.BoxMin.Y) > 5 * widthButtom)
                                    {
                                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ih.ffq(69396), ih.ffq(68944), indDict[x][i].ToString());
                                        _partFunctionTypeDic[indDict[x][i]] = PartFunctionType.HorizontalStiffener;
                                    }
                                }

                                _design.Entities.Remove(cc);
                            }
                        }
                    }
                }
            }
        }
    }
}
