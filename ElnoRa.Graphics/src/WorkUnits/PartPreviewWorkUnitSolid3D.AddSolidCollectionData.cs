/*
 * Turns prepared graphics data into preview geometry for a 3D part view. Fold solids become
 * Eyeshot entities gathered in folds, legend data becomes legend items, and a B-rep is converted,
 * colored and added to the viewport. Changes to folds and to the viewport go through
 * multiThreading.InvokeMethod. The long loops report to the progress bar and stop early when
 * RefreshProgressBar or UpdateProgressBar returns false or IsCanceled is true, which leaves the
 * lists partly filled. Small helpers put light green solids on the capsule layers, and ClearLayers
 * empties the viewport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ValvoNia.UI;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using Jalvavel.Graphics;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base;
using ElnoRa;
using ValvoNia.Cad;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewWorkUnitSolid3D: PreviewWorkUnitSolid3D
    {

        #region Private & Protected Methods

        /// <summary>
        /// Rebuilds folds from foldGraphics.Solids. Only PlanarSolid entries yield entities, and
        /// other solid types just advance the progress bar. With no solids, or when
        /// RefreshProgressBar returns false, nothing runs and any previous folds list stays as it
        /// was.
        /// </summary>
        private void AddSolidCollectionData()
        {
            if (this.foldGraphics != null &&
                this.foldGraphics.Solids != null &&
                this.foldGraphics.Solids.Count > 0)
            {
                this.SetProgressBarText(Traduction.TradWord("Solide en cours de génération..."));

                if (this.RefreshProgressBar())
                {
                    // A fresh list replaces the earlier one, so calling this again does not pile
                    // up entities from a previous run.
                    this.folds = new List<Entity>(); 

                    foreach (var solidData in this.foldGraphics.Solids)
                    {

                        // Entries with no Solid or no ElementData are skipped. When
                        // ShowMachinedSolids is on, virtual elements are skipped too. For example,
                        // ShowMachinedSolids true with IsVirtual true skips the entry, while
                        // ShowMachinedSolids false keeps it whether virtual or not.
                        if (solidData.Solid != null &&
                            solidData.ElementData != null &&
                            (!this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids ||
                            (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids &&
                             !solidData.ElementData.IsVirtual)))
                        {
                            if (solidData.Solid is PlanarSolid thePlanarSolid)
                            {
                                // Tessellation uses the viewport tolerance, so the entity count
                                // depends on that setting. A null or empty result adds nothing for
                                // this solid.
                                List<Entity> entities2 = thePlanarSolid.GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                if (entities2 != null &&
                                    entities2.Count > 0)
                                {
                                    foreach (var item in entities2)
                                    {
                                        // Color.Empty means the element has no color of its own,
                                        // so the entity keeps the color settings it came with.
                                        if (solidData.ElementData.Color != Color.Empty)
                                        { 
                                            item.ColorMethod = colorMethodType.byEntity;
                                            item.Color = solidData.ElementData.Color;
                                            if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                            {
                                                // Only the alpha is replaced with 127, about half
                                                // opacity. The red, green and blue of the element
                                                // color stay the same.
                                                item.Color = Color.FromArgb(127, item.Color);
                                            }
                                        }

                                        // Virtual elements are drawn dashed and light gray, which
                                        // overrides the element color and transparency set just
                                        // above. This happens only when the viewport has a
                                        // "Pointié" line type; otherwise they keep the element
                                        // styling.
                                        if (solidData.ElementData.IsVirtual)
                                        {
                                            if (this.viewport.LineTypes.Contains("Pointié"))
                                            {
                                                item.LineTypeMethod = colorMethodType.byEntity;
                                                item.LineTypeName = "Pointié";
                                                item.Color = Color.LightGray;
                                            }
                                        }

                                        // Each entity is appended through the invoker rather than
                                        // directly, because folds is shared with whatever consumes
                                        // it.
                                        this.multiThreading.InvokeMethod(delegate()
                                        {
                                            this.folds.Add(item);
                                        });

                                        // Cancellation is checked after every entity, so a cancel
                                        // can stop partway through one solid's entities without a
                                        // final progress update.
                                        if (this.IsCanceled())
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }

                        // The progress bar advances once per solid, skipped ones included, so the
                        // step count matches Solids.Count. A false result stops the loop.
                        if (!this.UpdateProgressBar())
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces holeLegends with one GraphicLegendItem per LegendData, in source order. Items
        /// are added straight to the list, and a false UpdateProgressBar leaves the list partly
        /// filled.
        /// </summary>
        private void AddLegendCollectionData()
        {
            if (this.legendGraphics != null &&
                this.legendGraphics.Legends != null &&
                this.legendGraphics.Legends.Count > 0)
            {
                this.SetProgressBarText(Traduction.TradWord("Export des légendes en cours de génération..."));

                if (this.RefreshProgressBar())
                {
                    this.holeLegends = new List<GraphicLegendItem>();

                    foreach (LegendData baseData in this.legendGraphics.Legends)
                    {
                        GraphicLegendItem item = new GraphicLegendItem(baseData);

                        this.holeLegends.Add(item);

                        if (!this.UpdateProgressBar())
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void AddPartCollection()
        {
            if (this.viewport != null && 
                this.parts != null && 
                this.parts.Count > 0)
            {
                foreach (var part in this.parts)
                {
                    this.multiThreading.InvokeMethod(delegate ()
                    {
                    });
                }
            }
        }

        /// <summary>
        /// Converts brepGraphics.Brep with EyeshotHelper.ToBrep, colors it from the element data,
        /// and keeps the result in brep whether or not it ends up on screen.
        /// </summary>
        private void AddBrep()
        {
            if (this.brepGraphics != null && this.brepGraphics.Brep != null)
            {
                if (this.RefreshProgressBar())
                {
                    this.brep = EyeshotHelper.ToBrep(this.brepGraphics.Brep);

                    // byParent makes the B-rep take its color from its parent rather than from
                    // itself. The explicit Color set next still carries the element color.
                    this.brep.ColorMethod = colorMethodType.byParent;

                    this.brep.Color = this.brepGraphics.ElementData.Color;

                    if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                    {
                        this.brep.Color = Color.FromArgb(127, this.brep.Color);
                    }

                    var faces = this.brep.Faces;

                    // Each face also gets the element color. Under transparency the face uses
                    // brep.Color, which already has alpha 127, and FromArgb then sets the alpha to
                    // 127 again, so the result matches the body.
                    for (int i = 0; i < faces.Length; i++)
                    {
                        Brep.Face face = faces[i];

                        face.Color = this.brepGraphics.ElementData.Color;
                        if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                        {
                            face.Color = Color.FromArgb(127, this.brep.Color);
                        }
                    }

                    this.multiThreading.InvokeMethod(delegate ()
                    {
                        // If WorkingLayer is not in the viewport, the B-rep is built but never
                        // displayed.
                        if (this.viewport.Layers.Contains(this.WorkingLayer))
                        {
                            this.viewport.Entities.Add(this.brep, this.WorkingLayer);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// When LayerByVolume exists, every entity in the viewport is removed, not only the ones on
        /// that layer.
        /// </summary>
        private void ClearLayers()
        {
            if (this.viewport.Layers.Contains(this.LayerByVolume))
            {
                this.viewport.Entities.Clear();
            }
        }

        /// <summary>
        /// Colors the solid and adds it to InCapsuleOutlineLayer, all inside the invoker. If that
        /// layer is missing, the solid is neither added nor recolored.
        /// </summary>
        private void Add_mon3DSolidOutlineLayer(Solid outline)
        {
            this.multiThreading.InvokeMethod(delegate ()
            {
                if (this.viewport.Layers.Contains(this.InCapsuleOutlineLayer))
                {
                    outline.ColorMethod = colorMethodType.byEntity;
                    outline.Color = Color.LightGreen;

                    this.viewport.Entities.Add(outline, this.InCapsuleOutlineLayer);
                }
            });
        }

        /// <summary>
        /// Follows the same pattern for InCapsuleLayer: color and add only when the layer exists.
        /// </summary>
        private void Add_mon3DSolidLayer(Solid inline)
        {
            this.multiThreading.InvokeMethod(delegate ()
            {
                if (this.viewport.Layers.Contains(this.InCapsuleLayer))
                {
                    inline.ColorMethod = colorMethodType.byEntity;
                    inline.Color = Color.LightGreen;

                    this.viewport.Entities.Add(inline, this.InCapsuleLayer);
                }
            });
        }

        /// <summary>
        /// Follows the same pattern for CapsuleCutLayer. All three capsule helpers use LightGreen
        /// with per-entity coloring.
        /// </summary>
        private void AddCapsuleSolidCut(Solid cut)
        {
            this.multiThreading.InvokeMethod(delegate ()
            {
                if (this.viewport.Layers.Contains(this.CapsuleCutLayer))
                {
                    cut.ColorMethod = colorMethodType.byEntity;
                    cut.Color = Color.LightGreen;

                    this.viewport.Entities.Add(cut, this.CapsuleCutLayer);
                }
            });
        }

        #endregion;
    }
}
