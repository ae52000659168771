/*
 * Turns three sets of preview graphics data (leadcut, toolpath and marking solids) into Eyeshot
 * entity lists for the 3D part view, styling each entity from its element's color, transparency
 * and virtual flag. All three methods follow the same path. Each returns early when its source is
 * null or empty, sets the progress text and continues only if the progress bar refresh succeeds.
 * It then starts a new target list and walks the solids, filtering them by the viewport's modeling
 * options. Entities are added to the list through the multithreading invoker; cancellation is
 * checked after each entity and progress advances once per source solid. Marking conversion can
 * also rewrite the shared parts list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Graphics;
using devDept.Geometry;
using Jalvavel.Graphics;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
    {
        /// <summary>
        /// Source data for AddToolpaths; when it is null or has no solids, the method leaves
        /// _toolpaths untouched.
        /// </summary>
        private Jalvavel.Graphics.GraphicsData.SolidCollectionData _toolpathGraphics;
        /// <summary>
        /// Source data for AddMarkings, read the same way; only TextSolid elements in it produce
        /// anything.
        /// </summary>
        private Jalvavel.Graphics.GraphicsData.SolidCollectionData _markingGraphics;
        /// <summary>
        /// Rebuilt as a new list each time AddToolpaths gets past its guards, so entities from an
        /// earlier run are dropped, not merged.
        /// </summary>
        private List<Entity> _toolpaths;
        /// <summary>
        /// Rebuilt by AddMarkings; it may receive shell solids or flattened entities, depending on
        /// the solids mode checked per marking.
        /// </summary>
        private List<Entity> _markings;

        /// <summary>
        /// Builds the leadcuts list from leadcutGraphics, keeping only elements whose subtype is
        /// Contact; the method is virtual so a derived preview can replace this conversion.
        /// </summary>
        protected virtual void AddLeadcuts()
        {
            // Each guard level returns without touching leadcuts, so a null or empty source keeps
            // whatever list the field already held.
            if (leadcutGraphics != null)
            {
                if (leadcutGraphics.Solids != null)
                {
                    if (leadcutGraphics.Solids.Count > 0)
                    {
                        this.SetProgressBarText(Traduction.TradWord("Ajout de l'usinage de fin de programme 3D"));
                        // If the refresh reports false, nothing below runs and leadcuts is not
                        // reset.
                        if (this.RefreshProgressBar() == true)
                        {
                            // A fresh list is assigned before the loop, so an early return on
                            // cancel leaves a partially filled list, not the previous one.
                            leadcuts = new List<devDept.Eyeshot.Entities.Entity>();
                            foreach (var d in leadcutGraphics.Solids)
                            {
                                if (d.Solid != null)
                                {
                                    if (d.ElementData != null)
                                    {
                                        // Only Contact elements are drawn here; other subtypes are
                                        // skipped but still advance the progress bar below.
                                        if (d.ElementData.Subtype == Jalvavel.Graphics.ElementSubtype.Contact)
                                        {
                                            // Amounts to "not (ShowMachinedSolids and IsVirtual)":
                                            // with machined solids hidden every element passes,
                                            // and with them shown virtual elements are dropped.
                                            // Example: ShowMachinedSolids true and IsVirtual true
                                            // gives false, so the element is skipped.
                                            if ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == false) || ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == true) && (d.ElementData.IsVirtual == false)))
                                            {
                                                // Solids of any other type yield no entities for
                                                // leadcuts.
                                                if (d.Solid is Jalvavel.Graphics.Solids.PlanarSolid)
                                                {
                                                    // The viewport tolerance is handed to GetEntities3D,
                                                    // which produces the 3D entities for this planar
                                                    // solid.
                                                    List<Entity> entities = ((Jalvavel.Graphics.Solids.PlanarSolid)d.Solid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                                    if ((entities != null) && (entities.Count > 0))
                                                    {
                                                        foreach (Entity entity in entities)
                                                        {
                                                            // Entity is a reference type, so leadcut is the same
                                                            // object returned by GetEntities3D and the style
                                                            // changes below apply to it directly.
                                                            Entity leadcut = entity;
                                                            // An Empty element color leaves the entity's own
                                                            // color method and color unchanged.
                                                            if (d.ElementData.Color != System.Drawing.Color.Empty)
                                                            {
                                                                leadcut.ColorMethod = colorMethodType.byEntity;
                                                                leadcut.Color = d.ElementData.Color;
                                                                if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                                {
                                                                    // Only the alpha channel changes and RGB is kept.
                                                                    // Example: opaque red (255,255,0,0) becomes
                                                                    // (127,255,0,0), roughly half transparent.
                                                                    leadcut.Color = System.Drawing.Color.FromArgb(127, leadcut.Color);
                                                                }
                                                            }
                                                            // Virtual entities only get here when machined
                                                            // solids are hidden, per the filter above.
                                                            if (d.ElementData.IsVirtual == true)
                                                            {
                                                                // The dotted style is applied only if the viewport
                                                                // has a line type with that name; otherwise a
                                                                // virtual leadcut keeps its normal style and color.
                                                                if (this.viewport.LineTypes.Contains("Dotted"))
                                                                {
                                                                    leadcut.LineTypeMethod = colorMethodType.byEntity;
                                                                    leadcut.LineTypeName = "Dotted";
                                                                    // The opaque LightGray replaces any element color
                                                                    // and the half-transparent alpha set above.
                                                                    leadcut.Color = System.Drawing.Color.LightGray;
                                                                }
                                                            }
                                                            // leadcut is declared inside the loop body, so each
                                                            // delegate captures its own entity, not the last one
                                                            // of the loop.
                                                            this.multiThreading.InvokeMethod(delegate
                                                            {
                                                                leadcuts.Add(leadcut);
                                                            });
                                                            // Cancellation is checked per entity, so a solid
                                                            // that yields many entities can stop partway
                                                            // through.
                                                            if (this.IsCanceled() == true) return;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Runs once per source solid, including filtered or skipped ones,
                                // so progress tracks the element count of Solids; a false return
                                // ends the whole conversion.
                                if (this.UpdateProgressBar() == false) return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as AddLeadcuts without the Contact subtype filter: every element that passes
        /// the visibility test is converted, and virtual ones use the "Dashed" line type.
        /// </summary>
        private void AddToolpaths()
        {
            if (_toolpathGraphics != null)
            {
                if (_toolpathGraphics.Solids != null)
                {
                    if (_toolpathGraphics.Solids.Count > 0)
                    {
                        this.SetProgressBarText(Traduction.TradWord("Ajout des trajectoires d'outils"));
                        if (this.RefreshProgressBar() == true)
                        {
                            // Replaced before the loop, so a cancel leaves _toolpaths holding only
                            // the entities added so far.
                            _toolpaths = new List<devDept.Eyeshot.Entities.Entity>();
                            foreach (var d in _toolpathGraphics.Solids)
                            {
                                if (d.Solid != null)
                                {
                                    if (d.ElementData != null)
                                    {
                                        // Same visibility rule as for leadcuts: virtual toolpaths
                                        // are dropped only while machined solids are shown.
                                        if ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == false) || ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == true) && (d.ElementData.IsVirtual == false)))
                                        {
                                            // Only planar solids are converted; other solid types
                                            // contribute nothing to _toolpaths.
                                            if (d.Solid is Jalvavel.Graphics.Solids.PlanarSolid)
                                            {
                                                List<Entity> entities = ((Jalvavel.Graphics.Solids.PlanarSolid)d.Solid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                                if ((entities != null) && (entities.Count > 0))
                                                {
                                                    foreach (Entity entity in entities)
                                                    {
                                                        Entity toolpath = entity;
                                                        if (d.ElementData.Color != System.Drawing.Color.Empty)
                                                        {
                                                            toolpath.ColorMethod = colorMethodType.byEntity;
                                                            toolpath.Color = d.ElementData.Color;
                                                            if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                            {
                                                                // Alpha 127 of 255 keeps the element's RGB at about
                                                                // half opacity.
                                                                toolpath.Color = System.Drawing.Color.FromArgb(127, toolpath.Color);
                                                            }
                                                        }
                                                        if (d.ElementData.IsVirtual == true)
                                                        {
                                                            // Without a "Dashed" line type in the viewport, a
                                                            // virtual toolpath keeps its color and default line
                                                            // type.
                                                            if (this.viewport.LineTypes.Contains("Dashed"))
                                                            {
                                                                toolpath.LineTypeMethod = colorMethodType.byEntity;
                                                                toolpath.LineTypeName = "Dashed";
                                                                // LightGray overrides both the element color and any
                                                                // transparency just applied.
                                                                toolpath.Color = System.Drawing.Color.LightGray;
                                                            }
                                                        }
                                                        this.multiThreading.InvokeMethod(delegate
                                                        {
                                                            _toolpaths.Add(toolpath);
                                                        });
                                                        if (this.IsCanceled() == true) return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Advances once per source solid; a false result stops processing
                                // the remaining solids.
                                if (this.UpdateProgressBar() == false) return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts marking text solids either into shell solids or into flattened entities. In the
        /// shell case it also passes every part in parts through the remove helper with each
        /// marking.
        /// </summary>
        private void AddMarkings()
        {
            if (_markingGraphics != null)
            {
                if (_markingGraphics.Solids != null)
                {
                    if (_markingGraphics.Solids.Count > 0)
                    {
                        this.SetProgressBarText(Traduction.TradWord("Ajout des marquages"));
                        if (this.RefreshProgressBar() == true)
                        {
                            // A new _markings list is started only once the guards and progress
                            // refresh pass.
                            _markings = new List<Entity>();
                            foreach (var d in _markingGraphics.Solids)
                            {
                                if (d.Solid != null)
                                {
                                    if (d.ElementData != null)
                                    {
                                        if ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == false) || ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == true) && (d.ElementData.IsVirtual == false)))
                                        {
                                            // Solids that are not TextSolid are skipped, but the
                                            // progress bar still advances for them.
                                            if (d.Solid is Jalvavel.Graphics.Solids.TextSolid)
                                            {
                                                var markingSolid = (Jalvavel.Graphics.Solids.TextSolid)d.Solid;
                                                // Shells are used when SolidsMode is Real, or when
                                                // it is shading with ShowRealMarkingsSolids on.
                                                // Example: shading with that flag off falls to the
                                                // flattened-entity branch below.
                                                if ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real) || ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.shading) && (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids == true)))
                                                {
                                                    // Stays null if the call below does not assign it;
                                                    // the null check then skips the block.
                                                    List<devDept.Eyeshot.Entities.Solid> marknesh = null;
                                                    // GetMarkingShell takes the current parts list and
                                                    // is run through the viewport-bound invoker, not the
                                                    // instance's multiThreading helper.
                                                    ValvoNia.UI.MultiThreading.InvokeMethod(this.viewport, delegate
                                                    {
                                                        marknesh = markingSolid.GetMarkingShell(parts);
                                                    });
                                                    if ((marknesh != null) && (marknesh.Count > 0))
                                                    {
                                                        foreach (var marking in marknesh)
                                                        {
                                                            // Unlike the other branches, the virtual gray is
                                                            // nested inside the color check, so a virtual
                                                            // marking with an Empty element color keeps its
                                                            // shell's own color.
                                                            if (d.ElementData.Color != System.Drawing.Color.Empty)
                                                            {
                                                                ((Entity)marking).ColorMethod = colorMethodType.byEntity;
                                                                ((Entity)marking).Color = d.ElementData.Color;
                                                                if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                                {
                                                                    ((Entity)marking).Color = System.Drawing.Color.FromArgb(127, ((Entity)marking).Color);
                                                                }
                                                                // Set after transparency, so LightGray also removes
                                                                // the half-transparent alpha.
                                                                if (d.ElementData.IsVirtual == true)
                                                                {
                                                                    ((Entity)marking).Color = System.Drawing.Color.LightGray;
                                                                }
                                                            }
                                                            // Each part is replaced by the helper's result when
                                                            // that result is not null. Later markings therefore
                                                            // work on the already updated part, and a null
                                                            // result keeps the part as it was.
                                                            for (int p = 0; p < parts.Count; p++)
                                                            {
                                                                // The ShowColors option is passed on to the helper
                                                                // for every part and marking pair.
                                                                Solid part = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(parts[p], marking, this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                                if (part != null)
                                                                {
                                                                    parts[p] = part;
                                                                }
                                                            }
                                                            // Part updates above happen whatever this flag is;
                                                            // it only decides whether the marking shell also
                                                            // joins _markings.
                                                            if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMarkings == true)
                                                            {
                                                                // This repeats the branch condition from above, so
                                                                // inside this branch only ShowMarkings decides.
                                                                if ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real) || ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.shading) && (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids == true)))
                                                                {
                                                                    this.multiThreading.InvokeMethod(delegate
                                                                    {
                                                                        _markings.Add((Entity)marking);
                                                                    });
                                                                }
                                                            }
                                                            // A cancel here can leave parts updated by some
                                                            // markings but not others.
                                                            if (this.IsCanceled() == true) return;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The flattened branch casts the text solid to
                                                    // PrimitiveSolid to get its entities with the
                                                    // viewport tolerance. It does not modify parts and
                                                    // does not check ShowMarkings.
                                                    List<Entity> entities = ((Jalvavel.Graphics.Solids.PrimitiveSolid)markingSolid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                                    if ((entities != null) && (entities.Count > 0))
                                                    {
                                                        foreach (Entity entity in entities)
                                                        {
                                                            Entity marking = entity;
                                                            // As in the shell branch, styling is skipped
                                                            // entirely when the element color is Empty,
                                                            // including the virtual gray.
                                                            if (d.ElementData.Color != System.Drawing.Color.Empty)
                                                            {
                                                                marking.ColorMethod = colorMethodType.byEntity;
                                                                marking.Color = d.ElementData.Color;
                                                                if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                                {
                                                                    // Same alpha substitution as elsewhere: RGB kept,
                                                                    // alpha set to 127.
                                                                    marking.Color = System.Drawing.Color.FromArgb(127, marking.Color);
                                                                }
                                                                if (d.ElementData.IsVirtual == true)
                                                                {
                                                                    // Virtual markings get no line type change, only the
                                                                    // gray color.
                                                                    marking.Color = System.Drawing.Color.LightGray;
                                                                }
                                                            }
                                                            // marking is local to the loop body, so each queued
                                                            // add refers to its own entity.
                                                            this.multiThreading.InvokeMethod(delegate
                                                            {
                                                                _markings.Add(marking);
                                                            });
                                                            if (this.IsCanceled() == true) return;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Advances once per source solid, whichever branch ran; a false
                                // result ends marking conversion early.
                                if (this.UpdateProgressBar() == false) return;
                            }
                        }
                    }
                }
            }
        }
    }
}
