/*
 * Builds the graphics items that show a part's toolings, their deformed variants and any part
 * error, all from the manager's shared fields `part`, `profileItem`, `partToolings` and
 * `partGraphics`. CollectToolingItems looks up the part's toolings, then asks a builder for each
 * tooling kind in a fixed order and keeps every non-null item, optionally restricted by a per-kind
 * operations map. CollectDeformedItems calls a subset of the same builders with their first
 * argument set to true and no operations, but only for a deformed part whose deformation is valid.
 * It depends on the `partToolings` value that CollectToolingItems stores. CreatePartErrorItem
 * wraps the part's error type and details, or the CAM blocks in error, into a PartError item.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        /// <summary>
        /// With includeAll true every kind is built, whether or not operations is null. With
        /// includeAll false only kinds present as keys in operations are built, so a null
        /// operations map yields an empty list. The list order is fixed: break and macro (beam
        /// profiles only), outline and inline contour, chamfer, fold, leadcut, tool path, real and
        /// fast holes, two scribing, two marking, two milling, then draft. A kind can add zero, one
        /// or two items, because each builder's null result is dropped.
        /// </summary>
        private List<Jalvavel.Graphics.GraphicsItem> CollectToolingItems(bool includeAll = true, Dictionary<ToolingType, Dictionary<int, GraphicsItemOperation>> operations = null)
        {
            // The list is created before any check, so every early exit returns an empty list and
            // never null; CollectDeformedItems differs and returns null on its early exits.
            List<Jalvavel.Graphics.GraphicsItem> items = new List<Jalvavel.Graphics.GraphicsItem>();
            if (this.part != null)
            {
                // A null ItemCam3D, a null toolings lookup or a null profileItem each end the
                // method with the empty list; `partToolings` is still assigned whenever ItemCam3D
                // is present, even if the lookup finds nothing.
                if (this.part.ItemCam3D != null)
                {
                    // Caches the part found by id in this.partToolings as a side effect; CollectDeformedItems
                    // reads this.partToolings and returns null until this method has found a part.
                    this.partToolings = this.part.ItemCam3D.Toolings.Parts.FindByPartId(this.part.Id);
                    if (this.partToolings != null)
                    {
                        if (this.profileItem != null)
                        {
                            // Only break and macro are gated on a Beam profile; every kind after
                            // this block is built for any profile type, including plates.
                            if (this.profileItem.ProfileType == ProfileType.Beam)
                            {
                                // Example: includeAll false and operations holding only a Hole key
                                // fails this test, so break is skipped, and only the two hole
                                // builders later run.
                                if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Break)))
                                {
                                    // Stays null when includeAll forced this branch but operations
                                    // is null or lacks the Break key; the builder then receives
                                    // null for its operations.
                                    Dictionary<int, GraphicsItemOperation> breakOperations = null;
                                    // The null check and ContainsKey guard let includeAll reach
                                    // this point with a missing key without the indexer throwing
                                    // KeyNotFoundException.
                                    if (operations != null)
                                    {
                                        if (operations.ContainsKey(ToolingType.Break))
                                        {
                                            breakOperations = operations[ToolingType.Break];
                                        }
                                    }
                                    // The builder's result is added only when it is non-null, so a
                                    // beam with no break toolings contributes nothing here.
                                    Jalvavel.Graphics.GraphicsItem breakItem = Part_get_break_tooling_solids_graphics_item(breakOperations);
                                    if (breakItem != null)
                                    {
                                        items.Add(breakItem);
                                    }
                                }
                                // Same selection rule as break, applied to the Macro key and still
                                // inside the Beam-only block.
                                if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Macro)))
                                {
                                    Dictionary<int, GraphicsItemOperation> macroOperations = null;
                                    if (operations != null)
                                    {
                                        if (operations.ContainsKey(ToolingType.Macro))
                                        {
                                            macroOperations = operations[ToolingType.Macro];
                                        }
                                    }
                                    Jalvavel.Graphics.GraphicsItem macroItem = Part_get_macro_tooling_solids_graphics_item(macroOperations);
                                    if (macroItem != null)
                                    {
                                        items.Add(macroItem);
                                    }
                                }
                            }
                            // The Contour key drives two builders, outline here and inline below,
                            // and both receive the same inner dictionary instance.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Contour)))
                            {
                                Dictionary<int, GraphicsItemOperation> contourOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Contour))
                                    {
                                        contourOperations = operations[ToolingType.Contour];
                                    }
                                }
                                // The first argument is false here; CollectDeformedItems passes
                                // true to this same builder for the deformed variant.
                                Jalvavel.Graphics.GraphicsItem contourItem = CreateOutlineToolingSolidGraphicsItem(false, contourOperations);
                                if (contourItem != null)
                                {
                                    items.Add(contourItem);
                                }
                            }
                            // Repeats the Contour test, so both contour builders are always
                            // selected or skipped together.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Contour)))
                            {
                                Dictionary<int, GraphicsItemOperation> secondContourOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Contour))
                                    {
                                        secondContourOperations = operations[ToolingType.Contour];
                                    }
                                }
                                // The inline contour item goes after the outline item in the list,
                                // whatever the two builders return.
                                Jalvavel.Graphics.GraphicsItem secondContourItem = CreateInlineToolingSolidGraphicsItem(false, secondContourOperations);
                                if (secondContourItem != null)
                                {
                                    items.Add(secondContourItem);
                                }
                            }
                            // Chamfer runs for every profile type in this method, while the
                            // deformed path builds it only for plates.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Chamfer)))
                            {
                                Dictionary<int, GraphicsItemOperation> chamferOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Chamfer))
                                    {
                                        chamferOperations = operations[ToolingType.Chamfer];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem chamferItem = CreateChamferToolingSolidGraphicsItem(false, chamferOperations);
                                if (chamferItem != null)
                                {
                                    items.Add(chamferItem);
                                }
                            }
                            // Fold, tool path and draft are built only in this method;
                            // CollectDeformedItems never requests them.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Fold)))
                            {
                                Dictionary<int, GraphicsItemOperation> foldOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Fold))
                                    {
                                        foldOperations = operations[ToolingType.Fold];
                                    }
                                }
                                // The fold builder takes only the operations map and no boolean
                                // argument, unlike most builders here.
                                Jalvavel.Graphics.GraphicsItem foldItem = Part_get_fold_tooling_solids_graphics_item(foldOperations);
                                if (foldItem != null)
                                {
                                    items.Add(foldItem);
                                }
                            }
                            // Leadcut is selected by its own key and is among the kinds the
                            // deformed path also builds, there with true.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Leadcut)))
                            {
                                Dictionary<int, GraphicsItemOperation> leadcutOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Leadcut))
                                    {
                                        leadcutOperations = operations[ToolingType.Leadcut];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem leadcutItem = GetLeadcutSolidsItem(false, leadcutOperations);
                                if (leadcutItem != null)
                                {
                                    items.Add(leadcutItem);
                                }
                            }
                            // The tool path builder, like fold and draft, is called with
                            // operations only.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.ToolPath)))
                            {
                                Dictionary<int, GraphicsItemOperation> toolPathOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.ToolPath))
                                    {
                                        toolPathOperations = operations[ToolingType.ToolPath];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem toolPathItem = GetToolPathSolidsItem(toolPathOperations);
                                if (toolPathItem != null)
                                {
                                    items.Add(toolPathItem);
                                }
                            }
                            // The Hole key selects two builders, the real-hole collection here and
                            // the fast-hole collection below, both sharing the same inner
                            // dictionary.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Hole)))
                            {
                                Dictionary<int, GraphicsItemOperation> holeOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Hole))
                                    {
                                        holeOperations = operations[ToolingType.Hole];
                                    }
                                }
                                // A null real-hole item does not stop the fast-hole builder below
                                // from running and adding its own item.
                                Jalvavel.Graphics.GraphicsItem holeItem = getRealHoleSolidCollectionItem(false, holeOperations);
                                if (holeItem != null)
                                {
                                    items.Add(holeItem);
                                }
                            }
                            // Repeats the Hole test so the fast-hole builder follows the same
                            // selection as the real-hole one.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Hole)))
                            {
                                Dictionary<int, GraphicsItemOperation> secondHoleOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Hole))
                                    {
                                        secondHoleOperations = operations[ToolingType.Hole];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem secondHoleItem = getFastHoleSolidCollectionItem(false, secondHoleOperations);
                                if (secondHoleItem != null)
                                {
                                    items.Add(secondHoleItem);
                                }
                            }
                            // Scribing follows the same two-builder pattern as holes: a scribing
                            // solids item, then a fast scribing collection item.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Scribing)))
                            {
                                Dictionary<int, GraphicsItemOperation> scribingOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Scribing))
                                    {
                                        scribingOperations = operations[ToolingType.Scribing];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem scribingItem = GetScribingSolidsItem(false, scribingOperations);
                                if (scribingItem != null)
                                {
                                    items.Add(scribingItem);
                                }
                            }
                            // The second Scribing test repeats the first, so both scribing
                            // builders are selected together.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Scribing)))
                            {
                                Dictionary<int, GraphicsItemOperation> secondScribingOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Scribing))
                                    {
                                        secondScribingOperations = operations[ToolingType.Scribing];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem secondScribingItem = getFastScribingSolidCollectionItem(false, secondScribingOperations);
                                if (secondScribingItem != null)
                                {
                                    items.Add(secondScribingItem);
                                }
                            }
                            // Marking also feeds two builders, a tooling solids item and a marking
                            // solids item, each given the same Marking dictionary.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Marking)))
                            {
                                Dictionary<int, GraphicsItemOperation> markingOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Marking))
                                    {
                                        markingOperations = operations[ToolingType.Marking];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem markingItem = GetMarkingsToolingSolidsData(false, markingOperations);
                                if (markingItem != null)
                                {
                                    items.Add(markingItem);
                                }
                            }
                            // The second Marking test repeats the first; its builder runs whenever
                            // the first one is selected.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Marking)))
                            {
                                Dictionary<int, GraphicsItemOperation> secondMarkingOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Marking))
                                    {
                                        secondMarkingOperations = operations[ToolingType.Marking];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem secondMarkingItem = DoCreateMarkingSolidsItem(false, secondMarkingOperations);
                                if (secondMarkingItem != null)
                                {
                                    items.Add(secondMarkingItem);
                                }
                            }
                            // Milling feeds a regular and a fast milling builder, added in that
                            // order when non-null.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Milling)))
                            {
                                Dictionary<int, GraphicsItemOperation> millingOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Milling))
                                    {
                                        millingOperations = operations[ToolingType.Milling];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem millingItem = GetMillingsToolingSolidsData(false, millingOperations);
                                if (millingItem != null)
                                {
                                    items.Add(millingItem);
                                }
                            }
                            // The second Milling test repeats the first, so both milling builders
                            // share one selection.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Milling)))
                            {
                                Dictionary<int, GraphicsItemOperation> secondMillingOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Milling))
                                    {
                                        secondMillingOperations = operations[ToolingType.Milling];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem secondMillingItem = GetFastMillingsToolingSolidsData(false, secondMillingOperations);
                                if (secondMillingItem != null)
                                {
                                    items.Add(secondMillingItem);
                                }
                            }
                            // Draft comes last in the list, and its builder takes only the
                            // operations map.
                            if (includeAll || (operations != null && operations.ContainsKey(ToolingType.Draft)))
                            {
                                Dictionary<int, GraphicsItemOperation> draftOperations = null;
                                if (operations != null)
                                {
                                    if (operations.ContainsKey(ToolingType.Draft))
                                    {
                                        draftOperations = operations[ToolingType.Draft];
                                    }
                                }
                                Jalvavel.Graphics.GraphicsItem draftItem = DoCreateDraftSolidsItem(draftOperations);
                                if (draftItem != null)
                                {
                                    items.Add(draftItem);
                                }
                            }
                        }
                    }
                }
            }
            // Callers always get a list, which is empty when a precondition failed, no kind was
            // selected, or every selected builder returned null.
            return items;
        }

        /// <summary>
        /// Returns null when part is null, `partToolings` is unset, profileItem is null, the part
        /// is not deformed, or its deformation is not valid. Otherwise it returns a list, possibly
        /// empty. Every builder gets true as its first argument and null operations, so no kind is
        /// filtered out.
        /// </summary>
        private List<Jalvavel.Graphics.GraphicsItem> CollectDeformedItems()
        {
            if (this.part != null)
            {
                // this.partToolings is set only by CollectToolingItems, so this method yields null until that
                // method has found the part.
                if (this.partToolings != null)
                {
                    if (this.profileItem != null)
                    {
                        // Both checks must pass; a deformed part with an invalid deformation gives
                        // the same null result as an undeformed one, so a caller cannot tell the
                        // two apart.
                        if (this.part.IsDeformed())
                        {
                            if (this.part.HasValidDeformation())
                            {
                                List<Jalvavel.Graphics.GraphicsItem> items = new List<Jalvavel.Graphics.GraphicsItem>();
                                // The profile type is read once; it only decides whether the three
                                // contour-related builders run.
                                ProfileType profileType = this.profileItem.ProfileType;
                                // Outline, inline and chamfer are built only for plates here,
                                // although CollectToolingItems builds them for every profile type;
                                // a deformed beam gets none of them.
                                if (profileType == ProfileType.Plate)
                                {
                                    Jalvavel.Graphics.GraphicsItem contourItem = CreateOutlineToolingSolidGraphicsItem(true, null);
                                    if (contourItem != null)
                                    {
                                        items.Add(contourItem);
                                    }
                                    Jalvavel.Graphics.GraphicsItem secondContourItem = CreateInlineToolingSolidGraphicsItem(true, null);
                                    if (secondContourItem != null)
                                    {
                                        items.Add(secondContourItem);
                                    }
                                    Jalvavel.Graphics.GraphicsItem chamferItem = CreateChamferToolingSolidGraphicsItem(true, null);
                                    if (chamferItem != null)
                                    {
                                        items.Add(chamferItem);
                                    }
                                }
                                // From here on the builders run for every profile type, in the
                                // same relative order as in CollectToolingItems.
                                Jalvavel.Graphics.GraphicsItem leadcutItem = GetLeadcutSolidsItem(true, null);
                                if (leadcutItem != null)
                                {
                                    items.Add(leadcutItem);
                                }
                                // Both hole builders run, and each non-null result is added, as in
                                // the undeformed path.
                                Jalvavel.Graphics.GraphicsItem holeItem = getRealHoleSolidCollectionItem(true, null);
                                if (holeItem != null)
                                {
                                    items.Add(holeItem);
                                }
                                Jalvavel.Graphics.GraphicsItem secondHoleItem = getFastHoleSolidCollectionItem(true, null);
                                if (secondHoleItem != null)
                                {
                                    items.Add(secondHoleItem);
                                }
                                // Scribing, marking and milling each call their two builders in
                                // succession, as the undeformed path does.
                                Jalvavel.Graphics.GraphicsItem scribingItem = GetScribingSolidsItem(true, null);
                                if (scribingItem != null)
                                {
                                    items.Add(scribingItem);
                                }
                                Jalvavel.Graphics.GraphicsItem secondScribingItem = getFastScribingSolidCollectionItem(true, null);
                                if (secondScribingItem != null)
                                {
                                    items.Add(secondScribingItem);
                                }
                                Jalvavel.Graphics.GraphicsItem markingItem = GetMarkingsToolingSolidsData(true, null);
                                if (markingItem != null)
                                {
                                    items.Add(markingItem);
                                }
                                Jalvavel.Graphics.GraphicsItem secondMarkingItem = DoCreateMarkingSolidsItem(true, null);
                                if (secondMarkingItem != null)
                                {
                                    items.Add(secondMarkingItem);
                                }
                                Jalvavel.Graphics.GraphicsItem millingItem = GetMillingsToolingSolidsData(true, null);
                                if (millingItem != null)
                                {
                                    items.Add(millingItem);
                                }
                                Jalvavel.Graphics.GraphicsItem secondMillingItem = GetFastMillingsToolingSolidsData(true, null);
                                if (secondMillingItem != null)
                                {
                                    items.Add(secondMillingItem);
                                }
                                // The list is non-null even if every builder returned null, which
                                // separates "deformed but nothing to show" from the null returned
                                // when preconditions fail.
                                return items;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a PartError item only when partGraphics.Part reports an error type other than
        /// None. Returns null when partGraphics or its Part is null, when there is no error, when
        /// no ErrorData could be made, or when SetGraphicsData rejects it.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem CreatePartErrorItem()
        {
            if (this.partGraphics != null)
            {
                if (this.partGraphics.Part != null)
                {
                    if (this.partGraphics.Part.ErrorType != Jalvavel.Graphics.EntityErrorType.None)
                    {
                        // The item is created before the error data is known and is discarded
                        // whenever the method returns null.
                        GraphicsItem item = new GraphicsItem(GraphicsType.PartError);
                        ErrorData errorData = null;
                        // Collects block names one per line, each followed by Environment.NewLine.
                        // Example: blocks "A" and "B" give "A" + NewLine + "B" + NewLine, with a
                        // trailing newline. An empty BlocksInError leaves the string empty, yet
                        // ErrorData is still created.
                        string blocks = String.Empty;
                        ValvoNia.Cad.Cam3D.PartData.PartCam cam = null;
                        // For CAM conversion errors the details come from the part's CAM blocks in
                        // error rather than from ErrorDetails.
                        if (this.partGraphics.Part.ErrorType == Jalvavel.Graphics.EntityErrorType.CamConversionError)
                        {
                            if (this.part != null)
                            {
                                // The CAM is read from `this.part`, not from partGraphics.Part, so
                                // a null `part` leaves cam null.
                                cam = this.part.GetCam();
                            }
                            // With no CAM the conversion-error branch creates no ErrorData, so the
                            // method returns null even though an error type is set.
                            if (cam != null)
                            {
                                foreach (string block in cam.BlocksInError)
                                {
                                    blocks = blocks + block + Environment.NewLine;
                                }
                                errorData = new ErrorData(this.partGraphics.Part.ErrorType, blocks);
                            }
                        }
                        else
                        {
                            // Every other error type passes the part's own ErrorDetails string
                            // through unchanged.
                            errorData = new ErrorData(this.partGraphics.Part.ErrorType, this.partGraphics.Part.ErrorDetails);
                        }
                        if (errorData != null)
                        {
                            // The item is returned only when SetGraphicsData reports success; a
                            // false result falls through to the final null.
                            if (item.SetGraphicsData(errorData))
                            {
                                return item;
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
