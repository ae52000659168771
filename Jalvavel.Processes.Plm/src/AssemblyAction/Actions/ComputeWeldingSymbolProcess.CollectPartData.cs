/*
 * Builds lookup tables for an assembly's item graphics and then, inside each item's solid, finds
 * which face edges coincide. CollectPartData fetches the preview graphics once, walks the item
 * keys and fills partMatrices, parts, partIndexMap, partItems and partSolids. ComputeSharedEdges
 * then reads partGraphics, partSolids and partMatrices to fill partFaces and faceIntersections, so
 * it must run after CollectPartData. All these maps are fields of the partial class, and each
 * method creates new ones once it gets past its guards. Both loops check Cancel for each key and
 * throw OperationCanceledException, which leaves the maps built so far half filled.
 */
using System;
using Core = ValvoNia;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class ComputeWeldingSymbolProcess : ApplicationProcess<ComputeWeldingSymbolProcessRunArgs,
    ComputeWeldingSymbolProcess.WeldingSymbolResult>
    {
        #region méthodes privées

        /// <summary>
        /// Fills the per-item maps for the assembly. Keys are the keys of partGraphics; a map entry is added
        /// only once per key, so a key already present keeps its first value.
        /// </summary>
        private void CollectPartData()
        {
            // When assembly is null nothing happens, and every map keeps what an earlier call left
            // in it, or stays null.
            if (assembly != null)
            {
                if (projectPreview == null)
                {
                    // Graphics are fetched only when projectPreview is still null, so a later call reuses the
                    // graphics from the first one.
                    projectPreview = assembly.GetGraphics(false, null);
                }

                if (projectPreview != null)
                {
                    // If the preview has no entities or no assembly items, the maps are not
                    // recreated and keep their earlier contents. Callers can then see data from an
                    // earlier run, or null maps.
                    if (projectPreview.Entities != null && projectPreview.Entities.Count > 0)
                    {
                        if (projectPreview.AssemblyItems != null && projectPreview.AssemblyItems.Count > 0)
                        {
                            // GetPartItems is called with -1. The keys of the map it returns drive
                            // every loop in this method and in ComputeSharedEdges.
                            partGraphics = projectPreview.GetPartItems(-1);
                            // The five maps are new objects on each pass through this branch, so
                            // entries from an earlier call are dropped rather than merged. The
                            // key-based guards below only deal with keys met within this call.
                            parts = new Dictionary<int, Core.Cad.Cam3D.ProjectStructure.Part>();
                            partIndexMap = new Dictionary<int, Dictionary<int, int>>();
                            partMatrices = new Dictionary<int, Core.Cad.Geometry.Array.Matrix>();
                            partSolids = new Dictionary<int, devDept.Eyeshot.Entities.Solid>();
                            partItems = new Dictionary<int, Core.Cad.Cam3D.ProjectStructure.PartItem>();
                            foreach (var key in partGraphics.Keys)
                            {
                                // Checked once per key before any work on that key, so a cancel
                                // leaves the maps holding only the keys already processed.
                                if (Cancel == true)
                                {
                                    throw new OperationCanceledException();
                                }
                                // The transformation is stored for every key, including items that
                                // fail the test below. So partMatrices can hold more keys than parts, partItems or
                                // partSolids.
                                if (partMatrices.ContainsKey(key) == false)
                                {
                                    partMatrices.Add(key, projectPreview.GetPartTransformation(key));
                                }
                                var pi = partGraphics[key];
                                // Only items of type Virtuel with a non-negative Id get part,
                                // index, item and solid entries. Id is looked up in the project's
                                // Parts, so several keys can share one Id.
                                if (pi != null && pi.Type == Graphics.EntityType.Virtuel && pi.Id > -1)
                                {
                                    // There is one inner map per part id, shared by all items of
                                    // that part. Its Count is the number of items of that part
                                    // recorded so far in this call.
                                    if (partIndexMap.ContainsKey(pi.Id) == false)
                                    {
                                        partIndexMap.Add(pi.Id, new Dictionary<int, int>());
                                    }
                                    if (parts.ContainsKey(key) == false)
                                    {
                                        // The part is looked up by pi.Id, so every item of the
                                        // same part refers to the same part entry.
                                        parts.Add(key, assembly.ItemCam3D.ProjectStructure.Parts.GetItemById(pi.Id));
                                    }
                                    if (partItems.ContainsKey(key) == false)
                                    {
                                        // FindByAssembly narrows the part's items to this
                                        // assembly's Id. The list is then indexed by occurrence,
                                        // so a part seen n times needs at least n entries in it.
                                        var pis = parts[key].PartItems.FindByAssembly(assembly.Id);
                                        // If the part has no items in this assembly, the key gets
                                        // no partItems entry. It is still recorded in partIndexMap
                                        // below, so later items of the same part still take
                                        // increasing indexes.
                                        if (pis != null && pis.Count > 0)
                                        {
                                            // Order matters here: partIndexMap[pi.Id].Count is read before
                                            // line 68 adds this key, so the first item of a part
                                            // takes PartItem 0, the second takes PartItem 1, and
                                            // so on. Moving line 68 above this line would shift
                                            // every pairing by one.
                                            partItems.Add(key, pis[partIndexMap[pi.Id].Count]);
                                        }
                                    }
                                    // This test always passes here, because the entry for pi.Id
                                    // was created above if it was missing.
                                    if (partIndexMap.ContainsKey(pi.Id))
                                    {
                                        // Records this key under the next occurrence index of its
                                        // part id. Two items of part 7 give partIndexMap[7] = {0: firstKey,
                                        // 1: secondKey}.
                                        partIndexMap[pi.Id].Add(partIndexMap[pi.Id].Count, key);
                                    }
                                    // An item whose graphics give no solid is left out of partSolids, so
                                    // ComputeSharedEdges skips it.
                                    var sp = SolidOfGraphics(pi);
                                    if (sp != null)
                                    {
                                        if (partSolids.ContainsKey(key) == false)
                                        {
                                            // Only the first solid found for a key is kept.
                                            partSolids.Add(key, sp);
                                        }
                                    }
                                }
                            }

                        }

                    }
                }
            }
        }


        /// <summary>
        /// For each item solid, finds pairs of edges where two different faces of that same solid
        /// share a segment. Faces are compared only with faces of the same solid, so edges between
        /// different items are never matched. No matrix from partMatrices is applied to the faces
        /// here; that map is only tested for content.
        /// </summary>
        private void ComputeSharedEdges()
        {
            // With no assembly or no preview, partFaces and faceIntersections are left exactly as
            // they were.
            if (assembly != null)
            {

                if (projectPreview != null)
                {
                    // Needs CollectPartData to have filled partGraphics, partSolids and partMatrices. If any of them is
                    // null or empty, nothing is computed and partFaces and faceIntersections keep their previous
                    // values.
                    if (partGraphics != null && partGraphics.Count > 0)
                    {
                        if (partSolids != null && partSolids.Count > 0)
                        {
                            if (partMatrices != null && partMatrices.Count > 0)
                            {
                                // Both result maps are rebuilt on each call, so old entries
                                // vanish, even for keys that now get none.
                                partFaces = new Dictionary<int, List<Core.Cad.Geometry.Geometry3D.Face3D>>();
                                faceIntersections = new Dictionary<int, List<Tuple<int, int, int, int>>>();
                                foreach (var key in partGraphics.Keys)
                                {
                                    if (Cancel == true)
                                    {
                                        throw new OperationCanceledException();
                                    }
                                    // Keys with no solid, such as non-virtual items, get no entry
                                    // in partFaces or faceIntersections.
                                    devDept.Eyeshot.Entities.Solid sp = null;
                                    if (partSolids.ContainsKey(key))
                                    {
                                        sp = partSolids[key];
                                    }
                                    if (sp != null)
                                    {
                                        // The faces have an Outline and optional Inlines, each
                                        // holding curves. Only the start and end points of those
                                        // curves are used below.
                                        var faces = ValvoNia.Cad.Graphics.EyeshotHelper.GetFaces(sp);
                                        // A solid with no faces gets no entry in partFaces or faceIntersections.
                                        if (faces != null && faces.Count > 0)
                                        {
                                            if (partFaces.ContainsKey(key) == false)
                                            {
                                                partFaces.Add(key, new List<Core.Cad.Geometry.Geometry3D.Face3D>());
                                            }
                                            if (partFaces.ContainsKey(key))
                                            {
                                                // The faces are copied in order, so the indexes i
                                                // and k below are positions in partFaces[key]. The
                                                // tuples refer to those positions and match the list
                                                // only while it is not reordered.
                                                foreach (var f in faces)
                                                {
                                                    this.partFaces[key].Add(f);
                                                }
                                            }
                                            if (faceIntersections.ContainsKey(key) == false)
                                            {
                                                // Each tuple is (face i, curve j of its outline,
                                                // face k, index of the matching curve within the
                                                // loop of face k that matched).
                                                faceIntersections.Add(key, new List<Tuple<int, int, int, int>>());
                                            }
                                            // First pass: every outline curve of every face is
                                            // searched for a partner edge on another face of the
                                            // same solid.
                                            for (int i = 0; i < partFaces[key].Count; i++)
                                            {
                                                if (partFaces[key][i].Outline.Curves != null && partFaces[key][i].Outline.Curves.Count > 0)
                                                {
                                                    for (int j = 0; j < partFaces[key][i].Outline.Curves.Count; j++)
                                                    {
                                                        // lfc marks that curve j has found its partner. Once
                                                        // it is set, the breaks below end the l loop and
                                                        // then the k loop, so this pass gives each outline
                                                        // curve at most one tuple, from the lowest k that
                                                        // shares it.
                                                        var lfc = false;
                                                        // Only the endpoints are taken, so an arc and a
                                                        // straight line with the same endpoints count as the
                                                        // same segment.
                                                        var seg = new Core.Cad.Geometry.Geometry3D.Segment3D(partFaces[key][i].Outline.Curves[j].StartPoint, partFaces[key][i].Outline.Curves[j].EndPoint);
                                                        // For each curve, every other face is scanned. The
                                                        // work grows with the square of the face count times
                                                        // the square of the curves per face.
                                                        for (int k = 0; k < partFaces[key].Count; k++)
                                                        {
                                                            // A face is never matched against itself.
                                                            if (i != k)
                                                            {
                                                                if (partFaces[key][k].Outline.Curves != null && partFaces[key][k].Outline.Curves.Count > 0)
                                                                {

                                                                    /*Outline*/
                                                                    for (int l = 0; l < partFaces[key][k].Outline.Curves.Count; l++)
                                                                    {
                                                                        var seg2 = new Core.Cad.Geometry.Geometry3D.Segment3D(partFaces[key][k].Outline.Curves[l].StartPoint, partFaces[key][k].Outline.Curves[l].EndPoint);

                                                                        // The endpoints must agree in the same order or in
                                                                        // reverse order, and && binds tighter than ||, so
                                                                        // each order is tested as a whole. Example: face 0
                                                                        // curve 2 runs A to B and face 3 curve 1 runs B to
                                                                        // A, which adds (0, 2, 3, 1). Later, i = 3, j = 1
                                                                        // searches from k = 0 and adds (3, 1, 0, 2) if that
                                                                        // is its first match, so a shared edge is recorded
                                                                        // from both faces.
                                                                        if (seg.StartPoint == seg2.StartPoint && seg.EndPoint == seg2.EndPoint || seg.StartPoint == seg2.EndPoint && seg.EndPoint == seg2.StartPoint)
                                                                        {
                                                                            this.faceIntersections[key].Add(new Tuple<int, int, int, int>(i, j, k, l));
                                                                            lfc = true;
                                                                        }
                                                                        // The break comes after the test inside the l loop,
                                                                        // so the scan ends at the first matching curve of
                                                                        // face k.
                                                                        if (lfc == true)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                    /*Outline*/
                                                                }

                                                                if (partFaces[key][k].Inlines != null && partFaces[key][k].Inlines.Count > 0)
                                                                {
                                                                    // The inner loops of face k are searched only when
                                                                    // none of its outline curves matched curve j.
                                                                    if (lfc == false)
                                                                    {
                                                                        for (int l = 0; l < partFaces[key][k].Inlines.Count; l++)
                                                                        {
                                                                            if (partFaces[key][k].Inlines[l].Curves != null && partFaces[key][k].Inlines[l].Curves.Count > 0)
                                                                            {
                                                                                for (int m = 0; m < partFaces[key][k].Inlines[l].Curves.Count; m++)
                                                                                {
                                                                                    var seg2 = new Core.Cad.Geometry.Geometry3D.Segment3D(partFaces[key][k].Inlines[l].Curves[m].StartPoint, partFaces[key][k].Inlines[l].Curves[m].EndPoint);

                                                                                    if ((seg.StartPoint == seg2.StartPoint) && (seg.EndPoint == seg2.EndPoint) || seg.StartPoint == seg2.EndPoint && seg.EndPoint == seg2.StartPoint)
                                                                                    {
                                                                                        // Here the fourth value is m, the curve index inside
                                                                                        // inline l. The index l itself is not stored, so the
                                                                                        // tuple has the same shape as an outline match.
                                                                                        this.faceIntersections[key].Add(new Tuple<int, int, int, int>(i, j, k, m));
                                                                                        lfc = true;
                                                                                    }
                                                                                    if (lfc == true)
                                                                                    {
                                                                                        // Ends the m loop; the check below then ends the l
                                                                                        // loop, so only the first matching inline curve is
                                                                                        // recorded.
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }

                                                                            if (lfc == true)
                                                                            {
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // Stops the k loop, so no face after the first
                                                            // matching one is examined for curve j.
                                                            if (lfc == true)
                                                            {
                                                                break;

                                                            }

                                                        }


                                                    }
                                                }

                                                // This second block runs only for faces that also
                                                // have inlines. It walks the outline curves of face
                                                // i again, using the same search and the same tuple
                                                // layout as the block above.
                                                if (partFaces[key][i].Inlines != null && partFaces[key][i].Inlines.Count > 0)
                                                {
                                                    if (partFaces[key][i].Outline.Curves != null && partFaces[key][i].Outline.Curves.Count > 0)
                                                    {
                                                        for (int j = 0; j < partFaces[key][i].Outline.Curves.Count; j++)
                                                        {
                                                            // lfc is reset for each curve j, just as in the
                                                            // first pass.
                                                            var lfc = false;
                                                            var seg = new Core.Cad.Geometry.Geometry3D.Segment3D(partFaces[key][i].Outline.Curves[j].StartPoint, partFaces[key][i].Outline.Curves[j].EndPoint);
                                                            for (int k = 0; k < partFaces[key].Count; k++)
                                                            {
                                                                // As above, face i is skipped as its own partner.
                                                                if (i != k)
                                                                {
                                                                    if (partFaces[key][k].Outline.Curves != null && partFaces[key][k].Outline.Curves.Count > 0)
                                                                    {
                                                                        for (int l = 0; l < partFaces[key][k].Outline.Curves.Count; l++)
                                                                        {
                                                                            var seg2 = new Core.Cad.Geometry.Geometry3D.Segment3D(partFaces[key][k].Outline.Curves[l].StartPoint, partFaces[key][k].Outline.Curves[l].EndPoint);
                                                                            // This is the same two-direction endpoint test as in
                                                                            // the first pass. A match adds (i, j, k, l) with l
                                                                            // as the outline curve index of face k.
                                                                            if ((seg.StartPoint == seg2.StartPoint) && (seg.EndPoint == seg2.EndPoint) || seg.StartPoint == seg2.EndPoint && seg.EndPoint == seg2.StartPoint)
                                                                            {
                                                                                this.faceIntersections[key].Add(new Tuple<int, int, int, int>(i, j, k, l));
                                                                                lfc = true;
                                                                            }
                                                                            if (lfc == true)
                                                                            {
                                                                                break;
                                                                            }
                                                                        }
                                                                    }

                                                                    // The inlines of face k are searched only if its
                                                                    // outline gave no match for curve j.
                                                                    if (partFaces[key][k].Inlines != null && partFaces[key][k].Inlines.Count > 0)
                                                                    {
                                                                        if (lfc == false)
                                                                        {
                                                                            for (int l = 0; l < partFaces[key][k].Inlines.Count; l++)
                                                                            {
                                                                                if (partFaces[key][k].Inlines[l].Curves != null && partFaces[key][k].Inlines[l].Curves.Count > 0)
                                                                                {
                                                                                    for (int m = 0; m < partFaces[key][k].Inlines[l].Curves.Count; m++)
                                                                                    {
                                                                                        var seg2 = new Core.Cad.Geometry.Geometry3D.Segment3D(partFaces[key][k].Inlines[l].Curves[m].StartPoint, partFaces[key][k].Inlines[l].Curves[m].EndPoint);
                                                                                        // On a match in inline l, the tuple again stores m,
                                                                                        // the curve position within that inline, as its
                                                                                        // fourth value.
                                                                                        if ((seg.StartPoint == seg2.StartPoint) && (seg.EndPoint == seg2.EndPoint) || seg.StartPoint == seg2.EndPoint && seg.EndPoint == seg2.StartPoint)
                                                                                        {
                                                                                            this.faceIntersections[key].Add(new Tuple<int, int, int, int>(i, j, k, m));
                                                                                            lfc = true;
                                                                                        }
                                                                                        if (lfc == true)
                                                                                        {
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                }

                                                                                // Leaves the l loop as soon as any inline of face k
                                                                                // has matched.
                                                                                if (lfc == true)
                                                                                {
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                // Ends the k loop after the first face that shares
                                                                // curve j, so this pass also adds at most one tuple
                                                                // per outline curve.
                                                                if (lfc == true)
                                                                {
                                                                    break;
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

                        }
                    }

                }
            }




        }


        #endregion
    }
}
