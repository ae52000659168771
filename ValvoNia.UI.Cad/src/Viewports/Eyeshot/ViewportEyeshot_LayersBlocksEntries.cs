/*
 * Shows or hides named layers and blocks in the Eyeshot viewport, and draws or clears a dashed
 * bounding box with a dimension label around the scene. Each show and hide method looks its target
 * up by name, sets Visible and refreshes, doing nothing when the name is unknown. ShowBoundingBox
 * computes the extents of the tagged entities, creates the box block and its line type on first
 * use, refills the block with twelve edges, replaces the tagged label and adds a block reference
 * only once. HideBoundingBox empties that block and drops the label but keeps the block and
 * reference, which a later ShowBoundingBox reuses.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    public abstract partial class ViewportEyeshot : Engines.Eyeshot, Events.IGraphicEvents,
        IGraphicModeler, IGraphicViewport, Engines.IGraphicEngine, IDisposable, IEquatable<IGraphicViewport>, IGraphicEyeshotModeler, IGraphicEyeshotViewport
    {
        #region Layers/Blocks
        /// <summary>
        /// The viewport is refreshed only when the layer exists, so an unknown name is a silent
        /// no-op.
        /// </summary>
        public void ShowLayer(string layerName)
        {
            if (Layers.Contains(layerName))
            {
                Layers[layerName].Visible = true;
                RefreshViewport(false);
            }
        }

        public void HideLayer(string layerName)
        {
            if (Layers.Contains(layerName))
            {
                Layers[layerName].Visible = false;
                RefreshViewport(false);
            }
        }

        /// <summary>
        /// A new dictionary is built on each call, keyed by block name; ToDictionary throws
        /// ArgumentException if two blocks share a name.
        /// </summary>
        public Dictionary<string, Block> GetBlocks()
        {
            return (Blocks as ICollection<Block>).ToDictionary(b => b.Name);
        }

        public Block GetBlock(string blockName)
        {
            if (Blocks.Contains(blockName))
            {
                return Blocks[blockName];
            }
            return null;
        }

        /// <summary>
        /// Visibility is judged from the first entity alone, so a block whose entities differ
        /// reports only that one; a missing block or one with no entities reports false.
        /// </summary>
        public bool IsBlockVisible(string blockName)
        {
            if (Blocks.Contains(blockName))
            {
                var block = Blocks[blockName];
                if (block.Entities != null && block.Entities.Count > 0)
                {
                    return block.Entities[0].Visible;
                }
            }
            return false;
        }

        /// <summary>
        /// A missing or empty block is skipped without a refresh; otherwise every entity of the
        /// block is made visible.
        /// </summary>
        public void ShowBlock(string blockName)
        {
            if (Blocks.Contains(blockName))
            {
                var block = Blocks[blockName];
                if (block.Entities != null && block.Entities.Count > 0)
                {
                    foreach (var e in block.Entities)
                    {
                        e.Visible = true;
                    }
                    RefreshViewport(false);
                }
            }
        }

        /// <summary>
        /// Mirrors ShowBlock: every entity is hidden and the refresh happens only when at least one
        /// entity exists.
        /// </summary>
        public void HideBlock(string blockName)
        {
            if (Blocks.Contains(blockName))
            {
                var block = Blocks[blockName];
                if (block.Entities != null && block.Entities.Count > 0)
                {
                    foreach (var e in block.Entities)
                    {
                        e.Visible = false;
                    }
                    RefreshViewport(false);
                }
            }
        }
        /// <summary>
        /// Goes through IsBlockVisible with the BOUNDING_BOX name, so it returns false when that
        /// block is missing or has no entities.
        /// </summary>
        public bool IsBoundingBoxVisible()
        {
            return IsBlockVisible(GraphicModelerConstants.BOUNDING_BOX);
        }
        public void ShowBoundingBox()
        {
            // An empty scene leaves everything untouched. Any exception in the body is swallowed
            // by the empty catch, so steps that already ran stay applied.
            if (Entities != null && Entities.Count > 0)
            {
                try
                {
                    // Gathers top-level entities whose metadata type is PART_3D_ELEMENT, then the
                    // GROUP_3D_ELEMENT entities of every block; the box's own lines carry no
                    // EntityData, so repeat calls do not include them.
                    List<Entity> EntitiesList = new List<Entity>();
                    EntitiesList.AddRange(Entities.Where(e => e.EntityData != null &&
                        e.EntityData is GraphicsMetadata && (e.EntityData as GraphicsMetadata).Type == GraphicModelerConstants.PART_3D_ELEMENT).ToList());
                    foreach (Block bloc in Blocks)
                    {
                        EntitiesList.AddRange(bloc.Entities.Where(e => e.EntityData != null &&
                        e.EntityData is GraphicsMetadata && (e.EntityData as GraphicsMetadata).Type == GraphicModelerConstants.GROUP_3D_ELEMENT).ToList());
                    }
                    // When nothing is tagged, all top-level entities are used instead, which on a
                    // repeat call includes the existing box reference.
                    if (EntitiesList == null || EntitiesList.Count == 0) EntitiesList.AddRange(Entities);

                    // Min and Max are taken on each axis separately; an empty list never reaches
                    // here because of the fallback above.
                    Point3D PMin = new Point3D(EntitiesList.Min(p => p.BoxMin.X), EntitiesList.Min(p => p.BoxMin.Y), EntitiesList.Min(p => p.BoxMin.Z));
                    // For example, boxes (0,0,0)-(10,5,2) and (-3,1,1)-(4,8,6) give PMin (-3,0,0)
                    // and PMax (10,8,6).
                    Point3D PMax = new Point3D(EntitiesList.Max(p => p.BoxMax.X), EntitiesList.Max(p => p.BoxMax.Y), EntitiesList.Max(p => p.BoxMax.Z));

                    Size3D size = new Size3D(PMin, PMax);

                    // The block and its line type are created only on the first call; the pattern
                    // { 10, -10 } gives the edges a dash-and-gap style.
                    if (!Blocks.Contains(GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME))
                    {
                        if (!LineTypes.Contains(GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME))
                        {
                            // add a new line type to the collection of line types
                            LineTypes.Add(GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME, new float[] { 10, -10 });
                        }

                        Block element = new Block(GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME);
                        element.Units = linearUnitsType.Millimeters;
                        // Setting CurrentBlock units here changes the model's units too, not just
                        // those of the box block.
                        CurrentBlock.Units = linearUnitsType.Millimeters;
                        Blocks.Add(element);
                    }
                    // Right after the creation step the block always exists, so this lookup only
                    // guards the drawing below.
                    var block_bb = Blocks.Contains(GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME) ? GetBlock(GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME) : null;
                    if (block_bb != null)
                    {

                        // The twelve lines are the edges of the box spanned by PMin and PMax, four
                        // parallel to each axis; the variable names do not follow one consistent
                        // scheme.
                        var LBF = new Line(new Point3D(PMin.X, PMax.Y, PMin.Z), new Point3D(PMin.X, PMax.Y, PMax.Z));
                        var LBB = new Line(new Point3D(PMax.X, PMin.Y, PMin.Z), new Point3D(PMax.X, PMin.Y, PMax.Z));
                        var LBL = new Line(new Point3D(PMin.X, PMin.Y, PMax.Z), new Point3D(PMax.X, PMin.Y, PMax.Z));
                        var LBR = new Line(new Point3D(PMin.X, PMin.Y, PMin.Z), new Point3D(PMin.X, PMin.Y, PMax.Z));
                        var LFF = new Line(new Point3D(PMin.X, PMin.Y, PMin.Z), new Point3D(PMin.X, PMax.Y, PMin.Z));
                        var LFB = new Line(new Point3D(PMin.X, PMax.Y, PMax.Z), new Point3D(PMax.X, PMax.Y, PMax.Z));
                        var LFL = new Line(new Point3D(PMax.X, PMin.Y, PMax.Z), new Point3D(PMax.X, PMax.Y, PMax.Z));
                        var LFR = new Line(new Point3D(PMin.X, PMin.Y, PMax.Z), new Point3D(PMin.X, PMax.Y, PMax.Z));
                        var LRF = new Line(new Point3D(PMax.X, PMin.Y, PMin.Z), new Point3D(PMax.X, PMax.Y, PMin.Z));
                        var LRB = new Line(new Point3D(PMin.X, PMin.Y, PMin.Z), new Point3D(PMax.X, PMin.Y, PMin.Z));
                        var LLL = new Line(new Point3D(PMax.X, PMax.Y, PMin.Z), new Point3D(PMax.X, PMax.Y, PMax.Z));
                        var LLB = new Line(new Point3D(PMin.X, PMax.Y, PMin.Z), new Point3D(PMax.X, PMax.Y, PMin.Z));

                        var lines = new List<Entity>()
                    {
                        LFF, LRF, LRB, LLB, LFR, LFL, LBL, LFB, LBR, LBF, LBB, LLL
                    };
                        foreach (var item in lines)
                        {
                            // byEntity makes each edge use the dashed line type set on the line
                            // itself rather than one inherited from its layer.
                            item.LineTypeMethod = colorMethodType.byEntity;
                            item.LineTypeName = GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME;
                        }

                        String parametres = "";
                        string dx = StringFunctions.PrecisionToString(size.X, 2);
                        string dy = StringFunctions.PrecisionToString(size.Y, 2);
                        string dz = StringFunctions.PrecisionToString(size.Z, 2);
                        // In imperial mode the two-decimal strings are replaced by SetPiedPouce
                        // output; the label text then reads dx + " x " + dy + " x " + dz.
                        if (Param.Unite == Unite.Imperial)
                        {
                            dx = ConversionFunctions.SetPiedPouce(size.X, 4);
                            dy = ConversionFunctions.SetPiedPouce(size.Y, 4);
                            dz = ConversionFunctions.SetPiedPouce(size.Z, 4);
                        }
                        parametres = dx + " x " + dy + " x " + dz;

                        // The label is anchored at the PMax corner in blue 10-point Arial.
                        var text = new TextOnly(PMax, parametres, new Font("Arial", 10), Color.Blue);

                        // This tag is the only way later calls find and remove the label.
                        text.LabelData = GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME;
                        SetLabelsSettings(ActiveViewportIndex);
                        // ToList takes a snapshot so labels can be removed without modifying the
                        // collection being enumerated.
                        foreach (var old in ActiveViewport.Labels.Where(l => l.LabelData is string && (l.LabelData as string) == GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME).ToList())
                            ActiveViewport.Labels.Remove(old);
                        ActiveViewport.Labels.Add(text);
                        // Earlier box labels are removed, the block's edges are replaced and a
                        // reference is added only when none exists, so the box is drawn once.
                        var item_bb = new BlockReference(GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME);
                        // Clearing before AddRange makes repeated calls replace the edges instead
                        // of stacking duplicates.
                        block_bb.Entities.Clear();
                        block_bb.Entities.AddRange(lines);
                        if (!Entities.OfType<BlockReference>().Any(r => r.BlockName == GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME))
                            Entities.Add(item_bb);
                        RefreshViewport(true);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Only the block's edges and tagged labels go; the block, line type and reference remain,
        /// so the reference draws nothing until ShowBoundingBox refills the block. Exceptions are
        /// swallowed as in ShowBoundingBox.
        /// </summary>
        public void HideBoundingBox()
        {
            if (Entities != null && Entities.Count > 0)
            {
                try
                {
                    if (Blocks.Contains(GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME))
                    {
                        Blocks[GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME].Entities.Clear();
                        // Labels are touched only when an active viewport with at least one label
                        // exists.
                        if (ActiveViewport != null && ActiveViewport.Labels != null && ActiveViewport.Labels.Count > 0)
                        {
                            // Every label carrying the box tag is removed.
                            var text = ActiveViewport.Labels.Where(l => l.LabelData is string && (l.LabelData as string) == GraphicModelerConstants.EYESHOT_BOUNDINGBOX_NAME).ToList();
                            // Removal runs over the snapshot taken above, which keeps the Labels
                            // collection from changing while it is being enumerated.
                            foreach (var t in text)
                            {
                                ActiveViewport.Labels.Remove(t);
                            }
                        }
                        RefreshViewport(true);
                    }
                }
                catch { }
            }
        }

        #endregion
    }
}
