/*
 * Builds dark outline edges for the solids shown in the viewport, on top of the inherited solid
 * bar-nesting preview. ComputeEdgeLines walks each Solid's portions, turns each face's perimeter
 * and hole loops into linear paths, styles them and stores them in Edges. LoadGraphicsData clears
 * that list, so ComputeEdgeLines must run again after each reload before Edges holds anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Viewports;

namespace ElnoRa.Graphics.WorkUnits
{
    public class BarNestingPreviewWorkUnitRensaren3D : BarNestingPreviewWorkUnitSolid3D
    {
        List<Entity> _Edges;

        public List<Entity> Edges { get => _Edges; set => _Edges = value; }

        public BarNestingPreviewWorkUnitRensaren3D(ViewportEyeshot3D viewport) : base(viewport)
        {
        }

        protected override bool LoadGraphicsData()
        {
            // Null marks the edges as stale; Edges stays null until ComputeEdgeLines rebuilds it.
            _Edges = null;

            return base.LoadGraphicsData();
        }

        protected override void RunEndPartialModeling()
        {
            base.RunEndPartialModeling();
        }

        public void ComputeEdgeLines()
        {
            // A new list on each call, so repeated calls replace the previous edges rather than
            // adding to them.
            _Edges = new List<Entity>();

            foreach (var entity in Viewport.Entities)
            {
                // Entities that are not solids contribute no edges.
                if (entity is not Solid)
                {
                    continue;
                }

                var solid0 = entity as Solid;

                foreach (var portion in solid0.Portions)
                {
                    for (int i = 0; i < portion.Faces.Count(); i++)
                    {
                        try
                        {
                            // Either the perimeter or the holes may come back null, so both are
                            // checked before use.
                            portion.GetFace(i, out LinearPath perimeter, out LinearPath[] holes, 0.5);

                            List<LinearPath> lps = new List<LinearPath>();

                            if (perimeter != null)
                            {
                                lps.Add(perimeter);
                            }
                            if (holes != null && holes.Length > 0)
                            {
                                lps.AddRange(holes);
                            }

                            foreach (LinearPath line2 in lps)
                            {
                                line2.LineWeight = 5;
                                line2.Color = Color.FromArgb(255, 40, 40, 40);

                                // byEntity makes the colour and line weight set here take effect
                                // instead of inherited settings.
                                line2.ColorMethod = colorMethodType.byEntity;
                                line2.LineWeightMethod = colorMethodType.byEntity;

                                var xx1 = Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency;

                                // With transparency on, alpha drops from 255 to 127 while the RGB
                                // stays 40,40,40, so the edges are drawn semi-transparent.
                                if (xx1)
                                {
                                    line2.Color = Color.FromArgb(127, line2.Color);
                                }

                                _Edges.Add(line2);
                            }
                        }
                        catch
                        {
                            // A face whose loops cannot be extracted is skipped, and the remaining
                            // faces still contribute edges.
                            continue;
                        }
                    }
                }
            }
        }
    }
}
