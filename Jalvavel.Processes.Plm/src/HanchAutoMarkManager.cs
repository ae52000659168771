/*
 * Builds marked CAM programs for the parts of a loaded cutting optimization table and caches them.
 * Load gathers the distinct items from every optimization and sub-bar and clears the per-part
 * cache. CamFromManager may run only after Load. It fetches part stats and company options lazily,
 * then picks the marking level for a part and finds the first mark text that a plate auto-mark run
 * can place on a 3D model of that part. It writes the resulting marks into the part's CAM, and the
 * result stays cached by part id until the next Load or Unload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Plm.PartAction.Actions;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.Processes.Plm
{
    public class HanchAutoMarkManager : NormeLin.Plm.OptimizeCuttingView.IHanchAutoMarkManager
    {
        private AutoMarkPartStatList autoMarkPartStatList;
        private AutoMarkOptions autoMarkOptions;

        private OptimizeCuttingViewTable table;
        private List<OptimizeCuttingItem> items;
        /// <summary>
        /// Holds the finished CAM per part id, filled only when a marking was placed. Parts that
        /// gave no marking are not stored and are recomputed on every call.
        /// </summary>
        private Dictionary<int, ValvoNia.Cad.Cam.CPostCam> hanchs;

        /// <summary>
        /// Only the table reference decides the loaded state, so after Unload every CamFromManager
        /// call throws until Load runs again.
        /// </summary>
        public bool IsLoaded => table != null;

        public HanchAutoMarkManager()
        { }

        public void Load(OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            if (optimizeCuttingViewTable == null)
                throw new ArgumentNullException(nameof(optimizeCuttingViewTable));

            table = optimizeCuttingViewTable;

            items = new List<OptimizeCuttingItem>();
            foreach (OptimizeCutting x in table.OptimizeCuttingList)
            {
                foreach (SousBar y in x.SousBarreObject)
                {
                    foreach (OptimizeCuttingItem item in y.Items)
                    {
                        // An item listed under several sub-bars is kept once, as compared by
                        // Contains.
                        if (!items.Contains(item))
                            items.Add(item);
                    }
                }
            }

            hanchs = new Dictionary<int, CPostCam>();
            // Clearing the stats makes the next CamFromManager call fetch them again for the new
            // table's parts.
            autoMarkPartStatList = null;
        }

        public void Unload()
        {
            table = null;
            items = null;
            // The stats and options are left in place here; only the table, items and cache are
            // dropped.
            hanchs = null;
        }

        public CCam CamFromManager(Cam3DPartRowManager item)
        {
            if (!IsLoaded)
                throw new InvalidOperationException(Powner.ezGetString(8671));

            // A null row returns null before any stats or options are loaded.
            if (item == null)
                return null;

            if (this.autoMarkPartStatList == null)
            {
                this.autoMarkPartStatList = NormeLin.Plm.Part.Part_Factory.GetPartStatForAutoMarking
                (
                    this.items.Select(t => ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(t.NestDetRow.PCE_ID, 0)).Distinct()
                );
            }

            if (autoMarkOptions == null)
                autoMarkOptions = Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkOptions.LoadFromCompany(CurrentCompany.ID);

            // The per-part stat list is loaded on first use after each Load. The options are loaded
            // once, on first use, and kept across Load and Unload. Stats cover only the parts
            // present in the loaded table.
            AutoMarkPartStat stat = this.autoMarkPartStatList[item.PartRow.PCE_ID.ToInt32(0)];

            // The cache is checked only after the stat lookup, so a cached part still goes through
            // the stat list indexer first.
            if (hanchs.ContainsKey(item.PartRow.PCE_ID.ToInt32(0)))
                return hanchs[item.PartRow.PCE_ID.ToInt32(0)];

            if (stat != null)
            {
                AutoMarkTypeOptions option = this.autoMarkOptions.GetOptionsForPart(stat.MasterPart, stat.FinishedPiece, stat.IsSubAssemblyComponent);

                // The returned program is read from the CAM string here and only receives marks.
                CPostCam cam = new CPostCam();
                cam.Lire(item.CamString);

                Niveau niveau;
                // Only the web (the sketch level) and the flange are handled. Any other level throws.
                switch (option.HanchLevel)
                {
                    case MarkHanchLevel.Web:
                        niveau = Niveau.Sketch;
                        break;
                    case MarkHanchLevel.Flange:
                        niveau = Niveau.Flange;
                        break;
                    default:
                        throw new InvalidOperationException();
                }

                CPostCam outlineCam = new CPostCam();
                // A second, separate read is converted and used to build the 3D model, so the
                // conversion does not change the returned program.
                outlineCam.Lire(item.CamString);
                outlineCam.ConvertLeadCutToInlineOutline(true, true, true, false, true);

                Cam3D cam3D = CamConverter.ToCam3D(CamHelper.GetPlatePartCam(niveau, outlineCam, 0d, true));

                // With no 3D model, or with the 3D engine off, nothing is marked and the method
                // falls through to return null.
                if (cam3D != null && ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine)
                {
                    MarkProcess markProcess = option.MarkProcess;

                    string[] texts = option.GetMarkText(AutoMarkValues.GetFromPartStat(stat));

                    if (texts.Length > 0)
                    {
                        PartMarking partMarking = null;
                        // Texts are tried in order; the first one that yields a marking ends the
                        // loop, and partMarking keeps that result.
                        foreach (string text in texts)
                        {
                            try
                            {
                                // Each attempt clones the 3D model and takes its first part, and a
                                // null part skips that text.
                                var part = ((Cam3D)cam3D.Clone()).ProjectStructure.Parts.GetFirst();
                                if (part != null)
                                {
                                    using (var plateAutoMarkProcess = new PlateAutoMarkProcess())
                                    {
                                        partMarking = plateAutoMarkProcess.Run(new PlateAutoMarkProcessRunArgs(
                                            part,
                                            text,
                                            option.HanchEdgeGap,
                                            location: option.HanchLocation,
                                            false,
                                            markHeight: option.GetMarkingHeight(),
                                            toolings: option.GetToolings()));

                                        if (partMarking != null)
                                        {
                                            break;
                                        }

                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failing text is logged and the loop moves on to the next one,
                                // so one exception does not abort the part.
                                Log.WriteLog(ex, "", "", false);
                            }
                        }

                        if (partMarking != null)
                        {
                            PartMarking[] markings = null;
                            // A multiline marking is split into several markings, and each one
                            // gets its own set of CAM marks.
                            if (partMarking.IsMultiline)
                            {
                                markings = partMarking.GetSplitedMultiLineMarking(5);
                            }
                            else
                            {
                                markings = new[] { partMarking };
                            }

                            foreach (PartMarking marking in markings)
                            {
                                // The text is turned into CAM marks at the marking's 2D point with
                                // the option's marking height.
                                CamMark[] camMarks = CCam.GetCamMarksForText(marking.Text, markProcess, marking.Point, option.GetMarkingHeight(), 0);

                                CamMark camMark;
                                for (int i = 0; i < camMarks.Length; i++)
                                {
                                    camMark = camMarks[i];
                                    // Every mark takes the chosen level, so web marks land on the
                                    // sketch level.
                                    camMark.niv = niveau;
                                    if (niveau == Niveau.Flange)
                                        camMark.Z = (marking.Point.Y * -1) - (cam.Shape.B / 2);
                                    cam.Mark.Add(camMark);
                                }
                            }

                            // Add cannot collide here, because the same id was checked against the
                            // cache earlier in this call.
                            hanchs.Add(item.PartRow.PCE_ID.ToInt32(0), cam);
                            return cam;
                        }
                    }
                }
            }

            // Reached when there is no stat, no model, no text or no placed marking, and this
            // result is not cached.
            return null;
        }
    }
}
