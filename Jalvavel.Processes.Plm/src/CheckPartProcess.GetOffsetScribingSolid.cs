/*
 * Builds and looks up solids for part checking. It makes edge-gap-adjusted solids from scribing
 * and milling tooling, reads tooling data back from a solid's EntityData, and cuts shape solids
 * out of the fast profile solid to set checker.partSolid. It also hands every 3D tooling piece to
 * checker.AddSolid. The two scribing methods depend on GetSolidData finding a cd in the input's
 * EntityData, and they copy that cd onto the solid they build, so later GetTooling and
 * GetSolidData calls on the result still find it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using ValvoNia.Services.Cad;
using ValvoNia.UI;
using NormeLin.Base.EventClass;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using VelviLor;
using TeldaRia;

using NormeLin;
using Jalvavel.Logic.Objects;
using NormeLin.Plm;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, UpdateData[]>
    {
        private partial class cc
        {
            /// <summary>
            /// Returns the input untouched when checkEdge is false or Param.EdgeGap is zero or
            /// negative. Otherwise it rebuilds the solid from its stored solid data, and it returns
            /// null when the data, path, normal or curve list is missing.
            /// </summary>
            public static Solid GetOffsetScribingSolid(Solid scribingSolid, bool checkEdge)
            {
                if (scribingSolid == null)
                {
                    throw new ArgumentNullException("scribingSolid");
                }
                if (checkEdge && Param.EdgeGap > 0d)
                {
                    // A solid with no cd in EntityData yields null here, so with edge checking on
                    // the method returns null rather than the original solid.
                    SolidData solidData = GetSolidData(scribingSolid);
                    if (solidData != null)
                    {
                        // Here EdgeGap is the third argument of GetPath. The milling variant
                        // instead asks for a path with 0 and applies the gap afterwards with
                        // ApplyOffsetAmount.
                        CompositeCurve path = solidData.Solid.GetPath(0.5, null, Param.EdgeGap);
                        Vector3D normal = solidData.Solid.GetNormal();
                        Vector3D extrusion = solidData.Solid.GetExtrusion();
                        if (path != null && normal != null)
                        {
                            // Regenerating at the 0.5 tolerance fills Vertices, so the orientation
                            // test below sees the current curve.
                            path.Regen(0.5);
                            // Clockwise paths are reversed so that every path is extruded
                            // counterclockwise. For example, a square traced clockwise is flipped
                            // before extrusion.
                            if (Utility.IsOrientedClockwise(path.Vertices))
                            {
                                path.Reverse();
                            }
                            List<ICurve> curves = path.CurveList;
                            if (curves != null && curves.Count > 0)
                            {
                                Solid extrudedSolid = ValvoNia.Cad.Graphics.EyeshotHelper.GetExtrudedSolid(path, extrusion, 0.5);
                                if (extrudedSolid != null)
                                {
                                    // Copying the tooling data keeps GetTooling and GetSolidData
                                    // working on the new solid. The input solid is left unchanged.
                                    extrudedSolid.EntityData = GetToolingData(scribingSolid);
                                }
                                // A null extrusion goes straight back to the caller.
                                return extrudedSolid;
                            }
                        }
                        return null;
                    }
                    return null;
                }
                return scribingSolid;
            }

            /// <summary>
            /// Uses the same gate as GetOffsetScribingSolid. It returns the input unchanged when
            /// edge checking is off or EdgeGap is not positive, and null when data or geometry is
            /// missing.
            /// </summary>
            public static Solid GetMillingScribingSolid(Solid millingSolid, bool checkEdge)
            {
                if (millingSolid == null)
                {
                    throw new ArgumentNullException("millingSolid");
                }
                if (checkEdge && Param.EdgeGap > 0d)
                {
                    SolidData solidData = GetSolidData(millingSolid);
                    if (solidData != null)
                    {
                        CompositeCurve path = solidData.Solid.GetPath(0.5, null, 0d);
                        Vector3D normal = solidData.Solid.GetNormal();
                        if (path != null && normal != null)
                        {
                            path.Regen(0.5);
                            if (Utility.IsOrientedClockwise(path.Vertices))
                            {
                                path.Reverse();
                            }
                            CompositeCurve offsetPath = path.Clone() as CompositeCurve;
                            // The reversal above fixes the orientation before the offset, so the
                            // offset direction does not depend on how the source path was traced.
                            // The helper replaces offsetPath through ref.
                            ValvoNia.Cad.Graphics.EyeshotHelper.ApplyOffsetAmount(ref offsetPath, normal, Param.EdgeGap, true, 0.5);
                            path = offsetPath.Clone() as CompositeCurve;
                            // This solid is extruded along the profile normal, whereas the offset
                            // variant uses the solid's extrusion vector.
                            Solid result = ValvoNia.Cad.Graphics.EyeshotHelper.GetExtrudedSolid(path, normal, 0.5);
                            if (result != null)
                            {
                                result.EntityData = GetToolingData(millingSolid);
                            }
                            return result;
                        }
                        return null;
                    }
                    return null;
                }
                return millingSolid;
            }

            /// <summary>
            /// Returns null when the solid carries no cd, and also when its PartTooling is null.
            /// The cast through object throws InvalidCastException if PartTooling is not a T.
            /// </summary>
            public static T GetTooling<T>(Solid toolingSolid) where T : PartTooling
            {
                cd toolingData = GetToolingData(toolingSolid);
                if (toolingData != null)
                {
                    return (T)(object)toolingData.PartTooling;
                }
                return null;
            }

            public static SolidData GetSolidData(Solid toolingSolid)
            {
                cd toolingData = GetToolingData(toolingSolid);
                if (toolingData != null)
                {
                    return toolingData.SolidData;
                }
                return null;
            }

            /// <summary>
            /// A null solid throws NullReferenceException on the EntityData read. EntityData of any
            /// other type yields null.
            /// </summary>
            private static cd GetToolingData(Solid solid)
            {
                if (solid.EntityData != null && solid.EntityData is cd)
                {
                    return (cd)solid.EntityData;
                }
                return null;
            }

            /// <summary>
            /// Stores in checker.partSolid the fast profile solid with the chosen shapes cut out: outline
            /// and inner shapes for Part, break and macro shapes for Cut. Any other profile type
            /// throws.
            /// </summary>
            private static void BuildPartSolid(cc checker, Jalvavel.Graphics.PartGraphics partGraphics, ProfileType profileType)
            {
                if (checker == null)
                {
                    throw new ArgumentNullException(nameof(checker));
                }
                if (partGraphics == null)
                {
                    throw new ArgumentNullException("partGraphic1s");
                }
                // A missing fast profile solid skips all work and ends in the PartSolidModeling
                // error at the bottom.
                SolidData solidData = partGraphics.FastPartProfileSolid;
                if (solidData != null)
                {
                    // This list holds the shapes to subtract. It stays empty when the chosen
                    // collections are null or empty, and GetSolidByRemove then receives an empty
                    // list.
                    List<SolidData> list = new List<SolidData>();
                    if (profileType == ProfileType.Plate)
                    {
                        SolidCollectionData outlineSolids = partGraphics.OutlineSolids;
                        if (outlineSolids != null && outlineSolids.Solids != null && outlineSolids.Solids.Count > 0)
                        {
                            foreach (SolidData item in outlineSolids.Solids)
                            {
                                list.Add(item);
                            }
                        }
                        SolidCollectionData inlineSolids = partGraphics.InlineSolids;
                        if (inlineSolids != null && inlineSolids.Solids != null && inlineSolids.Solids.Count > 0)
                        {
                            foreach (SolidData item2 in inlineSolids.Solids)
                            {
                                list.Add(item2);
                            }
                        }
                    }
                    else if (profileType == ProfileType.Beam)
                    {
                        SolidCollectionData breakSolids = partGraphics.BreakSolids;
                        if (breakSolids != null && breakSolids.Solids != null && breakSolids.Solids.Count > 0)
                        {
                            foreach (SolidData item3 in breakSolids.Solids)
                            {
                                list.Add(item3);
                            }
                        }
                        SolidCollectionData macroSolids = partGraphics.MacroSolids;
                        if (macroSolids != null && macroSolids.Solids != null && macroSolids.Solids.Count > 0)
                        {
                            foreach (SolidData item4 in macroSolids.Solids)
                            {
                                list.Add(item4);
                            }
                        }
                    }
                    else
                    {
                        // This is thrown before modeling and outside the try, so it reaches the
                        // caller as is rather than as a PartCheckingException.
                        throw new ArgumentOutOfRangeException(nameof(profileType));
                    }
                    try
                    {
                        checker.partSolid = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(solidData, list, false);
                    }
                    catch
                    {
                        // Every modeling failure becomes the same PartSolidModeling error, and the
                        // original exception is not kept.
                        throw new PartCheckingException(new PartCheckingError { ErrorType = bz.PartSolidModeling });
                    }
                    return;
                }
                throw new PartCheckingException(new PartCheckingError { ErrorType = bz.PartSolidModeling });
            }

            /// <summary>
            /// Hands every 3D solid of every tooling solid on the item to checker.AddSolid, along with
            /// its plane and tooling type.
            /// </summary>
            private static void AddToolingSolids(cc checker, ProfileItem profileItem)
            {
                if (checker == null)
                {
                    throw new ArgumentNullException("faceToolingProfile");
                }
                if (profileItem == null)
                {
                    throw new ArgumentNullException("profileItem");
                }
                // Tooling solids are requested with 0.01, 0.0 and Param.WorkstationGap. Each one
                // may split into several 3D solids at the 0.5 tolerance.
                foreach (ToolingSolid toolingSolid in profileItem.GetToolingSolids(0.01, 0.0, Param.WorkstationGap))
                {
                    List<Solid> solids = toolingSolid.Solid.GetSolids3D(0.5, null);
                    if (solids != null)
                    {
                        foreach (Solid item in solids)
                        {
                            // Each piece carries its ToolingSolid in EntityData before AddSolid
                            // receives it, so the piece can be traced back to its source. A
                            // tooling solid whose GetSolids3D returns null adds nothing.
                            item.EntityData = toolingSolid;
                            checker.AddSolid(toolingSolid.Plane, toolingSolid.ToolingType, item);
                        }
                    }
                }
            }
        }
    }
}
