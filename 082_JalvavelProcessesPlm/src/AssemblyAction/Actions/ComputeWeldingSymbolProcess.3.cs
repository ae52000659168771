using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class ComputeWeldingSymbolProcess : ApplicationProcess<ComputeWeldingSymbolProcessRunArgs,
    ComputeWeldingSymbolProcess.WeldingSymbolResult>
    {
        #region méthodes privées

        /// <summary>
        /// Fills the per-item maps for the assembly. Keys are the keys of kpo; a map entry is added
        /// only once per key, so a key already present keeps its first value.
        /// </summary>
        private void CollectPartData()
        {
            if (kpj != null)
            {
                if (kpm == null)
                {
                    // Graphics are fetched only when kpm is still null, so a later call reuses the
                    // graphics from the first one.
                    kpm = kpj.GetGraphics(false, null);
                }

                if (kpm != null)
                {
                    // With no entities or no assembly items, none of the maps are created and they
                    // stay as they were.
                    if (kpm.Entities != null && kpm.Entities.Count > 0)
                    {
                        if (kpm.AssemblyItems != null && kpm.AssemblyItems.Count > 0)
                        {
                            kpo = kpm.GetPartItems(-1);
                            kpk = new Dictionary<int, Core.Cad.Cam3D.ProjectStructure.Part>();
                            kpn = new Dictionary<int, Dictionary<int, int>>();
                            kpp = new Dictionary<int, Core.Cad.Geometry.Array.Matrix>();
                            kpt = new Dictionary<int, devDept.Eyeshot.Entities.Solid>();
                            kpl = new Dictionary<int, Core.Cad.Cam3D.ProjectStructure.PartItem>();
                            foreach (var key in kpo.Keys)
                            {
                                // Cancellation is checked once per item. A cancelled run leaves
                                // the maps partly filled.
                                if (Cancel == true)
                                {
                                    throw new OperationCanceledException();
                                }
                                // The transformation is stored for every key, including items that
                                // fail the test below. So kpp can hold more keys than kpk, kpl or
                                // kpt.
                                if (kpp.ContainsKey(key) == false)
                                {
                                    kpp.Add(key, kpm.GetPartTransformation(key));
                                }
                                var pi = kpo[key];
                                // Only virtual items with a non-negative Id get a part, a part
                                // item and a solid. Other items keep just their transformation.
                                if (pi != null && pi.Type == Graphics.EntityType.Virtuel && pi.Id > -1)
                                {
                                    if (kpn.ContainsKey(pi.Id) == false)
                                    {
                                        kpn.Add(pi.Id, new Dictionary<int, int>());
                                    }
                                    if (kpk.ContainsKey(key) == false)
                                    {
                                        kpk.Add(key, kpj.ItemCam3D.ProjectStructure.Parts.GetItemById(pi.Id));
                                    }
                                    if (kpl.ContainsKey(key) == false)
                                    {
                                        var pis = kpk[key].PartItems.FindByAssembly(kpj.Id);
                                        if (pis != null && pis.Count > 0)
                                        {
                                            // Order matters here: kpn[pi.Id].Count is read before
                                            // line 68 adds this key, so the first item of a part
                                            // takes PartItem 0, the second takes PartItem 1, and
                                            // so on. Moving line 68 above this line would shift
                                            // every pairing by one.
                                            kpl.Add(key, pis[kpn[pi.Id].Count]);
                                        }
                                    }
                                    if (kpn.ContainsKey(pi.Id))
                                    {
                                        // Records this key under the next occurrence index of its
                                        // part id. Two items of part 7 give kpn[7] = {0: firstKey,
                                        // 1: secondKey}.
                                        kpn[pi.Id].Add(kpn[pi.Id].Count, key);
                                    }
                                    // An item whose graphics give no solid is left out of kpt, so
                                    // ComputeSharedEdges skips it.
                                    var sp = SolidOfGraphics(pi);
                                    if (sp != null)
                                    {
                                        if (kpt.ContainsKey(key) == false)
                                        {
                                            kpt.Add(key, sp);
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
        /// For each solid, records pairs of face edges whose end points match, as (i, j, k, l).
        /// Here i is the face, j is its outline curve, k is the other face, and l is the curve
        /// index in that face's outline or inner loop. For an inner-loop match, the loop index
        /// itself is not stored, so the last value alone does not tell outline and inner loop
        /// apart.
        /// </summary>
        private void ComputeSharedEdges()
        {
            if (kpj != null)
            {

                if (kpm != null)
                {
                    // Needs CollectPartData to have filled kpo, kpt and kpp. If any of them is
                    // null or empty, nothing is computed and kpq and kpr keep their previous
                    // values.
                    if (kpo != null && kpo.Count > 0)
                    {
                        if (kpt != null && kpt.Count > 0)
                        {
                            if (kpp != null && kpp.Count > 0)
                            {
                                // Both result maps are rebuilt on every call, so earlier results
                                // are dropped.
                                kpq = new Dictionary<int, List<Core.Cad.Geometry.Geometry3D.Face3D>>();
                                kpr = new Dictionary<int, List<Tuple<int, int, int, int>>>();
                                foreach (var key in kpo.Keys)
                                {
                                    // Cancellation is checked only between items, not inside the
                                    // face loops. A large solid runs to the end before the next
                                    // check.
                                    if (Cancel == true)
                                    {
                                        throw new OperationCanceledException();
                                    }
                                    // Keys with no solid, such as non-virtual items, get no entry
                                    // in kpq or kpr.
                                    devDept.Eyeshot.Entities.Solid sp = null;
                                    if (kpt.ContainsKey(key))
                                    {
                                        sp = kpt[key];
                                    }
                                    if (sp != null)
                                    {
                                        var faces = Graphics.EyeshotHelper.GetFaces(sp);
                                        // A solid with no faces gets no entry in kpq or kpr.
                                        if (faces != null && faces.Count > 0)
                                        {
                                            if (kpq.ContainsKey(key) == false)
                                            {
                                                kpq.Add(key, new List<Core.Cad.Geometry.Geometry3D.Face3D>());
                                            }
                                            // Always true after the add above. The face list holds
                                            // only this key's faces, because the list is created
                                            // fresh for the key.
                                            if (kpq.ContainsKey(key))
                                            {
                                                foreach (var f in faces)
                                                {
                                                    this.kpq[key].Add(f);
                                                }
                                            }
                                            if (kpr.ContainsKey(key) == false)
                                            {
                                                kpr.Add(key, new List<Tuple<int, int, int, int>>());
                                            }
                                            // The cost grows with faces squared times edges
                                            // squared for each solid, since each edge is compared
                                            // with every edge of every other face.
                                            for (int i = 0; i < kpq[key].Count; i++)
                                            {
                                                if (kpq[key][i].Outline.Curves != null && kpq[key][i].Outline.Curves.Count > 0)
                                                {
                                                    for (int j = 0; j < kpq[key][i].Outline.Curves.Count; j++)
                                                    {
                                                        // lfc stops the search at the first match, so each
                                                        // edge j of face i gets at most one tuple per pass,
                                                        // even if more faces share it.
                                                        var lfc = false;
                                                        var seg = new Core.Cad.Geometry.Geometry3D.Segment3D(kpq[key][i].Outline.Curves[j].StartPoint, kpq[key][i].Outline.Curves[j].EndPoint);
                                                        // Every ordered pair of faces is compared, so a
                                                        // shared edge is recorded once from each side. For a
                                                        // box with 6 faces of 4 edges each, every edge finds
                                                        // one neighbour, giving 24 tuples for 12 physical
                                                        // edges.
                                                        for (int k = 0; k < kpq[key].Count; k++)
                                                        {
                                                            if (i != k)
                                                            {
                                                                if (kpq[key][k].Outline.Curves != null && kpq[key][k].Outline.Curves.Count > 0)
                                                                {

                                                                    /*Outline*/
                                                                    for (int l = 0; l < kpq[key][k].Outline.Curves.Count; l++)
                                                                    {
                                                                        var seg2 = new Core.Cad.Geometry.Geometry3D.Segment3D(kpq[key][k].Outline.Curves[l].StartPoint, kpq[key][k].Outline.Curves[l].EndPoint);

                                                                        // Two edges match when their end points are equal in
                                                                        // either direction, using the point type's ==
                                                                        // operator. Faces that share an edge usually run it
                                                                        // in opposite directions, so the reversed test is
                                                                        // what finds most matches.
                                                                        if (seg.StartPoint == seg2.StartPoint && seg.EndPoint == seg2.EndPoint || seg.StartPoint == seg2.EndPoint && seg.EndPoint == seg2.StartPoint)
                                                                        {
                                                                            this.kpr[key].Add(new Tuple<int, int, int, int>(i, j, k, l));
                                                                            lfc = true;
                                                                        }
                                                                        if (lfc == true)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                    /*Outline*/
                                                                }

                                                                // The other face's inner loops are searched only
                                                                // when its outline gave no match.
                                                                if (kpq[key][k].Inlines != null && kpq[key][k].Inlines.Count > 0)
                                                                {
                                                                    if (lfc == false)
                                                                    {
                                                                        for (int l = 0; l < kpq[key][k].Inlines.Count; l++)
                                                                        {
                                                                            if (kpq[key][k].Inlines[l].Curves != null && kpq[key][k].Inlines[l].Curves.Count > 0)
                                                                            {
                                                                                for (int m = 0; m < kpq[key][k].Inlines[l].Curves.Count; m++)
                                                                                {
                                                                                    var seg2 = new Core.Cad.Geometry.Geometry3D.Segment3D(kpq[key][k].Inlines[l].Curves[m].StartPoint, kpq[key][k].Inlines[l].Curves[m].EndPoint);

                                                                                    if ((seg.StartPoint == seg2.StartPoint) && (seg.EndPoint == seg2.EndPoint) || seg.StartPoint == seg2.EndPoint && seg.EndPoint == seg2.StartPoint)
                                                                                    {
                                                                                        this.kpr[key].Add(new Tuple<int, int, int, int>(i, j, k, m));
                                                                                        lfc = true;
                                                                                    }
                                                                                    if (lfc == true)
                                                                                    {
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
                                                            // A match on any face k ends the search for this
                                                            // edge, so no later face is tried.
                                                            if (lfc == true)
                                                            {
                                                                break;

                                                            }

                                                        }


                                                    }
                                                }

                                                // This pass runs only when face i has inner loops,
                                                // yet it walks face i's outline curves again and
                                                // uses the same rules as the pass above.
                                                if (kpq[key][i].Inlines != null && kpq[key][i].Inlines.Count > 0)
                                                {
                                                    if (kpq[key][i].Outline.Curves != null && kpq[key][i].Outline.Curves.Count > 0)
                                                    {
                                                        for (int j = 0; j < kpq[key][i].Outline.Curves.Count; j++)
                                                        {
                                                            var lfc = false;
                                                            var seg = new Core.Cad.Geometry.Geometry3D.Segment3D(kpq[key][i].Outline.Curves[j].StartPoint, kpq[key][i].Outline.Curves[j].EndPoint);
                                                            for (int k = 0; k < kpq[key].Count; k++)
                                                            {
                                                                if (i != k)
                                                                {
                                                                    if (kpq[key][k].Outline.Curves != null && kpq[key][k].Outline.Curves.Count > 0)
                                                                    {
                                                                        for (int l = 0; l < kpq[key][k].Outline.Curves.Count; l++)
                                                                        {
                                                                            var seg2 = new Core.Cad.Geometry.Geometry3D.Segment3D(kpq[key][k].Outline.Curves[l].StartPoint, kpq[key][k].Outline.Curves[l].EndPoint);
                                                                            if ((seg.StartPoint == seg2.StartPoint) && (seg.EndPoint == seg2.EndPoint) || seg.StartPoint == seg2.EndPoint && seg.EndPoint == seg2.StartPoint)
                                                                            {
                                                                                this.kpr[key].Add(new Tuple<int, int, int, int>(i, j, k, l));
                                                                                lfc = true;
                                                                            }
                                                                            if (lfc == true)
                                                                            {
                                                                                break;
                                                                            }
                                                                        }
                                                                    }

                                                                    if (kpq[key][k].Inlines != null && kpq[key][k].Inlines.Count > 0)
                                                                    {
                                                                        if (lfc == false)
                                                                        {
                                                                            for (int l = 0; l < kpq[key][k].Inlines.Count; l++)
                                                                            {
                                                                                if (kpq[key][k].Inlines[l].Curves != null && kpq[key][k].Inlines[l].Curves.Count > 0)
                                                                                {
                                                                                    for (int m = 0; m < kpq[key][k].Inlines[l].Curves.Count; m++)
                                                                                    {
                                                                                        var seg2 = new Core.Cad.Geometry.Geometry3D.Segment3D(kpq[key][k].Inlines[l].Curves[m].StartPoint, kpq[key][k].Inlines[l].Curves[m].EndPoint);
                                                                                        if ((seg.StartPoint == seg2.StartPoint) && (seg.EndPoint == seg2.EndPoint) || seg.StartPoint == seg2.EndPoint && seg.EndPoint == seg2.StartPoint)
                                                                                        {
                                                                                            this.kpr[key].Add(new Tuple<int, int, int, int>(i, j, k, m));
                                                                                            lfc = true;
                                                                                        }
                                                                                        if (lfc == true)
                                                                                        {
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
