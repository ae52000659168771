/*
 * Builds the display graphics for a plate nesting. A nesting drawing is loaded from an EMF file
 * located by the nesting's Guid and nesting reference, then wrapped into a graphics object.
 * GetGraphicsObject calls GetGraphicsEntity, marks the result EmptyGraphics when no EMF is
 * present, and then appends an error item. Both the platenestingObject and platenestingGraphics
 * fields are rebuilt on every call. GetPlateNestingError reads platenestingObject, so it only
 * works after GetGraphicsObject has assigned it.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.Graphics;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Macro;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Drawing;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    internal sealed class PlateNestingGraphicsManager : GraphicsManager
    {
        private PlateNesting platenesting;
        private PlateNestingObject platenestingObject;
        private PlateNestingGraphics platenestingGraphics;

        /// <summary>
        /// Only stores the nesting; the graphics fields stay null until GetGraphicsObject or
        /// GetGraphicsEntity builds them.
        /// </summary>
        internal PlateNestingGraphicsManager(PlateNesting plateNesting)
        {
            platenesting = plateNesting;
            platenestingObject = null;
            platenestingGraphics = null;
        }

        internal override GraphicsObject GetGraphicsObject()
        {
            // Returns null both when there is no nesting and when it has no ItemCam3D, so callers
            // cannot tell these cases apart.
            if (platenesting != null)
                if (platenesting.ItemCam3D != null)
                {
                    platenestingObject = new PlateNestingObject(GetGraphicsEntity() as PlateNestingGraphics);
                    // EmptyGraphics is set only when no earlier error is recorded, so an existing
                    // error type and its details are kept.
                    if (platenestingObject.PlateNesting != null)
                        if (platenestingObject.PlateNesting.ErrorType == EntityErrorType.None)
                            if (platenestingObject.PlateNesting.EMF == null)
                                platenestingObject.PlateNesting.ErrorType = EntityErrorType.EmptyGraphics;
                    // This must follow the assignment above, because GetPlateNestingError reads
                    // the platenestingObject field rather than taking a parameter.
                    GraphicsItem plateNestingError = GetPlateNestingError();
                    // A non-null result implies PlateNesting is non-null, so AddItem cannot
                    // dereference null here.
                    if (plateNestingError != null)
                        platenestingObject.PlateNesting.AddItem(plateNestingError);
                    return platenestingObject;
                }
            return null;
        }

        internal override EntityGraphics GetGraphicsEntity()
        {
            if (platenesting != null)
            {
                GraphicsItem imageEMF = default(GraphicsItem);
                // A fresh container is created on each call, and any previous platenestingGraphics
                // is discarded.
                platenestingGraphics = new PlateNestingGraphics();
                imageEMF = GetImageEMF();
                if (imageEMF != null)
                    platenestingGraphics.AddItem(imageEMF);

                return platenestingGraphics;
            }
            return null;
        }

        private GraphicsItem GetImageEMF()
        {
            if (platenesting != null)
            {
                GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.PlateNestingImageEMF);
                FileData fileData = null;
                // Without a Guid no path can be built, so the method returns null and the caller
                // later flags EmptyGraphics.
                if (!string.IsNullOrEmpty(platenesting.Guid))
                    try
                    {
                        string path = null;
                        // Falls back to reference 0 when the nesting has no nesting data.
                        int Reference = (platenesting.GetNesting() != null) ? platenesting.GetNesting().Reference.ToInt32() : 0;
                        path = PlateHelper.GetEmfPlateNestingPath(platenesting.Guid, Reference);
                        if (!string.IsNullOrEmpty(path))
                        {
                            fileData = new FileData(path);
                            fileData.ItemData.ObjectType = ObjectType.PlateNesting;
                            fileData.ItemData.Id = platenesting.Id;
                            fileData.ItemData.Precision = PrecisionType.None;
                            fileData.ItemData.EntityType = EntityType.PlateNesting;
                            // If SetGraphicsData rejects the file, or anything above throws, the
                            // method returns null, not a partial item.
                            if (graphicsItem.SetGraphicsData(fileData))
                                return graphicsItem;
                        }
                    }
                    catch { }
            }
            return null;
        }

        private GraphicsItem GetPlateNestingError()
        {
            if (platenestingObject != null)
                if (platenestingObject.PlateNesting != null)
                    if (platenestingObject.PlateNesting.ErrorType != EntityErrorType.None)
                    {
                        GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.ProfileItemError);
                        ErrorData errorData = new ErrorData(platenestingObject.PlateNesting.ErrorType, platenestingObject.PlateNesting.ErrorDetails);
                        if (errorData != null)
                            if (graphicsItem.SetGraphicsData(errorData))
                                return graphicsItem;
                    }
            return null;
        }
    }
}
