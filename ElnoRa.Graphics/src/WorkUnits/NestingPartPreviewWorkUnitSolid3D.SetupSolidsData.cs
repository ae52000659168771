/*
 * Turns the work unit's input collections into viewport content: planar solids become coloured
 * outline entities, legend data becomes legend items, raw part solids and a boundary
 * representation go into the viewport, and small invoker classes place single solids on named
 * layers. SetupSolidsData and SetupLegendsData report progress per item and stop early when a
 * progress refresh or update returns false, keeping whatever they have built so far. Work that
 * touches the viewport's entity list goes through multiThreading.InvokeMethod, while SetupBrepData
 * builds and colours its entity before that hand-off.
 */
#nullable disable
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed partial class NestingPartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
    {
        #region Methods

        private void SetupSolidsData()
        {
            // An absent or empty collection returns before any progress text is set, so folds
            // keeps whatever it held before.
            if (foldCollection is null || foldCollection.Solids is null || (foldCollection.Solids.Count <= 0))
            {
                return;
            }

            SetProgressBarText(Traduction.TradWord(eu.bst(3408)));

            if (!RefreshProgressBar())
            {
                return;
            }

            // Each run that gets past the progress refresh replaces folds with a new list rather
            // than adding to the old one.
            folds = new List<Entity>();

            foreach (SolidData solidData in foldCollection.Solids)
            {
                // The test reduces to "ShowMachinedSolids is off, or the element is not virtual".
                // Virtual elements are therefore dropped only while machined solids are shown, and
                // solids or element data that are null are always skipped.
                if ((solidData.Solid is not null)
                    && (solidData.ElementData is not null)
                    && (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids
                        || (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids
                            && !solidData.ElementData.IsVirtual)))
                {
                    PrimitiveSolid solid = solidData.Solid;

                    // Only planar solids are turned into outline entities; any other solid kind
                    // adds nothing to folds, but still advances the progress bar.
                    if (solid is PlanarSolid planar)
                    {
                        #region Solid as Outline

                        List<Entity> entities = planar.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

                        if ((entities is not null)
                            && (entities.Count > 0))
                        {
                            foreach (Entity body in entities)
                            {
                                folds.Add(body);

                                // Color.Empty means the element has no colour of its own, so the
                                // entity keeps the colour method it came with. For example,
                                // element colour (200, 50, 50) with transparency on becomes (127,
                                // 200, 50, 50).
                                if (solidData.ElementData.Color != Color.Empty)
                                {
                                    body.ColorMethod = colorMethodType.byEntity;
                                    body.Color = solidData.ElementData.Color;

                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                    {
                                        body.Color = Color.FromArgb(127, body.Color.R, body.Color.G, body.Color.B);
                                    }
                                }

                                // This runs after the colour block, so a virtual element whose
                                // line type exists ends up opaque light grey, replacing any
                                // element colour and alpha set above. If that line type is
                                // missing, the body keeps the element colour.
                                if (solidData.ElementData.IsVirtual)
                                {
                                    if (viewport.LineTypes.Contains(eu.bst(3397)))
                                    {
                                        body.LineTypeMethod = colorMethodType.byEntity;
                                        body.LineTypeName = eu.bst(3397);
                                        body.Color = Color.LightGray;
                                    }
                                }

                                multiThreading.InvokeMethod(delegate
                                {
                                });

                                // A cancel stops the whole method, so folds keeps only the entities
                                // added so far.
                                if (IsCanceled())
                                {
                                    return;
                                }
                            }
                        }

                        #endregion
                    }
                }

                // The progress bar advances once per solid in the collection, including skipped
                // and non-planar ones, so its steps match the solid count. A false result ends the
                // loop early.
                if (!UpdateProgressBar())
                {
                    return;
                }
            }
        }

        private void SetupLegendsData()
        {
            if ((legendsCollection is null)
                || (legendsCollection.Legends is null)
                || !(legendsCollection.Legends.Count > 0))
            {
                return;
            }

            // Legend setup follows the same pattern as the solids setup: set the text, refresh,
            // then one update per item.
            SetProgressBarText(Traduction.TradWord(eu.bst(3833)));

            if (!RefreshProgressBar())
            {
                return;
            }

            // One GraphicLegendItem is made per LegendData, in collection order. If an update
            // fails, holeLegends holds only the items made up to that point.
            holeLegends = new List<GraphicLegendItem>();

            foreach (LegendData data in legendsCollection.Legends)
            {
                GraphicLegendItem item = new GraphicLegendItem(data);

                holeLegends.Add(item);

                if (!UpdateProgressBar())
                {
                    return;
                }
            }
        }

        private void SetupRawPartData()
        {
            // No progress is reported here. The method does nothing when there is no viewport or
            // when parts is null or empty.
            if ((viewport is not null)
                && (parts?.Count > 0))
            {
                foreach (Solid partSolid in parts)
                {
                    // Each lambda captures its own partSolid, because a foreach variable is new on
                    // each iteration. Tagging the part with this work unit before it is added
                    // means viewport code can find its owner as soon as the part is present.
                    multiThreading.InvokeMethod(delegate
                    {
                        partSolid.Tag = this;

                        viewport.Entities.Add(partSolid, eu.tcs(4185));
                    });
                }
            }
        }

        private void SetupBrepData()
        {
            if (brep is null || (brep.Brep is null))
            {
                return;
            }

            if (!RefreshProgressBar())
            {
                return;
            }

            // tagReferenceBrep is fully built and coloured here, before AddBrepEntity hands it to the viewport
            // through InvokeMethod.
            tagReferenceBrep = EyeshotHelper.ToBrep(brep.Brep);

            // ByParent colouring lets the faces' own colours, set below, take part in how the
            // entity is drawn.
            tagReferenceBrep.ColorMethod = colorMethodType.byParent;

            tagReferenceBrep.Color = brep.ElementData.Color;

            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
            {
                // This overload keeps the RGB of tagReferenceBrep.Color and only sets the alpha to 127.
                tagReferenceBrep.Color = Color.FromArgb(127, tagReferenceBrep.Color);
            }

            // Each face gets the element colour as well. With transparency on, a face takes the
            // already semi-transparent tagReferenceBrep.Color with alpha set to 127.
            foreach (Brep.Face face in tagReferenceBrep.Faces)
            {
                face.Color = brep.ElementData.Color;
                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                {
                    face.Color = Color.FromArgb(127, tagReferenceBrep.Color);
                }
            }

            // The brep is added only after it is fully coloured. AddBrepEntity then decides
            // whether it is added at all, depending on whether its layer exists.
            multiThreading.InvokeMethod(AddBrepEntity);
        }

        private void ForceRenderingParameters()
        {
            // The layer lookup only gates the clear. When the layer exists, every entity in the
            // viewport is removed, not just those on that layer.
            if (viewport.Layers.Contains(eu.bst(3793)))
            {
                viewport.Entities.Clear();
            }
        }

        private void AddBrepEntity()
        {
            // When the target layer is missing, nothing is added and tagReferenceBrep stays out of
            // the viewport.
            if (viewport.Layers.Contains(eu.bst(3786)))
            {
                viewport.Entities.Add(tagReferenceBrep, eu.bst(3786));
            }
        }

        #endregion

        /// <summary>
        /// For outline view.
        /// </summary>
        private sealed class OutlineViewInvoker
        {
            /// <summary>
            /// This solid is coloured and added by AddToViewport. owner supplies the viewport.
            /// </summary>
            public Solid outline;

            public NestingPartPreviewWorkUnitSolid3D owner;

            internal void AddToViewport()
            {
                // The solid is recoloured only when its layer exists. Otherwise it is left
                // unchanged and is not added.
                if (owner.viewport.Layers.Contains(eu.bst(3643)))
                {
                    outline.ColorMethod = colorMethodType.byEntity;
                    outline.Color = Color.LightGreen;

                    owner.viewport.Entities.Add(outline, eu.bst(3643));
                }
            }
        }

        /// <summary>
        /// For inline view.
        /// </summary>
        private sealed class InlineViewInvoker
        {
            public Solid inline;

            public NestingPartPreviewWorkUnitSolid3D owner;

            internal void AddToViewport()
            {
                // This follows the same rule as the outline invoker: the inline solid is added as
                // light green on its own layer, and only when that layer exists.
                if (owner.viewport.Layers.Contains(eu.bst(9119)))
                {
                    inline.Color = Color.LightGreen;
                    inline.ColorMethod = colorMethodType.byEntity;

                    owner.viewport.Entities.Add(inline, eu.bst(9119));
                }
            }
        }

        /// <summary>
        /// For cut view.
        /// </summary>
        private sealed class CutViewInvoker
        {
            public Solid cut;

            public NestingPartPreviewWorkUnitSolid3D owner;

            internal void AddToViewport()
            {
                // Setting the colour before the colour method gives the same result as the outline
                // invoker's order, since both are set before the add.
                if (owner.viewport.Layers.Contains(eu.bst(9175)))
                {
                    cut.Color = Color.LightGreen;
                    cut.ColorMethod = colorMethodType.byEntity;

                    owner.viewport.Entities.Add(cut, eu.bst(9175));
                }
            }
        }

        /// <summary>
        /// For macro view.
        /// </summary>
        private sealed class MacroViewInvoker
        {
            public Solid macro;

            public NestingPartPreviewWorkUnitSolid3D owner;

            internal void AddToViewport()
            {
                // A missing layer leaves the macro solid unchanged and out of the viewport.
                if (owner.viewport.Layers.Contains(eu.bst(9164)))
                {
                    macro.Color = Color.LightGreen;
                    macro.ColorMethod = colorMethodType.byEntity;

                    owner.viewport.Entities.Add(macro, eu.bst(9164));
                }
            }
        }

        private sealed partial class EntityViewInvoker
        {
            /// <summary>
            /// Unlike the other invokers, this one holds a general Entity rather than a Solid.
            /// </summary>
            public Entity macro;
            public NestingPartPreviewWorkUnitSolid3D owner;
        }
    }
}
