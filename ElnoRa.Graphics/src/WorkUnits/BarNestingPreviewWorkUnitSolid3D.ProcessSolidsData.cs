using ElnoRa.Graphics.WorkUnits;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Items;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Graphics;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Array;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Builds the preview solids for one cutting, then for its child cuttings, and moves the
        /// cutting's blocks into a display list. A negative id or null aas does nothing. Every
        /// IsCanceled check returns at once and leaves the dictionaries partly filled.
        /// </summary>
        private void ProcessSolidsData(int cuttingId)
        {
            if (aas != null && cuttingId > -1)
            {
                if (abo[cuttingId] == null)
                    return;

                var include_macros = false;

                if (abp == null)
                    abp = new Dictionary<int, List<Solid>>();

                if (abq == null)
                    abq = new Dictionary<int, bool>();

                if (abr == null)
                    abr = new Dictionary<int, List<Solid>>();

                if (aca == null)
                    aca = new Dictionary<int, List<Solid>>();

                if (acb == null)
                    acb = new Dictionary<int, Matrix>();

                if (abz == null)
                    abz = new Dictionary<int, Tuple<int, int, int, int>>();

                if (IsCanceled()) return;

                Dictionary<int, List<NestingItemData>> nesting_items_by_bars = null;

                if (abc != null && abc.Count > 0 && abc.ContainsKey(cuttingId))
                    nesting_items_by_bars = abc[cuttingId];

                if (nesting_items_by_bars != null && nesting_items_by_bars.Count > 0)
                {
                    foreach (var barId in nesting_items_by_bars.Keys)
                    {
                        var nesting_items = nesting_items_by_bars[barId];

                        if (nesting_items != null && nesting_items.Count > 0)
                        {
                            for (var i = 0; i < nesting_items.Count; i++)
                            {
                                var nesting_item = nesting_items[i];

                                if (nesting_item.IncludeMacros)
                                    include_macros = true;

                                var precastId = nesting_item.PartId;
                                if (precastId > -1)
                                {
                                    // precast bar solids when not exists
                                    if (!abp.ContainsKey(precastId))
                                    {
                                        // Reference solids are built only the first time a part id
                                        // is seen. Later nesting items with the same part reuse
                                        // the entries in abp and abr.
                                        CreateClosingReferenceSolids(precastId);
                                        if (IsCanceled()) return;

                                        if (abp.ContainsKey(precastId))
                                        {
                                            var precastSolids = abp[precastId];
                                            if (precastSolids != null && precastSolids.Count > 0)
                                            {
                                                // precast bar solids for closing and remove
                                                CreateClosingSolids(precastId);
                                                if (IsCanceled()) return;

                                                // keep original copy of closing bar instances
                                                if (!abr.ContainsKey(precastId))
                                                {
                                                    // This copy is taken after the flange geometry has
                                                    // been cut away, so abr holds the part's solids with
                                                    // flanges removed but before any closings are
                                                    // applied.
                                                    abr.Add(precastId, new List<Solid>());
                                                    foreach (var precastSolid in abp[precastId])
                                                        abr[precastId].Add((Solid)precastSolid.Clone());
                                                }

                                                // add closing status to false
                                                if (!abq.ContainsKey(precastId))
                                                    abq.Add(precastId, false);

                                                if (abr.ContainsKey(precastId) && abr[precastId] != null)
                                                {
                                                    foreach (var precastSolid in abp[precastId])
                                                    {
                                                        // Every solid of the part takes the colour and
                                                        // colour method of its first solid, so the part
                                                        // shows in one colour.
                                                        precastSolid.ColorMethod = abp[precastId][0].ColorMethod;
                                                        precastSolid.Color = abp[precastId][0].Color;

                                                        if (IsCanceled()) return;
                                                    }
                                                    MergeClosingBarSolids(precastId);
                                                }
                                            }
                                        }
                                    }
                                }

                                // remove cutting blocks from bar solids
                                if (precastId > -1 && abr.ContainsKey(precastId) && abr[precastId] != null)
                                    RemoveClosingsFromBar(cuttingId, barId, i);
                                else if (precastId == -1) // remove cutting blocks from user beams
                                    RemoveClosingsFromUserBeam(cuttingId, barId, i);

                                if (IsCanceled()) return;

                                // Cuttings are applied to every nesting item, whether it is a part
                                // or a user beam.
                                RemoveClosingsFromCuttings(cuttingId, barId, i);

                                if (IsCanceled()) return;
                            }
                        }

                        if (IsCanceled()) return;
                    }
                }

                // Child cuttings run only after this cutting's own bars are done, so a child sees
                // the bars already cut by its parent. The recursion follows ParentCuttingId links.
                // The templateId check only stops a cutting from calling itself directly.
                foreach (var templateId in abb.Keys)
                {
                    if (templateId != cuttingId)
                    {
                        var template = abb[templateId];

                        if ((template as CuttingItem).ParentCuttingId > -1 && (template as CuttingItem).ParentCuttingId == cuttingId)
                            ProcessSolidsData(templateId);
                    }

                    if (IsCanceled()) return;
                }

                // The blocks go to abn when any nesting item of this cutting includes macros, and
                // to abm otherwise. The entry is then set to null so a later call does not add the
                // same blocks again. If the target list is null, the blocks stay where they are.
                if (abl != null && abl.ContainsKey(cuttingId) && abl[cuttingId] != null)
                {
                    if (!include_macros)
                    {
                        if (abm != null)
                        {
                            abm.AddRange(abl[cuttingId].Where(x => x != null));
                            abl[cuttingId] = null;
                        }
                    }
                    else if (abn != null)
                    {
                        abn.AddRange(abl[cuttingId].Where(x => x != null));
                        abl[cuttingId] = null;
                    }
                }
            }
        }

        private void CreateClosingReferenceSolids(int precastId)
        {
            if (precastId > -1 && aas.ContainsKey(precastId) && aas[precastId] != null)
            {
                var solid_collection_data = aas[precastId];
                if (solid_collection_data != null)
                {
                    if (!abp.ContainsKey(precastId))
                        abp.Add(precastId, new List<Solid>());

                    // If Solids is null, the comparison is false and the loop does not run.
                    for (var i = 0; i < solid_collection_data.Solids?.Count; i++)
                    {
                        var solids = solid_collection_data.Solids[i].Solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                        if (solids != null && solids.Count > 0)
                        {
                            abp[precastId].AddRange(solids);

                            // A false return from the progress update stops building. The solids
                            // already added stay in abp.
                            if (!UpdateProgressBar())
                                return;

                            if (abp[precastId] != null)
                            {
                                // The colour is applied to every solid gathered so far for the
                                // part, not only the ones just added. Color.Empty leaves the
                                // existing colours unchanged.
                                if (solid_collection_data.Solids[i].ElementData.Color != System.Drawing.Color.Empty)
                                {
                                    foreach (var closingSolid in abp[precastId])
                                    {
                                        closingSolid.ColorMethod = colorMethodType.byEntity;
                                        closingSolid.Color = solid_collection_data.Solids[i].ElementData.Color;

                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                            closingSolid.Color = System.Drawing.Color.FromArgb(127, closingSolid.Color);
                                    }
                                }
                            }

                            if (IsCanceled()) return;
                        }
                    }
                }
            }
        }

        private void CreateClosingSolids(int precastId)
        {
            if (precastId > -1 && abp.ContainsKey(precastId) && abp[precastId] != null)
            {
                if (aat != null && aat.ContainsKey(precastId))
                {
                    var solid_collection_data = aat[precastId];

                    if (solid_collection_data != null)
                    {
                        // Only extruded solids are cut out of the reference solids. Other solid
                        // kinds are skipped, but they still advance the progress bar.
                        foreach (var sd in solid_collection_data.Solids)
                        {
                            if (sd.Solid != null && sd.ElementData != null)
                            {
                                if (sd.Solid is ExtrudedSolid)
                                {
                                    var solids = (sd.Solid as ExtrudedSolid).GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                    if (solids != null && solids.Count > 0)
                                    {
                                        for (var i = 0; i < abp[precastId].Count; i++)
                                        {
                                            foreach (var solid in solids)
                                            {
                                                // Each extruded piece is subtracted in turn from the
                                                // result of the previous subtraction. A null result
                                                // keeps the previous solid, so a failed subtraction
                                                // leaves that piece uncut.
                                                var removing_solids = EyeshotHelper.GetSolidByRemove(abp[precastId][i], solid, false);
                                                if (removing_solids != null)
                                                    abp[precastId][i] = removing_solids;

                                                if (IsCanceled()) return;
                                            }
                                        }
                                    }
                                }
                            }
                            if (!UpdateProgressBar())
                                return;
                        }
                    }
                }
            }
        }
    }
}
