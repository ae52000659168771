/*
 * Chooses, for one nesting part, which of the part's precomputed solid collections the 3D preview
 * should use, and stores each choice in an instance field instead of returning it. The choices
 * follow the viewport modeling options: whether each feature is enabled, whether real or only fast
 * solids are wanted, and whether deformed solids are shown. The profile solid is chosen first, and
 * its deformation state, kept in drawProgramStart, then decides between deformed and flat variants
 * for every later feature. The work can run in one call (Normal) or in two calls (PartialFirstStep
 * then PartialLastStep) on the same instance, with cancellation checked between steps.
 */
using devDept.Eyeshot;
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using ObjectType = Jalvavel.Graphics.ObjectType;
using DeformationState = Jalvavel.Graphics.DeformationState;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Drawing;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed partial class NestingPartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
    {
        #region Protected member functions

        /// <summary>
        /// Returns true once the selection for the current mode has finished, and false if the work
        /// is cancelled, if RefreshProgressBar returns true, if graphics is not a nesting part, or
        /// if the part data is missing. No collection field is cleared here. A field whose option
        /// is off keeps its previous value, and a field whose lookup finds nothing becomes null. In
        /// Normal mode, if the first block's guards fail, control still reaches the second block,
        /// which repeats the same guards.
        /// </summary>
        protected override bool LoadGraphicsData()
        {
            SetProgressBarText(Traduction.TradWord("Creation geometrie..."));

            // This first block picks the part profile and the features that depend on the profile
            // type. The second block reads drawProgramStart, which is set here, so in split mode
            // PartialFirstStep must run before PartialLastStep on the same instance.
            if (mode == ModelingMode.Normal || mode == ModelingMode.PartialFirstStep)
            {
                // A true result from RefreshProgressBar skips the whole block. In Normal mode
                // RefreshProgressBar is then called again at the start of the second block.
                if (!RefreshProgressBar() && graphics.Type == ObjectType.NestingPart)
                {
                    // The result of the as cast is used without a null test, so this line depends
                    // on the Type check above matching the runtime type.
                    var info = graphics as NestingPartObject;

                    // Entities is only tested here and is not read by this method. If either value
                    // is null in PartialFirstStep mode, nothing is selected and the method ends
                    // with false.
                    if (info.Entities != null && info.Part != null)
                    {
                        var partInfo = info.Part;

                        // Real solids are allowed when SolidsMode is Real, or when it is Normal
                        // and ShowRealProfileSolids is set. Every other combination takes the else
                        // branch, which only ever looks at fast collections.
                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
                            (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Normal &&
                             viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids))
                        {
                            // The fallback order is real deformed, fast deformed, real flat, fast
                            // flat. A deformed request can therefore end with a flat profile, and
                            // drawProgramStart below records which one was actually found.
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids)
                            {
                                // Example: if RealDeformedPartProfileSolids is null and
                                // FastDeformedPartProfileSolids exists, the fast deformed solid is
                                // chosen and drawProgramStart becomes true. If only
                                // FastPartProfileSolids exists, the flat solid is chosen and
                                // drawProgramStart becomes false, even though deformed solids were
                                // requested.
                                perimeterCollection = partInfo.RealDeformedPartProfileSolids;
                                if (perimeterCollection == null)
                                    perimeterCollection = partInfo.FastDeformedPartProfileSolids;
                                if (perimeterCollection == null)
                                    perimeterCollection = partInfo.RealPartProfileSolids;
                                if (perimeterCollection == null)
                                    perimeterCollection = partInfo.FastPartProfileSolids;
                            }
                            else
                            {
                                // A flat request never falls back to a deformed collection, so
                                // drawProgramStart can only end up false on this path.
                                perimeterCollection = partInfo.RealPartProfileSolids;
                                if (perimeterCollection == null)
                                    perimeterCollection = partInfo.FastPartProfileSolids;
                            }
                        }
                        else
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids)
                            {
                                // In fast mode the real collections are never consulted, even if
                                // they are the only ones that exist.
                                perimeterCollection = partInfo.FastDeformedPartProfileSolids;
                                if (perimeterCollection == null)
                                    perimeterCollection = partInfo.FastPartProfileSolids;
                            }
                            else
                            {
                                // This lookup has no fallback. If the fast flat solid is missing,
                                // perimeterCollection is null and the test below leaves
                                // drawProgramStart unchanged.
                                perimeterCollection = partInfo.FastPartProfileSolids;
                            }
                        }

                        // drawProgramStart follows the profile solid actually chosen, not the ShowDeformedSolids
                        // option. Every later feature picks deformed or flat to match that
                        // profile. If no profile solid exists, drawProgramStart keeps whatever value it already
                        // held.
                        profileType = partInfo.GetProfileType();
                        // The deformation flag is read from the collection's ItemData rather than
                        // from the options. This makes later features agree with the profile that
                        // will actually be drawn.
                        if (perimeterCollection != null)
                            drawProgramStart = perimeterCollection.ItemData.Deformation == DeformationState.Deformed;

                        // A cancel check between steps means an interrupted call can leave some
                        // fields updated and others still holding values from a previous part.
                        if (IsCanceled()) return false;

                        // Outlines, inlines and chamfers are only selected for plate profiles, and
                        // breaks and macros only for beam profiles. A profile of any other type
                        // gets none of these five, and their fields keep their old values.
                        if (profileType == ProfileType.Plate)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateOutlines)
                            {
                                if (drawProgramStart)
                                {
                                    // When the profile is deformed but no deformed outlines exist,
                                    // the flat outlines are used. Outlines are never left empty
                                    // just because the deformed variant is missing.
                                    outlinesCollection = partInfo.DeformedOutlineSolids;
                                    if (outlinesCollection == null)
                                        outlinesCollection = partInfo.OutlineSolids;
                                }
                                else
                                    outlinesCollection = partInfo.OutlineSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        if (profileType == ProfileType.Plate)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateInlines)
                            {
                                if (drawProgramStart)
                                {
                                    // Same deformed-then-flat fallback as the outlines, controlled
                                    // by ActivateInlines.
                                    inlinesCollection = partInfo.DeformedInlineSolids;
                                    if (inlinesCollection == null)
                                        inlinesCollection = partInfo.InlineSolids;
                                }
                                else
                                    inlinesCollection = partInfo.InlineSolids;
                            }
                        }

                        if (IsCanceled()) return false;
                        if (profileType == ProfileType.Plate)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateChamfers)
                            {
                                if (drawProgramStart)
                                {
                                    // Same deformed-then-flat fallback for chamfers. The flat path
                                    // reads ChamferSolids directly, with no fallback.
                                    chamfersCollection = partInfo.DeformedChamferSolids;
                                    if (chamfersCollection == null)
                                        chamfersCollection = partInfo.ChamferSolids;
                                }
                                else
                                    chamfersCollection = partInfo.ChamferSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        // Beam breaks and macros have a single collection each. They are taken
                        // regardless of drawProgramStart and regardless of the real or fast mode.
                        if (profileType == ProfileType.Beam)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateBreaks)
                            {
                                cutsCollection = partInfo.BreakSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        if (profileType == ProfileType.Beam)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMacros)
                            {
                                macrosCollection = partInfo.MacroSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        // The boundary representation is only taken when complex part management
                        // is on. Otherwise brep keeps its earlier value.
                        if (Param.ComplexPartManagement)
                        {
                            // When ComplexPartManagement is off, brep is neither read nor reset by
                            // this call.
                            brep = partInfo.PartProfileBrep;
                        }

                        if (IsCanceled()) return false;

                        // Returning here in PartialFirstStep mode skips the second block. The
                        // caller must then run the method again in PartialLastStep mode to select
                        // the remaining features. In Normal mode execution continues into the
                        // second block.
                        if (mode == ModelingMode.PartialFirstStep) return true;
                    }
                }
            }

            // Lead-cuts, toolpaths, folds, scribings, holes, pockets, markings and legends do not
            // depend on the profile type, only on the options and on drawProgramStart.
            if (mode == ModelingMode.Normal || mode == ModelingMode.PartialLastStep)
            {
                // The guards are evaluated again here, so the second step does not depend on the
                // first step's checks. It does depend on drawProgramStart keeping its value
                // between the two calls.
                if (!RefreshProgressBar() && graphics.Type == ObjectType.NestingPart)
                {
                    var info = graphics as NestingPartObject;

                    if (info.Entities != null && info.Part != null)
                    {
                        var partInfo = info.Part;

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts)
                        {
                            if (drawProgramStart)
                            {
                                // Lead-cuts follow the same deformed-then-flat fallback as the
                                // plate features. They are not limited to any profile type.
                                leadcutCollection = partInfo.DeformedLeadcutSolids;
                                if (leadcutCollection == null)
                                    leadcutCollection = partInfo.LeadcutSolids;
                            }
                            else
                                leadcutCollection = partInfo.LeadcutSolids;
                        }

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolpaths)
                        {
                            // Toolpaths come from one collection only, whatever the deformation or
                            // solids mode.
                            toolpathCollection = partInfo.ToolpathSolids;
                        }

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds)
                        {
                            // Fold solids are only loaded for a flat part. With a deformed profile
                            // foldCollection is left unassigned by this call.
                            if(!drawProgramStart)
                                foldCollection = partInfo.FoldSolids;
                        }

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings)
                        {
                            // This real-or-fast test uses ShowRealScribingsSolids instead of the
                            // profile flag. Scribings can therefore be real while the profile is
                            // fast, or the other way round.
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Normal &&
                                 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids))
                            {
                                if (drawProgramStart)
                                {
                                    // Deformed chain: real deformed, fast deformed, real flat,
                                    // fast flat, which is the same order the profile uses.
                                    scribingsCollection = partInfo.RealDeformedScribingSolids;
                                    if (scribingsCollection == null)
                                        scribingsCollection = partInfo.FastDeformedScribingSolids;
                                    if (scribingsCollection == null)
                                        scribingsCollection = partInfo.RealScribingSolids;
                                    if (scribingsCollection == null)
                                        scribingsCollection = partInfo.FastScribingSolids;
                                }
                                else
                                    scribingsCollection = partInfo.RealScribingSolids;

                                // This fallback runs after both branches. After the deformed chain
                                // it can only repeat the last lookup, since that chain already
                                // ended with FastScribingSolids. Example: drawProgramStart false
                                // and RealScribingSolids null gives FastScribingSolids.
                                if (scribingsCollection == null)
                                    scribingsCollection = partInfo.FastScribingSolids;
                            }
                            else
                            {
                                if (drawProgramStart)
                                {
                                    // In fast mode a deformed profile tries fast deformed
                                    // scribings, then fast flat. Real scribings are never
                                    // consulted.
                                    scribingsCollection = partInfo.FastDeformedScribingSolids;
                                    if (scribingsCollection == null)
                                        scribingsCollection = partInfo.FastScribingSolids;
                                }
                                else
                                    scribingsCollection = partInfo.FastScribingSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                        {
                            // Holes use the same selection pattern as scribings, with
                            // ShowRealHolesSolids deciding between real and fast.
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Normal &&
                                 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids))
                            {
                                if (drawProgramStart)
                                {
                                    holesCollection = partInfo.RealDeformedHoleSolids;
                                    if (holesCollection == null)
                                        holesCollection = partInfo.FastDeformedHoleSolids;
                                    if (holesCollection == null)
                                        holesCollection = partInfo.RealHoleSolids;
                                    if (holesCollection == null)
                                        holesCollection = partInfo.FastHoleSolids;
                                }
                                else
                                    holesCollection = partInfo.RealHoleSolids;

                                // This is the same trailing fallback as for scribings. It only
                                // changes the outcome when the part is flat and has no real flat
                                // hole solids.
                                if (holesCollection == null)
                                    holesCollection = partInfo.FastHoleSolids;
                            }
                            else
                            {
                                if (drawProgramStart)
                                {
                                    holesCollection = partInfo.FastDeformedHoleSolids;
                                    if (holesCollection == null)
                                        holesCollection = partInfo.FastHoleSolids;
                                }
                                else
                                    holesCollection = partInfo.FastHoleSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings)
                        {
                            // The pocketing option and ShowRealPocketingsSolids fill
                            // millingsCollection from the milling solids. The selection pattern is
                            // the same as for holes.
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Normal &&
                                 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids))
                            {
                                if (drawProgramStart)
                                {
                                    // Example: drawProgramStart true with only RealMillingSolids
                                    // present goes past both deformed lookups and chooses the real
                                    // flat millings.
                                    millingsCollection = partInfo.RealDeformedMillingSolids;
                                    if (millingsCollection == null)
                                        millingsCollection = partInfo.FastDeformedMillingSolids;
                                    if (millingsCollection == null)
                                        millingsCollection = partInfo.RealMillingSolids;
                                    if (millingsCollection == null)
                                        millingsCollection = partInfo.FastMillingSolids;
                                }
                                else
                                    millingsCollection = partInfo.RealMillingSolids;

                                if (millingsCollection == null)
                                    millingsCollection = partInfo.FastMillingSolids;
                            }
                            else
                            {
                                if (drawProgramStart)
                                {
                                    millingsCollection = partInfo.FastDeformedMillingSolids;
                                    if (millingsCollection == null)
                                        millingsCollection = partInfo.FastMillingSolids;
                                }
                                else
                                {
                                    millingsCollection = partInfo.FastMillingSolids;
                                }
                            }
                        }

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings)
                        {

                            // Markings follow the same pattern, with ShowRealMarkingsSolids
                            // deciding between real and fast.
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Normal &&
                                 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids))
                            {
                                if (drawProgramStart)
                                {
                                    markingCollection = partInfo.RealDeformedMarkingSolids;
                                    if (markingCollection == null)
                                        markingCollection = partInfo.FastDeformedMarkingSolids;
                                    if (markingCollection == null)
                                        markingCollection = partInfo.RealMarkingSolids;
                                    if (markingCollection == null)
                                        markingCollection = partInfo.FastMarkingSolids;
                                }
                                else
                                    markingCollection = partInfo.RealMarkingSolids;

                                if (markingCollection == null)
                                    markingCollection = partInfo.FastMarkingSolids;
                            }
                            else
                            {
                                if (drawProgramStart)
                                {
                                    // A deformed profile in fast mode falls back from fast
                                    // deformed markings to fast flat markings.
                                    markingCollection = partInfo.FastDeformedMarkingSolids;
                                    if (markingCollection == null)
                                        markingCollection = partInfo.FastMarkingSolids;
                                }
                                else
                                    markingCollection = partInfo.FastMarkingSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        // Hole legends are controlled by ActivateHoles rather than by a separate
                        // option. They have no deformed or real variant.
                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                        {
                            legendsCollection = partInfo.HoleLegends;
                        }

                        if (IsCanceled()) return false;
                        // Reached in Normal mode and in PartialLastStep mode. In Normal mode, if
                        // the first block's guards failed but these passed, this returns true even
                        // though the profile-dependent fields were not refreshed.
                        return true;
                    }
                }
            }

            // Reached when the guards of every block that ran failed, or when mode matches none of
            // the three values tested above.
            return false;
        }

        #endregion
    }
}
