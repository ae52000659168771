/*
 * Reads and appends a part's symmetries, rotations and quadrants, kept in
 * ItemCam3D.PartData.Transformations as groups tagged with a PartId. Each list getter scans every
 * group whose PartId matches this part's id and keeps entries of one TransformationType, in group
 * order and then entry order. The single-value getters build on those lists: symmetries and
 * rotations are folded into one combined value through Cam3DHelper, while the quadrant getter
 * returns the last match. Every method returns null, or does nothing, when ItemCam3D is null, and
 * the add methods also require id > -1 before calling AddTransformation.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public sealed partial class Part
        : Cam3DList<ICam3DItem>,
            IEquatable<Part>,
            ICam3DItemView<PartView>,
            ICam3DListView<PartStructuresView, PartStructureView>,
            ICam3DListView<Toolings.PartToolingsView, Toolings.PartToolingView>
    {
        #region helper methods

        #region GetSymmetries

        /// <summary>
        /// Returns null when ItemCam3D is null but an empty list when no symmetry matches, so
        /// callers checking only for null still have to check Count.
        /// </summary>
        public List<Cam3DItemSymmetry> GetSymmetries()
        {
            if (ItemCam3D != null)
            {
                var symmetries = new List<Cam3DItemSymmetry>();

                foreach (PartTransformations transformations in ItemCam3D.PartData.Transformations)
                {
                    // Null groups are skipped so a sparse transformations collection does not
                    // throw here.
                    if (transformations == null)
                    {
                        continue;
                    }

                    // An empty group would add nothing anyway; this only avoids the PartId
                    // comparison and inner loop.
                    if (transformations.Count > 0)
                    {
                        // Several groups can carry the same PartId, and their matching entries are
                        // concatenated in collection order.
                        if (transformations.PartId == id)
                        {
                            foreach (Cam3DItemTransformation transformation in transformations)
                            {
                                if (transformation == null)
                                {
                                    continue;
                                }

                                // Membership is decided by the Type tag, not by the runtime class
                                // of the entry.
                                if (transformation.Type == TransformationType.Symmetry)
                                {
                                    symmetries.Add(transformation as Cam3DItemSymmetry);
                                }
                            }
                        }
                    }
                }

                return symmetries;
            }

            return null;
        }

        #endregion

        #region GetSymmetry

        /// <summary>
        /// Folds every symmetry of the part into a fresh Cam3DItemSymmetry, starting from its
        /// default Symmetry value; for symmetries [A, B] the result holds
        /// CombineSymmetries(CombineSymmetries(default, A), B). The returned object is new and is
        /// not added to the part by this method.
        /// </summary>
        public Cam3DItemSymmetry GetSymmetry()
        {
            if (ItemCam3D != null)
            {
                var symmetries = GetSymmetries();
                if (symmetries != null)
                {
                    // With no symmetries the method returns null rather than a default-valued
                    // combined symmetry.
                    if (symmetries.Count > 0)
                    {
                        var symmetry = new Cam3DItemSymmetry();
                        foreach (Cam3DItemSymmetry x in symmetries)
                        {
                            // Combination follows scan order, so reordering groups or entries may
                            // change the result.
                            symmetry.Symmetry = Cam3DHelper.CombineSymmetries(symmetry.Symmetry, x.Symmetry);
                        }

                        return symmetry;
                    }
                }
            }

            return null;
        }

        #endregion

        #region GetFirstSymmetry

        /// <summary>
        /// Returns the earliest match in scan order, or null when there is none or ItemCam3D is
        /// null.
        /// </summary>
        public Cam3DItemSymmetry GetFirstSymmetry()
        {
            if (ItemCam3D != null)
            {
                var symmetries = GetSymmetries();
                if (symmetries != null)
                {
                    if (symmetries.Count > 0)
                    {
                        return symmetries[0];
                    }
                }
            }

            return null;
        }

        #endregion

        #region GetLastSymmetry

        /// <summary>
        /// Returns the latest match in scan order; with a single symmetry this is the same object
        /// as GetFirstSymmetry returns.
        /// </summary>
        public Cam3DItemSymmetry GetLastSymmetry()
        {
            if (ItemCam3D != null)
            {
                var symmetries = GetSymmetries();
                if (symmetries != null)
                {
                    if (symmetries.Count > 0)
                    {
                        return symmetries[symmetries.Count - 1];
                    }
                }
            }

            return null;
        }

        #endregion

        #region AddSymmetry

        /// <summary>
        /// Adds nothing and reports nothing when ItemCam3D is null or id is below zero, so a caller
        /// cannot tell from this overload whether the symmetry was added.
        /// </summary>
        public void AddSymmetry(Cam3DItemSymmetry symmetry)
        {
            if (ItemCam3D != null)
            {
                if (id > -1)
                {
                    AddTransformation(symmetry);
                }
            }
        }

        /// <summary>
        /// Creates a symmetry of the given type, adds it and returns it so the caller can adjust it
        /// further; a null return means the guards failed and nothing was added.
        /// </summary>
        public Cam3DItemSymmetry AddSymmetry(SymmetryType symmetryType)
        {
            if (ItemCam3D != null)
            {
                if (id > -1)
                {
                    var symmetry = new Cam3DItemSymmetry(symmetryType);
                    AddTransformation(symmetry);
                    return symmetry;
                }
            }

            return null;
        }

        #endregion

        #region GetRotations

        /// <summary>
        /// Same scan as GetSymmetries, filtered on TransformationType.Rotation; null when ItemCam3D
        /// is null, otherwise a possibly empty list.
        /// </summary>
        public List<Cam3DItemRotation> GetRotations()
        {
            if (ItemCam3D != null)
            {
                var rotations = new List<Cam3DItemRotation>();

                foreach (PartTransformations transformations in ItemCam3D.PartData.Transformations)
                {
                    if (transformations == null)
                    {
                        continue;
                    }

                    if (transformations.Count > 0)
                    {
                        if (transformations.PartId == id)
                        {
                            foreach (Cam3DItemTransformation transformation in transformations)
                            {
                                if (transformation == null)
                                {
                                    continue;
                                }

                                if (transformation.Type == TransformationType.Rotation)
                                {
                                    rotations.Add(transformation as Cam3DItemRotation);
                                }
                            }
                        }
                    }
                }

                return rotations;
            }

            return null;
        }

        #endregion

        #region GetRotation

        /// <summary>
        /// Folds all rotations in scan order into a new Cam3DItemRotation; for rotations [R1, R2]
        /// the value is CombineRotations(CombineRotations(default, R1), R2).
        /// </summary>
        public Cam3DItemRotation GetRotation()
        {
            if (ItemCam3D != null)
            {
                var rotations = GetRotations();
                if (rotations != null)
                {
                    // No rotations gives null, not a default rotation.
                    if (rotations.Count > 0)
                    {
                        var rotation = new Cam3DItemRotation();
                        foreach (Cam3DItemRotation x in rotations)
                        {
                            rotation.Rotation = Cam3DHelper.CombineRotations(rotation.Rotation, x.Rotation);
                        }

                        return rotation;
                    }
                }
            }

            return null;
        }

        #endregion

        #region GetFirstRotation

        /// <summary>
        /// Earliest rotation in scan order, or null.
        /// </summary>
        public Cam3DItemRotation GetFirstRotation()
        {
            if (ItemCam3D != null)
            {
                var rotations = GetRotations();
                if (rotations != null)
                {
                    if (rotations.Count > 0)
                    {
                        return rotations[0];
                    }
                }
            }

            return null;
        }

        #endregion

        #region GetLastRotation

        /// <summary>
        /// Latest rotation in scan order, or null.
        /// </summary>
        public Cam3DItemRotation GetLastRotation()
        {
            if (ItemCam3D != null)
            {
                var rotations = GetRotations();
                if (rotations != null)
                {
                    if (rotations.Count > 0)
                    {
                        return rotations[rotations.Count - 1];
                    }
                }
            }

            return null;
        }

        #endregion

        #region AddRotation

        /// <summary>
        /// Same guards as AddSymmetry: a missing ItemCam3D or an id below zero makes this a silent
        /// no-op.
        /// </summary>
        public void AddRotation(Cam3DItemRotation rotation)
        {
            if (ItemCam3D != null)
            {
                if (id > -1)
                {
                    AddTransformation(rotation);
                }
            }
        }

        /// <summary>
        /// Returns the newly created and added rotation, or null when nothing was added.
        /// </summary>
        public Cam3DItemRotation AddRotation(RotationType rotationType)
        {
            if (ItemCam3D != null)
            {
                if (id > -1)
                {
                    var rotation = new Cam3DItemRotation(rotationType);
                    AddTransformation(rotation);
                    return rotation;
                }
            }

            return null;
        }

        #endregion

        #region GetQuadrants

        /// <summary>
        /// Same scan as GetSymmetries, filtered on TransformationType.Quadrant.
        /// </summary>
        public List<Cam3DItemQuadrant> GetQuadrants()
        {
            if (ItemCam3D != null)
            {
                var quadrants = new List<Cam3DItemQuadrant>();

                foreach (PartTransformations transformations in ItemCam3D.PartData.Transformations)
                {
                    if (transformations == null)
                    {
                        continue;
                    }

                    if (transformations.Count > 0)
                    {
                        if (transformations.PartId == id)
                        {
                            foreach (Cam3DItemTransformation transformation in transformations)
                            {
                                if (transformation == null)
                                {
                                    continue;
                                }

                                if (transformation.Type == TransformationType.Quadrant)
                                {
                                    quadrants.Add(transformation as Cam3DItemQuadrant);
                                }
                            }
                        }
                    }
                }

                return quadrants;
            }

            return null;
        }

        #endregion

        #region GetQuadrant

        /// <summary>
        /// Quadrants are not combined like symmetries and rotations; the last one in scan order is
        /// taken as the part's quadrant.
        /// </summary>
        public Cam3DItemQuadrant GetQuadrant()
        {
            if (ItemCam3D != null)
            {
                return GetLastQuadrant();
            }

            return null;
        }

        #endregion

        #region GetFirstQuadrant

        /// <summary>
        /// Earliest quadrant in scan order, or null.
        /// </summary>
        public Cam3DItemQuadrant GetFirstQuadrant()
        {
            if (ItemCam3D != null)
            {
                var quadrants = GetQuadrants();
                if (quadrants != null)
                {
                    if (quadrants.Count > 0)
                    {
                        return quadrants[0];
                    }
                }
            }

            return null;
        }

        #endregion

        #region GetLastQuadrant

        /// <summary>
        /// Latest quadrant in scan order, or null; GetQuadrant relies on this.
        /// </summary>
        public Cam3DItemQuadrant GetLastQuadrant()
        {
            if (ItemCam3D != null)
            {
                var quadrants = GetQuadrants();
                if (quadrants != null)
                {
                    if (quadrants.Count > 0)
                    {
                        return quadrants[quadrants.Count - 1];
                    }
                }
            }

            return null;
        }

        #endregion

        #region AddQuadrant

        /// <summary>
        /// Same guards as the other add methods; nothing happens when ItemCam3D is null or id is
        /// below zero.
        /// </summary>
        public void AddQuadrant(Cam3DItemQuadrant quadrant)
        {
            if (ItemCam3D != null)
            {
                if (id > -1)
                {
                    AddTransformation(quadrant);
                }
            }
        }

        #endregion

        #endregion
    }
}
