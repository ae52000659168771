/*
 * Turns grouped curve chains into scribing paths on part faces and stores them by part, face and
 * reference part. It walks CurveGroups three keys deep; for each (index, curves) entry it clones
 * the curves, may split them with ComputeScribedPaths, and turns them into paths on each face from
 * GetScribeFaces through GetScribePaths. When that loses chains or length, binding parts without
 * curve data are rebuilt from the group's curves and trimmed afterwards. Parts, PartFaces,
 * PartPlaneFlags and FaceGroups are read for every key used, and PartPaths is rebuilt on each
 * call. A failing entry is logged and skipped, while cancellation ends the whole run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using Profile = ValvoNia.Cad.Cam3D.BaseData.Profile;
using Jalvavel.Processes;

namespace ValvoNia.Services.Cad.Scribing
{
    public partial class ComputeScribingProcess :
        ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        /// <summary>
        /// Gives no return value; its results are the new PartPaths, any face lists cached in
        /// FaceGroups and the log messages written for entries that failed.
        /// </summary>
        private void ScribeAllParts()
        {
            // These locals live outside the loops but are all reassigned at the start of each
            // entry before use, so no value carries over from one entry to the next.
            Face3D f = null;
            PartPlane dir = default;
            bool isBindingPart = false;
            int index = -1;
            List<ICurve3D> cc = null;

            // With no groups at all, PartPaths is left as it was rather than replaced by an empty
            // dictionary.
            if (CurveGroups != null && CurveGroups.Count > 0)
            {
                // Keyed by part, then face, then reference part; each leaf list pairs the face
                // index from the curve group with one output path.
                PartPaths = new Dictionary<int, Dictionary<int, Dictionary<int, List<Tuple<int, Path3D>>>>>();

                foreach (int pk in CurveGroups.Keys)
                {
                    foreach (int fk in CurveGroups[pk].Keys)
                    {
                        foreach (int ck in CurveGroups[pk][fk].Keys)
                        {
                            if (CurveGroups[pk][fk][ck].Count > 0)
                            {
                                foreach (Tuple<int, List<ICurve3D>> t in CurveGroups[pk][fk][ck])
                                {
                                    // Cancellation is checked between steps, so a long run stops
                                    // within one step of the flag being set. A cancellation
                                    // raised inside the try below is passed on to the caller,
                                    // not logged.
                                    if (Cancel)
                                    {
                                        throw new OperationCanceledException();
                                    }

                                    try
                                    {
                                        // If a lookup here throws, the general handler below logs
                                        // it and only this entry is skipped; the loops go on with
                                        // the next tuple.
                                        Part p = Parts[pk];
                                        Profile profile = p.GetProfile();
                                        PartDeformation partDeformation = p.GetDeformedState();
                                        Part referencePart = Parts[ck];
                                        f = PartFaces[pk][fk];
                                        // index is the face number on the reference part ck; it
                                        // selects f1 and is stored alongside every path this entry
                                        // produces.
                                        index = t.Item1;
                                        Face3D f1 = PartFaces[ck][index];
                                        // The plane flags of face fk supply the direction handed
                                        // to GetScribePaths and whether the part is a binding
                                        // part, which decides both the splitting and the rebuild
                                        // below.
                                        dir = PartPlaneFlags[pk][fk].Item1;
                                        isBindingPart = PartPlaneFlags[pk][fk].Item2;
                                        cc = new List<ICurve3D>();

                                        // The chain is cloned here; the rebuild step clones
                                        // t.Item2 again, so it starts from the group's curves
                                        // rather than from this working list.
                                        cc.AddRange(t.Item2.Select(c => (ICurve3D)c.Clone()));

                                        if (Cancel)
                                        {
                                            throw new OperationCanceledException();
                                        }

                                        List<List<ICurve3D>> cs = null;

                                        // Only a binding part without curve data is split by
                                        // ComputeScribedPaths, with false as last argument; in
                                        // every other case the cloned chain goes on as the single
                                        // chain.
                                        if (!HasCurveData && isBindingPart)
                                            cs = ComputeScribedPaths(pk, fk, ck, index, cc, false);
                                        else
                                        {
                                            cs = new List<List<ICurve3D>>();
                                            cs.Add(cc);
                                        }

                                        if (Cancel)
                                        {
                                            throw new OperationCanceledException();
                                        }

                                        // A non-binding part without curve data stops here and
                                        // produces no paths, while entries with curve data go on
                                        // even when the part is not binding.
                                        if (HasCurveData || isBindingPart)
                                        {
                                            // The face list is asked for with true as last
                                            // argument; if it comes back null or empty, nothing
                                            // more is done for this entry.
                                            List<Face3D> faces = GetScribeFaces(pk, fk, true);

                                            // The faces are cached only when the part already has
                                            // a FaceGroups entry and the slot for fk is still
                                            // null, so a list stored earlier is never overwritten
                                            // here.
                                            if (FaceGroups.ContainsKey(pk))
                                            {
                                                if (FaceGroups[pk][fk] == null)
                                                {
                                                    FaceGroups[pk][fk] = faces;
                                                }
                                            }


                                            if (faces != null && faces.Count > 0)
                                            {
                                                // rT starts as a default-constructed transformation
                                                // and is replaced only for a deformed SHS profile;
                                                // since it is never null, every chain below is
                                                // passed through it.
                                                Transformation3D rT = new Transformation3D();

                                                if (profile.Type == SectionType.SHS)
                                                {
                                                    if (partDeformation != null && partDeformation.State == PartDeformationState.Deformed && partDeformation.IsValid())
                                                    {
                                                        // The deformed face is looked up from the midpoint
                                                        // of the part face outline, and rT becomes the
                                                        // inverse of that face's transformation; with no
                                                        // face found, an identity transform or a matrix that
                                                        // can't be inverted, rT stays at its default.
                                                        int fi = partDeformation.GetFaceIndex(f.Outline.MidPoint);
                                        
                                                        if (fi > -1)
                                                        {
                                                            Transformation3D fT = partDeformation.GetTransformation(fi);

                                                            if (fT != null && !fT.IsIdentity)
                                                            {
                                                                Matrix m = Matrix.Identity(4);

                                                                if (fT.Matrix.Inverse(out m))
                                                                    rT = new Transformation3D(m);
                                                            }
                                                        }
                                                    }
                                                }

                                                // Faces without outline curves add nothing, and
                                                // paths made on every other face are stored under
                                                // the same part, face, reference part and index.
                                                foreach (Face3D f2 in faces)
                                                {
                                                    if(f2.Outline != null)
                                                    {
                                                        if(f2.Outline.Curves != null && f2.Outline.Curves.Count > 0)
                                                        {
                                                            if (cs != null && cs.Count > 0)
                                                            {
                                                                List<Path3D> outs = new List<Path3D>();
                                                                // len sums the chain lengths before transform and
                                                                // simplification and is the reference the output
                                                                // length is compared against after all chains are
                                                                // done.
                                                                double len = 0;

                                                                for (int i = 0; i < cs.Count; i++)
                                                                {
                                                                    List<ICurve3D> ic = cs[i];

                                                                    if (Cancel)
                                                                    {
                                                                        throw new OperationCanceledException();
                                                                    }

                                                                    len += new Path3D(ic, true).Length;
                                                                    
                                                                    if (rT != null)
                                                                    {
                                                                        Path3D pth = new Path3D(ic, true);
                                                                        pth.TransformBy(rT);
                                                                        ic = pth.Curves.ToList();
                                                                    }

                                                                    // SimplifyCurveChain works on ic against face f2;
                                                                    // the check after it skips a chain that is null or
                                                                    // has no curves left.
                                                                    SimplifyCurveChain(f2, ic);

                                                                    if(ic != null && ic.Count > 0)
                                                                    {
                                                                        List<Path3D> ps = null;

                                                                        // With scribingActive, GetScribePaths builds the
                                                                        // paths on f2 along dir, told whether the part is
                                                                        // deformed, with zero as the last argument;
                                                                        // otherwise the chain becomes one path as it stands.
                                                                        if (scribingActive)
                                                                            ps = GetScribePaths(f2, dir, ic, HasCurveData, partDeformation != null && partDeformation.State == PartDeformationState.Deformed, partDeformation, 0d);
                                                                        else
                                                                        {
                                                                            ps = new List<Path3D>();
                                                                            ps.Add(new Path3D(ic, HasCurveData));
                                                                        }

                                                                        if (ps != null && ps.Count > 0)
                                                                        {
                                                                            // Paths of 0.2 or shorter are dropped; a 0.15 piece
                                                                            // is discarded, and a chain made only of such pieces
                                                                            // then counts as lost in the test below.
                                                                            foreach (Path3D pa in ps)
                                                                                if (pa.Length > 0.2)
                                                                                    outs.Add(pa);
                                                                        }
                                                                    }
                                                                }

                                                                if (outs != null)
                                                                {
                                                                    bool replace = false;
                                                                    double pathslength = 0;

                                                                    // A rebuild is wanted when no path survived or there
                                                                    // are fewer paths than input chains, for example
                                                                    // three chains giving two paths.
                                                                    if (outs.Count == 0 || outs.Count < cs.Count)
                                                                        replace = true;

                                                                    if (!replace)
                                                                    {
                                                                        foreach (Path3D pathc in outs)
                                                                            pathslength += pathc.Length;

                                                                        // Otherwise the total may fall short of len by at
                                                                        // most the same 0.2 tolerance: with len 50, a total
                                                                        // of 49.9 is kept and 49.7 asks for the rebuild.
                                                                        if (pathslength < len - 0.2)
                                                                            replace = true;
                                                                    }
                                                                    
                                                                    // The rebuild applies only to binding parts without
                                                                    // curve data, the same case that was split at the
                                                                    // start; other parts keep their short result, and
                                                                    // for the rebuild the first result in outs is
                                                                    // discarded.
                                                                    if (replace && !HasCurveData && isBindingPart)
                                                                    {
                                                                        outs = new List<Path3D>();
                                                                        List<ICurve3D> cur = new List<ICurve3D>();
                                                                        // The rebuild starts from a fresh clone of the
                                                                        // group's curves without the rT transform, makes
                                                                        // scribe paths first and then trims each with
                                                                        // ComputeScribedPaths, the reverse of the order used
                                                                        // above; no 0.2 length filter is applied to these
                                                                        // paths.
                                                                        cur.AddRange(t.Item2.Select(c => (ICurve3D)c.Clone()));

                                                                        if (Cancel)
                                                                        {
                                                                            throw new OperationCanceledException();
                                                                        }

                                                                        SimplifyCurveChain(f2, cur);

                                                                        List<Path3D> outsrect = GetScribePaths(f2, dir, cur, HasCurveData, partDeformation != null && partDeformation.State == PartDeformationState.Deformed, partDeformation, 0d);
                                                                        
                                                                        if (outsrect != null)
                                                                        {
                                                                            foreach (Path3D path in outsrect)
                                                                            {
                                                                                if (Cancel)
                                                                                {
                                                                                    throw new OperationCanceledException();
                                                                                }

                                                                                // Each trimmed chain becomes its own output path, so
                                                                                // one scribe path can give several outputs or, if
                                                                                // trimming returns nothing, none.
                                                                                List<List<ICurve3D>> trimmed = ComputeScribedPaths(pk, fk, ck, index, path.Curves, true);

                                                                                if (trimmed != null && trimmed.Count > 0)
                                                                                {
                                                                                    foreach (List<ICurve3D> ls in trimmed)
                                                                                    {
                                                                                        if (Cancel)
                                                                                        {
                                                                                            throw new OperationCanceledException();
                                                                                        }

                                                                                        outs.Add(new Path3D(ls, true));
                                                                                    }
                                                                                }
                                                                                
                                                                            }
                                                                        }
                                                                    }

                                                                    // Every path left in outs is stored; for a deformed
                                                                    // part with ApplyDeformation set and a valid
                                                                    // deformation, each path is first moved by the
                                                                    // inverse transformation of the face found at its
                                                                    // own midpoint.
                                                                    foreach (Path3D pth in outs)
                                                                    {
                                                                        if (Cancel)
                                                                        {
                                                                            throw new OperationCanceledException();
                                                                        }

                                                                        if (partDeformation != null && partDeformation.State == PartDeformationState.Deformed)
                                                                        {
                                                                            if (ApplyDeformation)
                                                                            {
                                                                                if (partDeformation.IsValid())
                                                                                {
                                                                                    int fi = partDeformation.GetFaceIndex(pth.MidPoint);

                                                                                    if (fi > -1)
                                                                                    {
                                                                                        Transformation3D fT = partDeformation.GetTransformation(fi);

                                                                                        if (fT != null && !fT.IsIdentity)
                                                                                        {
                                                                                            Matrix m = Matrix.Identity(4);

                                                                                            // When no face is found, the transformation is null
                                                                                            // or identity, or the matrix can't be inverted, the
                                                                                            // path is stored without being moved.
                                                                                            if (fT.Matrix.Inverse(out m))
                                                                                                pth.TransformBy(new Transformation3D(m));
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        // UpdateCurves(true) is called only on paths with
                                                                        // more than one curve; single-curve paths are stored
                                                                        // as they are.
                                                                        if (pth.Curves.Count > 1)
                                                                            pth.UpdateCurves(true);

                                                                        // The nested levels are created on demand, so
                                                                        // PartPaths holds only keys that received at least
                                                                        // one path.
                                                                        if (!PartPaths.ContainsKey(pk))
                                                                            PartPaths.Add(pk, new Dictionary<int, Dictionary<int, List<Tuple<int, Path3D>>>>());

                                                                        if (!PartPaths[pk].ContainsKey(fk))
                                                                            PartPaths[pk].Add(fk, new Dictionary<int, List<Tuple<int, Path3D>>>());

                                                                        if (!PartPaths[pk][fk].ContainsKey(ck))
                                                                            PartPaths[pk][fk].Add(ck, new List<Tuple<int, Path3D>>());

                                                                        // Nothing is merged here: the same index can occur
                                                                        // many times in one list, once for each path and for
                                                                        // each face it was made on.
                                                                        PartPaths[pk][fk][ck].Add(new Tuple<int, Path3D>(index, pth));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (OperationCanceledException)
                                    {
                                        throw;
                                    }
                                    catch (Exception e)
                                    {
                                        // Any other failure in this group is logged with the
                                        // process name, and the loop moves on to the next group.
                                        OnLog(e, "Problem during chamfer computation in process (" + Name + ").");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
