/*
 * Copies the part data section of a deserialized _Cam3D buffer into the PartData of a Cam3D model,
 * with one static method per collection. Each method throws ArgumentNullException when the buffer
 * has no PartData. When the source list is null or empty, the matching target collection is left
 * as it was. CAD files are copied one for one. Deformations, geometries and errors are grouped
 * into per-part containers: the method walks the source list and opens a new container each time
 * PartId differs from the record before it. cam3D.PartData must already exist, because every
 * method writes into it without checking.
 */
using System;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.File.Default.PartData
{
    /// <summary>
    /// The part data domain reader.
    /// </summary>
    internal static class DomainReader
    {
        /// <summary>
        /// Read CAD files.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="cam3D">The CAM3D.</param>
        /// <exception cref="ArgumentNullException"></exception>
        internal static void ReadCadFiles(_Cam3D buffer, Cam3D cam3D)
        {
            // PartData
            if (buffer.PartData == null)
            {
                throw new ArgumentNullException("Cam3D._PartData");
            }

            // Only a non-empty list replaces the target, so a null or empty source leaves whatever
            // cam3D.PartData.CadFiles already held.
            if (buffer.PartData.CadFiles != null && 
                buffer.PartData.CadFiles.Count > 0)
            {
                // A fresh list is assigned, so CAD files already in the model are dropped rather
                // than merged.
                cam3D.PartData.CadFiles = new PartCadFileList();

                foreach (var fIn in buffer.PartData.CadFiles)
                {
                    // Each buffer record becomes one PartCadFile, with its fields assigned one to
                    // one; there is no grouping by PartId here, so order and duplicates are kept
                    // as read.
                    var fOut = new PartCadFile
                    {
                        Id = fIn.Id,
                        Index = fIn.Index,
                        Content = fIn.Content,
                        PartId = fIn.PartId,
                        FileName = fIn.FileName,
                        FileType = fIn.FileType,
                        FileVersion = fIn.FileVersion
                    };

                    cam3D.PartData.CadFiles.Add(fOut);
                }
            }
        }

        /// <summary>
        /// Read deformations.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="cam3D">The CAM3D.</param>
        /// <exception cref="ArgumentNullException"></exception>
        internal static void ReadDeformations(_Cam3D buffer, Cam3D cam3D)
        {
            // These hold the container being filled and the PartId it was opened for; the start
            // value of -1 forces a container to be opened on the first record.
            PartDeformations deformations = null;
            int partId = -1;

            // PartData
            if (buffer.PartData == null)
            {
                throw new ArgumentNullException("Cam3D._PartData");
            }

            if (buffer.PartData.Deformations != null &&
                buffer.PartData.Deformations.Count > 0)
            {
                cam3D.PartData.Deformations = new PartDeformationList();

                foreach (var fIn in buffer.PartData.Deformations)
                {
                    // Runs are found by comparing only with the previous record, so records must
                    // be ordered by PartId to share one container: PartIds 1, 1, 2, 1 give three
                    // containers holding [1, 1], [2] and [1]. A record whose PartId is itself -1
                    // also passes the first test, so each such record gets a container of its own.
                    if ((partId == -1) || (partId != fIn.PartId))
                    {
                        if (deformations != null)
                        {
                            cam3D.PartData.Deformations.Add(deformations);
                        }

                        deformations = new PartDeformations(fIn.PartId);
                        // The container takes the Id of the first record in its run; the Ids of
                        // later records in the run are not kept at container level.
                        deformations.Id = fIn.Id;
                        partId = fIn.PartId;
                    }

                    var fOut = new PartDeformation();

                    fOut.State = fIn.State;
                    // PartDeformationItems
                    if (fIn.DeformationItems != null &&
                        fIn.DeformationItems.Count > 0)
                    {
                        // When the source has no items, DeformationItems stays unset rather than
                        // becoming an empty collection.
                        fOut.DeformationItems = new PartDeformationItems();

                        foreach (var dIn in fIn.DeformationItems)
                        {
                            var dOut = new PartDeformationItem();

                            dOut.Id = dIn.Id;
                            dOut.X = dIn.X;
                            dOut.Angle = dIn.Angle;
                            dOut.NodeType = dIn.NodeType;
                            dOut.ToolingId = dIn.ToolingId;
                            dOut.Orientation = dIn.Orientation;

                            fOut.DeformationItems.Add(dOut);
                        }
                    }

                    // deformations cannot be null here, because the first record always passes the
                    // run test and opens a container.
                    deformations.Add(fOut);
                }

                // the last one
                if (deformations != null)
                {
                    cam3D.PartData.Deformations.Add(deformations);
                }
            }
        }

        /// <summary>
        /// Read geometries.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="cam3D">The CAM3D.</param>
        /// <exception cref="ArgumentNullException"></exception>
        internal static void ReadGeometries(_Cam3D buffer, Cam3D cam3D)
        {
            PartGeometries geometry = null;
            int partId = -1;

            // PartData
            if (buffer.PartData == null)
            {
                throw new ArgumentNullException("Cam3D._PartData");
            }

            // PartGeometries
            if (buffer.PartData.Geometries != null &&
                buffer.PartData.Geometries.Count > 0)
            {
                // This uses the same PartId run grouping as ReadDeformations, but the container
                // gets no Id from its first record.
                cam3D.PartData.Geometries = new PartGeometryList();

                foreach (var fIn in buffer.PartData.Geometries)
                {
                    if ((partId == -1) || (partId != fIn.PartId))
                    {
                        if (geometry != null)
                        {
                            cam3D.PartData.Geometries.Add(geometry);
                        }

                        geometry = new PartGeometries(fIn.PartId);
                        partId = fIn.PartId;
                    }

                    var fOut = new PartGeometry
                    {
                        Id = fIn.Id,
                        Guid = fIn.Guid,
						Source = fIn.Source,
                        Geometry = fIn.Geometry,
                        DeformationType = fIn.DeformationType
                    };

                    geometry.Add(fOut);
                }

                // the last one
                if (geometry != null)
                {
                    cam3D.PartData.Geometries.Add(geometry);
                }
            }
        }

        /// <summary>
        /// Read errors.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="cam3D">The CAM3D.</param>
        /// <exception cref="ArgumentNullException"></exception>
        internal static void ReadErrors(_Cam3D buffer, Cam3D cam3D)
        {
            PartErrors errors = null;
            int partId = -1;

            // Data
            if (buffer.PartData == null)
            {
                throw new ArgumentNullException("Cam3D._PartData");
            }

            if (buffer.PartData.Errors != null &&
                buffer.PartData.Errors.Count > 0)
            {
                // Consecutive errors with the same PartId share one PartErrors container, and a
                // change of PartId opens a new one, as in the other readers.
                cam3D.PartData.Errors = new PartErrorList();

                foreach (var fIn in buffer.PartData.Errors)
                {
                    if ((partId == -1) || (partId != fIn.PartId))
                    {
                        if (errors != null)
                        {
                            cam3D.PartData.Errors.Add(errors);
                        }

                        errors = new PartErrors(fIn.PartId);
                        partId = fIn.PartId;
                    }

                    var fOut = new PartError
                    {
                        Id = fIn.Id,
                        Error = fIn.Error,
                        Source = fIn.Source,
                        ToolingId = fIn.ToolingId,
                        DetailedError = fIn.DetailedError
                    };

                    errors.Add(fOut);
                }

                // the last one
                if (errors != null)
                {
                    cam3D.PartData.Errors.Add(errors);
                }
            }
        }
    }
}
