/*
 * Keeps each part's geometry and transformation records in the shared collections under
 * ItemCam3D.PartData, matched to the part through its id. The two parameterless lookups scan their
 * shared collection for the entry whose PartId equals this part's id, and append a new empty entry
 * when none is found, so even read-only callers can grow the collection. The add methods and
 * filtered queries all go through these lookups. With ItemCam3D null, every method adds nothing
 * and returns null, false or nothing.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.Toolings;


namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public sealed partial class Part
        : Cam3DList<ICam3DItem>
            , IEquatable<Part>
            , ICam3DItemView<PartView>
            , ICam3DListView<PartStructuresView, PartStructureView>
            , ICam3DListView<PartToolingsView, PartToolingView>
 

    {

        #region Geometry
        /// <summary>
        /// Returns the first matching entry, so if the collection ever held two entries with the
        /// same PartId, only the earlier one would be read or extended here.
        /// </summary>
        public PartGeometries GetGeometries ()
        {
            if (ItemCam3D != null)
            {
                foreach (PartGeometries item in ItemCam3D.PartData.Geometries)
                {
                    if (item.PartId == this.id)
                    {
                        return item;
                    }
                }

                // Reached only when no entry matched; the new entry is stored before it is
                // returned, so the next call finds it instead of creating another.
                var newGeometrie = new PartGeometries(this.id);
                ItemCam3D.PartData.Geometries.Add(newGeometrie);
                return newGeometrie;

            }
            return default ;
        }

        public void AddGeometry (PartGeometry partGeometry)
        {
            // Parts with an id below zero are skipped here, so no geometry is recorded under a
            // negative id.
            if (ItemCam3D != null && id > -1)
            {
                if (partGeometry != null)
                {
                    var geometries = GetGeometries() ;
                    if (geometries != null)
                    {
                        geometries.Add(partGeometry);
                    }
                }
            }
        }

        public void AddGeometry (GeometrySource source, PartGeometry3D geometry3D)
        {
            // This check calls GetGeometries(), which may append an empty entry for this part even
            // when geometry3D turns out to be null and nothing is added.
            if (GetGeometries() != null)
            {
                if (geometry3D != null)
                {
                    // The wrapper is handed to the single-argument overload, which applies the
                    // ItemCam3D and id checks before storing it.
                    var newGeometry = new PartGeometry(source,geometry3D);
                    AddGeometry(newGeometry);
                }
            }
        }

        public void AddGeometry (GeometrySource source, string guid, PartGeometry3D geometry3D)
        {
            if (GetGeometries() != null)
            {
                if (geometry3D != null)
                {
                    // Same as the overload above, but the caller supplies the guid instead of
                    // letting the PartGeometry constructor decide it.
                    var newGeometry = new PartGeometry(source, guid, geometry3D);
                    AddGeometry(newGeometry);

                }
            }
        }

        /// <summary>
        /// Result cases: null when there is no entry or the entry is empty, otherwise a new list
        /// that may be empty. For example, an entry holding one CAD solid queried for CAD with the
        /// default type returns that one item, while a query for another source returns an empty
        /// list. GeometryType.Unknown acts as a wildcard matching every type, and items whose
        /// Geometry is null are never returned.
        /// </summary>
        public List<PartGeometry> GetGeometries (GeometrySource source, GeometryType type = GeometryType.Unknown)
        {
            var partGeometries = GetGeometries();
            if (partGeometries != null)
            {
                var geometries = new List<PartGeometry>();
                if (partGeometries.Count > 0)
                {
                    foreach (var item in partGeometries)
                    {
                        if (item.Source == source)
                        {
                            if (item.Geometry != null)
                            {
                                if (type == GeometryType.Unknown || item.Geometry.Type == type)
                                {
                                    geometries.Add(item);
                                }
                            }
                        }
                    }
                    return geometries;
                }
            }
            return null;
        }


        /// <summary>
        /// Matches only CAD-sourced items whose geometry Id equals cadFile.Id. cadFile is first
        /// read inside the loop, so a null cadFile raises a NullReferenceException only once a CAD
        /// item with a non-null geometry is reached. Like the source overload, it returns null for
        /// an empty entry and a possibly empty list otherwise.
        /// </summary>
        public List<PartGeometry> GetGeometries (PartCadFile cadFile, GeometryType type = GeometryType.Unknown)
        {
            var partGeometries = GetGeometries();
            if (partGeometries != null)
            {
                var geometries = new List<PartGeometry>();
                if (partGeometries.Count > 0)
                {
                    foreach (var item in partGeometries)
                    {
                        if (item.Source == GeometrySource.CAD)
                        {
                            if (item.Geometry != null && item.Geometry.Id == cadFile.Id)
                            {
                                if (type == GeometryType.Unknown || item.Geometry.Type == type)
                                {
                                    geometries.Add(item);
                                }
                            }
                        }
                    }
                    return geometries;
                }
            }
            return null;
        }

        /// <summary>
        /// Calling this can append an empty geometry entry for the part, because it goes through
        /// GetGeometries().
        /// </summary>
        public bool HasGeometries ()
        {
            var partGeometries = GetGeometries();
            return (partGeometries != null && partGeometries.Count > 0);
        }


        #endregion

        #region Transformation

        /// <summary>
        /// GetTransformations() makes sure this part has an entry. Only this part's entry is
        /// emptied; other parts' entries in the shared Transformations collection are kept.
        /// </summary>
        public void ClearAllTransformations ()
        {
            if (ItemCam3D != null)
            {
                var transformations = GetTransformations();
                if ((transformations != null) && transformations.Count > 0)
                {
                    transformations.Clear();
                }
            }
        }

        /// <summary>
        /// Same find-or-create lookup as GetGeometries(), applied to the Transformations
        /// collection.
        /// </summary>
        public PartTransformations GetTransformations ()
        {
            if (ItemCam3D != null)
            {
                foreach (PartTransformations item in ItemCam3D.PartData.Transformations)
                {
                    if (item.PartId == this.id)
                    {
                        return item;
                    }
                }

                var newPartTransformation = new PartTransformations(this.id);
                ItemCam3D.PartData.Transformations.Add(newPartTransformation);
                return newPartTransformation;

            }
            return default;
        }

        public void AddTransformation (Cam3DItemTransformation partTransformation)
        {
            // As with geometries, a negative id or a null transformation leaves the collection
            // untouched.
            if (ItemCam3D != null && id > -1)
            {
                if (partTransformation != null)
                {
                    var transformations = GetTransformations();
                    if (transformations != null)
                    {
                        transformations.Add(partTransformation);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the parameterless overload, this one never creates an entry. It gathers matches
        /// from every entry carrying this part's id, not just the first. It returns an empty list
        /// when nothing matches and null only when ItemCam3D is null. Type is compared with ==, so
        /// a combined value matches only transformations stored with exactly that value.
        /// </summary>
        public List<Cam3DItemTransformation> GetTransformations (TransformationType type)
        {
            if (ItemCam3D != null)
            {
                var list = new List<Cam3DItemTransformation>();
                foreach (PartTransformations item in ItemCam3D.PartData.Transformations)
                {
                    if (item != null)
                    {
                        if (item.PartId == this.id)
                        {
                            if (item.Count > 0)
                            {
                                foreach (var t in item)
                                {
                                    if (t != null)
                                    {
                                        if (t.Type == type) list.Add(t);
                                    }
                                }
                            }
                        }
                    }
                }
                return list;
            }
            return null;
        }

        public Cam3DItemTransformation AddTransformation (TransformationType type)
        {
            // The lookup runs first and may create this part's entry even when the requested type
            // yields no transformation.
            if (GetTransformations() != null)

            { 
                Cam3DItemTransformation partTransformation = null;
                switch (type)
                {
                    case TransformationType.Symmetry:
                        partTransformation = new Cam3DItemSymmetry();
                        break;
                    case TransformationType.Rotation:
                        partTransformation = new Cam3DItemRotation();
                        break;
                    case TransformationType.Offset:
                        partTransformation = new Cam3DItemOffset();
                        break;
                    case TransformationType.Flip:
                        partTransformation = new Cam3DItemAxisFlip();
                        break;
                    case TransformationType.Quadrant:
                        partTransformation = new Cam3DItemQuadrant();
                        break;
                    // The combined Symmetry | Rotation value and Default create nothing, just like
                    // unlisted values, so the method returns null for them.
                    case TransformationType.Symmetry | TransformationType.Rotation:
                    case TransformationType.Default:
                        break;
                    default:
                        break;
                }

                if (partTransformation != null)
                {
                    // The object that is added is the one returned, so a caller can set its
                    // parameters afterwards and the stored transformation reflects them.
                    AddTransformation(partTransformation);
                    return partTransformation;

                }
            }
            return default;
        }

        /// <summary>
        /// Returns null rather than an empty list when the part has no transformations. Otherwise
        /// the types follow list order, and repeats are kept, so two rotations give two Rotation
        /// entries.
        /// </summary>
        public List<TransformationType> GetTransformationTypes ()
        {
            var transformations = GetTransformations();
            if (transformations != null)
            {
                var types = new List<TransformationType>();
                if (transformations.Count > 0)
                {
                    foreach (var item in transformations)
                    {
                        types.Add(item.Type);
                    }
                    return types;
                }
            }
            return null;
        }
        #endregion




    }
}
