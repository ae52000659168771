/*
 * Builds the display items for a part's fold, break and macro toolings, with one pair of methods
 * per tooling kind. Each list builder walks that kind of tooling in partToolings and wraps every
 * solid it yields in its own GraphicsItem, stamped with the tooling's metadata and the identity of
 * the part field. When editOperations is given, only toolings whose Id is a key are built, and
 * their solids are marked Added. Each solids method calls its list builder, moves the solids into
 * one SolidCollectionData item and disposes the single-solid wrappers. The macro builder also
 * writes to partGraphicsEntity when a macro fails.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    /// <summary>
    /// A GraphicsManger class represent a manager of GraphicsItems for corresponding shape
    /// </summary>
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        /// <summary>
        /// Returns null when there is no part or no folds, but an empty list when folds exist and
        /// all are filtered out or yield no solids. With a null editOperations every fold is built.
        /// Example: folds with Ids 3 and 5 and editOperations holding only key 5 give just fold 5's
        /// solids, each marked Added.
        /// </summary>
        private List<GraphicsItem> Part_get_fold_tooling_graphics_items(Dictionary<int, GraphicsItemOperation> editOperations = null)
        {
            GraphicsItem graphicsItem;

            if (part != null && partToolings != null && partToolings.Folds != null && partToolings.Folds.Count > 0)
            {
                List<GraphicsItem> items = new List<GraphicsItem>();
                foreach (PartFold partFold in partToolings.Folds)
                {
                    // A non-null map acts as a filter: a fold whose Id is not a key is skipped
                    // entirely, even when the map is empty.
                    if (editOperations != null && (!editOperations.ContainsKey(partFold.Id)))
                    {
                        continue;
                    }

                    List<SolidData> solidDatas = partFold.GetSolids(PrecisionType.None, false);
                    if (solidDatas != null && solidDatas.Count > 0)
                    {
                        foreach (SolidData solidData in solidDatas)
                        {
                            graphicsItem = new GraphicsItem(GraphicsType.FoldToolingSolid);

                            graphicsItem.GraphicsData = solidData;

                            // The fold's metadata goes onto the solid itself, which is the only
                            // thing here that tells apart solids from different folds.
                            solidData.Solid.Metadata = partFold.Cam3DMetadata;

                            solidData.ItemData.EntityType = EntityType.Part;
                            // The Id is the part's, not the fold's, so every solid of every fold
                            // of this part carries the same Id.
                            solidData.ItemData.Id = part.Id;
                            solidData.ItemData.ObjectType = ObjectType.Part;
                            solidData.ItemData.Precision = PrecisionType.None;

                            // Folds that reach this point have already passed the key check, so
                            // whenever a map is given, every solid produced is marked Added; the
                            // GraphicsItemOperation values are never read.
                            if (editOperations != null && editOperations.ContainsKey(partFold.Id))
                            {
                                solidData.ElementData.DifferentialType = DifferentialType.Added;
                            }

                            items.Add(graphicsItem);
                        }
                    }
                }
                return items;
            }

            return null;
        }


        /// <summary>
        /// Returns null when the list builder returns null or an empty list, so callers cannot tell
        /// a missing part from a fully filtered one. The collection item carries entity type,
        /// object type and precision but no Id.
        /// </summary>
        private GraphicsItem Part_get_fold_tooling_solids_graphics_item(Dictionary<int, GraphicsItemOperation> editOperations = null)
        {
            SolidCollectionData solidCollectionData;

            List<GraphicsItem> graphicsItems = Part_get_fold_tooling_graphics_items(editOperations);

            if (graphicsItems != null && graphicsItems.Count > 0)
            {
                GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.FoldToolingSolids);

                solidCollectionData = new SolidCollectionData();

                solidCollectionData.ItemData.EntityType = EntityType.Part;
                solidCollectionData.ItemData.ObjectType = ObjectType.Part;
                solidCollectionData.ItemData.Precision = PrecisionType.None;

                foreach (GraphicsItem item in graphicsItems)
                {
                    // The solid data is read out of each wrapper before the wrapper is disposed;
                    // reversing these two calls would read from an already disposed item.
                    solidCollectionData.Solids.Add(item.GetSolidData());
                    item.Dispose();
                }

                graphicsItem.GraphicsData = solidCollectionData;

                return graphicsItem;
            }

            return null;
        }



        /// <summary>
        /// Same flow as the fold builder over partToolings.Breaks: null without part or breaks,
        /// empty list when all are filtered out, and Added marking whenever editOperations is
        /// non-null.
        /// </summary>
        private List<GraphicsItem> Part_get_break_tooling_graphics_items(Dictionary<int, GraphicsItemOperation> editOperations = null)
        {
            GraphicsItem graphicsItem;

            if (part != null && partToolings != null && partToolings.Breaks != null && partToolings.Breaks.Count > 0)
            {
                List<GraphicsItem> items = new List<GraphicsItem>();
                foreach (PartBreak partBreak in partToolings.Breaks)
                {
                    // Filtering by the break's Id against the map keys, as for folds.
                    if (editOperations != null && (!editOperations.ContainsKey(partBreak.Id)))
                    {
                        continue;
                    }

                    List<SolidData> solidDatas = partBreak.GetSolids(PrecisionType.None, false);
                    if (solidDatas != null && solidDatas.Count > 0)
                    {
                        foreach (SolidData solidData in solidDatas)
                        {
                            graphicsItem = new GraphicsItem(GraphicsType.BreakToolingSolid);

                            graphicsItem.GraphicsData = solidData;

                            solidData.Solid.Metadata = partBreak.Cam3DMetadata;

                            solidData.ItemData.EntityType = EntityType.Part;
                            // The solid is tagged with the part's Id; the break can be told apart
                            // only by the metadata set above.
                            solidData.ItemData.Id = part.Id;
                            solidData.ItemData.ObjectType = ObjectType.Part;
                            solidData.ItemData.Precision = PrecisionType.None;

                            if (editOperations != null && editOperations.ContainsKey(partBreak.Id))
                            {
                                solidData.ElementData.DifferentialType = DifferentialType.Added;
                            }

                            items.Add(graphicsItem);
                        }
                    }
                }
                return items;
            }

            return null;
        }


        /// <summary>
        /// Merges the break solids into one BreakToolingSolids item, or returns null when there are
        /// none.
        /// </summary>
        private GraphicsItem Part_get_break_tooling_solids_graphics_item(Dictionary<int, GraphicsItemOperation> editOperations = null)
        {
            SolidCollectionData solidCollectionData;

            List<GraphicsItem> graphicsItems = Part_get_break_tooling_graphics_items(editOperations);

            if (graphicsItems != null && graphicsItems.Count > 0)
            {
                GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.BreakToolingSolids);

                solidCollectionData = new SolidCollectionData();

                solidCollectionData.ItemData.EntityType = EntityType.Part;
                solidCollectionData.ItemData.ObjectType = ObjectType.Part;
                solidCollectionData.ItemData.Precision = PrecisionType.None;

                foreach (GraphicsItem item in graphicsItems)
                {
                    // Read before Dispose, as in the fold version.
                    solidCollectionData.Solids.Add(item.GetSolidData());
                    item.Dispose();
                }

                graphicsItem.GraphicsData = solidCollectionData;

                return graphicsItem;
            }

            return null;
        }




        /// <summary>
        /// Same flow as the other builders over partToolings.Macros, except that each macro is
        /// built inside a try so that a failing macro does not stop the remaining ones.
        /// </summary>
        private List<GraphicsItem> Part_get_macro_tooling_graphics_items(Dictionary<int, GraphicsItemOperation> editOperations = null)
        {
            GraphicsItem graphicsItem;

            if (part != null && partToolings != null && partToolings.Macros != null && partToolings.Macros.Count > 0)
            {
                List<GraphicsItem> items = new List<GraphicsItem>();
                foreach (PartMacro partMacro in partToolings.Macros)
                {
                    try
                    {
                        // The continue sits inside the try, so a filtered macro never reaches the
                        // catch blocks.
                        if (editOperations != null && (!editOperations.ContainsKey(partMacro.Id)))
                        {
                            continue;
                        }

                        // A PartMacroException thrown here or while stamping solids lands in the
                        // first catch; solids already added from earlier macros stay in the list.
                        List<SolidData> solidDatas = partMacro.GetSolids(PrecisionType.None, false);
                        if (solidDatas != null && solidDatas.Count > 0)
                        {
                            foreach (SolidData solidData in solidDatas)
                            {
                                graphicsItem = new GraphicsItem(GraphicsType.MacroToolingSolid);

                                graphicsItem.GraphicsData = solidData;

                                solidData.Solid.Metadata = partMacro.Cam3DMetadata;

                                solidData.ItemData.EntityType = EntityType.Part;
                                solidData.ItemData.Id = part.Id;
                                solidData.ItemData.ObjectType = ObjectType.Part;
                                solidData.ItemData.Precision = PrecisionType.None;

                                if (editOperations != null && editOperations.ContainsKey(partMacro.Id))
                                {
                                    solidData.ElementData.DifferentialType = DifferentialType.Added;
                                }

                                items.Add(graphicsItem);
                            }
                        }
                    }
                    catch (PartMacroException)
                    {
                        // The failure is recorded on the shared entity and the loop moves on to
                        // the next macro. Several failures leave the same single value, and
                        // nothing here resets it when later macros succeed.
                        partGraphicsEntity.ErrorType = EntityErrorType.MacroException;
                    }
                    catch (Exception ex)
                    {
                        // Any exception other than PartMacroException leaves this method and stops
                        // the whole build.
                        throw ex;

                    }

                }

                return items;
            }

            return null;
        }


        /// <summary>
        /// Merges the macro solids into one MacroToolingSolids item. When every macro failed, the
        /// list is empty and this returns null while partGraphicsEntity still holds the error.
        /// </summary>
        private GraphicsItem Part_get_macro_tooling_solids_graphics_item(Dictionary<int, GraphicsItemOperation> editOperations = null)
        {
            SolidCollectionData solidCollectionData;

            List<GraphicsItem> graphicsItems = Part_get_macro_tooling_graphics_items(editOperations);



            if (graphicsItems != null && graphicsItems.Count > 0)
            {
                GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.MacroToolingSolids);

                solidCollectionData = new SolidCollectionData();

                solidCollectionData.ItemData.EntityType = EntityType.Part;
                solidCollectionData.ItemData.ObjectType = ObjectType.Part;
                solidCollectionData.ItemData.Precision = PrecisionType.None;

                foreach (GraphicsItem item in graphicsItems)
                {
                    // Read before Dispose, as in the fold version.
                    solidCollectionData.Solids.Add(item.GetSolidData());
                    item.Dispose();
                }

                graphicsItem.GraphicsData = solidCollectionData;

                return graphicsItem;
            }

            return null;
        }


    }
}
