/*
 * Checks that the solids gathered for an assembly preview are of the kinds each collection field
 * allows, and stops at the first null solid or wrong kind. CheckGraphicsData walks the collection
 * fields in a fixed order chosen by the mode field. The first step covers the profile, bottom and
 * outline collections. The last step covers the inline, outline-cut, hole, milling and assembly
 * collections, and Full mode runs both steps in turn. Each accepted solid increments the shared
 * pgbTotal counter and re-initialises and refreshes the progress bar with it. IsCanceled is polled
 * between entries, and a cancel aborts the check with false.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.GraphicsData;
using g = Jalvavel.Graphics.Solids;

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed partial class AssemblyPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        #region Protected Methods

        /// <summary>
        /// Returns true only when a step reaches its closing RefreshProgressBar call and that call
        /// returns true. A null solid, a disallowed kind, a cancel, a failed opening refresh, or a
        /// mode other than Full, PartialFirstStep and PartialLastStep gives false. Its only writes
        /// visible here are to pgbTotal and, through the progress bar calls, the bar itself.
        /// </summary>
        protected override bool CheckGraphicsData()
        {
            // The caption is set once, before either step runs, so in Full mode both steps run
            // under the same text.
            SetProgressBarText(Traduction.TradWord(global::eu.bst(6270)));

            // Full enters this block and later the last-step block too, because the first step
            // returns early only in PartialFirstStep mode. A Full run that passes the first step
            // keeps going into the last step.
            if (ModelingMode.Full == mode || ModelingMode.PartialFirstStep == mode)
            {
                #region First Step

                // If RefreshProgressBar returns false, or profileSolids is null or empty, the whole first
                // step is skipped, including the bottomCutSolids, bottomCutPreviews, outlineCutSolids, outlineSolids and outlinePreviews checks nested inside it.
                if (RefreshProgressBar() && profileSolids != null && profileSolids.Count > 0)
                {
                    // Only the dictionary values are examined; the keys play no part in the check.
                    // Enumeration order only decides which failure is met first when several
                    // entries are invalid.
                    foreach (SolidData solidData in profileSolids.Values)
                    {
                        // A null value in profileSolids is skipped without failing and without
                        // adding to pgbTotal.
                        if (solidData != null)
                        {
                            // A SolidData with no Solid fails the whole check at once. No later
                            // entry or collection is examined, and pgbTotal keeps whatever count
                            // it had reached.
                            if (solidData.Solid == null) return false;

                            // Entries in profileSolids may be either extruded or swept; every other kind
                            // fails.
                            if (!(solidData.Solid is g.ExtrudedSolid))
                                if (!(solidData.Solid is g.SweptSolid)) return false;

                            // pgbTotal grows by one for each accepted solid, and
                            // InitializeProgressBar gets the new total each time. For example,
                            // three accepted profile solids raise pgbTotal by 3 from its value on
                            // entry. The RefreshProgressBar result is ignored here; only the
                            // refreshes at the step boundaries affect the return value.
                            pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                        }
                        // Cancellation is polled after each profileSolids entry, including null ones, so a
                        // cancel takes effect between entries rather than only at the end.
                        if (IsCanceled()) return false;
                    }

                    // A null or empty bottomCutSolids map is passed over and counts as valid.
                    // Every collection map below follows the same pattern: a null map, a null
                    // value, and a null or empty Solids list are all passed over.
                    if (bottomCutSolids != null && bottomCutSolids.Count > 0)
                    {
                        // Each map value is a SolidCollectionData, so one key can contribute
                        // several solids. Each solid in its list is checked and counted on its
                        // own.
                        foreach (SolidCollectionData solidCollectionData in bottomCutSolids.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                // An empty Solids list passes and adds nothing to pgbTotal.
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        if (solidData.Solid == null) return false;
                                        // bottomCutSolids accepts extruded solids only.
                                        if (!(solidData.Solid is g.ExtrudedSolid)) return false;

                                        pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                                    }
                                }
                            }
                            // The cancel poll comes after each map value and outside the null
                            // checks, so a null or empty entry still gives a cancel the chance to
                            // take effect.
                            if (IsCanceled()) return false;
                        }
                    }

                    // When bottomCutSolids was non-empty, this poll repeats the last in-loop poll.
                    // When the map was null or empty, it is the only poll between profileSolids
                    // and bottomCutPreviews.
                    if (IsCanceled()) return false;

                    // bottomCutPreviews uses the same extruded-only rule as bottomCutSolids, so a
                    // solid valid in one of these maps is valid in the other.
                    if (bottomCutPreviews != null && bottomCutPreviews.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in bottomCutPreviews.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        if (solidData.Solid == null) return false;
                                        // bottomCutPreviews accepts extruded solids only.
                                        if (!(solidData.Solid is g.ExtrudedSolid)) return false;

                                        // All collections share one pgbTotal. After a successful
                                        // Full run, it has grown by the number of accepted solids
                                        // across both steps.
                                        pgbTotal++;
                                        InitializeProgressBar(pgbTotal);
                                        RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    if (IsCanceled()) return false;

                    // Here the order of the tests is reversed: swept is tested first, then
                    // extruded. The result is the same, since either kind passes.
                    if (outlineCutSolids != null && outlineCutSolids.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in outlineCutSolids.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        if (solidData.Solid == null) return false;
                                        // outlineCutSolids accepts swept or extruded solids.
                                        if (!(solidData.Solid is g.SweptSolid)) 
                                            if (!(solidData.Solid is g.ExtrudedSolid)) return false;

                                        pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    if (IsCanceled()) return false;

                    // outlineSolids is stricter than outlineCutSolids: a SweptSolid accepted in
                    // outlineCutSolids fails in this map.
                    if (outlineSolids != null && outlineSolids.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in outlineSolids.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        if (solidData.Solid == null) return false;
                                        // outlineSolids accepts extruded solids only.
                                        if (!(solidData.Solid is g.ExtrudedSolid)) return false;

                                        pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    if (IsCanceled()) return false;

                    // outlinePreviews is the last collection of the first step. The poll after it
                    // runs before the PartialFirstStep return.
                    if (outlinePreviews != null && outlinePreviews.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in outlinePreviews.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        // Planar solids pass here but not in outlineSolids, so
                                        // moving a planar entry from this map to outlineSolids
                                        // would make the check fail.
                                        if (solidData.Solid == null) return false;
                                        // outlinePreviews accepts extruded or planar solids.
                                        if (!(solidData.Solid is g.ExtrudedSolid))
                                            if(!(solidData.Solid is g.PlanarSolid)) return false;

                                        pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    if (IsCanceled()) return false;

                    // In PartialFirstStep mode, the result is whatever this final refresh returns.
                    // In Full mode the code goes on to the last step, so passing the first step
                    // alone never yields true for Full.
                    if (ModelingMode.PartialFirstStep == mode) return RefreshProgressBar();
                }

                #endregion First Step
            }

            // PartialLastStep starts here with no first-step checks. Full arrives here either
            // after a passed first step or after the first step was skipped by its guard. So an
            // empty profileSolids does not stop a Full check from validating the last-step
            // collections.
            if (ModelingMode.Full == mode || ModelingMode.PartialLastStep == mode)
            {
                #region Last Step

                // If this refresh returns false, the whole last step is skipped and the method
                // falls through to the final return false. That holds in Full mode even when the
                // first step passed.
                if (RefreshProgressBar())
                {
                    #region Displayed Solids

                    // Unlike the first step, the last step has no cancel poll between collections,
                    // only after each map value. A cancel is therefore noticed only while a map
                    // with at least one value is being walked.
                    if (inlineCutSolids != null && inlineCutSolids.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in inlineCutSolids.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        // The options chain below is read again for each solid,
                                        // not once per call. Each solid is judged by the options
                                        // current at the moment it is checked.
                                        if (solidData.Solid == null) return false;

                                        // The accepted kinds for inlineCutSolids depend on the display options
                                        // read for each solid. In Sketch mode, or in Real mode
                                        // with ShowRealHolesSolids set, inlineCutSolids accepts extruded, cone,
                                        // spring or planar solids. In Real mode without that
                                        // option, inlineCutSolids accepts planar solids only.
                                        if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Sketch
                                            ||
                                            (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real
                                            && this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids))
                                        {
                                            // The nested tests accept the solid when any one of
                                            // the four type tests matches, and is also matches
                                            // derived types. Example: in Real mode with
                                            // ShowRealHolesSolids false, a ConeSolid fails; with
                                            // it true, the same solid passes.
                                            if (!(solidData.Solid is g.ExtrudedSolid))
                                                if (!(solidData.Solid is g.ConeSolid))
                                                    if (!(solidData.Solid is g.SpringSolid))
                                                        if (!(solidData.Solid is g.PlanarSolid))
                                                            return false;
                                        }
                                        else if(!(solidData.Solid is g.PlanarSolid)) return false;

                                        // Counting happens only after the kind test passes, so a
                                        // rejected solid never adds to pgbTotal.
                                        pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    // outlineCutPreviews is checked with the same null and empty handling as
                    // inlineCutSolids. Only the accepted kinds and the option flag differ.
                    if (outlineCutPreviews != null && outlineCutPreviews.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in outlineCutPreviews.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        // In Sketch mode the ShowReal flags below play no part,
                                        // and the solid-producing branch is always taken.
                                        if (solidData.Solid == null) return false;

                                        // outlineCutPreviews follows the same rule, keyed on
                                        // ShowRealScribingsSolids. A solid-producing setting
                                        // requires swept solids; otherwise outlineCutPreviews requires planar
                                        // solids.
                                        if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Sketch
                                            ||
                                            (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real
                                            && this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids))
                                        {
                                            // Under the solid-producing setting planar solids are
                                            // rejected, and without it swept solids are rejected.
                                            // Toggling ShowRealScribingsSolids in Real mode can
                                            // therefore turn a passing collection into a failing
                                            // one.
                                            if (!(solidData.Solid is g.SweptSolid))
                                                return false;
                                        }
                                        else if(!(solidData.Solid is g.PlanarSolid)) 
                                            return false;

                                        pgbTotal++; 
                                        InitializeProgressBar(pgbTotal); 
                                        RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    // inlineCutPreviews accepts narrower kinds than inlineCutSolids: cone and
                    // spring solids never pass here in either branch.
                    if (inlineCutPreviews != null && inlineCutPreviews.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in inlineCutPreviews.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        if (solidData.Solid == null) return false;

                                        // inlineCutPreviews follows the same rule, keyed on
                                        // ShowRealPocketingsSolids. A solid-producing setting
                                        // requires extruded solids; otherwise inlineCutPreviews requires planar
                                        // solids.
                                        if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Sketch
                                            ||
                                            (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real
                                            && this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids))
                                        {
                                            // Under Sketch mode, or Real mode with
                                            // ShowRealPocketingsSolids, only extruded solids pass,
                                            // so a planar preview fails here.
                                            if (!(solidData.Solid is g.ExtrudedSolid)) return false;
                                        }
                                        else
                                        {
                                            // Any SolidsMode other than Sketch or Real also takes
                                            // this planar branch, because the condition above
                                            // tests only those two values.
                                            if (!(solidData.Solid is g.PlanarSolid)) return false;
                                        }

                                        pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    // holeSolids accepts the same kind whatever the options are, unlike
                    // inlineCutSolids, whose accepted kinds change with SolidsMode and
                    // ShowRealHolesSolids.
                    if (holeSolids != null && holeSolids.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in holeSolids.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        // This check is the same as the one for holePreviews
                                        // below, so both hole maps pass or fail on the same kinds.
                                        if (solidData.Solid == null) return false;
                                        // holeSolids accepts planar solids only, whatever the display
                                        // options are.
                                        if (!(solidData.Solid is g.PlanarSolid)) return false;

                                        pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    // holePreviews follows holeSolids with no cancel poll between the two maps
                    // apart from the per-entry polls.
                    if (holePreviews != null && holePreviews.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in holePreviews.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        if (solidData.Solid == null) return false;
                                        // holePreviews accepts planar solids only.
                                        if (!(solidData.Solid is g.PlanarSolid)) return false;

                                        pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    // millingSolids is the only collection checked for TextSolid. A TextSolid
                    // placed in any other map would fail there.
                    if (millingSolids != null && millingSolids.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in millingSolids.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        // A solid of any other kind, including a planar one, fails
                                        // the check here.
                                        if (solidData.Solid == null) return false;
                                        // millingSolids accepts text solids only.
                                        if (!(solidData.Solid is g.TextSolid)) return false;

                                        pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    // millingPreviews pairs with millingSolids but accepts only planar solids, so
                    // the text solid and its preview must be of different kinds to pass.
                    if (millingPreviews != null && millingPreviews.Count > 0)
                    {
                        foreach (SolidCollectionData solidCollectionData in millingPreviews.Values)
                        {
                            if (solidCollectionData != null)
                            {
                                if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                    {
                                        if (solidData.Solid == null) return false;
                                        // millingPreviews accepts planar solids only.
                                        if (!(solidData.Solid is g.PlanarSolid)) return false;

                                        pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                                    }
                                }
                            }
                            if (IsCanceled()) return false;
                        }
                    }

                    #endregion Displayed Solids

                    #region Undisplayed Solids

                    // assemblySolids is a single collection rather than a map of collections. Its solids must
                    // all be swept, and there is no cancel check inside this loop.
                    if (assemblySolids != null)
                    {
                        // A null assemblySolids, a null Solids list or an empty one is accepted
                        // without counting anything.
                        if (assemblySolids.Solids != null && assemblySolids.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in assemblySolids.Solids)
                            {
                                // A null Solid fails here as in every other collection.
                                if (solidData.Solid == null) return false;
                                if (!(solidData.Solid is g.SweptSolid)) return false;

                                // No cancel poll runs inside or after this loop, so a cancel made
                                // while it runs is not seen by this method. The closing refresh
                                // alone decides the result.
                                pgbTotal++; InitializeProgressBar(pgbTotal); RefreshProgressBar();
                            }
                        }
                    }

                    #endregion Undisplayed Solids

                    // This is the final result for Full and PartialLastStep: true only if every
                    // check passed and this refresh returns true.
                    return RefreshProgressBar();
                }

                #endregion
            }

            // Reached when the mode is none of the three handled values, when PartialFirstStep's
            // guard fails, or when the last step's opening refresh returns false.
            return false;
        }

        #endregion Protected Methods
    }
}
