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
            // otherwise lg keeps its previous value rather than being reset to an empty
            // dictionary.
            if (ks != null && ks.Count > 0 &&
                RefreshProgressBar())
            {
                // A fresh dictionary is built on every call, so entities from a previous run are
                // dropped. Every key of ks gets an entry, even when its collection is empty.
                lg = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();
                foreach (var identifier in ks.Keys)
                {
                    if (!lg.ContainsKey(identifier))
                    {
                        lg.Add(identifier, new List<devDept.Eyeshot.Entities.Entity>());
                    }

                    // A null or empty collection still leaves an empty list in lg for this
                    // identifier.
                    var solidCollection = ks[identifier];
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

                                                lg[identifier].Add(solid);

                                                // Subtracts each joining solid from the object's
                                                // solid in lc as soon as it is produced. When the
                                                // removal yields null, lc keeps its previous solid
                                                // and the loop carries on. The lookup throws if lc
                                                // has no entry for this identifier.
                                                var inlineTemp = EyeshotHelper.GetSolidByRemove(lc[identifier], solid, false);
                                                if (inlineTemp != null)
                                                {
                                                    lc[identifier] = inlineTemp;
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
                                                // solid, so a cancel can leave lc partly subtracted
                                                // and lg partly filled.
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
            // Same guard as the joining pass: with no cut solids, ld is left untouched instead of
            // being reset.
            if (kp != null && kp.Count > 0 &&
                RefreshProgressBar())
            {
                // Rebuilt on each call, with one list per identifier of kp even when nothing is
                // generated for it.
                ld = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();
                foreach (var identifier in kp.Keys)
                {
                    if (!ld.ContainsKey(identifier))
                        ld.Add(identifier, new List<devDept.Eyeshot.Entities.Entity>());

                    // A null or empty collection still leaves an empty list in ld for this
                    // identifier.
                    var solidCollection = kp[identifier];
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

                                                ld[identifier].Add(mySolid);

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
                                                var solidTemp = EyeshotHelper.GetSolidByRemove(lc[identifier], mySolid, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                if (solidTemp != null)
                                                {
                                                    lc[identifier] = solidTemp;
                                                }

                                                // Cut solids are shown only with ShowBreaks on, but
                                                // they are always subtracted from lc.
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
            // With no macro entries, le is left as it was.
            if (kq != null && kq.Count > 0 &&
                RefreshProgressBar())
            {
                // Reset on each call, with one list per identifier in kq.
                le = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();
                foreach (var identifier in kq.Keys)
                {
                    if (!le.ContainsKey(identifier))
                        le.Add(identifier, new List<devDept.Eyeshot.Entities.Entity>());

                    var solidCollection = kq[identifier];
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
                                                le[identifier].Add(macroSolid);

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
                                                // in lc with the same null handling as the cuts: a
                                                // null result keeps the previous solid.
                                                var solid = EyeshotHelper.GetSolidByRemove(lc[identifier],
                                                    macroSolid,
                                                    Viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                        .OptionsEyeshot3D.ShowColors);
                                                if (solid != null)
                                                {
                                                    lc[identifier] = solid;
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
                                        // lc.
                                        var cutEntities = ((PlanarSolid)eyeshotSolid).GetEntities3D(Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                                        if (cutEntities != null && cutEntities.Count > 0)
                                        {
                                            foreach (var cutEntity in cutEntities)
                                            {
                                                var macroSolid = cutEntity;

                                                le[identifier].Add(macroSolid);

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
