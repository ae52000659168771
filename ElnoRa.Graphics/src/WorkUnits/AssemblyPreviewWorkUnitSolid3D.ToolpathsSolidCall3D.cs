/*
 * Builds the 3D preview entities for hole toolpaths and for markings, level by level, and places
 * them in the viewport. ToolpathsSolidCall3D reads holePreviews, turns each PlanarSolid into
 * Eyeshot entities, colours them from the element data, and records each one in toolpaths while
 * adding it to the viewport through multiThreading.InvokeMethod. MarkingsSolidCall3D reads
 * millingSolids and handles TextSolid markings in one of two ways: it subtracts each real
 * sub-solid from parts[level], or it adds flat marking entities after clearing entities found by
 * the same handle. Both methods follow the same progress pattern: a false RefreshProgressBar skips
 * the work it guards, and a false UpdateProgressBar or a true IsCanceled ends the method.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.UI;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed partial class AssemblyPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Each level in holePreviews gets a list in toolpaths, even a level whose collection is
        /// null or empty, so readers of toolpaths can index any previewed level without a key
        /// check.
        /// </summary>
        private void ToolpathsSolidCall3D()
        {
            if (holePreviews != null && holePreviews.Count > 0)
            {
                // A false result here skips the whole method before toolpaths is replaced, so the
                // dictionary from the previous call stays as it was.
                if (RefreshProgressBar())
                {
                    // toolpaths is rebuilt on each call, so entries from a previous run are dropped even
                    // when the viewport still shows their entities.
                    toolpaths = new Dictionary<int, List<Entity>>();

                    foreach (int level in holePreviews.Keys)
                    {
                        // The keys come from a single dictionary, so they are distinct and the Add
                        // always runs. The ContainsKey test only guards against a repeated level.
                        if (!toolpaths.ContainsKey(level))
                        {
                            toolpaths.Add(level, new List<Entity>());
                        }

                        SolidCollectionData? collectionData = holePreviews[level];

                        if (collectionData != null)
                        {
                            if (collectionData!.Solids != null && collectionData.Solids.Count > 0)
                            {
                                // The same text is set again for every non-empty level.
                                SetProgressBarText(Traduction.TradWord("Aggregation des solides 3D"));

                                // A false result skips only this level. The loop then moves on to
                                // the next level and refreshes again there.
                                if (RefreshProgressBar())
                                {
                                    foreach (SolidData solidData in collectionData.Solids)
                                    {
                                        if (solidData.Solid != null && solidData.ElementData != null)
                                        {
                                            // A virtual element is skipped only when
                                            // ShowMachinedSolids is on. Every non-virtual element
                                            // passes. Inside this block, IsVirtual being true
                                            // therefore means ShowMachinedSolids is off.
                                            if (!Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                                .ModelingOptions.ShowMachinedSolids ||
                                                !solidData.ElementData.IsVirtual)
                                            {
                                                // Only PlanarSolid values produce toolpath entities.
                                                // Any other solid type adds nothing, but it still
                                                // advances the progress bar below.
                                                if (solidData.Solid is PlanarSolid planarSolid)
                                                {
                                                    // The viewport's tolerance is passed on for building
                                                    // the 3D entities, and the second argument is null.
                                                    // A null or empty result adds nothing for this
                                                    // solid.
                                                    List<Entity>? entities = planarSolid.GetEntities3D(Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

                                                    if (entities != null && entities.Count > 0)
                                                    {
                                                        foreach (Entity toolpath in entities)
                                                        {
                                                            // When ElementData.Color is Color.Empty, the entity
                                                            // keeps the colour method and colour it came with.
                                                            // Only a set colour switches it to byEntity.
                                                            if (solidData.ElementData.Color != Color.Empty)
                                                            {
                                                                toolpath.ColorMethod = colorMethodType.byEntity;
                                                                toolpath.Color = solidData.ElementData.Color;

                                                                if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                                {
                                                                    // FromArgb keeps the RGB of the element colour and
                                                                    // sets alpha to 127 out of 255. For example, opaque
                                                                    // red (255,255,0,0) becomes (127,255,0,0), drawn at
                                                                    // about half opacity.
                                                                    toolpath.Color = Color.FromArgb(127, toolpath.Color);
                                                                }
                                                            }

                                                            // This check runs after the colour steps. A virtual
                                                            // toolpath drawn dashed therefore ends up opaque
                                                            // LightGray, whatever the element colour or
                                                            // transparency setting. This happens even when the
                                                            // element colour is Empty.
                                                            if (solidData.ElementData.IsVirtual)
                                                            {
                                                                // If the viewport has no line type named "Dashed", a
                                                                // virtual toolpath keeps its solid line and its
                                                                // element colour, so it looks the same as a real
                                                                // one.
                                                                if (viewport.LineTypes.Contains("Dashed"))
                                                                {
                                                                    toolpath.LineTypeMethod = colorMethodType.byEntity;
                                                                    toolpath.LineTypeName = "Dashed";
                                                                    toolpath.Color = Color.LightGray;
                                                                }
                                                            }

                                                            // The entity is recorded by level before it is
                                                            // queued for the viewport. After a cancel, toolpaths
                                                            // can therefore hold the last entity, whether or not
                                                            // it reached the viewport.
                                                            toolpaths[level].Add(toolpath);

                                                            // Each foreach iteration has its own toolpath
                                                            // variable, so this local function adds the entity
                                                            // of its own iteration even if it runs later.
                                                            void AddTo()
                                                            {
                                                                viewport.Entities.Add(toolpath);
                                                            }

                                                            // Additions to viewport.Entities go through
                                                            // multiThreading.InvokeMethod rather than being made
                                                            // directly from this method.
                                                            multiThreading.InvokeMethod(AddTo);

                                                            // Cancelling returns at once. Entities already added
                                                            // to the viewport and to toolpaths stay there, so the
                                                            // preview can be partial.
                                                            if (IsCanceled()) return;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The progress bar moves once per solid in the collection,
                                        // including solids that were skipped or produced no
                                        // entities. A false result ends the method, leaving the
                                        // levels after this one untouched.
                                        if (!UpdateProgressBar()) return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same level loop as ToolpathsSolidCall3D over millingSolids, with ln as its
        /// per-level record. In real-solid mode it also changes parts[level], so each call keeps
        /// cutting into whatever solid parts holds for that level.
        /// </summary>
        private void MarkingsSolidCall3D()
        {
            if (millingSolids != null && millingSolids.Count > 0)
            {
                // A false result leaves ln and parts untouched for this call.
                if (RefreshProgressBar())
                {
                    // ln is recreated on every call, the same way as toolpaths.
                    ln = new Dictionary<int, List<Entity>>();

                    foreach (int level in millingSolids.Keys)
                    {
                        // As with toolpaths, each level gets a list in ln, even when its
                        // collection is null or empty.
                        if (!ln.ContainsKey(level))
                        {
                            ln.Add(level, new List<Entity>());
                        }

                        SolidCollectionData? collectionData = millingSolids[level];

                        if (collectionData != null)
                        {
                            if (collectionData!.Solids != null && collectionData.Solids.Count > 0)
                            {
                                // The text is set for each non-empty level, before that level's
                                // progress refresh.
                                SetProgressBarText(Traduction.TradWord("Aggregation des solides de marquage"));

                                if (RefreshProgressBar())
                                {
                                    foreach (SolidData solidData in collectionData.Solids)
                                    {
                                        if (solidData.Solid != null && solidData.ElementData != null)
                                        {
                                            if (!Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                                .ModelingOptions.ShowMachinedSolids ||
                                                !solidData.ElementData.IsVirtual)
                                            {
                                                // Only TextSolid values are processed. Other solid
                                                // types fall through to the progress update.
                                                if (solidData.Solid is TextSolid markingSolid)
                                                {
                                                    // Real sub-solids are used when SolidsMode is
                                                    // Solids, or when it is Mixed and
                                                    // ShowRealMarkingsSolids is on. Every other mode,
                                                    // and Mixed with that flag off, goes to the
                                                    // flat-entity branch below.
                                                    if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                        .OptionsEyeshot3D.ModelingOptions.SolidsMode ==
                                                        ValvoNia.Cad.Graphics.SolidsMode.Solids ||
                                                        (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                        .OptionsEyeshot3D.ModelingOptions.SolidsMode ==
                                                        ValvoNia.Cad.Graphics.SolidsMode.Mixed &&
                                                        Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                            .OptionsEyeshot3D.ModelingOptions
                                                            .ShowRealMarkingsSolids))
                                                    {
                                                        // The local starts as null and is filled only by
                                                        // GetMarkingsFromViewport. The checks below
                                                        // therefore see null unless that function has run by
                                                        // the time InvokeMethod returns.
                                                        List<Solid>? markingSubSolids = null;

                                                        void GetMarkingsFromViewport()
                                                        {
                                                            markingSubSolids = markingSolid.SubSolids;
                                                        }

                                                        // SubSolids is read through
                                                        // MultiThreading.InvokeMethod with the viewport, not
                                                        // through the multiThreading instance used for
                                                        // additions.
                                                        MultiThreading.InvokeMethod(viewport, GetMarkingsFromViewport);

                                                        if (markingSubSolids != null && markingSubSolids.Count > 0)
                                                        {
                                                            foreach (Solid markings in markingSubSolids)
                                                            {
                                                                // Each sub-solid is recorded in ln before it is
                                                                // coloured or subtracted. A cancel after this point
                                                                // still leaves it listed for the level.
                                                                ln[level].Add(markings);

                                                                // In this branch the LightGray override for virtual
                                                                // elements is nested inside the colour check. A
                                                                // virtual element whose Color is Empty therefore
                                                                // keeps the sub-solid's own colour.
                                                                if (solidData.ElementData.Color != Color.Empty)
                                                                {
                                                                    markings.ColorMethod = colorMethodType.byEntity;
                                                                    markings.Color = solidData.ElementData.Color;

                                                                    if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                                        .OptionsEyeshot3D.ShowTransparency)
                                                                    {
                                                                        // The alpha is set to 127 of 255 and the RGB is
                                                                        // kept, giving about half opacity. The virtual step
                                                                        // below can still replace this colour with opaque
                                                                        // LightGray.
                                                                        markings.Color = Color.FromArgb(127, markings.Color);
                                                                    }

                                                                    // LightGray is set last, so for a virtual element it
                                                                    // overrides both the element colour and the 127
                                                                    // alpha.
                                                                    if (solidData.ElementData.IsVirtual)
                                                                    {
                                                                        markings.Color = Color.LightGray;
                                                                    }
                                                                }

                                                                // Each real marking solid is subtracted from the
                                                                // level's solid in parts, one marking at a time, so
                                                                // later markings cut into the result of earlier
                                                                // ones. A null result leaves the previous solid in
                                                                // place rather than clearing it. The ShowColors flag
                                                                // is passed through to the subtraction helper.
                                                                Solid? solidByRemove = EyeshotHelper.GetSolidByRemove(parts[level],
                                                                    markings, Viewport.Manager.Options
                                                                        .ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                                                        .ShowColors);

                                                                // Each successful result becomes the base for the
                                                                // next sub-solid. For example, with markings A then
                                                                // B, B is subtracted from parts[level] minus A.
                                                                if (solidByRemove != null)
                                                                {
                                                                    parts[level] = solidByRemove;
                                                                }

                                                                if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                                        .OptionsEyeshot3D.ModelingOptions.ShowMarkings &&
                                                                    (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                                        .OptionsEyeshot3D.ModelingOptions.SolidsMode ==
                                                                    ValvoNia.Cad.Graphics.SolidsMode.Solids ||
                                                                    (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                                        .OptionsEyeshot3D.ModelingOptions.SolidsMode ==
                                                                    ValvoNia.Cad.Graphics.SolidsMode.Mixed &&
                                                                    Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                                        .OptionsEyeshot3D.ModelingOptions
                                                                        .ShowRealMarkingsSolids)))
                                                                {
                                                                    // Subtraction into parts happens whatever the
                                                                    // ShowMarkings setting is. This condition only
                                                                    // controls whether the marking solid itself also
                                                                    // becomes visible in the viewport. AddNewSolid is a
                                                                    // local function, so calling it before its
                                                                    // declaration is valid.
                                                                    multiThreading.InvokeMethod(AddNewSolid);
                                                                }

                                                                // The Contains check stops a second copy of the same
                                                                // sub-solid object from being added when it is
                                                                // already in the viewport.
                                                                void AddNewSolid()
                                                                {
                                                                    if (viewport.Entities != null)
                                                                    {
                                                                        if (!viewport.Entities.Contains(markings))
                                                                        {
                                                                            viewport.Entities.Add(markings);
                                                                        }
                                                                    }
                                                                }

                                                                // A cancel ends the method at once. parts[level]
                                                                // keeps every subtraction made so far, so the level
                                                                // can show only some of its markings cut.
                                                                if (IsCanceled()) return;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Flat mode uses the same tolerance as the toolpaths
                                                        // and leaves parts unchanged. The markings are only
                                                        // drawn as entities.
                                                        List<Entity>? markingEntities = markingSolid.GetEntities3D(Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                                        if (markingEntities != null && markingEntities.Count > 0)
                                                        {
                                                            foreach (Entity marking in markingEntities)
                                                            {
                                                                // The entity is recorded in ln before the viewport
                                                                // work is queued, just as in the toolpath loop.
                                                                ln[level].Add(marking);

                                                                // Unlike the dashed toolpaths, a virtual marking
                                                                // gets no line-type change here. It is only
                                                                // recoloured LightGray, and only when its element
                                                                // colour is set.
                                                                if (solidData.ElementData.Color != Color.Empty)
                                                                {
                                                                    marking.ColorMethod = colorMethodType.byEntity;
                                                                    marking.Color = solidData.ElementData.Color;

                                                                    if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                                    {
                                                                        marking.Color = Color.FromArgb(127, marking.Color);
                                                                    }

                                                                    if (solidData.ElementData.IsVirtual)
                                                                    {
                                                                        marking.Color = Color.LightGray;
                                                                    }
                                                                }

                                                                // Removes every viewport entity that
                                                                // EyeshotHelper.GetEntityByHandle returns for this
                                                                // marking's Handle. It runs only when the viewport
                                                                // has entities and the helper returns a non-empty
                                                                // list.
                                                                void RemoveOldMarking()
                                                                {
                                                                    if (viewport.Entities != null)
                                                                    {
                                                                        if (viewport.Entities.Count > 0)
                                                                        {
                                                                            // The lookup is by handle, not by object reference,
                                                                            // so it can return entities other than marking
                                                                            // itself.
                                                                            List<Entity>? entitiesToRemove = EyeshotHelper.GetEntityByHandle(marking.Handle, viewport);

                                                                            if (entitiesToRemove != null)
                                                                            {
                                                                                if (entitiesToRemove.Count > 0)
                                                                                {
                                                                                    foreach (Entity entityToRemove in entitiesToRemove)
                                                                                    {
                                                                                        if (viewport.Entities.Contains(entityToRemove))
                                                                                        {
                                                                                            viewport.Entities.Remove(entityToRemove);
                                                                                        }
                                                                                    }

                                                                                    // Regen runs once after the removals, and only when
                                                                                    // the helper returned at least one entity. It runs
                                                                                    // even if none of those entities was still in the
                                                                                    // list.
                                                                                    viewport.Entities.Regen();
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }

                                                                // Like AddNewSolid above, AddNewMarking is a local
                                                                // function, so it can be called before its
                                                                // declaration. The removal and the addition then run
                                                                // together in the single queued call.
                                                                multiThreading.InvokeMethod(AddNewMarking);

                                                                // The removal runs first, so any entity that matches
                                                                // this marking's handle leaves the viewport before
                                                                // the marking is added. The order matters: if the
                                                                // addition ran first, a lookup by that handle could
                                                                // then remove the marking itself.
                                                                void AddNewMarking()
                                                                {
                                                                    RemoveOldMarking();

                                                                    if (viewport.Entities != null)
                                                                    {
                                                                        // If the removal above took out the same object,
                                                                        // this check no longer finds it, and the marking is
                                                                        // added back.
                                                                        if (!viewport.Entities.Contains(marking))
                                                                        {
                                                                            viewport.Entities.Add(marking);
                                                                        }
                                                                    }
                                                                }

                                                                // As in the sub-solid loop, a cancel here keeps
                                                                // every marking already recorded in ln and queued
                                                                // for the viewport.
                                                                if (IsCanceled()) return;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The progress bar moves once per solid, whichever branch
                                        // handled it or whether it was skipped. A false result
                                        // stops the method before any later level is processed.
                                        if (!UpdateProgressBar()) return;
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
