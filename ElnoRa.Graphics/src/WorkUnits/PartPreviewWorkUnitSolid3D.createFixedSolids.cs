/*
 * Turns two sets of solid descriptions, macroGraphics and chamferGraphics, into Eyeshot entities
 * for a 3D part preview. For each usable description, the code converts it to solids or entities
 * at the viewport tolerance and applies the element's colour. It then subtracts those solids from
 * every body in parts and queues the entity for display through multiThreading.InvokeMethod. Both
 * methods rewrite the parts entries in place, so a body cut by one call is the input to the next
 * call's cuts. The generated entities are also kept in alf and chamfers, and each list is
 * recreated on every call. Progress text, per-item progress updates and cancellation checks let
 * the work stop early, which leaves those lists only partly filled.
 */
using System.Collections.Generic;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using System.Linq;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using devDept.Geometry;
using System.Drawing;
using Jalvavel.Graphics.Solids;
using Jalvavel.Graphics.Metadata;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using System.Windows.Forms;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
    {
        #region create

        /// <summary>
        /// Works through macroGraphics.Solids. If macroGraphics is null or its list is empty,
        /// nothing happens and alf keeps whatever it held before.
        /// </summary>
        private void createFixedSolids()
        {
            if (macroGraphics != null)
            {
                if (macroGraphics.Solids != null && macroGraphics.Solids.Count > 0)
                {
                    //affichage des macroformes de la pièce fixe
                    SetProgressBarText(global::ValvoNia.Base.Traduction.TradWord(31016));
                    // The loop runs only when RefreshProgressBar returns false; a true result
                    // skips all macro creation and leaves alf untouched.
                    if (!RefreshProgressBar())
                    {
                        // Recreated on every call, so alf holds only this run's entities; a
                        // cancelled run leaves it with just the entities made before the stop.
                        alf = new List<Entity>();
                        foreach (SolidData solidData in macroGraphics.Solids)
                        {
                            if (solidData.Solid != null && solidData.ElementData != null)
                            {
                                // When ShowMachinedSolids is off, every element is used; when it
                                // is on, virtual elements are skipped, though the progress bar
                                // still advances for them.
                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || (!solidData.ElementData.IsVirtual))
                                {
                                    PrimitiveSolid solid = solidData.Solid;
                                    if (solid is ExtrudedSolid || solid is SweptSolid)
                                    {
                                        // Extruded and swept descriptions both yield Solid
                                        // objects, which can be subtracted from the part bodies; a
                                        // null or empty result adds nothing.
                                        List<Solid> solids = solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (solids != null && solids.Count > 0)
                                        {
                                            foreach (Solid macro in solids)
                                            {
                                                alf.Add(macro);
                                                // Color.Empty means the element has no colour, so
                                                // the solid keeps its default colouring method.
                                                if (solidData.ElementData.Color != Color.Empty)
                                                {
                                                    macro.ColorMethod = colorMethodType.byEntity;
                                                    macro.Color = solidData.ElementData.Color;
                                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    {
                                                        // Keeps the RGB and sets alpha to 127 of 255,
                                                        // roughly half opacity; for example, an opaque red
                                                        // (255,0,0) becomes (127,255,0,0).
                                                        macro.Color = Color.FromArgb(127, macro.Color);
                                                    }
                                                }
                                                // Each body in parts is replaced by the cut result.
                                                // A null return, which the inline note ties to an
                                                // operation outside the solid, leaves that body
                                                // unchanged. The subtraction happens even when
                                                // ShowMacros hides the macro itself.
                                                for (int i = 0; i < parts.Count; i++)
                                                {
                                                    Solid solidRemove = EyeshotHelper.GetSolidByRemove(parts[i], macro, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                    if (solidRemove != null)//operation out of the solid
                                                        parts[i] = solidRemove;
                                                }

                                                // The lambda captures macro, which since C# 5 is a
                                                // fresh variable per foreach iteration, so each
                                                // queued call adds its own solid.
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMacros)
                                                    multiThreading.InvokeMethod(delegate
                                                    {
                                                        viewport.AddItem(Viewport.ITEM_MACROS, macro);
                                                    });

                                                // Checked after every generated solid, so a cancel
                                                // stops partway through an element without updating
                                                // the progress bar.
                                                if (IsCanceled())
                                                    return;
                                            }
                                        }
                                    }
                                    else if (solid is PlanarSolid)
                                    {
                                        // Planar descriptions give plain entities rather than
                                        // solids, so they are only coloured and displayed; they
                                        // never cut the part bodies.
                                        List<Entity> entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (entities != null && entities.Count > 0)
                                        {
                                            foreach (Entity entity in entities)
                                            {
                                                alf.Add(entity);
                                                if (solidData.ElementData.Color != Color.Empty)
                                                {
                                                    entity.ColorMethod = colorMethodType.byEntity;
                                                    entity.Color = solidData.ElementData.Color;
                                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    {
                                                        entity.Color = Color.FromArgb(127, entity.Color);
                                                    }
                                                }
                                                // Unlike the extruded and swept branch, this display
                                                // is not gated by ShowMacros.
                                                multiThreading.InvokeMethod(delegate
                                                {
                                                    viewport.AddItem(Viewport.ITEM_MACROS, entity);
                                                });
                                                if (IsCanceled())
                                                    return;
                                            }
                                        }
                                    }
                                }
                            }
                            // Runs once per description, including null, filtered or unsupported
                            // ones, so the step count matches macroGraphics.Solids; a false return
                            // ends the method.
                            if (!UpdateProgressBar())
                                return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors createFixedSolids for chamferGraphics, filling chamfers and cutting the same
        /// parts bodies. Only swept and planar descriptions produce output here; any other kind,
        /// extruded ones included, is skipped while still advancing the progress bar.
        /// </summary>
        private void createMovableSolids()
        {
            if (chamferGraphics != null)
            {
                if (chamferGraphics.Solids != null && chamferGraphics.Solids.Count > 0)
                {
                    //affichage des usinages de la pièce mobile
                    SetProgressBarText(global::ValvoNia.Base.Traduction.TradWord(31407));
                    if (!RefreshProgressBar())
                    {
                        // Recreated per call, like alf, so a cancelled run leaves only the
                        // chamfers made so far.
                        chamfers = new List<Entity>();
                        foreach (SolidData solidData in chamferGraphics.Solids)
                        {
                            if (solidData.Solid != null && solidData.ElementData != null)
                            {
                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || (!solidData.ElementData.IsVirtual))
                                {
                                    PrimitiveSolid solid = solidData.Solid;
                                    if (solid is SweptSolid)
                                    {
                                        List<Solid> solids = ((SweptSolid)solid).GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (solids != null && solids.Count > 0)
                                        {
                                            foreach (Solid chamfer in solids)
                                            {
                                                chamfers.Add(chamfer);
                                                if (solidData.ElementData.Color != Color.Empty)
                                                {
                                                    chamfer.ColorMethod = colorMethodType.byEntity;
                                                    chamfer.Color = solidData.ElementData.Color;
                                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    {
                                                        chamfer.Color = Color.FromArgb(127, chamfer.Color);
                                                    }
                                                }

                                                // Same in-place subtraction as for macros; if parts
                                                // was already cut by an earlier call, the chamfers
                                                // are removed from those results.
                                                for (int i = 0; i < parts.Count; i++)
                                                {
                                                    Solid solidRemove = EyeshotHelper.GetSolidByRemove(parts[i], chamfer, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                    if (solidRemove != null)//operation out of the solid
                                                        parts[i] = solidRemove;
                                                }

                                                // Display is gated by ShowChamfers, while the cut
                                                // above always applies.
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowChamfers)
                                                    multiThreading.InvokeMethod(delegate
                                                    {
                                                        viewport.AddItem(Viewport.ITEM_CHAMFERS, chamfer);
                                                    });

                                                if (IsCanceled())
                                                    return;
                                            }
                                        }
                                    }
                                    else if (solid is PlanarSolid planarSolid)
                                    {
                                        // Uses a pattern variable where createFixedSolids casts;
                                        // the planar entities are not subtracted from parts.
                                        List<Entity> entities = planarSolid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (entities != null && entities.Count > 0)
                                        {
                                            foreach (Entity entity in entities)
                                            {
                                                // Each planar entity becomes the result of
                                                // CreatePin, built from the entity's first and last
                                                // vertices and the element colour. The whole
                                                // returned collection goes into chamfers and the
                                                // viewport, and no transparency or cut is applied to
                                                // it in this loop.
                                                var sol = CreatePin(solidData, entity.Vertices[0], entity.Vertices.Last(), false, 0.65, Color.LightGray, solidData.ElementData.Color);
                                                chamfers.AddRange(sol);
                                                multiThreading.InvokeMethod(delegate
                                                {
                                                    // sol is declared inside the loop body, so each
                                                    // queued call adds its own collection; this display
                                                    // is not gated by ShowChamfers.
                                                    viewport.AddItem(Viewport.ITEM_CHAMFERS, sol);
                                                });
                                                if (IsCanceled())
                                                    return;
                                            }
                                        }
                                    }
                                }
                            }

                            // As in createFixedSolids, advances once per description and ends the
                            // whole method on a false return.
                            if (!UpdateProgressBar())
                                return;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
