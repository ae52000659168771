/*
 * Checks every tooling solid on one part plane against the part solid and against the solids
 * listed for each tooling type, and returns the errors found. The solids of each type are first
 * cut down to the part solid into index-aligned lists, and the solid that cc.GetOffsetHoleSolid
 * returns for each tooling is fetched once up front. Each tooling then goes through seven boolean
 * checks built from Eyeshot intersection, union and difference operations. Each failed check adds
 * a bz error type tagged with that tooling's element data. Nothing outside the method's locals is
 * changed, and the array is empty when every check passes.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using NormeLin.Base.EventClass;
using NormeLin.Plm;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, UpdateData[]>
    {
        /// <summary>
        /// The toolingsByPlane indexer throws before any check runs if plane is not a key. In
        /// solidsByType, a key may map to a null list. Any tooling whose type is not a key makes
        /// the lookup inside the per-tooling try throw, and that tooling is reported as
        /// bz.ToolingSolidModeling.
        /// </summary>
        private static PartCheckingError[] CheckToolings(Solid partSolid, Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> toolingsByPlane, PartPlane plane, Dictionary<ToolingSolidType, List<Solid>> solidsByType)
        {
            List<Tuple<ToolingSolidType, Solid>> toolings = toolingsByPlane[plane];
            List<PartCheckingError> errors = new List<PartCheckingError>();
            Dictionary<ToolingSolidType, List<Solid>> clippedSolids = new Dictionary<ToolingSolidType, List<Solid>>();
            foreach (ToolingSolidType solidType in solidsByType.Keys)
            {
                clippedSolids.Add(solidType, new List<Solid>());
                List<Solid> solids = solidsByType[solidType];
                if (solids == null)
                {
                    // A null list keeps an empty clipped list, so the later loops for that type
                    // read nothing from it.
                    continue;
                }

                foreach (Solid item in solids)
                {
                    Solid clipped;
                    try
                    {
                        Solid[] intersection = Solid.Intersection(item, partSolid);
                        // Only a single-piece result is kept. When the intersection gives no piece
                        // or several, the whole part solid takes that slot instead, so the clipped
                        // list still has one entry per source solid.
                        if (intersection != null && intersection.Length == 1)
                        {
                            clipped = intersection[0];
                        }
                        else
                        {
                            clipped = partSolid;
                        }
                    }
                    catch
                    {
                        // A geometry failure here stops the whole method. The returned array holds
                        // only this one error, and no tooling is checked.
                        PartCheckingError checkingError = new PartCheckingError();
                        checkingError.ErrorType = bz.CheckingProfileSolidModeling;
                        errors.Add(checkingError);
                        return errors.ToArray();
                    }

                    if (clipped != null)
                    {
                        clippedSolids[solidType].Add(clipped);
                    }
                }
            }

            // offsetSolids is index-aligned with toolings and keeps null where the call returned
            // null. Filling it before the main loop lets check 6 compare a tooling with toolings
            // that come later in the list.
            Solid[] offsetSolids = new Solid[toolings.Count];
            for (int i = 0; i < toolings.Count; i++)
            {
                Solid offsetHoleSolid = cc.GetOffsetHoleSolid(toolings[i].Item2, true, false);
                if (offsetHoleSolid != null)
                {
                    offsetSolids[i] = offsetHoleSolid;
                }
            }

            for (int j = 0; j < toolings.Count; j++)
            {
                Solid toolingSolid = toolings[j].Item2;
                SolidData solidData = cc.GetSolidData(toolingSolid);
                PartHole tooling = cc.GetTooling<PartHole>(toolingSolid);
                ToolingSolidType toolingSolidType = toolings[j].Item1;
                try
                {
                    // Slots 0 and 1 start true and can only be cleared. Slots 2 to 6 start false,
                    // as bool arrays do, and become true only inside the solid loop. So a tooling
                    // that meets no solid of its type also fails checks 3 to 6. The results array
                    // keeps the Boolean outputs that the reporting code below reads back.
                    bool[] checks = new bool[7];
                    Solid[][] results = new Solid[7][];
                    checks[0] = true;
                    checks[1] = true;
                    // Check 0 covers only through holes (Depth 0, not DoubleBevel) on the Front
                    // plane, and only when Param.CheckTubeHoles is set. It is then narrowed to
                    // parts whose profile is a tube.
                    if (Param.CheckTubeHoles && tooling.ToolingType == ToolingType.Hole && tooling.Process != PartHoleProcess.DoubleBevel && tooling.Depth == 0.0 && tooling.RefPoints.Plane == PartPlane.Front)
                    {
                        Profile profile = tooling.GetPart().GetProfile();
                        if (profile != null && profile.Type == SectionType.Tube)
                        {
                            // If the Web plane has no toolings, a front hole on a tube has no
                            // partner hole, so it is flagged at once.
                            if (toolingsByPlane.ContainsKey(PartPlane.Web) && toolingsByPlane[PartPlane.Web].Count > 0)
                            {
                                PartHole webHole = null;
                                bool found = false;
                                foreach (Tuple<ToolingSolidType, Solid> webTooling in toolingsByPlane[PartPlane.Web])
                                {
                                    webHole = cc.GetTooling<PartHole>(webTooling.Item2);
                                    // Web toolings that are not plain through holes are skipped
                                    // and can never be the matching partner.
                                    if (webHole.ToolingType != ToolingType.Hole || webHole.Process == PartHoleProcess.DoubleBevel || webHole.Depth != 0.0)
                                    {
                                        continue;
                                    }

                                    Point2D webPoint = new Point2D(webHole.GetPoints()[0].X, webHole.GetPoints()[0].Y);
                                    Point2D holePoint = new Point2D(tooling.GetPoints()[0].X, tooling.GetPoints()[0].Y);
                                    // Only the first point of each hole is compared, using X and
                                    // Y. For example, a front hole at (100, 20) and a web hole at
                                    // (100.05, 20) are 0.05 apart, which is within 0.1, so they
                                    // match.
                                    if (Point2D.Distance(webPoint, holePoint, 8) <= 0.1)
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                // When no match is found, webHole still holds the last web hole
                                // that was examined. The found flag is what tells the two cases
                                // apart.
                                if (found && webHole != null)
                                {
                                    // A front hole of diameter 12 over a web hole of diameter 10
                                    // fails check 0. Equal diameters pass.
                                    if (tooling.Diameter > webHole.Diameter)
                                    {
                                        checks[0] = false;
                                    }
                                }
                                else
                                {
                                    checks[0] = false;
                                }
                            }
                            else
                            {
                                checks[0] = false;
                            }
                        }
                    }

                    // A null list marks this type as forbidden, and the loop below then meets no
                    // solid.
                    if (solidsByType[toolingSolidType] == null || IsErrorToolingSolidValidationValid(solidsByType[toolingSolidType]))
                    {
                        checks[1] = false;
                    }

                    Solid offsetSolid = null;
                    // The null guard in the condition lets the loop run zero times for a null
                    // list, so no indexer throws.
                    for (int k = 0; solidsByType[toolingSolidType] != null && k < solidsByType[toolingSolidType].Count; k++)
                    {
                        Solid solid = solidsByType[toolingSolidType][k];
                        // This relies on the clipped list having the same length and order as the
                        // unclipped list built earlier.
                        Solid clippedSolid = clippedSolids[toolingSolidType][k];
                        results[2] = Solid.Intersection(toolingSolid, solid);
                        // When this solid is not met, checks[2] is left as it was and checks 3 to
                        // 6 keep whatever was set before.
                        if (results[2] == null || results[2].Length == 0)
                        {
                            continue;
                        }

                        // Checks 3 to 6 are reset for each solid that is met. Their final values
                        // therefore come from the last solid in the list that the tooling meets.
                        // Check 2 stays true once any solid has been met.
                        checks[2] = true;
                        checks[3] = false;
                        checks[4] = false;
                        checks[5] = false;
                        checks[6] = false;
                        // Check 3 passes when the tooling still meets the solid after that solid
                        // has been cut to the part.
                        results[3] = Solid.Intersection(toolingSolid, clippedSolid);
                        if (results[3] != null && results[3].Length != 0)
                        {
                            checks[3] = true;
                        }

                        // Check 4 joins the tooling to the clipped solid and then subtracts the
                        // clipped solid again. An empty remainder means no part of the tooling
                        // sticks out. If the join gives more than one piece, results[4] keeps that
                        // union output, and check 4 stays false.
                        results[4] = Solid.Union(clippedSolid, toolingSolid);
                        if (results[4] != null && results[4].Length == 1)
                        {
                            results[4] = Solid.Difference(results[4][0], clippedSolid);
                            if (results[4] == null || results[4].Length == 0)
                            {
                                checks[4] = true;
                            }
                        }

                        // Check 5 repeats the containment test with the solid returned for
                        // arguments (true, true). When that solid is null, checks 5 and 6 stay
                        // false for this solid.
                        Solid interiorHoleSolid = cc.GetOffsetHoleSolid(toolingSolid, true, true);
                        if (interiorHoleSolid != null)
                        {
                            results[5] = Solid.Union(clippedSolid, interiorHoleSolid);
                            if (results[5] != null && results[5].Length == 1)
                            {
                                results[5] = Solid.Difference(results[5][0], clippedSolid);
                                if (results[5] == null || results[5].Length == 0)
                                {
                                    checks[5] = true;
                                }
                            }

                            // offsetSolid is set only in this branch and is never reset to null.
                            // It later tells the check 5 report which of its two errors to use.
                            offsetSolid = offsetSolids[j];
                            if (offsetSolid != null)
                            {
                                checks[6] = true;
                                for (int l = 0; l < toolings.Count; l++)
                                {
                                    // Each tooling is compared only with toolings at higher
                                    // indices. For an overlapping pair at indices 1 and 3, only
                                    // tooling 1 fails check 6 through that pair.
                                    if (l > j)
                                    {
                                        Solid otherOffsetSolid = offsetSolids[l];
                                        if (otherOffsetSolid != null)
                                        {
                                            results[6] = Solid.Intersection(offsetSolid, otherOffsetSolid);
                                            if (results[6] != null && results[6].Length != 0)
                                            {
                                                checks[6] = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Each error is thrown and caught at once, then added only if the list does
                    // not already contain an equal error. List.Contains uses PartCheckingError's
                    // own equality for this.
                    if (!checks[0])
                    {
                        try
                        {
                            throw new PartCheckingException(new PartCheckingError
                            {
                                ElementData = solidData.ElementData,
                                ErrorType = bz.BackWebToolingForbidden
                            });
                        }
                        catch (PartCheckingException ex)
                        {
                            if (!errors.Contains(ex.CheckingError))
                            {
                                errors.Add(ex.CheckingError);
                            }
                        }
                    }

                    if (!checks[1])
                    {
                        try
                        {
                            throw new PartCheckingException(new PartCheckingError
                            {
                                ElementData = solidData.ElementData,
                                ErrorType = bz.ToolingForbidden
                            });
                        }
                        catch (PartCheckingException ex)
                        {
                            if (!errors.Contains(ex.CheckingError))
                            {
                                errors.Add(ex.CheckingError);
                            }
                        }
                    }

                    if (!checks[2])
                    {
                        bool outOfSurface = true;
                        // A tooling that meets no solid of its own type is tested against the
                        // Undefined solids. Meeting one of them gives ToolingForbidden. Meeting
                        // none, or having no Undefined entry at all, gives ToolingOutOfSurface.
                        if (solidsByType.ContainsKey(ToolingSolidType.Undefined) && solidsByType[ToolingSolidType.Undefined] != null && solidsByType[ToolingSolidType.Undefined].Count > 0)
                        {
                            for (int m = 0; m < solidsByType[ToolingSolidType.Undefined].Count; m++)
                            {
                                results[1] = Solid.Intersection(toolingSolid, solidsByType[ToolingSolidType.Undefined][m]);
                                // Any non-empty result counts as meeting the solid.
                                if (results[1] != null && results[1].Length != 0)
                                {
                                    outOfSurface = false;
                                    break;
                                }
                            }
                        }

                        if (outOfSurface)
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError
                                {
                                    ElementData = solidData.ElementData,
                                    ErrorType = bz.ToolingOutOfSurface
                                });
                            }
                            catch (PartCheckingException ex)
                            {
                                if (!errors.Contains(ex.CheckingError))
                                {
                                    errors.Add(ex.CheckingError);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError
                                {
                                    ElementData = solidData.ElementData,
                                    ErrorType = bz.ToolingForbidden
                                });
                            }
                            catch (PartCheckingException ex)
                            {
                                if (!errors.Contains(ex.CheckingError))
                                {
                                    errors.Add(ex.CheckingError);
                                }
                            }
                        }
                    }

                    // This also fires for any tooling that met no solid of its type, because check
                    // 3 then never became true.
                    if (!checks[3])
                    {
                        try
                        {
                            throw new PartCheckingException(new PartCheckingError
                            {
                                ElementData = solidData.ElementData,
                                ErrorType = bz.ToolingInsideAnotherTooling
                            });
                        }
                        catch (PartCheckingException ex)
                        {
                            if (!errors.Contains(ex.CheckingError))
                            {
                                errors.Add(ex.CheckingError);
                            }
                        }
                    }

                    if (!checks[4])
                    {
                        // results[4] holds what the last met solid left there. It is the
                        // difference when the union was one piece, and the union output otherwise.
                        // It is null when no solid was met. A one-piece remainder is reported as
                        // out of surface. Any other value, such as a multi-piece union, no result
                        // or a multi-piece remainder, is reported as on the surface edge.
                        if (results[4] != null && results[4].Length == 1)
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError
                                {
                                    ElementData = solidData.ElementData,
                                    ErrorType = bz.ToolingOutOfSurface
                                });
                            }
                            catch (PartCheckingException ex)
                            {
                                if (!errors.Contains(ex.CheckingError))
                                {
                                    errors.Add(ex.CheckingError);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError
                                {
                                    ElementData = solidData.ElementData,
                                    ErrorType = bz.ToolingOnSurfaceEdge
                                });
                            }
                            catch (PartCheckingException ex)
                            {
                                if (!errors.Contains(ex.CheckingError))
                                {
                                    errors.Add(ex.CheckingError);
                                }
                            }
                        }
                    }

                    if (!checks[5])
                    {
                        // offsetSolid is null when no met solid gave a non-null interior solid, or
                        // when no second solid was obtained for this tooling.
                        if (offsetSolid == null)
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError
                                {
                                    ElementData = solidData.ElementData,
                                    ErrorType = bz.ToolingSolidModeling
                                });
                            }
                            catch (PartCheckingException ex)
                            {
                                if (!errors.Contains(ex.CheckingError))
                                {
                                    errors.Add(ex.CheckingError);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                throw new PartCheckingException(new PartCheckingError
                                {
                                    ElementData = solidData.ElementData,
                                    ErrorType = bz.ToolingOnSurfaceEdgeGap
                                });
                            }
                            catch (PartCheckingException ex)
                            {
                                if (!errors.Contains(ex.CheckingError))
                                {
                                    errors.Add(ex.CheckingError);
                                }
                            }
                        }
                    }

                    // Check 6 also fails when offsetSolids[j] was null or check 5's solid was
                    // never obtained, because it is set true only after both exist.
                    if (!checks[6])
                    {
                        try
                        {
                            throw new PartCheckingException(new PartCheckingError
                            {
                                ElementData = solidData.ElementData,
                                ErrorType = bz.ToolingIntersectionWithAnotherOne
                            });
                        }
                        catch (PartCheckingException ex)
                        {
                            if (!errors.Contains(ex.CheckingError))
                            {
                                errors.Add(ex.CheckingError);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception in this tooling's checks is caught here, including a missing
                    // solidsByType key or a failed geometry call. Errors already added for this
                    // tooling stay in the list. This error is appended without the Contains test,
                    // and the loop goes on with the next tooling.
                    PartCheckingError modelingError = new PartCheckingError();
                    if (solidData != null)
                    {
                        modelingError.ElementData = solidData.ElementData;
                    }
                    modelingError.ErrorType = bz.ToolingSolidModeling;
                    errors.Add(modelingError);
                }
            }

            // The array keeps the order in which errors were first added. Toolings come in list
            // order, and within each tooling the errors follow the order of checks 0 to 6.
            return errors.ToArray();
        }
    }
}
