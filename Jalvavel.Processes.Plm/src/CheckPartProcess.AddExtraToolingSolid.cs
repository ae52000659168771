/*
 * Groups the solids gathered while checking a part by part plane, and rebuilds marking and hole
 * solids with clearance offsets. The four Add methods share one pattern: reject a None plane and
 * null input, create their dictionary on first use, then append to the plane's list. Build checks
 * the part and its graphics, then runs BuildPartSolid before the collection steps enabled by Param
 * flags. It turns any unexpected exception into a System-type PartCheckingException.
 * GetToolingSolids reads solidsByPlane and prefers solids of the requested type over Generic ones.
 * The offset methods re-extrude an offset outline and copy the source's tooling data onto the new
 * solid.
 */
using Data = NormeLin;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, Data.Base.EventClass.UpdateData[]>
    {
        private partial class cc
        {
            /// <summary>
            /// Records a milling or scribing solid under its plane in extraToolingSolidList.
            /// Nothing checks for duplicates, so adding the same solid twice stores two entries,
            /// kept in call order.
            /// </summary>
            private void AddExtraToolingSolid(PartPlane plane, ToolingSolidType toolingSolidType, Solid solid)
            {
                // PartPlane.None is refused, so no list is ever stored under it.
                if (plane == PartPlane.None)
                {
                    throw new ArgumentOutOfRangeException("plane");
                }
                // Only Milling and Scribing pass; Generic, None or any other value throws.
                if (toolingSolidType != ToolingSolidType.Milling && toolingSolidType != ToolingSolidType.Scribing)
                {
                    throw new ArgumentOutOfRangeException("toolingSolidType");
                }
                if (solid == null)
                {
                    throw new ArgumentNullException("solid");
                }
                // The dictionary stays null until the first valid add, so code reading it must
                // allow for null.
                if (this.extraToolingSolidList == null)
                {
                    this.extraToolingSolidList = new Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>>();
                }
                List<Tuple<ToolingSolidType, Solid>> list = null;
                // Reuses the plane's existing list or registers a new empty one, so every later
                // add for that plane appends to the same list.
                if (this.extraToolingSolidList.ContainsKey(plane))
                {
                    list = this.extraToolingSolidList[plane];
                }
                else
                {
                    list = new List<Tuple<ToolingSolidType, Solid>>();
                    this.extraToolingSolidList.Add(plane, list);
                }
                list.Add(new Tuple<ToolingSolidType, Solid>(toolingSolidType, solid));
            }

            /// <summary>
            /// Same checks and lazy creation as the tooling adders, but it stores bare solids with
            /// no type tag in markingSolidList.
            /// </summary>
            private void AddMarkingSolid(PartPlane plane, Solid solid)
            {
                if (plane == PartPlane.None)
                {
                    throw new ArgumentOutOfRangeException("plane");
                }
                if (solid == null)
                {
                    throw new ArgumentNullException("solid");
                }
                if (this.markingSolidList == null)
                {
                    this.markingSolidList = new Dictionary<PartPlane, List<Solid>>();
                }
                List<Solid> list = null;
                if (this.markingSolidList.ContainsKey(plane))
                {
                    list = this.markingSolidList[plane];
                }
                else
                {
                    list = new List<Solid>();
                    this.markingSolidList.Add(plane, list);
                }
                list.Add(solid);
            }

            /// <summary>
            /// Identical to AddMarkingSolid except that it writes to holeSolidList, a dictionary
            /// kept apart from the marking one.
            /// </summary>
            private void AddHoleSolid(PartPlane plane, Solid solid)
            {
                if (plane == PartPlane.None)
                {
                    throw new ArgumentOutOfRangeException("plane");
                }
                if (solid == null)
                {
                    throw new ArgumentNullException("solid");
                }
                if (this.holeSolidList == null)
                {
                    this.holeSolidList = new Dictionary<PartPlane, List<Solid>>();
                }
                List<Solid> list = null;
                if (this.holeSolidList.ContainsKey(plane))
                {
                    list = this.holeSolidList[plane];
                }
                else
                {
                    list = new List<Solid>();
                    this.holeSolidList.Add(plane, list);
                }
                list.Add(solid);
            }

            /// <summary>
            /// Same validation as AddExtraToolingSolid but it fills toolingSolidList, so regular
            /// and extra tooling solids never mix.
            /// </summary>
            private void AddToolingSolid(PartPlane plane, ToolingSolidType toolingSolidType, Solid solid)
            {
                if (plane == PartPlane.None)
                {
                    throw new ArgumentOutOfRangeException("plane");
                }
                if (toolingSolidType != ToolingSolidType.Milling && toolingSolidType != ToolingSolidType.Scribing)
                {
                    throw new ArgumentOutOfRangeException("toolingSolidType");
                }
                if (solid == null)
                {
                    throw new ArgumentNullException("solid");
                }
                if (this.toolingSolidList == null)
                {
                    this.toolingSolidList = new Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>>();
                }
                List<Tuple<ToolingSolidType, Solid>> list = null;
                if (this.toolingSolidList.ContainsKey(plane))
                {
                    list = this.toolingSolidList[plane];
                }
                else
                {
                    list = new List<Tuple<ToolingSolidType, Solid>>();
                    this.toolingSolidList.Add(plane, list);
                }
                list.Add(new Tuple<ToolingSolidType, Solid>(toolingSolidType, solid));
            }

            /// <summary>
            /// Solids stored under exactly the requested type win. Generic solids are a fallback,
            /// used only when there is no exact match and the request isn't None. It returns null
            /// instead of an empty list when neither kind is found. Example: a plane holding
            /// {Generic:[A], Milling:[B]} gives [B] for Milling, [A] for Scribing and null for
            /// None.
            /// </summary>
            public List<Solid> GetToolingSolids(PartPlane plane, ToolingSolidType toolingType)
            {
                List<Solid> list = new List<Solid>();
                List<Solid> result = new List<Solid>();
                Dictionary<ToolingSolidType, List<Solid>> dictionary = null;
                // An unknown plane or an empty inner dictionary leaves both lists empty, which
                // ends in the null return.
                if (this.solidsByPlane.ContainsKey(plane))
                {
                    dictionary = this.solidsByPlane[plane];
                    if (dictionary != null && dictionary.Count > 0)
                    {
                        foreach (KeyValuePair<ToolingSolidType, List<Solid>> keyValuePair in dictionary)
                        {
                            ToolingSolidType key = keyValuePair.Key;
                            foreach (Solid item in keyValuePair.Value)
                            {
                                // Generic solids go into the fallback list and never into the
                                // exact-match result, even when Generic itself is requested.
                                if (key == ToolingSolidType.Generic)
                                {
                                    if (toolingType != ToolingSolidType.None)
                                    {
                                        list.Add(item);
                                    }
                                }
                                else if (key == toolingType)
                                {
                                    result.Add(item);
                                }
                            }
                        }
                    }
                }
                // The exact-type list is checked first, so Generic solids are dropped whenever at
                // least one exact match exists.
                if (result.Count > 0)
                {
                    return result;
                }
                if (list.Count > 0)
                {
                    return list;
                }
                return null;
            }

            /// <summary>
            /// A part whose GetToolings returns null yields an empty cc without any geometry being
            /// built. The null-part check sits outside the try, so that ArgumentNullException
            /// reaches the caller unwrapped.
            /// </summary>
            public static cc Build(Part part, Design viewportLayout)
            {
                if (part == null)
                {
                    throw new ArgumentNullException("part");
                }
                cc result = new cc();
                cc result2;
                try
                {
                    PartToolings toolings = part.GetToolings();
                    if (toolings != null)
                    {
                        PartGraphics part2 = part.GetGraphics(false).Part;
                        // A graphics error stops the build with a PartSolidModeling error before
                        // any solid is made.
                        if (part2.ErrorType == EntityErrorType.None)
                        {
                            ProfileItem profileItem = part.GetProfileItem();
                            // The faces must be built first. Every later collection step depends
                            // on partSolid, which stays null when the solid modelling failed.
                            BuildPartSolid(result, part2, profileItem.ProfileType);
                            if (result.partSolid != null)
                            {
                                // After AddToolingSolids, the optional collectors run in a fixed
                                // order: holes, marking, scribing, milling. Each one runs only
                                // when its Param flag is set.
                                AddToolingSolids(result, profileItem);
                                if (Param.CheckHoles)
                                {
                                    CollectHoleSolids(result, part2, toolings);
                                }
                                if (Param.CheckMarking)
                                {
                                    CollectMarkingSolids(result, part2, toolings, viewportLayout);
                                }
                                if (Param.CheckScribing)
                                {
                                    CollectScribingSolids(result, part2, toolings);
                                }
                                if (Param.CheckMilling)
                                {
                                    CollectMillingSolids(result, part2, toolings);
                                }
                            }
                            else
                            {
                                // A null partSolid raises the same PartSolidModeling error as a
                                // graphics failure, so callers can't tell the two apart by error
                                // type.
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError
                                {
                                    ErrorType = CheckPartProcess.bz.PartSolidModeling
                                });
                            }
                        }
                        else
                        {
                            throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError
                            {
                                ErrorType = CheckPartProcess.bz.PartSolidModeling
                            });
                        }
                    }
                    result2 = result;
                }
                catch (CheckPartProcess.PartCheckingException ex)
                {
                    // This catch comes before the general one, so checking errors keep their own
                    // error type instead of becoming System.
                    throw ex;
                }
                catch (Exception)
                {
                    // Any other exception from the collection steps becomes a System-type error;
                    // the original exception isn't attached.
                    throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError
                    {
                        ErrorType = CheckPartProcess.bz.System
                    });
                }
                return result2;
            }

            /// <summary>
            /// With checkEdge on and Param.EdgeGap above zero, it returns a new solid: the outline
            /// is offset by EdgeGap and extruded again along the original extrusion. Otherwise the
            /// input solid itself is returned. Example: checkEdge true with EdgeGap 0 returns
            /// markingSolid unchanged. A missing SolidData, path or normal gives null.
            /// </summary>
            public static Solid GetOffsetMarkingSolid(Solid markingSolid, bool checkEdge, Design viewport)
            {
                if (markingSolid == null)
                {
                    throw new ArgumentNullException("markingSolid");
                }
                bool flag = checkEdge && Param.EdgeGap > 0.0;
                if (flag)
                {
                    SolidData solidData = CheckPartProcess.cc.GetSolidData(markingSolid);
                    if (solidData != null)
                    {
                        // The outline is read through the given viewport; the hole variant passes
                        // null here.
                        CompositeCurve compositeCurve = solidData.Solid.GetPath(0.5, viewport, 0.0);
                        devDept.Geometry.Vector3D normal = solidData.Solid.GetNormal();
                        devDept.Geometry.Vector3D extrusion = solidData.Solid.GetExtrusion();
                        if (compositeCurve != null && normal != null)
                        {
                            if (flag)
                            {
                                // The offset works on a clone, and its result is cloned again
                                // before extrusion, so the curve from GetPath isn't the one that
                                // gets extruded.
                                CompositeCurve compositeCurve2 = ((((Entity)compositeCurve).Clone() as CompositeCurve));
                                ValvoNia.Cad.Graphics.EyeshotHelper.ApplyOffsetAmount(ref compositeCurve2, normal, Param.EdgeGap, true, 0.5);
                                compositeCurve = (((Entity)compositeCurve2).Clone() as CompositeCurve);
                            }
                            Solid extrudedSolid = ValvoNia.Cad.Graphics.EyeshotHelper.GetExtrudedSolid(compositeCurve, extrusion, 0.5);
                            ((Entity)extrudedSolid).EntityData = CheckPartProcess.cc.GetToolingData(markingSolid);
                            return extrudedSolid;
                        }
                        return null;
                    }
                    return null;
                }
                return markingSolid;
            }

            /// <summary>
            /// Unlike the marking variant, it never returns the input: it always re-extrudes, even
            /// with no offset, or returns null. The offset adds a HoleGap term scaled by half the
            /// outline's minimum length and a flat EdgeGap term.
            /// </summary>
            public static Solid GetOffsetHoleSolid(Solid holeSolid, bool checkHoleGap, bool checkEdge)
            {
                if (holeSolid == null)
                {
                    throw new ArgumentNullException("holeSolid");
                }
                bool flag = checkHoleGap && Param.HoleGap > 0.0;
                bool flag2 = checkEdge && Param.EdgeGap > 0.0;
                SolidData solidData = CheckPartProcess.cc.GetSolidData(holeSolid);
                if (solidData != null)
                {
                    CompositeCurve compositeCurve = solidData.Solid.GetPath(0.5, null, 0.0);
                    devDept.Geometry.Vector3D normal = solidData.Solid.GetNormal();
                    devDept.Geometry.Vector3D extrusion = solidData.Solid.GetExtrusion();
                    // The extrusion keeps its direction but is shortened by 0.04. Example: a
                    // length of 10 becomes 9.96. This happens before the null checks below.
                    double length = extrusion.Length;
                    length -= 0.04;
                    extrusion.Normalize();
                    extrusion *= length;
                    if (compositeCurve != null && normal != null)
                    {
                        double num2 = 0.0;
                        if (flag)
                        {
                            // Converting the curve to a Path3D is needed only to measure its
                            // minimum length, optionally after unpolygonizing with
                            // Param.UnpolygonizeArcChordal.
                            Path3D path3D = ValvoNia.Cad.Graphics.EyeshotHelper.FromCompositeCurve(compositeCurve, null);
                            if (Param.Unpolygonize)
                            {
                                path3D.Unpolygonize(Param.UnpolygonizeArcChordal, null);
                            }
                            double input = ValvoNia.Cad.Graphics.EyeshotHelper.GetMinLength(path3D);
                            // Example: HoleGap 0.1 and a minimum length of 8 add 0.1 × 4 = 0.4;
                            // with checkEdge on and EdgeGap 0.5, the total offset is 0.9.
                            num2 += Param.HoleGap * (ValvoNia.Base.Tools.Math.Round(input, 0.0001, false) / 2.0);
                        }
                        if (flag2)
                        {
                            num2 += Param.EdgeGap;
                        }
                        // With a total of zero, the original outline is extruded unchanged, but
                        // still with the shortened extrusion.
                        if (num2 > 0.0)
                        {
                            CompositeCurve compositeCurve2 = ((((Entity)compositeCurve).Clone() as CompositeCurve));
                            ValvoNia.Cad.Graphics.EyeshotHelper.ApplyOffsetAmount(ref compositeCurve2, normal, num2, true, 0.5);
                            compositeCurve = (((Entity)compositeCurve2).Clone() as CompositeCurve);
                        }
                        Solid extrudedSolid = ValvoNia.Cad.Graphics.EyeshotHelper.GetExtrudedSolid(compositeCurve, extrusion, 0.5);
                        // A failed extrusion gives null, and tooling data is attached only to a
                        // solid that exists.
                        if (extrudedSolid != null)
                        {
                            ((Entity)extrudedSolid).EntityData = CheckPartProcess.cc.GetToolingData(holeSolid);
                            return extrudedSolid;
                        }
                        return null;
                    }
                    return null;
                }
                return null;
            }
        }
    }
}
