/*
 * Builds per-layer preview geometry for machining operations from the per-layer solid collections
 * in inlineCutPreviews and holeSolids. GenerateMillingSolids turns planar solids into entities in
 * millings. It turns extruded solids into cutters that are subtracted from the layer's base solid
 * in parts, and it also lists them in millings when the pocketing options allow.
 * GenerateLeadCutSolids does the planar conversion only, for HeadSaw elements, and fills leadcuts.
 * Both methods read the same viewport options, share the progress bar helpers and queue every list
 * addition through multiThreading.InvokeMethod. Cancellation or a false UpdateProgressBar ends
 * either method at once, leaving its dictionary partly filled.
 */
#region

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using Traduction = ValvoNia.Base.Traduction;

#endregion

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed partial class AssemblyPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        #region Methods

        /// <summary>
        /// Fills millings from inlineCutPreviews and, for extruded solids, cuts parts in place.
        /// Each layer's solids are handled in Solids order, so the order of the collection fixes
        /// the order of the cuts.
        /// </summary>
        private void GenerateMillingSolids()
        {
            // Nothing to build when there is no milling data; millings is then left as it was, not
            // cleared.
            if (inlineCutPreviews == null || inlineCutPreviews.Count <= 0)
            {
                return;
            }

            // A false result here ends the method before millings is replaced, so the entities
            // from a previous run stay in place.
            if (!RefreshProgressBar())
            {
                return;
            }

            // millings is rebuilt from empty on every run, so entities from an earlier preview never
            // carry over; each key of inlineCutPreviews gets a list even when its data is null or empty.
            millings = new Dictionary<int, List<Entity>>();

            foreach (int layerIndex in inlineCutPreviews.Keys)
            {
                if (!millings.ContainsKey(layerIndex))
                {
                    millings.Add(layerIndex, new List<Entity>());
                }

                // The value is read by key from the collection being enumerated, so every key
                // visited has an entry. Only its null-ness and contents are tested.
                SolidCollectionData solidCollectionData = inlineCutPreviews[layerIndex];

                if (solidCollectionData == null)
                {
                    continue;
                }

                if (solidCollectionData.Solids == null || solidCollectionData.Solids.Count <= 0)
                {
                    continue;
                }

                // The progress text is set once per non-empty layer from a translated string,
                // before that layer's solids are processed.
                SetProgressBarText(Traduction.TradWord(References.bsu(405)));

                // Unlike the check at the top, a false refresh here only skips this layer with
                // continue. The layer keeps the empty list added above.
                if (!RefreshProgressBar())
                {
                    continue;
                }

                foreach (SolidData solidData in solidCollectionData.Solids)
                {
                    // A SolidData with no Solid or no ElementData yields no geometry, but it still
                    // reaches UpdateProgressBar below and so still advances the progress.
                    if (solidData.Solid != null && solidData.ElementData != null)
                    {
                        // Solids To Not Show
                        bool hideSolid = viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids &&
                                         (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids ||
                                          solidData.ElementData.IsVirtual);

                        // The hide condition A && (!A || V) reduces to A && V. It is true only
                        // when ShowMachinedSolids is on and the element is virtual. With
                        // ShowMachinedSolids off nothing is hidden; with it on, only virtual
                        // elements are hidden.
                        if (!hideSolid)
                        {
                            PrimitiveSolid workingSolid = solidData.Solid;
                            // Only PlanarSolid and ExtrudedSolid are handled here. Any other
                            // PrimitiveSolid type produces no entities, and it is not subtracted
                            // from parts.
                            if (workingSolid is PlanarSolid)
                            {
                                // The planar solid is converted at the viewport's tolerance. A
                                // null or empty result adds nothing for this solid, and in that
                                // case no cancellation check runs for it.
                                List<Entity> entities = ((PlanarSolid)workingSolid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

                                if (entities != null && entities.Count > 0)
                                {
                                    foreach (Entity milling in entities)
                                    {
                                        Entity millingSolid = milling;

                                        if (solidData.ElementData != null)
                                        {
                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                // The element color is applied only when it is not
                                                // Color.Empty. Otherwise the entity keeps whatever
                                                // color and color method GetEntities3D gave it.
                                                millingSolid.ColorMethod = colorMethodType.byEntity;
                                                millingSolid.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                {
                                                    // Only the alpha is replaced and the RGB is kept.
                                                    // For example, red (255, 0, 0) becomes alpha 127
                                                    // with the same RGB, which is roughly half opacity
                                                    // out of 255.
                                                    millingSolid.Color = Color.FromArgb(127, millingSolid.Color);
                                                }
                                            }

                                            if (solidData.ElementData.IsVirtual)
                                            {
                                                // This is HACK
                                                // can be modified using linetype
                                                if (viewport.LineTypes.Contains(References.bsu(394)))
                                                {
                                                    // Virtual LineType
                                                    millingSolid.LineTypeMethod = colorMethodType.byLayer;
                                                    // The virtual linetype is set only when the viewport
                                                    // already has a linetype registered under that name.
                                                    // Otherwise a virtual entity keeps its element color
                                                    // and linetype.
                                                    millingSolid.LineTypeName = References.bsu(394);
                                                    // LightGray is opaque and overrides any color set
                                                    // above, so a virtual entity loses the
                                                    // half-transparent alpha even when ShowTransparency
                                                    // is on.
                                                    millingSolid.Color = Color.LightGray;

                                                }
                                            }

                                            // millingSolid is declared inside the loop, so each
                                            // queued delegate captures and adds its own entity,
                                            // not the last one of the loop.
                                            multiThreading.InvokeMethod(new MethodInvoker(delegate { millings[layerIndex].Add(millingSolid); }));
                                        }

                                        // Cancellation is checked once per generated entity and
                                        // returns at once, leaving millings partly filled with whatever
                                        // was added so far.
                                        if (IsCanceled())
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                            else if (workingSolid is ExtrudedSolid)
                            {
                                // The extruded solid yields Eyeshot Solid objects. Each one is
                                // both a cutter for the layer's base solid and a possible entry in
                                // millings.
                                List<Solid> solids = ((ExtrudedSolid)workingSolid).GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

                                if (solids != null && solids.Count > 0)
                                {
                                    foreach (Solid milling in solids)
                                    {
                                        Solid millingSolid = milling;

                                        if (solidData.ElementData != null)
                                        {
                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                // The coloring matches the planar path, with one
                                                // difference: the virtual check sits inside the
                                                // Color.Empty test, so a virtual element with an
                                                // empty color is not greyed.
                                                millingSolid.ColorMethod = colorMethodType.byEntity;
                                                millingSolid.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                {
                                                    millingSolid.Color = Color.FromArgb(127, millingSolid.Color);
                                                }

                                                // As in the planar path, opaque LightGray replaces
                                                // the transparent color. Here, though, no linetype
                                                // lookup is needed.
                                                if (solidData.ElementData.IsVirtual)
                                                {
                                                    // This is HACK
                                                    millingSolid.Color = Color.LightGray;
                                                }
                                            }

                                            // Each extruded milling is subtracted from the layer's
                                            // current base solid in parts, so later millings cut from
                                            // the already cut result; the order of Solids
                                            // therefore decides the sequence of cuts. If the
                                            // subtraction returns null, the previous base solid is
                                            // kept.
                                            devDept.Eyeshot.Entities.Solid subtractSolid =
                                              EyeshotHelper.GetSolidByRemove(
                                                parts[layerIndex],
                                                millingSolid,
                                                Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                                  .ShowColors);

                                            if (subtractSolid != null)
                                            {
                                                // parts[layerIndex] is read before this write, so a
                                                // layer index present in inlineCutPreviews but missing from parts
                                                // makes the indexer throw when an extruded solid
                                                // reaches this point.
                                                parts[layerIndex] = subtractSolid;
                                            }

                                            // The cutter is listed in millings only when
                                            // ShowPocketings is on and the mode is Composed, or
                                            // the mode is Surfaces with ShowRealPocketingsSolids
                                            // off. For example, Surfaces with
                                            // ShowRealPocketingsSolids on still cuts parts but
                                            // adds nothing to millings.
                                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowPocketings &&
                                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Composed ||
                                                 (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Surfaces
                                                  &&
                                                  !viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids)))
                                            {
                                                multiThreading.InvokeMethod(new MethodInvoker(delegate
                                                {
                                                    millings[layerIndex]
                                                      .Add(millingSolid);
                                                }));
                                            }
                                        }

                                        // When canceled here, parts[layerIndex] may already hold
                                        // the result of earlier cuts from this run, so the base
                                        // solid is left partly machined.
                                        if (IsCanceled())
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // UpdateProgressBar runs once per SolidData, hidden or skipped ones included,
                    // so progress counts solids, not generated entities. A false result ends the
                    // whole method, not just this layer.
                    if (!UpdateProgressBar())
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Fills leadcuts from holeSolids, following the same layer loop, hide test, progress and
        /// cancellation steps as GenerateMillingSolids. The difference is that only planar HeadSaw
        /// solids are converted, and nothing is subtracted from parts.
        /// </summary>
        private void GenerateLeadCutSolids()
        {
            if (holeSolids == null || holeSolids.Count <= 0)
            {
                return;
            }

            // As in the milling method, a false refresh here returns before leadcuts is replaced,
            // so the previous lead cuts remain.
            if (!RefreshProgressBar())
            {
                return;
            }

            // leadcuts is rebuilt from empty each run, with an entry for every key of holeSolids.
            leadcuts = new Dictionary<int, List<Entity>>();

            foreach (int layerIndex in holeSolids.Keys)
            {
                if (!leadcuts.ContainsKey(layerIndex))
                {
                    leadcuts.Add(layerIndex, new List<Entity>());
                }

                SolidCollectionData solidCollectionData = holeSolids[layerIndex];

                if (solidCollectionData == null)
                {
                    continue;
                }

                if (solidCollectionData.Solids == null || solidCollectionData.Solids.Count <= 0)
                {
                    continue;
                }

                // The progress text uses a different translated string from the milling pass, so
                // the two passes can be told apart while running.
                SetProgressBarText(Traduction.TradWord(References.bsu(432)));

                // A false refresh skips only this layer. Its empty list remains in leadcuts.
                if (!RefreshProgressBar())
                {
                    continue;
                }

                foreach (SolidData solidData in solidCollectionData.Solids)
                {
                    // Only HeadSaw elements are turned into lead-cut entities; other subtypes in
                    // holeSolids are skipped but still count toward progress.
                    if (solidData.Solid != null && solidData.ElementData != null &&
                        solidData.ElementData.Subtype == ElementSubtype.HeadSaw)
                    {
                        // Solids To Not Show
                        bool hideSolid = viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids &&
                                         (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids ||
                                          solidData.ElementData.IsVirtual);

                        if (!hideSolid)
                        {
                            PrimitiveSolid workingSolid = solidData.Solid;
                            // Only PlanarSolid lead cuts produce entities. A HeadSaw element
                            // backed by any other PrimitiveSolid type adds nothing, but it still
                            // advances the progress.
                            if (workingSolid is PlanarSolid)
                            {
                                List<Entity> entities = ((PlanarSolid)workingSolid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

                                if (entities != null && entities.Count > 0)
                                {
                                    foreach (Entity milling in entities)
                                    {
                                        Entity millingSolid = milling;

                                        if (solidData.ElementData != null)
                                        {
                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                // Here ColorMethod is set to byLayer, while the
                                                // milling path uses byEntity, even though the
                                                // element color is still written to Color.
                                                millingSolid.ColorMethod = colorMethodType.byLayer;
                                                millingSolid.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                {
                                                    // The same alpha of 127 is applied as in the milling
                                                    // path. It is applied only when the element color is
                                                    // not empty.
                                                    millingSolid.Color = Color.FromArgb(127, millingSolid.Color);
                                                }
                                            }

                                            if (solidData.ElementData.IsVirtual)
                                            {
                                                // This is HACK
                                                // can be modified using linetype
                                                if (viewport.LineTypes.Contains(References.bsu(423)))
                                                {
                                                    // Virtual LineType
                                                    millingSolid.LineTypeMethod = colorMethodType.byLayer;
                                                    // This uses a different References key from the
                                                    // milling path for the virtual linetype, and it too
                                                    // is applied only when the viewport already contains
                                                    // that name.
                                                    millingSolid.LineTypeName = References.bsu(423);
                                                    // Opaque LightGray replaces the possibly transparent
                                                    // element color for virtual lead cuts.
                                                    millingSolid.Color = Color.LightGray;
                                                }
                                            }

                                            // The add runs through multiThreading like the milling
                                            // adds, so leadcuts changes on the thread InvokeMethod
                                            // targets.
                                            multiThreading.InvokeMethod(new MethodInvoker(delegate { leadcuts[layerIndex].Add(millingSolid); }));
                                        }

                                        // Cancellation is checked after each entity, including
                                        // entities whose add was queued just before. leadcuts
                                        // keeps whatever was queued up to that point.
                                        if (IsCanceled())
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The progress step runs once per SolidData, so non-HeadSaw and hidden solids
                    // count too. A false result ends the method with leadcuts partly built.
                    if (!UpdateProgressBar())
                    {
                        return;
                    }
                }
            }
        }

        #endregion Methods
    }
}
