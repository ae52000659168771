/*
 * Validates the part preview's graphics data and then runs the two stages that add entities to the
 * viewport. CheckGraphicsData walks each graphics category in a fixed order and checks that every
 * solid is present and of a type allowed for that category. As it goes, it raises pgbTotal and
 * re-initializes the progress bar. The current ModelingMode decides which categories are checked
 * and which stage completes the model. RunStartPartialModeling runs the first batch of additions
 * and completes only in PartialFirstStep, while RunEndPartialModeling runs the second batch and
 * completes in Total or PartialLastStep. Cancellation is checked after each category or addition
 * and ends the method at once.
 */
using System;
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ElnoRa.Graphics.Properties;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// ビューポートのプレビューワークユニットに関する機能を提供します。
    /// </summary>
    public partial class PartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
    {
        #region " Function "

        /// <summary>
        /// Returns true only when RefreshProgressBar succeeds at the end of the block that applies.
        /// Returns false on the first null solid, disallowed solid type, invalid legend or
        /// cancellation. Total checks both blocks, PartialFirstStep only the first, PartialLastStep
        /// only the second, and any other mode falls through to false.
        /// </summary>
        protected override bool CheckGraphicsData()
        {
            SetProgressBarText(Traduction.TradWord("Climate.PreviewSolid3D.CheckSolidDatas"));

            if (Mode == ModelingMode.Total || Mode == ModelingMode.PartialFirstStep)
            {
                // If this call returns false the first block is skipped. In PartialFirstStep the
                // method then reaches the final false, but in Total the second block is still
                // checked.
                if (RefreshProgressBar())
                {
                    if (this.partGraphics != null)
                    {
                        // Unlike the other categories, where a null or empty Solids list is simply
                        // skipped, a present part with no solids or a null first solid fails the
                        // whole check. Only the first part solid is examined.
                        if (this.partGraphics != null && (this.partGraphics.Solids == null || this.partGraphics.Solids.Count == 0 || this.partGraphics.Solids[0]?.Solid == null))
                            return false;

                        // The first part solid must be an ExtrudedSolid or a SweptSolid; any other
                        // type fails the check.
                        if (!(this.partGraphics.Solids[0].Solid is ExtrudedSolid) && !(this.partGraphics.Solids[0].Solid is SweptSolid))
                            return false;

                        // The part counts as a single progress step, however many solids it holds.
                        ++pgbTotal;
                        InitializeProgressBar(pgbTotal);
                    }
                    // Each category is followed by a cancellation check, and cancelling makes the
                    // whole check return false rather than a partial result.
                    if (IsCanceled()) return false;

                    if (this.outlineGraphics != null)
                    {
                        // A null or empty list passes this category and adds nothing to pgbTotal.
                        if (this.outlineGraphics.Solids != null && this.outlineGraphics.Solids.Count > 0)
                        {
                            foreach (var item in this.outlineGraphics.Solids)
                            {
                                if (item.Solid == null)
                                    return false;

                                if (!(item.Solid is ExtrudedSolid))
                                    return false;

                                // Every accepted solid adds one step and re-initializes the bar
                                // with the new total. For example, a part plus three outline
                                // solids raise pgbTotal by 4. The RefreshProgressBar results
                                // inside the loops do not affect the return value.
                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;

                    if (this.inlineGraphics != null)
                    {
                        if (this.inlineGraphics.Solids != null && this.inlineGraphics.Solids.Count > 0)
                        {
                            foreach (var item in this.inlineGraphics.Solids)
                            {
                                if (item.Solid == null)
                                    return false;

                                if (!(item.Solid is ExtrudedSolid))
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;

                    // アニメーション有りのヘッドPCDHOLEはSweptmSolidかPlalarSolidが入ってくる。
                    if (this.chamferGraphics != null)
                    {
                        if (this.chamferGraphics.Solids != null && this.chamferGraphics.Solids.Count > 0)
                        {
                            foreach (var item in this.chamferGraphics.Solids)
                            {
                                if (item.Solid == null)
                                    return false;

                                if (!(item.Solid is SweptSolid) && !(item.Solid is PlanarSolid))
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;

                    if (this.cutGraphics != null)
                    {
                        if (this.cutGraphics.Solids != null && this.cutGraphics.Solids.Count > 0)
                        {
                            foreach (var item in this.cutGraphics.Solids)
                            {
                                if (item.Solid == null)
                                    return false;

                                if (!(item.Solid is ExtrudedSolid))
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;

                    if (this.macroGraphics != null)
                    {
                        if (this.macroGraphics.Solids != null && this.macroGraphics.Solids.Count > 0)
                        {
                            foreach (var item in this.macroGraphics.Solids)
                            {
                                if (item.Solid == null)
                                    return false;

                                // Macro solids have the widest rule of the first block: extruded,
                                // planar or swept solids are all accepted.
                                if (!(item.Solid is ExtrudedSolid) && !(item.Solid is PlanarSolid) && !(item.Solid is SweptSolid))
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;

                    // PartialFirstStep stops here, so hole, scribing, milling and the later
                    // categories are never checked in that mode.
                    if (Mode == ModelingMode.PartialFirstStep) return RefreshProgressBar();
                }
            }


            // Reached in Total after the first block passes, or when its opening
            // RefreshProgressBar returned false, and directly in PartialLastStep.
            if (Mode == ModelingMode.Total || Mode == ModelingMode.PartialLastStep)
            {
                if (RefreshProgressBar())
                {
                    if (this.holeGraphics != null)
                    {
                        if (this.holeGraphics.Solids != null && this.holeGraphics.Solids.Count > 0)
                        {
                            foreach (var item in this.holeGraphics.Solids)
                            {
                                if (item.Solid == null)
                                    return false;

                                // The allowed hole types depend on the viewport modeling options,
                                // which are read again for each item. With Mesh, or with Real and
                                // ShowRealHolesSolids set, extruded, cone, spring and planar
                                // solids are accepted. With Real and the flag cleared, only
                                // PlanarSolid is accepted.
                                if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Mesh || (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real && this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids))
                                {
                                    if (!(item.Solid is ExtrudedSolid) && !(item.Solid is ConeSolid) && !(item.Solid is SpringSolid) && !(item.Solid is PlanarSolid))
                                        return false;
                                }
                                else
                                {
                                    if (!(item.Solid is PlanarSolid))
                                        return false;
                                }

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;

                    if (this.scribingGraphics != null)
                    {
                        if (this.scribingGraphics.Solids != null && this.scribingGraphics.Solids.Count > 0)
                        {
                            foreach (var item in this.scribingGraphics.Solids)
                            {
                                if (item.Solid == null)
                                    return false;

                                // Scribings follow the same pattern with ShowRealScribingsSolids.
                                // Mesh, or Real with the flag set, requires a SweptSolid;
                                // otherwise only a PlanarSolid passes.
                                if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Mesh || (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real && this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids))
                                {
                                    if (!(item.Solid is SweptSolid))
                                        return false;
                                }
                                else
                                {
                                    if (!(item.Solid is PlanarSolid))
                                        return false;
                                }

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;

                    if (this.millingGraphics != null)
                    {
                        if (this.millingGraphics.Solids != null && this.millingGraphics.Solids.Count > 0)
                        {
                            foreach (var item in this.millingGraphics.Solids)
                            {
                                if (item.Solid == null)
                                    return false;

                                // Milling uses ShowRealPocketingsSolids. Mesh, or Real with that
                                // flag set, requires an ExtrudedSolid; otherwise a PlanarSolid.
                                if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Mesh || (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real && this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids))
                                {
                                    if (!(item.Solid is ExtrudedSolid))
                                        return false;
                                }
                                else
                                {
                                    if (!(item.Solid is PlanarSolid))
                                        return false;
                                }

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;
                    // Leadcuts and toolpaths are checked only when profileType is Single. For any
                    // other profile type both categories and their cancellation checks are
                    // skipped, so their contents can never fail validation.
                    if (profileType == ProfileType.Single)
                    {
                        if (this.leadcutGraphics != null)
                        {
                            if (this.leadcutGraphics.Solids != null && this.leadcutGraphics.Solids.Count > 0)
                            {
                                foreach (var item in this.leadcutGraphics.Solids)
                                {
                                    if (item.Solid == null)
                                        return false;

                                    if (!(item.Solid is PlanarSolid))
                                        return false;

                                    ++pgbTotal;
                                    InitializeProgressBar(pgbTotal);
                                    RefreshProgressBar();
                                }
                            }
                        }
                        if (IsCanceled()) return false;
                    }
                    if (profileType == ProfileType.Single)
                    {
                        if (this.toolpathGraphics != null)
                        {
                            if (this.toolpathGraphics.Solids != null && this.toolpathGraphics.Solids.Count > 0)
                            {
                                foreach (var item in this.toolpathGraphics.Solids)
                                {
                                    if (item.Solid == null)
                                        return false;

                                    if (!(item.Solid is PlanarSolid))
                                        return false;

                                    ++pgbTotal;
                                    InitializeProgressBar(pgbTotal);
                                    RefreshProgressBar();
                                }
                            }
                        }
                        if (IsCanceled()) return false;
                    }

                    // Marking entries pass only as TextSolid, with no dependence on the modeling
                    // options.
                    if (this.markingGraphics != null)
                    {
                        if (this.markingGraphics.Solids != null && this.markingGraphics.Solids.Count > 0)
                        {
                            foreach (var item in this.markingGraphics.Solids)
                            {
                                if (item.Solid == null)
                                    return false;

                                if (!(item.Solid is TextSolid))
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;

                    if (this.foldGraphics != null)
                    {
                        if (this.foldGraphics.Solids != null && this.foldGraphics.Solids.Count > 0)
                        {
                            foreach (var item in this.foldGraphics.Solids)
                            {
                                if (item.Solid == null)
                                    return false;

                                if (!(item.Solid is PlanarSolid))
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;

                    // Legends are validated by content instead of solid type. Each one needs a
                    // non-empty label and a color other than Color.Empty, and each accepted legend
                    // adds one progress step.
                    if (this.legendGraphics != null)
                    {
                        if (this.legendGraphics.Legends != null && this.legendGraphics.Legends.Count > 0)
                        {
                            foreach (var item in this.legendGraphics.Legends)
                            {
                                if (string.IsNullOrEmpty(item.Label))
                                    return false;

                                // System.Drawing compares colors by value, state and name, so only
                                // the unset Color.Empty is rejected. A fully transparent color
                                // built from ARGB components is a different value and passes.
                                if (item.Color == Color.Empty)
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }
                    if (IsCanceled()) return false;

                    // In Total and PartialLastStep, the result after every category has passed is
                    // whatever this final refresh returns.
                    return RefreshProgressBar();
                }
            }

            // Reached for modes other than the three handled above, or when the opening
            // RefreshProgressBar of the block that would decide the result returned false.
            return false;
        }

        /// <summary>
        /// Runs seven additions in a fixed order, with the nest-cut ones before the single-cut
        /// ones. It ends the model only in PartialFirstStep.
        /// </summary>
        protected override void RunStartPartialModeling()
        {
            SetProgressBarText(Traduction.TradWord("Core.ProgressBar.PartialModeling"));
            {
                if (RefreshProgressBar())
                {
                    // With no viewport nothing is added and CompleteModeling is not called, yet
                    // the method returns normally.
                    if (this.viewport != null)
                    {
                        // A cancellation after any step skips all remaining additions and the
                        // completion below.
                        this.AddNestCutFoldPCDGraphicsDatas();
                        if (IsCanceled()) return;

                        this.AddNestCutHeadPCDGraphicsDatas();
                        if (IsCanceled()) return;

                        this.AddNestCutDowelBushingHolesSolids();
                        if (IsCanceled()) return;

                        this.AddNestCutTabBracketsSolids();
                        if (IsCanceled()) return;

                        this.AddNestCutGraphicsDatas();
                        if (IsCanceled()) return;

                        this.AddSingleCutFoldPCDGraphicsDatas();
                        if (IsCanceled()) return;

                        this.AddSingleCutHeadPCDGraphicsDatas();
                        if (IsCanceled()) return;

                        // Only PartialFirstStep completes the model here. In Total and
                        // PartialLastStep, completion happens in RunEndPartialModeling.
                        if (Mode == ModelingMode.PartialFirstStep)
                        {
                            this.CompleteModeling();
                            if (IsCanceled()) return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the start stage, this stage sets no progress text of its own. It adds the part
        /// and eight further groups, then completes the model for Total and PartialLastStep.
        /// </summary>
        protected override void RunEndPartialModeling()
        {
            if (RefreshProgressBar())
            {
                if (this.viewport != null)
                {
                    // A null or empty parts list ends the stage before anything is added, so
                    // CompleteModeling is also skipped.
                    if (this.parts == null || this.parts.Count <= 0)
                        return;

                    // AddPart is called only in PartialLastStep, through
                    // multiThreading.InvokeMethod. Total mode does not call it here, and no
                    // cancellation check follows it.
                    if (Mode == ModelingMode.PartialLastStep)
                    {
                        this.multiThreading.InvokeMethod(() =>
                        {
                            this.AddPart();
                        });
                    }
                    // The eight additions run in this fixed order, each followed by a cancellation
                    // check that skips the rest and the completion.
                    AddMeasureScribingSolids();
                    if (IsCanceled()) return;

                    AddLabel();
                    if (IsCanceled()) return;

                    AddLeadcuts();
                    if (IsCanceled()) return;

                    AddGeneralLegend();
                    if (IsCanceled()) return;

                    AddGeneralEntityMark();
                    if (IsCanceled()) return;

                    AddFillSolids();
                    if (IsCanceled()) return;

                    AddScribings();
                    if (IsCanceled()) return;

                    AddPocketScribings();
                    if (IsCanceled()) return;

                    // Only Total and PartialLastStep complete the model here. PartialFirstStep
                    // already completed in RunStartPartialModeling.
                    if (Mode == ModelingMode.Total || Mode == ModelingMode.PartialLastStep)
                    {
                        CompleteModeling();
                        if (IsCanceled()) return;
                    }
                }
            }
        }

        #endregion  // Function
    }
}
