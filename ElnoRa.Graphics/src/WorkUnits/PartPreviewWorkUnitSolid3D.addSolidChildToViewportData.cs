/*
 * Builds the solids of a part's 3D preview and then reshapes them with machining solids.
 * addSolidChildToViewportData turns each part solid into an Eyeshot solid, colours it and appends
 * it to parts. The other three methods then change parts in place: outlines are intersected with
 * or removed from parts[0], and inline and cut solids are subtracted from every part. The tool
 * solids used are recorded in ald, ale and alc. The part method must run first, since the later
 * methods read parts and the outline pass reads parts[0] without checking it. Every loop reports
 * progress and stops when UpdateProgressBar returns false or IsCanceled returns true.
 */
using System.Collections.Generic;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using System.Drawing;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Solids;
using devDept.Eyeshot.Entities;
using ValvoNia.Base;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
    {
        private void addSolidChildToViewportData()
        {
            // With no part solids the method returns before touching parts, so parts keeps
            // whatever value it already had.
            if (partGraphics?.Solids is null || partGraphics.Solids.Count <= 0) return;

            foreach (var solidData in partGraphics.Solids)
                if (solidData.Solid is not null)
                {
                    // The tessellation tolerance comes from the viewport options, and only the
                    // first solid returned is used below; any further entries are dropped.
                    var solids =
                        solidData.Solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

                    if (solids is not null && solids.Count > 0)
                    {
                        if (solids[0] is not null)
                        {
                            // Color.Empty means the element has no colour of its own, so the solid
                            // keeps its default colour method.
                            if (solidData.ElementData.Color != Color.Empty)
                            {
                                solids[0].ColorMethod = colorMethodType.byEntity;
                                solids[0].Color = solidData.ElementData.Color;

                                // Transparency keeps the RGB values and sets alpha to 127 of 255,
                                // about half opacity.
                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                    .ShowTransparency)
                                    solids[0].Color = Color.FromArgb(127, solids[0].Color);
                            }
                        }

                        // The list is created only on first use; if parts already holds solids,
                        // the new ones are appended after them.
                        parts ??= new List<Solid>();

                        parts.Add(solids[0]);
                    }

                    // A false result ends the loop early, so parts holds only the solids processed
                    // so far.
                    if (UpdateProgressBar() == false) break;
                }
        }

        private void addSolidChildWithOutlineRemoveInlineToScene()
        {
            if (outlineGraphics == null || outlineGraphics.Solids == null || outlineGraphics.Solids.Count == 0) return;

            SetProgressBarText(Traduction.TradWord("Solide Create"));

            if (!RefreshProgressBar()) return;

            // ald is replaced on every call, so it never holds outlines from an earlier run.
            ald = new List<Entity>();
            var profiles = new List<Solid>();

            foreach (var solidData in outlineGraphics.Solids)
            {
                // With ShowMachinedSolids off every element passes; with it on, only elements
                // whose IsVirtual is false pass. Only ExtrudedSolid instances are processed.
                if (solidData.Solid is not null && solidData.ElementData != null &&
                    (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == false ||
                     viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids &&
                     solidData.ElementData.IsVirtual == false))
                    if (solidData.Solid is ExtrudedSolid solid)
                    {
                        var outlines = solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

                        if (outlines is not null && outlines.Count > 0)
                            foreach (var outline in outlines)
                            {
                                Solid part = null;

                                // A profile is the intersection of the current main part with the
                                // outline. It is stored in profiles even if the helper returned
                                // null, so later outline indices stay aligned.
                                if (solidData.ElementData.Subtype == ElementSubtype.Profile)
                                {
                                    part = EyeshotHelper.GetSolidByIntersection(parts[0], outline, false);

                                    profiles.Add(part);
                                }
                                else if (solidData.ElementData.Subtype == ElementSubtype.OutlineContourTooling)
                                {
                                    // With no profile defined, the outline itself becomes the
                                    // candidate that replaces parts[0] below.
                                    if (profileDefined == false)
                                        part = outline;
                                    else if (profiles.Count > 0)
                                    {
                                        // The n-th outline is paired with the n-th profile because
                                        // ald grows by exactly one entry per outline (line 98).
                                        // Profiles must therefore come before their outlines in
                                        // outlineGraphics.Solids, and in the same order. An outline with no
                                        // matching profile yet leaves part null, so parts[0] keeps
                                        // its current solid.
                                        var index = ald.Count;

                                        if (index < profiles.Count)
                                        {
                                            var profile = profiles[index];

                                            part = EyeshotHelper.GetSolidByRemoveDifference(parts[0], profile, outline, false);
                                        }
                                    }

                                    ald.Add(outline);
                                }

                                // A null part leaves parts[0] unchanged and skips the refresh.
                                if (part != null)
                                {
                                    // When profiles are defined, a profile intersection is only
                                    // kept in profiles; every other result replaces parts[0] and
                                    // inherits its colour and colour method.
                                    if (profileDefined == false || solidData.ElementData.Subtype != ElementSubtype.Profile)
                                    {
                                        part.Color = parts[0].Color;
                                        part.ColorMethod = parts[0].ColorMethod;

                                        parts[0] = part;
                                    }

                                    // The refresh is handed to multiThreading.InvokeMethod rather
                                    // than called directly here.
                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                        .ModelingOptions.ShowOutlines)
                                        multiThreading.InvokeMethod(() => { viewport.Refresh(); });
                                }

                                // Cancellation exits the whole method at once, so
                                // UpdateProgressBar is not called for the current element.
                                if (IsCanceled()) return;
                            }
                    }

                if (UpdateProgressBar() == false) return;
            }
        }

        private void removeSolidInside()
        {
            if (inlineGraphics == null || inlineGraphics.Solids == null ||  inlineGraphics.Solids.Count == 0) return;

            SetProgressBarText(Traduction.TradWord("Solide Insideß"));

            if (!RefreshProgressBar()) return;

            // ale is rebuilt on every call and holds each inline solid that was processed, in
            // order.
            ale = new List<Entity>();

            foreach (var solidData in inlineGraphics.Solids)
            {
                // The same visibility filter as the outline pass, with a viewport null check on
                // the branch where ShowMachinedSolids is false.
                if (solidData.Solid is not null && solidData.ElementData != null &&
                    (viewport != null &&
                     viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == false ||
                     viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids &&
                     solidData.ElementData.IsVirtual == false))
                    if (solidData.Solid is ExtrudedSolid solid)
                    {
                        var inlines = solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

                        if (inlines is not null && inlines.Count > 0)
                            foreach (var inline in inlines)
                            {
                                // The inline is recorded before subtraction, whether or not any
                                // part is changed by it.
                                ale.Add(inline);

                                var i = 0;

                                // Each inline is subtracted from every part in turn. For example,
                                // with three parts and two inlines the helper runs six times.
                                while (i < parts.Count)
                                {
                                    Solid part = null;

                                    part = EyeshotHelper.GetSolidByRemove(parts[i], inline, false);

                                    // A null result from the helper keeps the previous solid at
                                    // that index.
                                    if (part is not null) parts[i] = part;

                                    i++;
                                }

                                if (viewport != null &&
                                    viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions
                                        .ShowInlines)
                                    multiThreading.InvokeMethod(() => { viewport.Refresh(); });
                                if (IsCanceled()) return;
                            }
                    }

                if (UpdateProgressBar() == false) return;
            }
        }

        private void removeCutFromAssembly()
        {
            if (cutGraphics == null || cutGraphics.Solids == null || cutGraphics.Solids.Count == 0) return;

            SetProgressBarText(Traduction.TradWord("Solide Remove"));

            if (!RefreshProgressBar()) return;

            // alc is rebuilt on every call and holds the cut solids processed, coloured as set
            // below.
            alc = new List<Entity>();

            foreach (var solidData in cutGraphics.Solids)
            {
                if (solidData.Solid is not null && solidData.ElementData != null &&
                    (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == false ||
                     viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids &&
                     solidData.ElementData.IsVirtual == false))
                    if (solidData.Solid is ExtrudedSolid solid)
                    {
                        var cuts = solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

                        if (cuts is not null && cuts.Count > 0)
                            foreach (var cut in cuts)
                            {
                                alc.Add(cut);

                                // The colour is set on the cut solid itself, after it has been
                                // added to alc, using the same transparency rule as the part
                                // solids.
                                if (solidData.ElementData.Color != Color.Empty)
                                {
                                    cut.ColorMethod = colorMethodType.byEntity;
                                    cut.Color = solidData.ElementData.Color;

                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                        cut.Color = Color.FromArgb(127, cut.Color);
                                }

                                var i = 0;

                                while (i < parts.Count)
                                {
                                    Solid part = null;

                                    // Unlike the inline pass, which passes false, this call passes
                                    // the ShowColors option as the third argument.
                                    part = EyeshotHelper.GetSolidByRemove(parts[i], cut,
                                        Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                            .ShowColors);

                                    if (part is not null) parts[i] = part;

                                    i++;
                                }

                                // The viewport is redrawn after each cut only when ShowBreaks is
                                // enabled, so the user sees the parts change step by step.
                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowBreaks)
                                    multiThreading.InvokeMethod(() => { viewport.Refresh(); });
                                if (IsCanceled()) return;
                            }
                    }

                // A false result from the progress bar ends the pass, leaving any remaining cut
                // elements unapplied.
                if (UpdateProgressBar() == false) return;
            }
        }
    }
}
