/*
 * Turns the current part into drawable graphics items, with one builder for each kind of content:
 * the Cam3D item, the origin offset, the attached CAD file, an EMF image and a single BRep solid.
 * Each builder reads the shared fields this.part, this.profileItem and this.partGraphicsEntity and
 * fetches one piece of data from the part. It wraps that data in the matching graphics data object
 * and attaches it to a new GraphicsItem whose type names that content. All five builders tag the
 * data with entity type and object type Part, the part's Id and no precision. Any missing input,
 * or a false result from SetGraphicsData, gives null rather than a partly filled item.
 */
using Jalvavel.Graphics;
using System.Drawing;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        /// <summary>
        /// Builds the Cam3D item for the part. Unlike the other builders, this one requires this.part and
        /// this.partGraphicsEntity but does not check this.profileItem. It returns null when ItemCam3D is absent.
        /// </summary>
        private GraphicsItem GetCam3DGraphics()
        {
            if (this.part != null)
            {
                if (this.partGraphicsEntity != null)
                {
                    // The item is created before the Cam3D data is known to exist; when ItemCam3D
                    // is null the item is dropped and the method falls through to return null.
                    Jalvavel.Graphics.GraphicsItem lGraphicsItem = new Jalvavel.Graphics.GraphicsItem(GraphicsType.PartCam3D);

                    Jalvavel.Graphics.GraphicsData.Cam3DData lData = null;

                    if (this.part.ItemCam3D != null)
                    {
                        lData = new Jalvavel.Graphics.GraphicsData.Cam3DData(this.part.ItemCam3D);

                        // These four tags are set the same way in every builder here, so keep them
                        // aligned if one changes.
                        lData.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;

                        lData.ItemData.Id = this.part.Id;

                        lData.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;

                        lData.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;

                        // A false result means the item rejected the data, and the half-built item
                        // is discarded instead of being returned.
                        if (lGraphicsItem.SetGraphicsData(lData) == false)
                        {
                            return null;
                        }

                        return lGraphicsItem;
                    }
                }
            }

            // Reached when part or partGraphicsEntity is null, or when ItemCam3D is absent.
            return null;
        }

        /// <summary>
        /// Builds a point item at the part's offset; it needs part, profileItem and
        /// partGraphicsEntity, plus a non-null offset holder and a non-null Offset value, otherwise
        /// it returns null.
        /// </summary>
        private GraphicsItem GetOriginGraphics()
        {
            if (this.part != null)
            {
                if (this.profileItem != null)
                {
                    if (this.partGraphicsEntity != null)
                    {
                        Jalvavel.Graphics.GraphicsItem lGraphicsItem = new Jalvavel.Graphics.GraphicsItem(GraphicsType.PartOrigin);

                        ValvoNia.Cad.Cam3D.Cam3DItemData.Cam3DItemOffset lOffset = this.part.GetOffset();

                        if (lOffset != null)
                        {
                            if (lOffset.Offset != null)
                            {
                                // Offset is explicitly converted to Point3D because PointData is
                                // built from a Point3D here.
                                Jalvavel.Graphics.GraphicsData.PointData lData = new Jalvavel.Graphics.GraphicsData.PointData((ValvoNia.Cad.Geometry.Geometry3D.Point3D)lOffset.Offset);

                                lData.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;

                                lData.ItemData.Id = this.part.Id;

                                lData.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;

                                lData.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;

                                if (lGraphicsItem.SetGraphicsData(lData) == false)
                                {
                                    return null;
                                }

                                return lGraphicsItem;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds an item for the part's CAD file; besides the three shared fields, the CAD file,
        /// its FileGraphics and a non-empty FilePath are all required.
        /// </summary>
        private GraphicsItem GetCadFileGraphics()
        {
            if (this.part != null)
            {
                if (this.profileItem != null)
                {
                    if (this.partGraphicsEntity != null)
                    {
                        Jalvavel.Graphics.GraphicsItem lGraphicsItem = new Jalvavel.Graphics.GraphicsItem(GraphicsType.PartCadFile);

                        ValvoNia.Cad.Cam3D.PartData.PartCadFile lCadFile = this.part.GetCadFile();

                        if (lCadFile != null)
                        {
                            if (lCadFile.FileGraphics != null)
                            {
                                // An empty path is treated the same as a null one, so a CAD file
                                // record without a path produces no item.
                                if (string.IsNullOrEmpty(lCadFile.FileGraphics.FilePath) == false)
                                {
                                    // The file's Index is passed along with its graphics so the
                                    // data carries both.
                                    Jalvavel.Graphics.GraphicsData.CadFileData lData = new Jalvavel.Graphics.GraphicsData.CadFileData(lCadFile.FileGraphics, lCadFile.Index);

                                    lData.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;

                                    lData.ItemData.Id = this.part.Id;

                                    lData.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;

                                    lData.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;

                                    if (lGraphicsItem.SetGraphicsData(lData) == false)
                                    {
                                        return null;
                                    }

                                    return lGraphicsItem;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds an image item only when the part's CAD file has a non-empty FileName and its
        /// FileType is EMF; any other file type returns null.
        /// </summary>
        private GraphicsItem GetImageEMFGraphics()
        {
            if (this.part != null)
            {
                if (this.profileItem != null)
                {
                    if (this.partGraphicsEntity != null)
                    {
                        Jalvavel.Graphics.GraphicsItem lGraphicsItem = new Jalvavel.Graphics.GraphicsItem(GraphicsType.PartImageEMF);

                        ValvoNia.Cad.Cam3D.PartData.PartCadFile lCadFile = this.part.GetCadFile();

                        if (lCadFile != null)
                        {
                            if (string.IsNullOrEmpty(lCadFile.FileName) == false)
                            {
                                if (lCadFile.FileType == CadFileType.EMF)
                                {
                                    // Unlike the CAD file builder, this uses the record's FileName
                                    // rather than FileGraphics.FilePath, and FileGraphics is never
                                    // checked, so an EMF part can yield an image item even when
                                    // FileGraphics is null.
                                    Jalvavel.Graphics.GraphicsData.FileData lData = new Jalvavel.Graphics.GraphicsData.FileData(lCadFile.FileName);

                                    lData.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;

                                    lData.ItemData.Id = this.part.Id;

                                    lData.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;

                                    lData.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;

                                    if (lGraphicsItem.SetGraphicsData(lData) == false)
                                    {
                                        return null;
                                    }

                                    return lGraphicsItem;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a BRep item from the part's geometries and needs the same three shared fields as
        /// the origin, CAD file and image builders.
        /// </summary>
        private GraphicsItem GetGeometriesGraphics()
        {
            if (this.part != null)
            {
                if (this.profileItem != null)
                {
                    if (this.partGraphicsEntity != null)
                    {
                        Jalvavel.Graphics.GraphicsItem lGraphicsItem = new Jalvavel.Graphics.GraphicsItem(GraphicsType.PartBrep);

                        ValvoNia.Cad.Cam3D.PartData.PartGeometries lGeometries = this.part.GetGeometries();

                        // Exactly one geometry is required: a part with zero geometries, or with
                        // two or more, yields null, so this builder never draws a multi-geometry
                        // part.
                        if (lGeometries != null && lGeometries.Count == 1)
                        {
                            if (lGeometries[0].Geometry != null)
                            {
                                // The single geometry must be a BRep; any other geometry kind
                                // falls through to null.
                                if (lGeometries[0].Geometry is ValvoNia.Cad.Geometry.Model.BRep)
                                {
                                    Jalvavel.Graphics.GraphicsData.BrepData lData = new Jalvavel.Graphics.GraphicsData.BrepData((ValvoNia.Cad.Geometry.Model.BRep)lGeometries[0].Geometry);

                                    // Only this builder sets an element color, so the BRep is
                                    // always drawn gray.
                                    lData.ElementData.Color = Color.Gray;

                                    lData.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;

                                    lData.ItemData.Id = this.part.Id;

                                    lData.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;

                                    lData.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;

                                    if (lGraphicsItem.SetGraphicsData(lData) == false)
                                    {
                                        return null;
                                    }

                                    return lGraphicsItem;
                                }
                            }
                        }
                    }
                }
            }

            // Reached when any shared field is null, when the geometry count is not one, or when
            // the geometry is missing or not a BRep.
            return null;
        }
    }
}
