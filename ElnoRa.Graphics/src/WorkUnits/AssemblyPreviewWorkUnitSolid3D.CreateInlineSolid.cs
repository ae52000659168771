using ElnoRa.Graphics.WorkUnits;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Objet pour effectuer les opérations sur les solides d'un assemblage
    /// </summary>
    public sealed partial class AssemblyPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        #region Private methods

        /// <summary>
        /// Créé les solides de liaison tout identifiant confondu dans l'objet de dessin
        /// </summary>
        private void CreateInlineSolid()
        {
            // Runs only when there is at least one entry and the progress bar accepts a refresh;
            // otherwise inlines keeps its previous value rather than being reset to an empty
            // dictionary.
            if (bottomCutPreviews != null && bottomCutPreviews.Count > 0 &&
                RefreshProgressBar())
            {
                // A fresh dictionary is built on every call, so entities from a previous run are
                // dropped. Every key of bottomCutPreviews gets an entry, even when its collection is empty.
                inlines = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();
                foreach (var identifier in bottomCutPreviews.Keys)
                {
                    if (!inlines.ContainsKey(identifier))
                    {
                        inlines.Add(identifier, new List<devDept.Eyeshot.Entities.Entity>());
                    }

                    // A null or empty collection still leaves an empty list in inlines for this
                    // identifier.
                    var solidCollection = bottomCutPreviews[identifier];
                    if (solidCollection != null && solidCollection.Solids != null && solidCollection.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Génération des liaisons"));

                        if (RefreshProgressBar())
                        {
                            foreach (var solidData in solidCollection.Solids)
                            {
                                // When ShowMachinedSolids is on, virtual elements are skipped.
                                // When it is off, every element with a solid and element data is
                                // processed.
                                if (solidData.Solid != null && solidData.ElementData != null && 
                                    (!Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || !solidData.ElementData.IsVirtual))
                                {
                                    var eyeshotSolid = solidData.Solid;
                                    // Only ExtrudedSolid sources produce joining solids; any other
                                    // solid type is ignored here but still counts toward progress.
                                    if (eyeshotSolid is ExtrudedSolid)
                                    {
                                        var solids = ((ExtrudedSolid)eyeshotSolid).GetSolids3D(Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (solids != null && solids.Count > 0)
                                        {
                                            foreach (var inlineSolid in solids)
                                            {
                                                var solid = inlineSolid;

                                                inlines[identifier].Add(solid);

                                                // Subtracts each joining solid from the object's
                                                // solid in parts as soon as it is produced. When the
                                                // removal yields null, parts keeps its previous solid
                                                // and the loop carries on. The lookup throws if parts
                                                // has no entry for this identifier.
                                                var inlineTemp = EyeshotHelper.GetSolidByRemove(parts[identifier], solid, false);
                                                if (inlineTemp != null)
                                                {
                                                    parts[identifier] = inlineTemp;
                                                }

                                                // The entity is added to the viewport through
                                                // multiThreading.InvokeMethod because this method
                                                // runs off the UI thread. The subtraction above
                                                // happens whether or not the entity is shown.
                                                if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowInlines)
                                                    multiThreading.InvokeMethod(new MethodInvoker(() =>
                                                    {
                                                        // Ajout de la liaison à la documentation
                                                        Viewport.Entities.Add(solid);
                                                    }));

                                                // Cancellation is checked after each generated
                                                // solid, so a cancel can leave parts partly subtracted
                                                // and inlines partly filled.
                                                if (IsCanceled())
                                                    return;
                                            }
                                        }
                                    }
                                }
                                // Progress advances once per source solid data, including skipped
                                // ones, so the step count matches the collection size. A false
                                // result stops the whole method.
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Créé le objets de découpe de l'objet de dessin (par identifiant)
        /// </summary>
        private void CreateCutSolid()
        {
            // Same guard as the joining pass: with no cut solids, cuts is left untouched instead of
            // being reset.
            if (outlineSolids != null && outlineSolids.Count > 0 &&
                RefreshProgressBar())
            {
                // Rebuilt on each call, with one list per identifier of outlineSolids even when nothing is
                // generated for it.
                cuts = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();
                foreach (var identifier in outlineSolids.Keys)
                {
                    if (!cuts.ContainsKey(identifier))
                        cuts.Add(identifier, new List<devDept.Eyeshot.Entities.Entity>());

                    // A null or empty collection still leaves an empty list in cuts for this
                    // identifier.
                    var solidCollection = outlineSolids[identifier];
                    if (solidCollection != null && solidCollection.Solids != null && solidCollection.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Découpe des objets de dessin"));

                        if (RefreshProgressBar())
                        {
                            foreach (var solidData in solidCollection.Solids)
                            {
                                if (solidData.Solid != null && solidData.ElementData != null &&
                                    (!Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || !solidData.ElementData.IsVirtual))
                                {
                                    var eyeshotSolid = solidData.Solid;
                                    if (eyeshotSolid is ExtrudedSolid)
                                    {
                                        var solids = ((ExtrudedSolid)eyeshotSolid).GetSolids3D(Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (solids != null && solids.Count > 0)
                                        {
                                            foreach (var cutSolid in solids)
                                            {
                                                var mySolid = cutSolid;

                                                cuts[identifier].Add(mySolid);

                                                // Color.Empty means no colour was set, so the entity
                                                // keeps its default colour method.
                                                if (solidData.ElementData.Color != Color.Empty)
                                                {
                                                    mySolid.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                                    mySolid.Color = solidData.ElementData.Color;
                                                    // Alpha 127 is about half opacity and keeps the
                                                    // element's RGB. It applies only when a colour was
                                                    // set.
                                                    if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency) mySolid.Color = Color.FromArgb(127, mySolid.Color);
                                                }

                                                // The colour is set before the removal so that, with
                                                // ShowColors on, the helper can take the cut's
                                                // colour into the result. Changing this order would
                                                // lose that colour.
                                                var solidTemp = EyeshotHelper.GetSolidByRemove(parts[identifier], mySolid, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                if (solidTemp != null)
                                                {
                                                    parts[identifier] = solidTemp;
                                                }

                                                // Cut solids are shown only with ShowBreaks on, but
                                                // they are always subtracted from parts.
                                                if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowBreaks)
                                                    multiThreading.InvokeMethod(new MethodInvoker(() =>
                                                    {
                                                        // Ajout du solide de découpe à la documentation
                                                        Viewport.Entities.Add(mySolid);
                                                    }));
                                                if (IsCanceled())
                                                    return;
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

        /// <summary>
        /// Créé le objets de macro de l'objet de dessin (par identifiant)
        /// </summary>
        private void CreateMacroSolid()
        {
            // With no macro entries, macros is left as it was.
            if (outlinePreviews != null && outlinePreviews.Count > 0 &&
                RefreshProgressBar())
            {
                // Reset on each call, with one list per identifier in outlinePreviews.
                macros = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();
                foreach (var identifier in outlinePreviews.Keys)
                {
                    if (!macros.ContainsKey(identifier))
                        macros.Add(identifier, new List<devDept.Eyeshot.Entities.Entity>());

                    var solidCollection = outlinePreviews[identifier];
                    if (solidCollection != null && solidCollection.Solids != null && solidCollection.Solids.Count > 0)
                    {
                        // This pass reuses the cut pass's progress text, so the user sees the same
                        // label for both.
                        SetProgressBarText(Traduction.TradWord("Découpe des objets de dessin"));

                        if (RefreshProgressBar())
                        {
                            foreach (var solidData in solidCollection.Solids)
                            {
                                if (solidData.Solid != null && solidData.ElementData != null &&
                                    (!Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || !solidData.ElementData.IsVirtual))
                                {
                                    var eyeshotSolid = solidData.Solid;

                                    // Unlike the other passes, macros also accept SweptSolid.
                                    // GetSolids3D is called on the base reference here, so no cast
                                    // is needed.
                                    if (eyeshotSolid is ExtrudedSolid || eyeshotSolid is SweptSolid)
                                    {
                                        var solids = eyeshotSolid.GetSolids3D(Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (solids != null && solids.Count > 0)
                                        {
                                            foreach (var macroSolid in solids)
                                            {
                                                macros[identifier].Add(macroSolid);

                                                if (solidData.ElementData.Color != Color.Empty)
                                                {
                                                    macroSolid.ColorMethod =
                                                        devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                                    macroSolid.Color = solidData.ElementData.Color;
                                                    if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                        .OptionsEyeshot3D.ShowTransparency)
                                                        macroSolid.Color = Color.FromArgb(127, macroSolid.Color);
                                                }

                                                // The macro solid is removed from the object's solid
                                                // in parts with the same null handling as the cuts: a
                                                // null result keeps the previous solid.
                                                var solid = EyeshotHelper.GetSolidByRemove(parts[identifier],
                                                    macroSolid,
                                                    Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                        .OptionsEyeshot3D.ShowColors);
                                                if (solid != null)
                                                {
                                                    parts[identifier] = solid;
                                                }

                                                // Display depends on ShowMacros; the subtraction
                                                // above does not.
                                                if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMacros)
                                                    multiThreading.InvokeMethod(new MethodInvoker(() =>
                                                    {
                                                        // Ajout du solide de macro à la documentation
                                                        Viewport.Entities.Add(macroSolid);
                                                    }));
                                                if (IsCanceled())
                                                    return;
                                            }
                                        }
                                    }
                                    else if (eyeshotSolid is PlanarSolid)
                                    {
                                        // PlanarSolid macros give entities that are only recorded,
                                        // coloured and displayed. They are never subtracted from
                                        // parts.
                                        var cutEntities = ((PlanarSolid)eyeshotSolid).GetEntities3D(Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                                        if (cutEntities != null && cutEntities.Count > 0)
                                        {
                                            foreach (var cutEntity in cutEntities)
                                            {
                                                var macroSolid = cutEntity;

                                                macros[identifier].Add(macroSolid);

                                                if (solidData.ElementData.Color != Color.Empty)
                                                {
                                                    macroSolid.ColorMethod =
                                                        devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                                    macroSolid.Color = solidData.ElementData.Color;
                                                    if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                        macroSolid.Color = Color.FromArgb(127, macroSolid.Color);
                                                }

                                                // Planar macro entities are added to the viewport
                                                // without checking ShowMacros, so they always
                                                // appear.
                                                multiThreading.InvokeMethod(new MethodInvoker(() =>
                                                {
                                                    // Ajout du solide de macro à la documentation
                                                    Viewport.Entities.Add(macroSolid);
                                                }));

                                                // As in the other loops, cancelling leaves the
                                                // collections partly filled.
                                                if (IsCanceled())
                                                    return;
                                            }
                                        }
                                    }
                                }
                                // Progress advances once per macro source, whatever its type.
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
