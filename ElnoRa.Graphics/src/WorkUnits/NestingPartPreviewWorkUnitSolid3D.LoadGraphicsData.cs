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
        /// Gathers the prepared solids for one nesting part into the work unit's fields, choosing
        /// which cached variant to use from the 3D modelling options. In PartialFirstStep only the
        /// first block runs and true is returned once the profile, outlines, inlines, chamfers,
        /// breaks, macros and brep are chosen; PartialLastStep runs only the second block; Normal
        /// runs both in one call. It returns false when cancelled, when the object is not a nesting
        /// part, or when its entities or part are missing.
        /// </summary>
        protected override bool LoadGraphicsData()
        {
            SetProgressBarText(Traduction.TradWord("Creation geometrie..."));

            // This first block picks the part profile and the features that depend on the profile
            // type. The second block reads ra, which is set here, so in split mode
            // PartialFirstStep must run before PartialLastStep on the same instance.
            if (mode == ModelingMode.Normal || mode == ModelingMode.PartialFirstStep)
            {
                // RefreshProgressBar returning true stops this block, and in Normal mode the
                // second block is then tried on its own.
                if (!RefreshProgressBar() && graphics.Type == ObjectType.NestingPart)
                {
                    var info = graphics as NestingPartObject;

                    if (info.Entities != null && info.Part != null)
                    {
                        var partInfo = info.Part;

                        // Real solids are used when the mode is Real, or when it is Normal and
                        // real profile solids are asked for. Any other mode only ever gets fast
                        // solids.
                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
                            (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Normal &&
                             viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids))
                        {
                            // The fallback order is real deformed, fast deformed, real flat, fast
                            // flat. A deformed request can therefore end with a flat profile, and
                            // ra below records which one was actually found.
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids)
                            {
                                rb = partInfo.RealDeformedPartProfileSolids;
                                if (rb == null)
                                    rb = partInfo.FastDeformedPartProfileSolids;
                                if (rb == null)
                                    rb = partInfo.RealPartProfileSolids;
                                if (rb == null)
                                    rb = partInfo.FastPartProfileSolids;
                            }
                            else
                            {
                                rb = partInfo.RealPartProfileSolids;
                                if (rb == null)
                                    rb = partInfo.FastPartProfileSolids;
                            }
                        }
                        else
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids)
                            {
                                rb = partInfo.FastDeformedPartProfileSolids;
                                if (rb == null)
                                    rb = partInfo.FastPartProfileSolids;
                            }
                            else
                            {
                                rb = partInfo.FastPartProfileSolids;
                            }
                        }

                        // ra follows the profile solid actually chosen, not the ShowDeformedSolids
                        // option. Every later feature picks deformed or flat to match that
                        // profile. If no profile solid exists, ra keeps whatever value it already
                        // held.
                        qz = partInfo.GetProfileType();
                        if (rb != null)
                            ra = rb.ItemData.Deformation == DeformationState.Deformed;

                        if (IsCanceled()) return false;

                        // Outlines, inlines and chamfers are only loaded for Default profiles.
                        // Breaks and macros are only loaded for Raw profiles. Other profile types
                        // get none of these five.
                        if (qz == ProfileType.Plate)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateOutlines)
                            {
                                // The deformed outline falls back to the flat one when it is
                                // missing, so the feature is still shown even if it does not match
                                // a deformed profile.
                                if (ra)
                                {
                                    rd = partInfo.DeformedOutlineSolids;
                                    if (rd == null)
                                        rd = partInfo.OutlineSolids;
                                }
                                else
                                    rd = partInfo.OutlineSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        if (qz == ProfileType.Plate)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateInlines)
                            {
                                if (ra)
                                {
                                    re = partInfo.DeformedInlineSolids;
                                    if (re == null)
                                        re = partInfo.InlineSolids;
                                }
                                else
                                    re = partInfo.InlineSolids;
                            }
                        }

                        if (IsCanceled()) return false;
                        if (qz == ProfileType.Plate)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateChamfers)
                            {
                                if (ra)
                                {
                                    rg = partInfo.DeformedChamferSolids;
                                    if (rg == null)
                                        rg = partInfo.ChamferSolids;
                                }
                                else
                                    rg = partInfo.ChamferSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        if (qz == ProfileType.Beam)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateBreaks)
                            {
                                // Breaks and macros have a single variant, so the deformation
                                // state plays no part in choosing them.
                                rc = partInfo.BreakSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        if (qz == ProfileType.Beam)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMacros)
                            {
                                rf = partInfo.MacroSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        // The boundary representation is only taken when complex part management
                        // is on. Otherwise rq keeps its earlier value.
                        if (Param.ComplexPartManagement)
                        {
                            rq = partInfo.PartProfileBrep;
                        }

                        if (IsCanceled()) return false;

                        // In split mode this ends the first step, leaving the rest to a later
                        // PartialLastStep call.
                        if (mode == ModelingMode.PartialFirstStep) return true;
                    }
                }
            }

            // Lead-cuts, toolpaths, folds, scribings, holes, pockets, markings and legends do not
            // depend on the profile type, only on the options and on ra.
            if (mode == ModelingMode.Normal || mode == ModelingMode.PartialLastStep)
            {
                if (!RefreshProgressBar() && graphics.Type == ObjectType.NestingPart)
                {
                    var info = graphics as NestingPartObject;

                    if (info.Entities != null && info.Part != null)
                    {
                        var partInfo = info.Part;

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts)
                        {
                            if (ra)
                            {
                                rk = partInfo.DeformedLeadcutSolids;
                                if (rk == null)
                                    rk = partInfo.LeadcutSolids;
                            }
                            else
                                rk = partInfo.LeadcutSolids;
                        }

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolpaths)
                        {
                            rl = partInfo.ToolpathSolids;
                        }

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds)
                        {
                            // Fold solids are only loaded for a flat part. With a deformed profile
                            // rn is left unassigned by this call.
                            if(!ra)
                                rn = partInfo.FoldSolids;
                        }

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Normal &&
                                 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids))
                            {
                                // For a deformed part the chain runs real deformed, fast deformed,
                                // real flat, fast flat. For a flat part it runs real flat, then
                                // fast flat through the check that follows.
                                if (ra)
                                {
                                    rh = partInfo.RealDeformedScribingSolids;
                                    if (rh == null)
                                        rh = partInfo.FastDeformedScribingSolids;
                                    if (rh == null)
                                        rh = partInfo.RealScribingSolids;
                                    if (rh == null)
                                        rh = partInfo.FastScribingSolids;
                                }
                                else
                                    rh = partInfo.RealScribingSolids;

                                // This extra check only matters for the flat branch. After the
                                // deformed chain it is redundant but harmless.
                                if (rh == null)
                                    rh = partInfo.FastScribingSolids;
                            }
                            else
                            {
                                if (ra)
                                {
                                    rh = partInfo.FastDeformedScribingSolids;
                                    if (rh == null)
                                        rh = partInfo.FastScribingSolids;
                                }
                                else
                                    rh = partInfo.FastScribingSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        // The flag that turns on hole legends further down also controls the hole
                        // solids here.
                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Normal &&
                                 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids))
                            {
                                if (ra)
                                {
                                    ri = partInfo.RealDeformedHoleSolids;
                                    if (ri == null)
                                        ri = partInfo.FastDeformedHoleSolids;
                                    if (ri == null)
                                        ri = partInfo.RealHoleSolids;
                                    if (ri == null)
                                        ri = partInfo.FastHoleSolids;
                                }
                                else
                                    ri = partInfo.RealHoleSolids;

                                // As with scribings, this gives the flat real hole solids their
                                // fast fallback.
                                if (ri == null)
                                    ri = partInfo.FastHoleSolids;
                            }
                            else
                            {
                                if (ra)
                                {
                                    ri = partInfo.FastDeformedHoleSolids;
                                    if (ri == null)
                                        ri = partInfo.FastHoleSolids;
                                }
                                else
                                    ri = partInfo.FastHoleSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        // Pocketing is stored under the milling solid properties, and the same
                        // real/fast and deformed/flat fallback rules apply.
                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings)
                        {
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Normal &&
                                 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids))
                            {
                                if (ra)
                                {
                                    rj = partInfo.RealDeformedMillingSolids;
                                    if (rj == null)
                                        rj = partInfo.FastDeformedMillingSolids;
                                    if (rj == null)
                                        rj = partInfo.RealMillingSolids;
                                    if (rj == null)
                                        rj = partInfo.FastMillingSolids;
                                }
                                else
                                    rj = partInfo.RealMillingSolids;

                                // This gives the flat real milling solids their fast fallback.
                                if (rj == null)
                                    rj = partInfo.FastMillingSolids;
                            }
                            else
                            {
                                if (ra)
                                {
                                    rj = partInfo.FastDeformedMillingSolids;
                                    if (rj == null)
                                        rj = partInfo.FastMillingSolids;
                                }
                                else
                                {
                                    rj = partInfo.FastMillingSolids;
                                }
                            }
                        }

                        if (IsCanceled()) return false;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings)
                        {

                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Normal &&
                                 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids))
                            {
                                if (ra)
                                {
                                    rm = partInfo.RealDeformedMarkingSolids;
                                    if (rm == null)
                                        rm = partInfo.FastDeformedMarkingSolids;
                                    if (rm == null)
                                        rm = partInfo.RealMarkingSolids;
                                    if (rm == null)
                                        rm = partInfo.FastMarkingSolids;
                                }
                                else
                                    rm = partInfo.RealMarkingSolids;

                                // This gives the flat real marking solids their fast fallback.
                                if (rm == null)
                                    rm = partInfo.FastMarkingSolids;
                            }
                            else
                            {
                                if (ra)
                                {
                                    rm = partInfo.FastDeformedMarkingSolids;
                                    if (rm == null)
                                        rm = partInfo.FastMarkingSolids;
                                }
                                else
                                    rm = partInfo.FastMarkingSolids;
                            }
                        }

                        if (IsCanceled()) return false;

                        // Legends are tied to ActivateHoles rather than a flag of their own, and
                        // they have no deformed variant.
                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                        {
                            ro = partInfo.HoleLegends;
                        }

                        if (IsCanceled()) return false;
                        return true;
                    }
                }
            }

            // This is reached when the mode matches neither block, when the object is not a
            // nesting part, when its entities or part are null, or when the progress bar refresh
            // stops loading.
            return false;
        }

        #endregion
    }
}
