/*
 * Turns the part's scribing and routing solids into Eyeshot entities for the 3D preview and cuts
 * the 3D ones out of the part solids. Both methods walk their SolidData list under a progress-bar
 * caption, skip items with no solid or element data, and drop virtual elements when machined
 * solids are shown. Planar solids become entities that are always registered in toolPathEntities.
 * Swept scribings and extruded routings become Solid objects that are subtracted from every entry
 * of parts and registered only when the modeling options allow. Every produced entity is also kept
 * in scribings or millings, and work stops early when the job is canceled or the progress bar
 * refuses an update.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ValvoNia.Base;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Solids;
using Jalvavel.Graphics.GraphicsData;
using ElnoRa.Graphics.Drafter;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Graphics;

using System.Windows.Forms;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewWorkUnitSolid3D:PreviewWorkUnitSolid3D
    {
        /// <summary>
        /// Builds the scribing entities from scribingGraphics.Solids. A null graphics object, a
        /// null list or an empty list leaves everything untouched, including the previous contents
        /// of scribings. Being virtual, a derived preview can replace this step.
        /// </summary>
        protected virtual void AddScribings()
        {
            if (scribingGraphics != null)
            {
                if (scribingGraphics.Solids != null)
                {
                    if (scribingGraphics.Solids.Count > 0)
                    {
                        this.SetProgressBarText(Traduction.TradWord("scribing"));

                        // The list is recreated only after RefreshProgressBar returns true; when
                        // it returns false nothing is built and scribings keeps the value it had
                        // before.
                        if (this.RefreshProgressBar())
                        {
                            // A fresh list on each run, so entities from an earlier preview never
                            // mix with the new ones.
                            scribings = new List<Entity>();

                            foreach (SolidData scribing in scribingGraphics.Solids)
                            {
                                if (scribing.Solid != null)
                                {
                                    if (scribing.ElementData != null)
                                    {
                                        // Because && binds tighter than ||, this reads as
                                        // "machined solids hidden, or element not virtual". With
                                        // ShowMachinedSolids false every item passes; with it true
                                        // a virtual item is skipped. The IsVirtual branches below
                                        // can therefore only run while ShowMachinedSolids is
                                        // false.
                                        if (!Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids ||
                                            Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == true && scribing.ElementData.IsVirtual == false)
                                        {
                                            PrimitiveSolid solid = scribing.Solid;

                                            // 2D
                                            if (solid is PlanarSolid)
                                            {
                                                // Planar scribings are turned into plain entities at
                                                // the viewport tolerance. A null or empty result
                                                // adds nothing for this item, but the progress bar
                                                // still advances below.
                                                List<Entity> scribingEntities = ((PrimitiveSolid)solid).GetEntities3D(this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                                if (scribingEntities != null &&
                                                    scribingEntities.Count > 0)
                                                {
                                                    foreach (Entity scribingEntity in scribingEntities)
                                                    {
                                                        // The local is declared inside the loop body, so
                                                        // each delegate passed to InvokeMethod captures its
                                                        // own entity even if the delegate runs after the
                                                        // loop has moved on.
                                                        Entity entity = scribingEntity;

                                                        // The same object goes into scribings and later into
                                                        // toolPathEntities, so the colour and line-type
                                                        // changes made after this line show through both.
                                                        scribings.Add(entity);

                                                        // Color.Empty means the element has no colour of its
                                                        // own, and the entity keeps the colour method it was
                                                        // created with.
                                                        if (scribing.ElementData.Color != Color.Empty)
                                                        {
                                                            entity.ColorMethod = colorMethodType.byEntity;
                                                            entity.Color = scribing.ElementData.Color;

                                                            if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                            {
                                                                // Only the alpha changes and the RGB is kept. For
                                                                // example, opaque red (255,255,0,0) becomes
                                                                // (127,255,0,0), about half transparent.
                                                                entity.Color = Color.FromArgb(127, entity.Color);
                                                            }
                                                        }

                                                        // This runs whether or not the element has a colour.
                                                        // It overrides any colour set above, including the
                                                        // transparent alpha, since LightGray is opaque.
                                                        if (scribing.ElementData.IsVirtual)
                                                        {
                                                            // The dashed look needs the "Hiden_Line" line type
                                                            // to be registered in the viewport. Without it, a
                                                            // virtual entity keeps its element colour and
                                                            // default line type.
                                                            if (Viewport.LineTypes.Contains("Hiden_Line"))
                                                            {
                                                                entity.LineTypeMethod = colorMethodType.byEntity;
                                                                entity.LineTypeName = "Hiden_Line";
                                                                entity.ColorMethod = colorMethodType.byEntity;
                                                                entity.Color = Color.LightGray;
                                                            }
                                                        }

                                                        // Registration goes through
                                                        // multiThreading.InvokeMethod rather than a direct
                                                        // Add. Each entity is paired with a new, empty
                                                        // EyeshotToolPathEntityData.
                                                        this.multiThreading.InvokeMethod(new MethodInvoker(delegate
                                                        {
                                                            toolPathEntities.Add(entity, new EyeshotToolPathEntityData());
                                                        }));

                                                        // Cancelling here returns at once. The list and
                                                        // toolPathEntities then hold only the entities
                                                        // processed so far, and the progress bar is not
                                                        // advanced for this item.
                                                        if (this.IsCanceled())
                                                        {
                                                            return;
                                                        }
                                                    }
                                                }
                                            }
                                            // 3D
                                            else if (solid is SweptSolid)
                                            {
                                                // Swept scribings become real solids. Other
                                                // PrimitiveSolid kinds match neither branch and only
                                                // advance the progress bar.
                                                List<Solid> scribingSolids = ((SweptSolid)solid).GetSolids3D(this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                                if (scribingSolids != null &&
                                                    scribingSolids.Count > 0)
                                                {
                                                    foreach (Solid scribingSolid in scribingSolids)
                                                    {
                                                        Solid entity = scribingSolid;

                                                        scribings.Add(entity);

                                                        if (scribing.ElementData.Color != Color.Empty)
                                                        {
                                                            entity.ColorMethod = colorMethodType.byEntity;
                                                            entity.Color = scribing.ElementData.Color;

                                                            if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                            {
                                                                entity.Color = Color.FromArgb(127, entity.Color);
                                                            }

                                                            // In the 3D branch the gray override sits inside the
                                                            // colour block. A virtual solid whose element colour
                                                            // is Color.Empty keeps its default colour, unlike in
                                                            // the planar branch.
                                                            if (scribing.ElementData.IsVirtual)
                                                            {
                                                                entity.Color = Color.LightGray;
                                                            }
                                                        }

                                                        // Every part loses the scribing volume, whatever the
                                                        // display options below say. The cuts add up: a part
                                                        // cut by the first scribing is the input for the
                                                        // second. A null result from GetSolidByRemove leaves
                                                        // that part as it was.
                                                        for (int a = 0; a < parts.Count; a++)
                                                        {
                                                            Solid result = EyeshotHelper.GetSolidByRemove(parts[a], entity, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                            if (result != null)
                                                            {
                                                                parts[a] = result;
                                                            }
                                                        }

                                                        // Display only decides whether the scribing solid
                                                        // itself is registered. For example, with
                                                        // SolidsMode.Real and ShowRealScribingsSolids false,
                                                        // the part is still cut and the solid stays in
                                                        // scribings, but it is not added to
                                                        // toolPathEntities.
                                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowScribings)
                                                        {
                                                            if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Virtual ||
                                                                Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real && Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids == true)
                                                            {
                                                                this.multiThreading.InvokeMethod(new MethodInvoker(delegate
                                                                {
                                                                    toolPathEntities.Add(entity, new EyeshotToolPathEntityData());
                                                                }));
                                                            }
                                                        }

                                                        // Stops after the current solid has already cut
                                                        // every part, so an early return can leave parts
                                                        // only partly machined.
                                                        if (this.IsCanceled())
                                                        {
                                                            return;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Advanced once per SolidData, including items skipped for a null
                                // solid, missing element data, the virtual filter or an
                                // unsupported solid kind. A false return stops the whole method.
                                if (!this.UpdateProgressBar())
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as AddScribings, applied to the routing solids in millingGraphics and collecting into ali.
        /// Here the 3D branch handles ExtrudedSolid and is governed by the pocketing display
        /// options.
        /// </summary>
        private void AddMillings()
        {
            // As with scribings, null or empty routing data leaves millings and parts as they
            // were.
            if (millingGraphics != null)
            {
                if (millingGraphics.Solids != null)
                {
                    if (millingGraphics.Solids.Count > 0)
                    {
                        this.SetProgressBarText(Traduction.TradWord("routing"));

                        // A false refresh skips the whole routing pass, and millings is not reset.
                        if (this.RefreshProgressBar())
                        {
                            // Replaced on each successful run, so routing entities from a previous
                            // preview are dropped.
                            millings = new List<Entity>();

                            foreach (SolidData milling in millingGraphics.Solids)
                            {
                                if (milling.Solid != null)
                                {
                                    if (milling.ElementData != null)
                                    {
                                        // Same filter as for scribings: when machined solids are
                                        // shown, virtual routings are skipped entirely.
                                        if (!Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids ||
                                            Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == true && milling.ElementData.IsVirtual == false)
                                        {
                                            PrimitiveSolid solid = milling.Solid;

                                            // 2D
                                            if (solid is PlanarSolid)
                                            {
                                                // Planar routings give plain entities at the
                                                // viewport tolerance. A null or empty list
                                                // contributes nothing for this item.
                                                List<Entity> millingEntities = ((PrimitiveSolid)solid).GetEntities3D(this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                                if (millingEntities != null &&
                                                    millingEntities.Count > 0)
                                                {
                                                    foreach (Entity millingEntity in millingEntities)
                                                    {
                                                        // A per-iteration local, so the delegate below
                                                        // captures this exact entity.
                                                        Entity entity = millingEntity;

                                                        millings.Add(entity);

                                                        if (milling.ElementData.Color != Color.Empty)
                                                        {
                                                            entity.ColorMethod = colorMethodType.byEntity;
                                                            entity.Color = milling.ElementData.Color;

                                                            // With transparency on, the element colour gets
                                                            // alpha 127 and keeps its RGB.
                                                            if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                            {
                                                                entity.Color = Color.FromArgb(127, entity.Color);
                                                            }
                                                        }

                                                        // Reached only when machined solids are hidden. The
                                                        // dashed "Hiden_Line" look and LightGray apply only
                                                        // if that line type is registered, and they override
                                                        // the element colour and its transparency.
                                                        if (milling.ElementData.IsVirtual)
                                                        {
                                                            if (Viewport.LineTypes.Contains("Hiden_Line"))
                                                            {
                                                                entity.LineTypeMethod = colorMethodType.byEntity;
                                                                entity.LineTypeName = "Hiden_Line";
                                                                entity.ColorMethod = colorMethodType.byEntity;
                                                                entity.Color = Color.LightGray;
                                                            }
                                                        }

                                                        // Planar routing entities are registered every time,
                                                        // with no display option checked.
                                                        this.multiThreading.InvokeMethod(new MethodInvoker(delegate
                                                        {
                                                            toolPathEntities.Add(entity, new EyeshotToolPathEntityData());
                                                        }));

                                                        // An early cancel leaves millings and
                                                        // toolPathEntities partly filled.
                                                        if (this.IsCanceled())
                                                        {
                                                            return;
                                                        }
                                                    }
                                                }
                                            }
                                            // 3D
                                            else if (solid is ExtrudedSolid)
                                            {
                                                // Only ExtrudedSolid is handled as 3D here. A
                                                // SweptSolid in the routing list matches neither
                                                // branch and produces nothing.
                                                List<Solid> millingSolids = ((ExtrudedSolid)solid).GetSolids3D(this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                                if (millingSolids != null &&
                                                    millingSolids.Count > 0)
                                                {
                                                    foreach (Solid millingSolid in millingSolids)
                                                    {
                                                        Solid entity = millingSolid;

                                                        millings.Add(entity);

                                                        if (milling.ElementData.Color != Color.Empty)
                                                        {
                                                            entity.ColorMethod = colorMethodType.byEntity;
                                                            entity.Color = milling.ElementData.Color;

                                                            if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                            {
                                                                entity.Color = Color.FromArgb(127, entity.Color);
                                                            }

                                                            // As in the scribing 3D branch, gray replaces the
                                                            // colour only when the element has a colour. A
                                                            // virtual routing with Color.Empty keeps its default
                                                            // colour.
                                                            if (milling.ElementData.IsVirtual)
                                                            {
                                                                entity.Color = Color.LightGray;
                                                            }
                                                        }

                                                        // Each extruded routing is subtracted from every
                                                        // part in turn, building on earlier cuts. A part is
                                                        // replaced only when GetSolidByRemove returns a
                                                        // solid.
                                                        for (int a = 0; a < parts.Count; a++)
                                                        {
                                                            Solid result = EyeshotHelper.GetSolidByRemove(parts[a], entity, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                            if (result != null)
                                                            {
                                                                parts[a] = result;
                                                            }
                                                        }

                                                        // The routing solid is registered only if pocketings
                                                        // are shown and either solids are virtual or real
                                                        // pocketing solids are enabled. In every case the
                                                        // part has already been cut.
                                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowPocketings)
                                                        {
                                                            if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Virtual ||
                                                                Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real && Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids == true)
                                                            {
                                                                this.multiThreading.InvokeMethod(new MethodInvoker(delegate
                                                                {
                                                                    toolPathEntities.Add(entity, new EyeshotToolPathEntityData());
                                                                }));
                                                            }
                                                        }

                                                        // A cancel here comes after the cut, so parts may
                                                        // reflect only some of the routings.
                                                        if (this.IsCanceled())
                                                        {
                                                            return;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // One progress step per routing SolidData, processed or skipped. A
                                // false return ends the pass.
                                if (!this.UpdateProgressBar())
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
