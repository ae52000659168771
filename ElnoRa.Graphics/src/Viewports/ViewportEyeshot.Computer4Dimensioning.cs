/*
 * Adds the dimensioning, shop-drawing and selection parts of the Eyeshot viewport, all working on
 * shared state: the picked snap points, the dimensioning label and block dictionaries, the Blocks
 * and Entities collections, the labels of the active viewport and the selection list.
 * Computer4Dimensioning either starts a new measuring session or clears the points picked so far.
 * SetDimensioningOptions restyles the dimension layers and rewrites every matching label from its
 * regenerated dimension. SetShopDrawingOptions deletes the tagged shop-drawing blocks together
 * with their references and labels. The IGraphicSelector members fill the selection list, and the
 * list overloads leave it empty unless ActivateSelection is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;


using devDept.Eyeshot.Translators;
using devDept.Eyeshot.Control;
using System.Drawing;

using System.Xml.Linq;
using devDept.Geometry;
using devDept.Serialization;
using Jalvavel.Graphics;

using ElnoRa.Graphics.Engines;
using devDept.Eyeshot.Control.Labels;

using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Tools;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot: EyeshotEngine, IGraphicViewport
    {
        #region Dimensioning
        private void Computer4Dimensioning()
        {
            if (!DimensioningActivated) return;

            // With no points picked yet, this starts a session: fresh point list and dictionaries,
            // labels switched on, and the current label count stored as _dimensioningStep.
            if (_selectedSnapPoints == null || _selectedSnapPoints.Count == 0)
            {
                _selectedSnapPoints = new List<Tuple<Point3D, SnapPointType>>();

                _dimensioningLabels = new Dictionary<Guid, LeaderAndText>();
                _dimensioningBlocks = new Dictionary<Guid, BlockReference>();


                if (ActiveViewport != null)
                {
                    if (!ActiveViewport.ShowLabels) ActivateLabels();
                }

                if (ActiveViewport != null) this._dimensioningStep = ActiveViewport.Labels.Count;
                return;
            }


            #region ClassSnap
            // Points are already picked at this point, so they are thrown away and the viewport is
            // redrawn.
            if (_selectedSnapPoints == null || _selectedSnapPoints.Count > 0)
            {
                _selectedSnapPoints = new List<Tuple<Point3D, SnapPointType>>();
                this.RefreshViewport(false);
            }
            #endregion
        }

        public void SetDimensioningOptions(DimensioningOptions options)
        {
            // The label colour is chosen before any early return: white on a dark background or
            // with no viewport, black on a light one.
            Color DimensioningColor;
            if ((ActiveViewport != null))
            {
                if (ActiveViewport.Background.IsDark) { DimensioningColor = Color.White; } else { DimensioningColor = Color.Black; }
            }
            else DimensioningColor = Color.White;

            if (!DimensioningActivated)
                return;

            PrepareDimensioning();

            // Preparation runs before this check, so it still happens when the same options are
            // passed again.
            if (manager.Options.DimensioningOptions == options) return;

            manager.Options.DimensioningOptions = options;

            // The light-background colours apply only when a viewport exists and its background is
            // not dark. The dark variants are used in every other case, including when there is no
            // viewport.
            if (ActiveViewport != null && !ActiveViewport.Background.IsDark)
            {
                Layers["Linear Dimensions"].Color = Color.FromArgb(manager.Options.DimensioningOptions.ColorLinear);
                Layers["Angular Dimensions"].Color = Color.FromArgb(manager.Options.DimensioningOptions.ColorAngular);
                Layers["Radial Dimensions"].Color = Color.FromArgb(manager.Options.DimensioningOptions.ColorRadial);
            }
            else
            {
                Layers["Linear Dimensions"].Color = Color.FromArgb(manager.Options.DimensioningOptions.ColorLinearDark);
                Layers["Angular Dimensions"].Color = Color.FromArgb(manager.Options.DimensioningOptions.ColorAngularDark);
                Layers["Radial Dimensions"].Color = Color.FromArgb(manager.Options.DimensioningOptions.ColorRadialDark);
            }

            foreach (Block block in Blocks)
            {
                // Types are compared exactly, so subclasses of these dimension types are not
                // picked up. Only the first dimension of each kind in a block is used below.
                List<Entity> linearE = block.Entities.Where(e => e.GetType().Equals(typeof(devDept.Eyeshot.Entities.LinearDim))).ToList();
                List<Entity> angularE = block.Entities.Where(e => e.GetType().Equals(typeof(devDept.Eyeshot.Entities.AngularDim))).ToList();
                List<Entity> radialE = block.Entities.Where(e => e.GetType().Equals(typeof(devDept.Eyeshot.Entities.RadialDim))).ToList();

                if (linearE.Count > 0 && ActiveViewport != null)
                    foreach (Label label in ActiveViewport.Labels)
                    {
                        if (label.LabelData == null)
                            continue;

                        // A label belongs to a block when its LabelData string equals the block
                        // name. The first such label is updated.
                        if (!label.LabelData.ToString().Equals(block.Name)) continue;

                        var l = label as LeaderAndText;

                        // The dimension is regenerated with the viewport tolerance before the text
                        // is built, so the vertices read afterwards are current. Vertices 0 and 4
                        // supply the linear measurement.
                        linearE[0].Regen(new RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));
                        l.Text = GetLinearDimensioningLabel(linearE[0].Vertices[0], linearE[0].Vertices[4]);
                        l.Color = DimensioningColor;

                        l.Regen(RenderContext, 1f);
                        break;
                    }

                if (angularE.Count > 0 && ActiveViewport != null)
                {
                    // The first label whose data string equals the block name is used, so the
                    // block must already have such a label.
                    LeaderAndText l = ActiveViewport.Labels.Where(x => x.LabelData != null && (x.LabelData.ToString().Equals(block.Name))).ToList()[0] as LeaderAndText;

                    angularE[0].Regen(new RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));
                    var a = angularE[0] as AngularDim;
                    // Angular text comes from the dimension's Distance value, not from its
                    // vertices.
                    l.Text = GetAngularDimensioningLabel(a.Distance);
                    l.Color = DimensioningColor;

                    l.Regen(RenderContext, 1f);
                }

                if (radialE.Count > 0 && ActiveViewport != null)
                {
                    LeaderAndText l = ActiveViewport.Labels.Where(x => x.LabelData != null && (x.LabelData.ToString().Equals(block.Name))).ToList()[0] as LeaderAndText;

                    radialE[0].Regen(new RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));
                    // Radial text is built from vertices 0 and 5 of the regenerated dimension.
                    l.Text = GetRadialDimensioningLabel(radialE[0].Vertices[0], radialE[0].Vertices[5]);
                    l.Color = DimensioningColor;

                    l.Regen(RenderContext, 1f);
                }

                // The viewport is redrawn once per block, including blocks without dimensions.
                RefreshViewport(false);
            }
        }
        #endregion

        #region ShopDrawingOptions
        public virtual void SetShopDrawingOptions(ShopDrawingOptions shopDrawingOptions, Dictionary<Guid, BlockReference> dimensioningBlocksReferences)
        {
            bool refresh = false;

            // Passing the same options does nothing. Otherwise they are stored before any cleanup
            // starts.
            if (manager.Options.ShopDrawingOptions == shopDrawingOptions) return;
            manager.Options.ShopDrawingOptions = shopDrawingOptions;

            // Both loops run backwards, so removing a block or entity does not shift the indices
            // still to be visited.
            for (int i = Blocks.Count - 1; i >= 0; i--)
                for (int j = Blocks[i].Entities.Count - 1; j >= 0; j--)
                    if (Blocks[i].Entities[j].EntityData != null)
                        if (Blocks[i].Entities[j].EntityData.Equals("SHOPDRAWING_DIMENSIONING"))
                        {
                            bool blockRemoved = false;

                            // ToList takes a snapshot, so Entities can be changed inside the loop.
                            foreach (Entity e in Entities.Where(x => x is BlockReference).ToList())
                            {
                                BlockReference b = e as BlockReference;

                                if (b != null && b.BlockName.Equals(Blocks[i].Name))
                                {
                                    refresh = true;

                                    Entities.Remove(b);

                                    // Reverse lookup: it collects every key whose value equals
                                    // this reference. Only the first key is used.
                                    List<Guid> guids = dimensioningBlocksReferences.Keys.Where(x => dimensioningBlocksReferences[x].Equals(b)).ToList();

                                    // The reference is already removed even when no key is found.
                                    // The block then stays, and the search moves on to the next
                                    // reference.
                                    if (guids.Count <= 0)
                                        continue;

                                    List<Label> labels = ActiveViewport.Labels.Where(l => l.LabelData != null && l.LabelData.Equals(guids[0])).ToList();

                                    if (labels != null && labels.Count > 0)
                                        ActiveViewport.Labels.Remove(labels[0]);

                                    // The key is removed from DimensioningBlocksReferences and
                                    // _dimensioningLabels, not from the dictionary passed in.
                                    DimensioningBlocksReferences.Remove(guids[0]);
                                    _dimensioningLabels.Remove(guids[0]);

                                    Blocks.Remove(Blocks[i]);

                                    blockRemoved = true;
                                    break;
                                }
                            }

                            // Once the block is gone its entity list is not read any further.
                            // Scanning goes on with the previous block.
                            if (blockRemoved)
                                break;
                        }

            // The refresh runs when at least one block reference was removed.
            if (refresh)
            {
                RefreshDimensioning();
                this.RefreshViewport(true);
            }
        }
        #endregion

        #region SelectionToolbox

        /// <summary>
        /// Selection is off by default. Derived viewports override this to let the list overloads
        /// fill the selection.
        /// </summary>
        public virtual bool ActivateSelection => false;

        void IGraphicSelector.SelectEntity(List<int> b)
        {
            // The selection is cleared before the ActivateSelection check, so it ends up empty
            // whenever selection is off.
            this._modelEntities.Clear();

            if (!ActivateSelection)
                return;

            if (b != null)
            {
                foreach (int i in b)
                {
                    // Indices go straight into Entities without a range check, so each one must be
                    // valid.
                    _modelEntities.Add(Entities[i]);
                }
            }
        }

        void IGraphicSelector.SelectEntity(List<Entity> b)
        {
            this._modelEntities.Clear();

            if (!ActivateSelection)
                return;

            if (b != null)
            {
                _modelEntities.AddRange(b);
            }
        }


        /// <summary>
        /// This overload and the index overload below ignore ActivateSelection. An entity not in
        /// Entities, or null, leaves the selection empty.
        /// </summary>
        void IGraphicSelector.SelectEntity(Entity b)
        {
            this._modelEntities.Clear();

            if (b != null)
                if (Entities.Contains(b))
                {
                    _modelEntities.Add(b);
                }
        }
        void IGraphicSelector.SelectEntity(int b)
        {
            this._modelEntities.Clear();

            // An out-of-range index, negative included, leaves the selection empty.
            if (b >= 0 && b < Entities.Count)
            {
                _modelEntities.Add(Entities[b]);
            }
        }

        void IGraphicSelector.SetSelectable(List<int> b, bool c)
        {
            // Indices outside Entities are skipped. The others get Selectable set to c.
            foreach (int i in b)
            {
                if (i < Entities.Count && i >= 0)
                    Entities[i].Selectable = c;
            }
        }
        #endregion
    }
}
