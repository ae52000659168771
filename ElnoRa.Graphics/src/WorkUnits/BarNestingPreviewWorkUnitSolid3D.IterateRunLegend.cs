/*
 * Builds the hole legend and the remnant preview solids for one nesting run of a bar nesting
 * preview. IterateMakeLegendAndGraphicsItemForRun gathers hole properties from _partholes, orders
 * them without duplicates, stores them in _partHolesProperties and turns each one into a
 * HoleLegend graphics item in _holesItems. IterateRunLegend reads those two fields to build
 * _holesGraphicLegendItems, so it is meant to run after the other method. SetPureRunAtIndex fills
 * _remains with solids for the stock before the first piece and after the last piece of a run,
 * built from a clone of that run's profile.
 */
using Jalvavel.Graphics;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Graphics;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProfileItems;
using System.Linq;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base;
using System;
using GraphicsType = Jalvavel.Graphics.GraphicsType;
namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        #region private method        

        /// <summary>
        /// Does nothing while _partHolesProperties is null or empty. _holesGraphicLegendItems is
        /// replaced only after the first RefreshProgressBar returns true. An item whose refresh
        /// returns false is skipped but the loop goes on, while a false UpdateProgressBar stops the
        /// method and leaves the list partly filled.
        /// </summary>
        private void IterateRunLegend()
        {
            // The legend is built only when sorted properties exist, yet it is filled from the
            // graphics items in _holesItems.
            if(_partHolesProperties!= null)
            {
                if (_partHolesProperties.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Updating Legends"));
                    if (RefreshProgressBar())
                    {
                        _holesGraphicLegendItems = new List<GraphicLegendItem> ();
                        foreach (GraphicsItem item in _holesItems)
                        {
                            SetProgressBarText(Traduction.TradWord("Updating Legends"));
                            if (RefreshProgressBar())
                            {
                                GraphicLegendItem legend = new GraphicLegendItem(item.GetLegendData());
                                // Legend entries that compare equal under GraphicLegendItem's
                                // equality are added once, so holes sharing the same legend data
                                // give a single entry.
                                if (!_holesGraphicLegendItems.Contains(legend))
                                    _holesGraphicLegendItems.Add(legend);
                                if (!UpdateProgressBar()) return;
                            }
                        }
                        // Final progress step after the loop; its result is not used.
                        UpdateProgressBar();
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds _holesItems from every hole of every key in _partholes, skipping holes whose
        /// GetProperties returns null.
        /// </summary>
        private void IterateMakeLegendAndGraphicsItemForRun()
        {
            // _holesItems is reset on every call, so it is empty when there are no holes or no properties.
            _holesItems = new List<GraphicsItem>();
            if (_partholes != null && _partholes.Keys.Count > 0)
            {
                List<PartHoleProperties> pros = new List<PartHoleProperties>();
                List<PartHoleProperties> sortedPros = null;
                foreach (int id in _partholes.Keys)
                {
                    foreach (PartHole h in _partholes[id])
                    {
                        PartHoleProperties p = h.GetProperties();
                        if (p != null)
                        {
                            pros.Add(p);
                        }
                    }
                }
                if (pros.Count > 0)
                {
                    // Insertion sort using the < operator: walking back from the end, the walk
                    // passes every item greater than pro and stops at the first one that is not.
                    // Example: with sortedPros [A, C] and A < B < C, inserting B checks C (B < C,
                    // continue), then A (B < A false, break), so tempIndex is 0 and B goes to
                    // index 1, giving [A, B, C].
                    sortedPros = new List<PartHoleProperties>();
                    for (int i = 0; i < pros.Count; i++)
                    {
                        PartHoleProperties pro = pros[i];
                        int tempIndex;
                        int index;
                        if (sortedPros.Count > 0)
                        {
                            for (tempIndex = sortedPros.Count - 1; tempIndex >= 0; tempIndex--)
                            {
                                if (pro < sortedPros[tempIndex])
                                {
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // If pro is smaller than every item, the walk ends with tempIndex at
                            // -1, so index becomes 0 and pro goes to the front.
                            index = tempIndex + 1;
                        }
                        else
                        {
                            index = 0;
                        }

                        // index is the position just after the last item smaller than pro
                        if (!sortedPros.Contains(pro))
                        {
                            // Duplicates are found with Contains, that is by Equals and not by the
                            // < operator; an equal property is dropped and the first one seen
                            // keeps its place.
                            sortedPros.Insert(index, pro);
                        }
                    }
                    // Always true at this point, since the first property is inserted into an
                    // empty list.
                    if (sortedPros.Count > 0)
                    {
                        // _partHolesProperties is set only when at least one property exists; otherwise it keeps
                        // its earlier value.
                        _partHolesProperties = sortedPros;
                        // j is the rank in the sorted order and is passed to GetHoleColor, so a
                        // legend color can depend on that rank; for example, the third entry in
                        // sortedPros gets GetHoleColor(2).
                        int j = 0;
                        foreach (PartHoleProperties s in sortedPros)
                        {
                            {
                                GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.HoleLegend);
                                LegendData data = new LegendData();
                                data.Symbol = s.GetSymbol();
                                data.Color = s.GetHoleColor(j);
                                data.Option = s.GetOption();
                                data.Process = s.GetProcess();
                                data.Label = s.GetLabel();
                                graphicsItem.GraphicsData = data;
                                _holesItems.Add(graphicsItem);
                                j++;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Refills _remains with solids for the unused stock of the cutting whose id is index.
        /// _remains is cleared first, so it stays empty when no cutting has that id or the cutting
        /// has no profile. The same index selects the cutting by id and the bar list in _mainBars.
        /// </summary>
        private void SetPureRunAtIndex(int index)
        {
            _remains.Clear();
            Cam3D cam = ((BarNestingObject)graphics).MainBar.CAM3D.Cam3D;
            CuttingNesting run = cam.Optimizing.Cuttings.GetItemById(index);
            Profile profile = run != null ? run.GetProfile() : null;
            if (run != null)
                if (profile != null)
                {
                    // Both remnant items reference this clone's Id, and each temporary Cam3D holds
                    // the clone in its BaseData.Profiles.
                    Profile runProfileForRealProfileItem = profile.Clone() as Profile;
                    // min is the leftmost X of the run's bars, rounded to six decimals, and
                    // becomes the length of the leading remnant.
                    double min = Math.Round(_mainBars[index].Min(p => p.BoxMin.X), 6);


                    ProfileItemGraphics runProfileGraphicForRealProfileItem = null;
                    Cam3D rc = new Cam3D(Cam3DType.Part);
                    rc.BaseData.Profiles.Add(runProfileForRealProfileItem);
                    PartProfileItem proItem = new PartProfileItem();
                    proItem.Type = ProfileItemType.Cut1;
                    proItem.ProfileType = ProfileType.Profile;
                    proItem.ProfileId = runProfileForRealProfileItem.Id;
                    proItem.Length = min;
                    rc.ProfileItems.PartProfileItems.Add(proItem);
                    // If GetGraphics yields no ProfileItem, the leading remnant adds nothing, but
                    // the trailing remnant is still built.
                    runProfileGraphicForRealProfileItem = proItem.GetGraphics(false).ProfileItem;
                    if (runProfileGraphicForRealProfileItem != null)
                    {
                        // Real solids are used in Real mode, or in Solid mode when
                        // ShowRealProfileSolids is set; in every other case only the fast solids
                        // are used.
                        bool showRealSolids = viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real
                            || (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Solid
                                && viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids);

                        if (showRealSolids)
                        {
                            // In real mode RealProfileItemSolids is preferred and
                            // FastProfileItemSolids is the fallback; if both are null, nothing is
                            // added for this remnant.
                            SolidCollectionData realProGraph = runProfileGraphicForRealProfileItem.RealProfileItemSolids;
                            if (realProGraph == null)
                                realProGraph = runProfileGraphicForRealProfileItem.FastProfileItemSolids;
                            if (realProGraph != null)
                                foreach (SolidData s in realProGraph.Solids)
                                {
                                    // Leading remnant solids are added as returned, with no
                                    // translation.
                                    foreach (Solid item in s.Solid.GetSolids3D(0.5, null))
                                        _remains.Add(item);
                                }
                        }
                        else
                        {
                            SolidCollectionData _graph = runProfileGraphicForRealProfileItem.FastProfileItemSolids;
                            if (_graph != null)
                                foreach (SolidData s in _graph.Solids)
                                {
                                    foreach (Solid item in s.Solid.GetSolids3D(0.5, null))
                                    {
                                        _remains.Add(item);
                                    }
                                }
                        }
                    }
                    // max is the rightmost X of the run's bars, rounded to six decimals; the
                    // trailing remnant runs from there to the stock length.
                    double max = Math.Round(_mainBars[index].Max(bar => bar.BoxMax.X), 6);

                    Cam3D rp = new Cam3D(Cam3DType.Part);
                    rp.BaseData.Profiles.Add(runProfileForRealProfileItem);
                    proItem = new PartProfileItem();
                    proItem.Type = ProfileItemType.Cut1;
                    proItem.ProfileType = ProfileType.Profile;
                    proItem.ProfileId = runProfileForRealProfileItem.Id;
                    // Example: a stock length of 6000 and max 5800 give a trailing item of length
                    // 200, while min 10 gave a leading item of length 10. Math.Abs keeps the
                    // length positive if max exceeds the stock length.
                    proItem.Length = Math.Abs(run.GetStock().GetProfileItem().Length - max);
                    rp.ProfileItems.PartProfileItems.Add(proItem);
                    runProfileGraphicForRealProfileItem = proItem.GetGraphics(false).ProfileItem;
                    if (runProfileGraphicForRealProfileItem != null)
                    {
                        bool showRealSolids = viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real
                            || (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Solid
                                && viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids);

                        if (showRealSolids)
                        {
                            SolidCollectionData realProGraph = runProfileGraphicForRealProfileItem.RealProfileItemSolids;
                            if (realProGraph == null)
                                realProGraph = runProfileGraphicForRealProfileItem.FastProfileItemSolids;
                            if (realProGraph != null)
                                foreach (SolidData s in realProGraph.Solids)
                                {
                                    foreach (Solid item in s.Solid.GetSolids3D(0.5, null))
                                    {
                                        // Each trailing solid is shifted along X by max, so it
                                        // starts where the last bar ends.
                                        item.Translate(Vector3D.AxisX * max);
                                        _remains.Add(item);
                                    }
                                }
                        }
                        else
                        {
                            SolidCollectionData graph = runProfileGraphicForRealProfileItem.FastProfileItemSolids;
                            if (graph != null)
                                foreach (SolidData s in graph.Solids)
                                {
                                    foreach (Solid item in s.Solid.GetSolids3D(0.5, null))
                                    {
                                        // Same shift as in the real-solids branch, so both modes
                                        // place the trailing remnant at max.
                                        item.Translate(Vector3D.AxisX * max);
                                        _remains.Add(item);
                                    }
                                }
                        }
                    }
                }
        }
        #endregion
    }
}
