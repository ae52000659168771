/*
 * Builds the display graphics for a part placed in a nesting layout by reusing the graphics of the
 * project part it refers to. GetGraphicsObject is the entry point: it resolves the project part by
 * id, then calls GetGraphicsEntity, which clones that part's graphics items, retags them as
 * belonging to the nesting part and adds a preview image. The result is then checked for missing
 * geometry, and an error item is attached when an error type is set. GetGraphicsEntity and the
 * preview helper read the part that GetGraphicsObject stores in a field, so they return null if
 * called before that lookup.
 */
using System;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Optimizing;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    /// <summary>
    /// Common base for objects that produce a graphics object and its graphics entity; Dispose does
    /// nothing here and can be overridden.
    /// </summary>
    internal abstract class GraphicsManager : IDisposable
    {
        internal abstract GraphicsObject GetGraphicsObject();
        internal abstract EntityGraphics GetGraphicsEntity();

        internal GraphicsManager() { }

        #region IDisposable Members
        public virtual void Dispose() { }

        #endregion
    }

    /// <summary>
    /// Holds the state of one build in fields, so later calls overwrite what earlier ones stored.
    /// </summary>
    internal sealed class NestingPartGraphicsManager : GraphicsManager
    {
        /// <summary>
        /// Set once by the constructor; every method returns null when it is null.
        /// </summary>
        private NestingPart _nestingPart;
        /// <summary>
        /// Project part that the nesting part points to, found by PartId in GetGraphicsObject.
        /// </summary>
        private Part _part;

        private PartObject _partObject;
        private NestingPartObject _nestingPartObject;
        private NestingPartGraphics _nestingPartGraphics;

        internal NestingPartGraphicsManager(NestingPart nestingPart) : base()
        {
            this._nestingPart = nestingPart;
        }

        internal override GraphicsObject GetGraphicsObject()
        {
            if (this._nestingPart != null)
            {
                if (this._nestingPart.ItemCam3D != null)
                {
                    // This lookup must run before GetGraphicsEntity, which returns null while the
                    // part is unset.
                    this._part = this._nestingPart.ItemCam3D.ProjectStructure.Parts.GetItemById(this._nestingPart.PartId);
                    if (this._part != null)
                    {
                        // The cast holds because GetGraphicsEntity always returns a new
                        // NestingPartGraphics once the part and the nesting part are both
                        // non-null.
                        this._nestingPartObject = new NestingPartObject((NestingPartGraphics)this.GetGraphicsEntity());
                        if (this._nestingPartObject.Part != null)
                        {
                            if (this._nestingPartObject.Part.ErrorType == EntityErrorType.None)
                            {
                                // Geometry counts as present if either a solid together with a
                                // mesh exists, or a boundary representation exists.
                                if ((this._nestingPartObject.Part.FastPartProfileSolid != null &&
                                    this._nestingPartObject.Part.Mesh != null) ||
                                    this._nestingPartObject.Part.PartProfileBrep != null)
                                {
                                    //Everything is fine
                                }
                                else
                                {
                                    // Marks the missing geometry so that GetErrorItem below
                                    // attaches an error item for it.
                                    this._nestingPartObject.Part.ErrorType = EntityErrorType.EmptyGraphics;
                                }
                            }
                        }
                        // Runs for any error type, including one copied from the source part in
                        // GetGraphicsEntity, not only EmptyGraphics.
                        GraphicsItem errorItem = this.GetErrorItem();
                        if (errorItem != null)
                        {
                            this._nestingPartObject.Part.AddItem(errorItem);
                        }
                        return this._nestingPartObject;
                    }
                }
            }
            return null;
        }

        internal override EntityGraphics GetGraphicsEntity()
        {
            GraphicsItem graphicsItem = null;
            GraphicsData graphicsData = null;

            if (this._nestingPart != null)
            {
                // Without the part found in GetGraphicsObject there is nothing to copy, so null is
                // returned.
                if (this._part != null)
                {
                    //Entity
                    this._nestingPartGraphics = new NestingPartGraphics();
                    // If no part graphics come back, the new empty NestingPartGraphics is still
                    // returned.
                    this._partObject = this._part.GetGraphics(false);
                    if (this._partObject != null)
                    {
                        if (this._partObject.Part != null)
                        {
                            //GraphicsItems
                            foreach (GraphicsType graphicsType in this._partObject.Part.GraphicsItems.Keys)
                            {
                                // Works on a clone of each stored item rather than on the item
                                // held by the part's own graphics.
                                graphicsItem = (GraphicsItem)this._partObject.Part.GraphicsItems[graphicsType].Clone();
                                graphicsData = graphicsItem.GetGraphicsData();
                                if (graphicsData.ItemData != null)
                                {
                                    // Retags the item so it reports as the nesting part, under the
                                    // nesting part's id rather than the part's.
                                    graphicsData.ItemData.ObjectType = ObjectType.NestingPart;
                                    graphicsData.ItemData.EntityType = EntityType.NestingPart;
                                    graphicsData.ItemData.Id = this._nestingPart.Id;
                                }
                                this._nestingPartGraphics.AddItem(graphicsItem);
                            }
                            //Add NestingPartImageEMF item
                            graphicsItem = this.GetPreviewImageItem();
                            // The preview is optional; a null result only leaves it out.
                            if (graphicsItem != null)
                            {
                                this._nestingPartGraphics.AddItem(graphicsItem);
                            }

                            //To allow faster fast check at nest area
                            if (this._partObject.Part.ErrorType != EntityErrorType.None)
                            {
                                // Copies the part's error onto the entity, so a failed part is
                                // known without opening its geometry.
                                this._nestingPartGraphics.ErrorType = this._partObject.Part.ErrorType;
                                this._nestingPartGraphics.ErrorDetails = this._partObject.Part.ErrorDetails;
                            }
                        }
                    }
                    return this._nestingPartGraphics;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds an EMF preview item from the file path that PlateHelper returns for the nesting
        /// part's Guid, or returns null.
        /// </summary>
        private GraphicsItem GetPreviewImageItem()
        {
            if (this._nestingPart != null)
            {
                if (this._part != null)
                {
                    GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.NestingPartImageEMF);
                    FileData graphicsData = null;
                    // An empty Guid gives no path to look up, so no preview item is made.
                    if (!string.IsNullOrEmpty(this._nestingPart.Guid))
                    {
                        String previewImagePath = null;
                        try
                        {
                            previewImagePath = PlateHelper.GetEmfPartPath(this._nestingPart.Guid, 0, 0);
                            if (!string.IsNullOrEmpty(previewImagePath))
                            {
                                graphicsData = new FileData(previewImagePath);
                                // The item is returned only if it accepts the file data; otherwise
                                // the method falls through to null.
                                if (graphicsItem.SetGraphicsData(graphicsData))
                                {
                                    graphicsData.ItemData.EntityType = EntityType.NestingPart;
                                    graphicsData.ItemData.Id = this._nestingPart.Id;
                                    graphicsData.ItemData.ObjectType = ObjectType.NestingPart;
                                    // Unlike the cloned items, the preview also has its precision
                                    // set, here to None.
                                    graphicsData.ItemData.Precision = PrecisionType.None;
                                    return graphicsItem;
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            //If input is invalid or converting fails return null            
            return null;
        }

        /// <summary>
        /// Turns the error type and details on the nesting part object into a ProfileItemError
        /// item, or returns null when there is no error.
        /// </summary>
        private GraphicsItem GetErrorItem()
        {
            if (this._nestingPartObject != null)
            {
                if (this._nestingPartObject.Part != null)
                {
                    if (this._nestingPartObject.Part.ErrorType != EntityErrorType.None)
                    {
                        GraphicsItem errorItem = new GraphicsItem(GraphicsType.ProfileItemError);
                        ErrorData errorData = new ErrorData(this._nestingPartObject.Part.ErrorType, this._nestingPartObject.Part.ErrorDetails);
                        if (errorData != null)
                        {
                            // A null result also comes from the item refusing the error data.
                            if (errorItem.SetGraphicsData(errorData))
                            {
                                return errorItem;
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
