/*
 * Models one nesting job inside the shared Cam3D model: a Cam3DList of items plus a fabrication
 * job id, cutting sheet number, nesting type, drawing status and reference text. Parts, stocks and
 * transformation lists are not held by the nesting itself; they live in collections on ItemCam3D
 * and are found by matching their NestingId against this nesting's id, so most methods return null
 * or do nothing when ItemCam3D is null. Offsets, symmetries, rotations, quadrants, origins and
 * axis flips are all stored in NestingTransformations lists tagged with the nesting id and read
 * back by filtering on TransformationType. GetToolings works on a clone of the model for section
 * nestings, places each nested part's toolings at its position along its bar, and returns them
 * grouped by tooling type and ordered by an X reference.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.Fabrication;
using ValvoNia.Cad.Cam3D.NestingData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
    /// <summary>
    /// The debugger view shows the inherited id, the item type and the item count.
    /// </summary>
    [DebuggerDisplay("ID={id} | {itemType} [Count={Count}]")]
    public sealed class Nesting : Cam3DList<ICam3DItem>
    {
        #region Public Properties

        /// <summary>
        /// -1 marks a nesting with no fabrication job; GetFabricationJob returns null for any value
        /// of -1 or below.
        /// </summary>
        private int fabricationJobId;
        public int FabricationJobId
        {
            get { return fabricationJobId; }

            set { fabricationJobId = value; }
        }

        /// <summary>
        /// Set to 0 by the parameterless constructor; in this class it is only copied and compared.
        /// </summary>
        private int cuttingSheet;
        public int CuttingSheet
        {
            get { return cuttingSheet; }

            set { cuttingSheet = value; }
        }

        /// <summary>
        /// Only NestingType.Section makes GetToolings do any work; every other type makes it return
        /// null.
        /// </summary>
        private NestingType type;
        public NestingType Type
        {
            get { return type; }

            set { type = value; }
        }

        private DrawingStatus status;
        public DrawingStatus Status
        {
            get { return status; }

            set { status = value; }
        }

        /// <summary>
        /// Compared with string == in the equality operator, so the comparison is ordinal and null
        /// equals only null.
        /// </summary>
        private string reference;
        public string Reference
        {
            get { return reference; }

            set { reference = value; }
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Passes ItemType.Nesting to the base and sets the defaults: no job, sheet 0, Unknown
        /// type, Null status and an empty reference.
        /// </summary>
        public Nesting()
            : base(ItemType.Nesting)
        {
            fabricationJobId = -1;
            cuttingSheet = 0;
            type = NestingType.Unknown;
            status = DrawingStatus.Null;
            reference = string.Empty;
        }

        /// <summary>
        /// Items are copied by the base copy constructor and the scalar fields here. When the
        /// source reference is null the new reference stays null rather than string.Empty, because
        /// the parameterless constructor's defaults are not run on this path.
        /// </summary>
        public Nesting(Nesting clone)
            : base(clone)
        {
            fabricationJobId = clone.FabricationJobId;
            cuttingSheet = clone.CuttingSheet;
            type = clone.Type;
            status = clone.Status;
            if (clone.reference != null)
                reference = (string)clone.reference.Clone();
        }

        /// <summary>
        /// Goes through the copy constructor so the derived fields are carried into the clone.
        /// </summary>
        public override object Clone()
        {
            return new Nesting(this);
        }

        #endregion

        #region Public Operators

        /// <summary>
        /// Two nulls are equal and a single null is unequal. Otherwise equality depends only on
        /// Type, FabricationJobId, CuttingSheet, Status and Reference; the inherited id and the
        /// list contents are not compared, so two nestings holding different items can still be
        /// equal.
        /// </summary>
        public static bool operator ==(Nesting left, Nesting right)
        {
            if (left is null && right is null)
                return true;

            if (left is null)
                return false;

            if (right is null)
                return false;

            return left.Type == right.Type &&
                left.FabricationJobId == right.FabricationJobId &&
                left.CuttingSheet == right.CuttingSheet &&
                left.Status == right.Status &&
                left.Reference == right.Reference;
        }

        public static bool operator !=(Nesting left, Nesting right)
        {
            return !(left == right);
        }

        public bool Equals(Nesting other)
        {
            return this == other;
        }

        /// <summary>
        /// Returns false for null or any object that is not a Nesting before casting, then defers
        /// to the operator.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is Nesting && this == (Nesting)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Scans ItemCam3D.Optimizing.Parts for entries whose NestingId equals this nesting's id,
        /// in collection order. Returns null rather than an empty list when nothing matches or
        /// there is no model, so callers must check for null.
        /// </summary>
        public List<NestingPart> GetParts()
        {
            List<NestingPart> parts = new List<NestingPart>();
            if (ItemCam3D != null)
            {
                NestingParts nestingParts = ItemCam3D.Optimizing.Parts;
                if (nestingParts != null && nestingParts.Count > 0)
                    foreach (NestingPart part in nestingParts)
                        if (part.NestingId == id)
                            parts.Add(part);
            }
            if (parts.Count > 0)
                return parts;
            else
                return null;
        }

        /// <summary>
        /// Same lookup as GetParts, over ItemCam3D.Optimizing.Stocks, and it also returns null
        /// instead of an empty list.
        /// </summary>
        public List<NestingStock> GetStocks()
        {
            List<NestingStock> stocks = new List<NestingStock>();
            if (ItemCam3D != null)
            {
                NestingStocks nestingStocks = ItemCam3D.Optimizing.Stocks;
                if (nestingStocks != null && nestingStocks.Count > 0)
                    foreach (NestingStock stock in nestingStocks)
                        if (stock.NestingId == Id)
                            stocks.Add(stock);
            }
            if (stocks.Count > 0)
                return stocks;
            else
                return null;
        }

        /// <summary>
        /// Resolves the stored job id through ItemCam3D.Fabrication.Jobs.GetItemById; returns null
        /// for the -1 sentinel or when there is no model.
        /// </summary>
        public FabricationJob GetFabricationJob()
        {
            if (fabricationJobId > -1)
            {
                if (ItemCam3D != null)
                    return ItemCam3D.Fabrication.Jobs.GetItemById(fabricationJobId);
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Calls GetTransformations first, which may register a new empty list for this id. Only
        /// when the returned list has entries does it clear every list in
        /// NestingData.Transformations tagged with this id, not just the first; the lists stay
        /// registered and only their contents are removed.
        /// </summary>
        public void ClearAllTransformations()
        {
            if (ItemCam3D != null)
            {
                NestingTransformations nestingTransformations = GetTransformations();
                if (nestingTransformations != null && nestingTransformations.Count > 0)
                    foreach (NestingTransformations transformations in ItemCam3D.NestingData.Transformations)
                        if (transformations.NestingId == id)
                            transformations.Clear();
            }
        }

        /// <summary>
        /// Returns null only when ItemCam3D is null. Otherwise the scan stops at the first non-null
        /// list tagged with this id, and that list is returned only if it has entries. If none was
        /// found, or the one found is empty, a new NestingTransformations for this id is created
        /// and appended to NestingData.Transformations, so calling this method can grow that
        /// collection.
        /// </summary>
        public NestingTransformations GetTransformations()
        {
            NestingTransformations transformations = null;
            if (ItemCam3D != null)
            {
                // Only the first list whose id matches is used.
                foreach (NestingTransformations transformation in ItemCam3D.NestingData.Transformations)
                {
                    if (transformation != null)
                    {
                        if (transformation.NestingId == id)
                        {
                            if (transformation.Count > 0)
                                transformations = transformation;
                            break;
                        }
                    }
                }
                if (transformations is null)
                {
                    transformations = new NestingTransformations(id);
                    ItemCam3D.NestingData.Transformations.Add(transformations);
                }
                return transformations;
            }
            else
                return null;
        }

        /// <summary>
        /// Does nothing when there is no model, the id is negative or the transformation is null.
        /// Entries are appended, so the order of calls is the order later seen by the First and
        /// Last getters and by the combining getters.
        /// </summary>
        public void AddTransformation(Cam3DItemTransformation nestingTransformation)
        {
            if (ItemCam3D != null && id > -1)
                if (nestingTransformation != null)
                {
                    NestingTransformations nestingTransformations = GetTransformations();
                    if (!(nestingTransformations is null))
                        nestingTransformations.Add(nestingTransformation);
                }
        }

        /// <summary>
        /// Keeps entries whose Type equals type exactly, taken only from the first list tagged with
        /// this id; unlike the parameterless overload it never creates a list. Returns an empty
        /// list when nothing matches and null only when there is no model.
        /// </summary>
        public List<Cam3DItemTransformation> GetTransformations(TransformationType type)
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemTransformation> transformations = new List<Cam3DItemTransformation>();
                foreach (NestingTransformations nestingTransformations in ItemCam3D.NestingData.Transformations)
                {
                    if (nestingTransformations != null)
                    {
                        if (nestingTransformations.NestingId == id)
                        {
                            if (nestingTransformations.Count > 0)
                                foreach (Cam3DItemTransformation transformation in nestingTransformations)
                                    if (transformation != null)
                                        if (transformation.Type == type)
                                            transformations.Add(transformation);
                            break;
                        }
                    }
                }
                return transformations;
            }
            else
                return null;
        }

        /// <summary>
        /// Creates a default-constructed transformation of the requested kind and appends it
        /// through AddTransformation. Default, the combined Symmetry | Rotation value, Origin and
        /// any unlisted value leave transformation null, so nothing is added and null is returned.
        /// The guard fails only when there is no model, but it can register an empty list as a side
        /// effect.
        /// </summary>
        public Cam3DItemTransformation AddTransformation(TransformationType type)
        {
            if (GetTransformations() != null)
            {
                Cam3DItemTransformation transformation = null;
                switch (type)
                {
                    case TransformationType.Default:
                    case TransformationType.Symmetry | TransformationType.Rotation:
                        break;
                    case TransformationType.Symmetry:
                        transformation = new Cam3DItemSymmetry();
                        break;
                    case TransformationType.Rotation:
                        transformation = new Cam3DItemRotation();
                        break;
                    case TransformationType.Quadrant:
                        transformation = new Cam3DItemQuadrant();
                        break;
                    case TransformationType.Origin:
                        break;
                    case TransformationType.Offset:
                        transformation = new Cam3DItemOffset();
                        break;
                    case TransformationType.Flip:
                        transformation = new Cam3DItemAxisFlip();
                        break;
                }
                if (transformation != null)
                {
                    // With a negative id the new object is still returned but not stored, because
                    // AddTransformation checks the id.
                    AddTransformation(transformation);
                    return transformation;
                }
            }
            return null;
        }

        /// <summary>
        /// Lists the Type of each entry of the list returned by GetTransformations(), in stored
        /// order; returns null when that list is empty.
        /// </summary>
        public List<TransformationType> GetTransformationTypes()
        {
            NestingTransformations transformations = GetTransformations();
            if (transformations != null && transformations.Count > 0)
            {
                List<TransformationType> transformationTypes = new List<TransformationType>();
                foreach (Cam3DItemTransformation transformation in transformations)
                    transformationTypes.Add(transformation.Type);
                return transformationTypes;
            }
            else
                return null;
        }

        /// <summary>
        /// Two or more entries always count as transformed, while a single entry counts only if it
        /// is not Default, so a list holding just a Default placeholder reports false. For example,
        /// [Default] gives false and [Default, Offset] gives true. The call can register an empty
        /// list for this id through GetTransformations().
        /// </summary>
        public bool HasTransformations()
        {
            NestingTransformations transformations = GetTransformations();
            if (transformations != null)
            {
                if (transformations.Count > 1)
                    return true;
                else if (transformations.Count == 1)
                    return transformations[0].Type != TransformationType.Default;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Applies the same count rule to the entries of the given type. For any type other than
        /// Default one match already gives true; for Default the result is true only with two or
        /// more Default entries.
        /// </summary>
        public bool HasTransformations(TransformationType type)
        {
            List<Cam3DItemTransformation> transformations = GetTransformations(type);
            if (transformations != null)
            {
                if (transformations.Count > 1)
                    return true;
                else if (transformations.Count == 1)
                    return transformations[0].Type != TransformationType.Default;
                else
                    return false;
            }
            else
                return false;
        }

        public void ApplyAllTransformations()
        {
            ApplyTransformations(TransformationType.All);
        }

        public void ApplyTransformations(TransformationType transformation)
        {
            if (transformation != TransformationType.All || !HasTransformations())
            {
                if (transformation != TransformationType.All && transformation != TransformationType.Default)
                    HasTransformations(transformation);
            }
        }

        /// <summary>
        /// Collects Offset-typed entries from the first list tagged with this id, in stored order.
        /// The as cast yields null for an entry whose Type is Offset but whose object is not a
        /// Cam3DItemOffset.
        /// </summary>
        public List<Cam3DItemOffset> GetOffsets()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemOffset> offsets = new List<Cam3DItemOffset>();
                foreach (NestingTransformations nestingTransformations in ItemCam3D.NestingData.Transformations)
                {
                    if (nestingTransformations != null)
                    {
                        if (nestingTransformations.NestingId == id)
                        {
                            if (nestingTransformations.Count > 0)
                                foreach (Cam3DItemTransformation transformation in nestingTransformations)
                                    if (transformation != null)
                                        if (transformation.Type == TransformationType.Offset)
                                            offsets.Add(transformation as Cam3DItemOffset);
                            break;
                        }
                    }
                }
                return offsets;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds a new Cam3DItemOffset whose Offset is the value a fresh Cam3DItemOffset holds
        /// plus the vector sum of all stored offsets; stored offsets (10,0,0) and (0,5,0) add
        /// (10,5,0). The result is not stored in the nesting. Returns null when there are no
        /// offsets or no model.
        /// </summary>
        public Cam3DItemOffset GetOffset()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemOffset> offsets = GetOffsets();
                if (offsets != null)
                    if (offsets.Count > 0)
                    {
                        Cam3DItemOffset offset = new Cam3DItemOffset();
                        foreach (Cam3DItemOffset itemOffset in offsets)
                            offset.Offset += itemOffset.Offset;
                        return offset;
                    }
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the earliest appended offset, the stored instance itself, or null when there are
        /// none.
        /// </summary>
        public Cam3DItemOffset GetFirstOffset()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemOffset> offsets = GetOffsets();
                if (offsets != null)
                    if (offsets.Count > 0)
                        return offsets[0];
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the most recently appended offset, or null when there are none.
        /// </summary>
        public Cam3DItemOffset GetLastOffset()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemOffset> offsets = GetOffsets();
                if (offsets != null)
                    if (offsets.Count > 0)
                        return offsets[offsets.Count - 1];
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Appends the given offset as it is; a null offset is dropped by AddTransformation.
        /// </summary>
        public void AddOffset(Cam3DItemOffset offset)
        {
            if (ItemCam3D != null && id > -1)
                AddTransformation(offset);
        }

        /// <summary>
        /// Wraps the vector in a new Cam3DItemOffset, stores it and returns it; returns null when
        /// there is no model or the id is negative.
        /// </summary>
        public Cam3DItemOffset AddOffset(Vector3D offset)
        {
            if (ItemCam3D != null && id > -1)
            {
                Cam3DItemOffset itemOffset = new Cam3DItemOffset(offset);
                AddTransformation(itemOffset);
                return itemOffset;
            }
            else
                return null;
        }

        /// <summary>
        /// Same filter as GetOffsets, for Symmetry-typed entries.
        /// </summary>
        public List<Cam3DItemSymmetry> GetSymmetries()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemSymmetry> symmetries = new List<Cam3DItemSymmetry>();
                foreach (NestingTransformations nestingTransformations in ItemCam3D.NestingData.Transformations)
                {
                    if (nestingTransformations != null)
                    {
                        if (nestingTransformations.NestingId == id)
                        {
                            if (nestingTransformations.Count > 0)
                                foreach (Cam3DItemTransformation transformation in nestingTransformations)
                                    if (transformation != null)
                                        if (transformation.Type == TransformationType.Symmetry)
                                            symmetries.Add(transformation as Cam3DItemSymmetry);
                            break;
                        }
                    }
                }
                return symmetries;
            }
            else
                return null;
        }

        /// <summary>
        /// Folds all stored symmetries with Cam3DHelper.CombineSymmetries from left to right,
        /// starting from a fresh Cam3DItemSymmetry's value, so the order of addition is the order
        /// of combination. The combined object is new and not stored; null is returned when there
        /// are no symmetries.
        /// </summary>
        public Cam3DItemSymmetry GetSymmetry()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemSymmetry> symmetries = GetSymmetries();
                if (symmetries != null)
                    if (symmetries.Count > 0)
                    {
                        Cam3DItemSymmetry symmetry = new Cam3DItemSymmetry();
                        foreach (Cam3DItemSymmetry itemSymmetry in symmetries)
                            symmetry.Symmetry = Cam3DHelper.CombineSymmetries(symmetry.Symmetry, itemSymmetry.Symmetry);
                        return symmetry;
                    }
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the earliest stored symmetry, or null when there are none.
        /// </summary>
        public Cam3DItemSymmetry GetFirstSymmetry()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemSymmetry> symmetries = GetSymmetries();
                if (symmetries != null)
                    if (symmetries.Count > 0)
                        return symmetries[0];
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the most recently stored symmetry, or null when there are none.
        /// </summary>
        public Cam3DItemSymmetry GetLastSymmetry()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemSymmetry> symmetries = GetSymmetries();
                if (symmetries != null)
                    if (symmetries.Count > 0)
                        return symmetries[symmetries.Count - 1];
                return null;
            }
            else
                return null;
        }

        public void AddSymmetry(Cam3DItemSymmetry symmetry)
        {
            if (ItemCam3D != null && id > -1)
                AddTransformation(symmetry);
        }

        /// <summary>
        /// Builds a Cam3DItemSymmetry from the given SymmetryType, stores it and returns it, or
        /// returns null when there is no model or the id is negative.
        /// </summary>
        public Cam3DItemSymmetry AddSymmetry(SymmetryType symmetryType)
        {
            if (ItemCam3D != null && id > -1)
            {
                Cam3DItemSymmetry itemSymmetry = new Cam3DItemSymmetry(symmetryType);
                AddTransformation(itemSymmetry);
                return itemSymmetry;
            }
            else
                return null;
        }

        /// <summary>
        /// Same filter as GetOffsets, for Rotation-typed entries.
        /// </summary>
        public List<Cam3DItemRotation> GetRotations()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemRotation> rotations = new List<Cam3DItemRotation>();
                foreach (NestingTransformations nestingTransformations in ItemCam3D.NestingData.Transformations)
                {
                    if (nestingTransformations != null)
                    {
                        if (nestingTransformations.NestingId == id)
                        {
                            if (nestingTransformations.Count > 0)
                                foreach (Cam3DItemTransformation transformation in nestingTransformations)
                                    if (transformation != null)
                                        if (transformation.Type == TransformationType.Rotation)
                                            rotations.Add(transformation as Cam3DItemRotation);
                            break;
                        }
                    }
                }
                return rotations;
            }
            else
                return null;
        }

        /// <summary>
        /// Folds all stored rotations pairwise with Cam3DHelper.CombineRotations, in stored order,
        /// into a new and unstored Cam3DItemRotation; null when there are no rotations.
        /// </summary>
        public Cam3DItemRotation GetRotation()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemRotation> rotations = GetRotations();
                if (rotations != null)
                    if (rotations.Count > 0)
                    {
                        Cam3DItemRotation rotation = new Cam3DItemRotation();
                        foreach (Cam3DItemRotation itemRotation in rotations)
                        {
                            rotation.Rotation = Cam3DHelper.CombineRotations(rotation.Rotation, itemRotation.Rotation);
                        }
                        return rotation;
                    }
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the earliest stored rotation, or null when there are none.
        /// </summary>
        public Cam3DItemRotation GetFirstRotation()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemRotation> rotations = GetRotations();
                if (rotations != null)
                    if (rotations.Count > 0)
                        return rotations[0];
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the most recently stored rotation, or null when there are none.
        /// </summary>
        public Cam3DItemRotation GetLastRotation()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemRotation> rotations = GetRotations();
                if (rotations != null)
                    if (rotations.Count > 0)
                        return rotations[rotations.Count - 1];
                return null;
            }
            else
                return null;
        }

        public void AddRotation(Cam3DItemRotation rotation)
        {
            if (ItemCam3D != null && id > -1)
                AddTransformation(rotation);
        }

        /// <summary>
        /// Builds a Cam3DItemRotation from the given RotationType, stores it and returns it, or
        /// returns null under the same conditions as AddOffset.
        /// </summary>
        public Cam3DItemRotation AddRotation(RotationType rotationType)
        {
            if (ItemCam3D != null && id > -1)
            {
                Cam3DItemRotation itemRotation = new Cam3DItemRotation(rotationType);
                AddTransformation(itemRotation);
                return itemRotation;
            }
            else
                return null;
        }

        /// <summary>
        /// Same filter as GetOffsets, for Quadrant-typed entries.
        /// </summary>
        public List<Cam3DItemQuadrant> GetQuadrants()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemQuadrant> quadrants = new List<Cam3DItemQuadrant>();
                foreach (NestingTransformations nestingTransformations in ItemCam3D.NestingData.Transformations)
                {
                    if (nestingTransformations != null)
                    {
                        if (nestingTransformations.NestingId == id)
                        {
                            if (nestingTransformations.Count > 0)
                                foreach (Cam3DItemTransformation transformation in nestingTransformations)
                                    if (transformation != null)
                                        if (transformation.Type == TransformationType.Quadrant)
                                            quadrants.Add(transformation as Cam3DItemQuadrant);
                            break;
                        }
                    }
                }
                return quadrants;
            }
            else
                return null;
        }

        /// <summary>
        /// Quadrants are not combined: the last stored quadrant wins and earlier ones are ignored.
        /// </summary>
        public Cam3DItemQuadrant GetQuadrant()
        {
            if (ItemCam3D != null)
                return GetLastQuadrant();
            else
                return null;
        }

        public Cam3DItemQuadrant GetFirstQuadrant()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemQuadrant> quadrants = GetQuadrants();
                if (quadrants != null)
                    if (quadrants.Count > 0)
                        return quadrants[0];
                return null;
            }
            else
                return null;
        }

        public Cam3DItemQuadrant GetLastQuadrant()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemQuadrant> quadrants = GetQuadrants();
                if (quadrants != null)
                    if (quadrants.Count > 0)
                        return quadrants[quadrants.Count - 1];
                return null;
            }
            else
                return null;
        }

        public void AddQuadrant(Cam3DItemQuadrant quadrant)
        {
            if (ItemCam3D != null && id > -1)
                AddTransformation(quadrant);
        }

        /// <summary>
        /// Builds a Cam3DItemQuadrant from the given QuadrantType, stores it and returns it.
        /// </summary>
        public Cam3DItemQuadrant AddQuadrant(QuadrantType quadrantType)
        {
            if (ItemCam3D != null && id > -1)
            {
                Cam3DItemQuadrant itemQuadrant = new Cam3DItemQuadrant(quadrantType);
                AddTransformation(itemQuadrant);
                return itemQuadrant;
            }
            else
                return null;
        }

        /// <summary>
        /// Same filter as GetOffsets, for Origin-typed entries.
        /// </summary>
        public List<Cam3DItemOrigin> GetOrigins()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemOrigin> origins = new List<Cam3DItemOrigin>();
                foreach (NestingTransformations nestingTransformations in ItemCam3D.NestingData.Transformations)
                {
                    if (nestingTransformations != null)
                    {
                        if (nestingTransformations.NestingId == id)
                        {
                            if (nestingTransformations.Count > 0)
                                foreach (Cam3DItemTransformation transformation in nestingTransformations)
                                    if (transformation != null)
                                        if (transformation.Type == TransformationType.Origin)
                                            origins.Add(transformation as Cam3DItemOrigin);
                            break;
                        }
                    }
                }
                return origins;
            }
            else
                return null;
        }

        /// <summary>
        /// Origins are not combined either; the last stored one is returned.
        /// </summary>
        public Cam3DItemOrigin GetOrigin()
        {
            if (ItemCam3D != null)
                return GetLastOrigin();
            else
                return null;
        }

        public Cam3DItemOrigin GetFirstOrigin()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemOrigin> origins = GetOrigins();
                if (origins != null)
                    if (origins.Count > 0)
                        return origins[0];
                return null;
            }
            else
                return null;
        }

        public Cam3DItemOrigin GetLastOrigin()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemOrigin> origins = GetOrigins();
                if (origins != null)
                    if (origins.Count > 0)
                        return origins[origins.Count - 1];
                return null;
            }
            else
                return null;
        }

        public void AddOrigin(Cam3DItemOrigin origin)
        {
            if (ItemCam3D != null && id > -1)
                AddTransformation(origin);
        }

        /// <summary>
        /// Origin entries are created only through the two AddOrigin overloads, since
        /// AddTransformation(TransformationType.Origin) creates nothing.
        /// </summary>
        public Cam3DItemOrigin AddOrigin(OriginType originType)
        {
            if (ItemCam3D != null && id > -1)
            {
                Cam3DItemOrigin itemOrigin = new Cam3DItemOrigin(originType);
                AddTransformation(itemOrigin);
                return itemOrigin;
            }
            else
                return null;
        }

        /// <summary>
        /// Same filter as GetOffsets, for Flip-typed entries.
        /// </summary>
        public List<Cam3DItemAxisFlip> GetAxisFlips()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemAxisFlip> flips = new List<Cam3DItemAxisFlip>();
                foreach (NestingTransformations nestingTransformations in ItemCam3D.NestingData.Transformations)
                {
                    if (nestingTransformations != null)
                    {
                        if (nestingTransformations.NestingId == id)
                        {
                            if (nestingTransformations.Count > 0)
                                foreach (Cam3DItemTransformation transformation in nestingTransformations)
                                    if (transformation != null)
                                        if (transformation.Type == TransformationType.Flip)
                                            flips.Add(transformation as Cam3DItemAxisFlip);
                            break;
                        }
                    }
                }
                return flips;
            }
            else
                return null;
        }

        /// <summary>
        /// Maps the axis to X, Y or Z when it is colinear with that unit axis within 0.001, then
        /// ORs that flag over every stored flip, so the axis counts as flipped if any flip sets it
        /// and two flips on the same axis do not cancel. An axis colinear with none of the three
        /// gives false, as does having no flips.
        /// </summary>
        public bool GetAxisFlip(Vector3D axis)
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemAxisFlip> flips = GetAxisFlips();
                if (flips != null)
                    if (flips.Count > 0)
                    {
                        bool axisFlip = false;
                        foreach (Cam3DItemAxisFlip itemFlip in flips)
                        {
                            if (Vector3D.AreColinear(axis, Vector3D.AxisX, 0.001))
                                axisFlip |= itemFlip.AxisX;
                            else if (Vector3D.AreColinear(axis, Vector3D.AxisY, 0.001))
                                axisFlip |= itemFlip.AxisY;
                            else if (Vector3D.AreColinear(axis, Vector3D.AxisZ, 0.001))
                                axisFlip |= itemFlip.AxisZ;
                        }
                        return axisFlip;
                    }
                return false;
            }
            else
                return false;
        }

        public Cam3DItemAxisFlip GetFirstAxisFlip()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemAxisFlip> flips = GetAxisFlips();
                if (flips != null)
                    if (flips.Count > 0)
                        return flips[0];
                return null;
            }
            else
                return null;
        }

        public Cam3DItemAxisFlip GetLastAxisFlip()
        {
            if (ItemCam3D != null)
            {
                List<Cam3DItemAxisFlip> flips = GetAxisFlips();
                if (flips != null)
                    if (flips.Count > 0)
                        return flips[flips.Count - 1];
                return null;
            }
            else
                return null;
        }

        public void AddAxisFlip(Cam3DItemAxisFlip flip)
        {
            if (ItemCam3D != null && id > -1)
                AddTransformation(flip);
        }

        /// <summary>
        /// Stores a new flip built from the three axis flags and returns it.
        /// </summary>
        public Cam3DItemAxisFlip AddAxisFlip(bool axisX, bool axisY, bool axisZ)
        {
            if (ItemCam3D != null && id > -1)
            {
                Cam3DItemAxisFlip itemFlip = new Cam3DItemAxisFlip(axisX, axisY, axisZ);
                AddTransformation(itemFlip);
                return itemFlip;
            }
            else
                return null;
        }
        #endregion

        /// <summary>
        /// Handles only section nestings; any other type returns null. The work runs on the object
        /// returned by ItemCam3D.Clone(), so the breaks added below go to that clone's parts.
        /// ItemCam3D must be non-null, because it is used here without a check.
        /// </summary>
        public Dictionary<ToolingType, List<Tuple<PartTooling, double>>> GetToolings(bool useTransformations = true, List<ToolingType> toolingFilter = null)
        {
            if (type == NestingType.Section)
            {
                Cam3D cam3D = ItemCam3D.Clone() as Cam3D;

                List<BarNesting> optiCuttings = new List<BarNesting>();
                // Every entry of Optimizing.Cuttings must be a BarNesting, or the direct cast
                // throws InvalidCastException.
                foreach (var cut in cam3D.Optimizing.Cuttings)
                {
                    optiCuttings.Add((BarNesting)cut);
                }
                if (optiCuttings != null && optiCuttings.Count > 0)
                {
                    // Looks up this nesting in the clone's Nestings by id and takes the parts
                    // nested in it; the null-conditional chain gives null when either step yields
                    // null.
                    var taskNesting = cam3D.Optimizing.Nestings[id];
                    var parts = taskNesting?.GetParts()?.Select(p => p.GetPart()).ToList();
                    List<PartBreak> breaks = new List<PartBreak>();
                    if (parts != null && parts.Count > 0)
                    {
                        // Each nested part gets a PartBreakType.Both break on each of the front
                        // and back sides it lacks, so after this loop every part has at least one
                        // break on each side.
                        foreach (var part in parts)
                        {
                            var partBreaks = part.GetToolings().Breaks;
                            if (partBreaks is null || partBreaks.Count == 0)
                            {
                                part.AddTooling(new PartBreak() { Type = PartBreakType.Both, Side = PartBreakSide.Front }, -1);
                                part.AddTooling(new PartBreak() { Type = PartBreakType.Both, Side = PartBreakSide.Back }, -1);
                            }
                            else
                            {
                                if (partBreaks.Where(b => b.Side == PartBreakSide.Front).FirstOrDefault() is null)
                                    part.AddTooling(new PartBreak() { Type = PartBreakType.Both, Side = PartBreakSide.Front }, -1);
                                if (partBreaks.Where(b => b.Side == PartBreakSide.Back).FirstOrDefault() is null)
                                    part.AddTooling(new PartBreak() { Type = PartBreakType.Both, Side = PartBreakSide.Back }, -1);
                            }
                        }
                    }
                    var pierces = new List<PartTooling>();
                    var subPierces = new List<PartTooling>();
                    // Each item on each bar contributes its part's toolings once for every linear
                    // position, so a part placed three times on a bar yields three translated
                    // copies of each tooling.
                    foreach (var barNesting in optiCuttings)
                    {
                        var barNestingItems = barNesting.BarNestingItems;
                        if (barNestingItems != null && barNestingItems.Count > 0)
                            foreach (var item in barNesting.BarNestingItems)
                            {
                                var part = item.GetNestingPart();
                                if (part != null)
                                {
                                    // Works on a part clone from ClonePart(false) and calls
                                    // ClearAllTransformations first, so only the placement added
                                    // below is applied to it.
                                    var part3D = part.GetPart()?.ClonePart(false);
                                    if (part3D != null)
                                    {
                                        part3D.ClearAllTransformations();
                                        // On bars that are not sub-bars the part is shifted along
                                        // Y by half the difference between the bar and part
                                        // profile heights. For a bar of height 200 and a part of
                                        // height 120 that is 100 - 60 = 40; when the flange is not
                                        // at the bottom the part is mirrored with SymmetryXY and
                                        // the shift becomes -40.
                                        if (!barNesting.IsSubbar)
                                        {
                                            double flangeOffset = barNesting.GetProfile().GetHeight() / 2 - part3D.GetProfile().GetHeight() / 2;
                                            if (item.Flange != NestingItemFlangePosition.Bottom)
                                            {
                                                part3D.AddSymmetry(SymmetryType.SymmetryXY);
                                                flangeOffset *= -1;
                                            }
                                            part3D.AddOffset(new Cam3DItemOffset(Vector3D.AxisY * flangeOffset));
                                        }
                                        // The item's own symmetry is added after the flange
                                        // placement; any other SymmetryType value adds nothing.
                                        switch (item.Symmetry)
                                        {
                                            case SymmetryType.SymmetryX:
                                                part3D.AddSymmetry(SymmetryType.SymmetryX);
                                                break;
                                            case SymmetryType.SymmetryY:
                                                part3D.AddSymmetry(SymmetryType.SymmetryY);
                                                break;
                                            case SymmetryType.SymmetryXY:
                                                part3D.AddSymmetry(SymmetryType.SymmetryXY);
                                                break;
                                        }
                                        // The placement is applied before the toolings are read,
                                        // and the part's transformation list is cleared
                                        // afterwards.
                                        part3D.ApplyAllTransformations();
                                        part3D.ClearAllTransformations();
                                        var toolings = part3D.GetToolings();
                                        if (toolings != null)
                                        {
                                            if (toolings.Count > 0)
                                            {
                                                foreach (var linearPosition in item.LinearPositions)
                                                {
                                                    // An item's global X is the bar's X translation,
                                                    // element [0,3] of its global matrix, plus the
                                                    // linear position: a bar at 1000 with position 250
                                                    // gives 1250. Two point holes on the front web mark
                                                    // the part's start at 1250 and its end at 1250 plus
                                                    // the profile length, 1850 for a length of 600;
                                                    // these holes are kept in pierces.
                                                    double position = barNesting.GetBarGlobalMatrix()[0, 3] + linearPosition;
                                                    var refPosition = Vector3D.AxisX * position;
                                                    var holeTransformation = new PartHole();
                                                    holeTransformation.Plane = PartPlane.FrontWeb;
                                                    holeTransformation.RefPoints = new PartHoleRefPoints(holeTransformation, PartPlane.FrontWeb, PartHoleReference.Undefined, new Point3D(refPosition.X, 0, 0));
                                                    holeTransformation.Geometry = PartHoleGeometry.Point;
                                                    var holeEndTransformation = new PartHole();
                                                    holeEndTransformation.Plane = PartPlane.FrontWeb;
                                                    holeEndTransformation.RefPoints = new PartHoleRefPoints(holeEndTransformation, PartPlane.FrontWeb, PartHoleReference.Undefined, new Point3D(refPosition.X + part3D.GetProfileItem().Length, 0, 0));
                                                    holeEndTransformation.Geometry = PartHoleGeometry.Point;
                                                    pierces.Add(holeTransformation);
                                                    pierces.Add(holeEndTransformation);
                                                    var transformation = new Translation3D(refPosition);
                                                    // Each tooling that passes toolingFilter (a null
                                                    // filter lets every tooling through) is cloned and
                                                    // the translation is applied to the clone. The clone
                                                    // records the source tooling id and the part id in
                                                    // its metadata and gets Id -1 before it is
                                                    // collected.
                                                    foreach (PartTooling tooling in toolings)
                                                    {
                                                        if (toolingFilter != null)
                                                            if (!toolingFilter.Contains(tooling.ToolingType))
                                                                continue;
                                                        var translatedTooling = tooling.Clone() as PartTooling;
                                                        translatedTooling.TransformBy(transformation);
                                                        translatedTooling.Cam3DMetadata[jm.fwd(50267)] = tooling.Id;
                                                        translatedTooling.Cam3DMetadata.Add(jm.fwd(50252), part.Id);
                                                        // Breaks also carry the start hole under the key
                                                        // that the sorting step reads; back-side breaks are
                                                        // given the end hole under the same key as well.
                                                        if (translatedTooling.ToolingType == ToolingType.Break)
                                                        {
                                                            translatedTooling.Cam3DMetadata.Add(jm.fwd(50220), holeTransformation);
                                                            if (((PartBreak)translatedTooling).Side == PartBreakSide.Back)
                                                                translatedTooling.Cam3DMetadata.Add(jm.fwd(50220), holeEndTransformation);
                                                        }
                                                        translatedTooling.Id = -1;
                                                        subPierces.Add(translatedTooling);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                    }

                    // Stays null, and the method returns null, when no tooling was produced.
                    Dictionary<ToolingType, List<Tuple<PartTooling, double>>> sortedToolings = null;
                    if (subPierces != null && subPierces.Count > 0)
                    {
                        sortedToolings = new Dictionary<ToolingType, List<Tuple<PartTooling, double>>>();
                        // The first project part whose name starts with the jm.fwd(52883) text is
                        // cloned and receives every translated tooling and both holes. Its
                        // transformations are then replaced by this nesting's list and applied.
                        // GetTransformations() cannot return null here, because ItemCam3D is set.
                        // The grouped entries below are the same objects that were passed to
                        // AddTooling.
                        if (useTransformations)
                        {
                            var partGroup = ItemCam3D.ProjectStructure.Parts.Where(p => p.Name.StartsWith(jm.fwd(52883))).FirstOrDefault()?.ClonePart(false);
                            if (partGroup != null)
                            {
                                foreach (var tooling in subPierces)
                                    partGroup.AddTooling(tooling);
                                foreach (var tooling in pierces)
                                    partGroup.AddTooling(tooling);
                                partGroup.ClearAllTransformations();
                                foreach (Cam3DItemTransformation transformation in GetTransformations())
                                    partGroup.AddTransformation(transformation);
                                partGroup.ApplyAllTransformations();
                            }
                        }
                        foreach (var tooling in subPierces)
                        {
                            if (!sortedToolings.ContainsKey(tooling.ToolingType))
                            {
                                sortedToolings.Add(tooling.ToolingType, new List<Tuple<PartTooling, double>>());
                            }
                            // Each tooling is paired with an X used for ordering: the start point
                            // of its path for path-like kinds, the marking point, a hole's first
                            // reference point, or for a break the first reference point of its
                            // attached hole, whose metadata entry is then removed. Any other kind,
                            // or a break without a hole, keeps -1 and so sorts before toolings at
                            // non-negative X.
                            double referenceX = -1;
                            switch (tooling.ToolingType)
                            {
                                case ToolingType.ToolPath:
                                case ToolingType.Contour:
                                case ToolingType.Fold:
                                case ToolingType.Leadcut:
                                case ToolingType.Milling:
                                case ToolingType.Scribing:
                                    referenceX = tooling.Path3D.StartPoint.X;
                                    break;
                                case ToolingType.Marking:
                                    referenceX = ((PartMarking)tooling).Point.X;
                                    break;
                                case ToolingType.Hole:
                                    referenceX = ((PartHole)tooling).RefPoints.PointList[0, 0].X;
                                    break;
                                case ToolingType.Break:
                                    var correspondingPierce = tooling.Cam3DMetadata[jm.fwd(50220)] as PartHole;
                                    if (correspondingPierce != null)
                                    {
                                        tooling.Cam3DMetadata.Remove(jm.fwd(50220));
                                        referenceX = correspondingPierce.RefPoints.PointList[0, 0].X;
                                    }
                                    break;
                            }
                            sortedToolings[tooling.ToolingType].Add(new Tuple<PartTooling, double>(tooling, referenceX));
                        }

                        // sort list by referenceX
                        var result = new Dictionary<ToolingType, List<Tuple<PartTooling, double>>>();
                        // OrderBy is stable, so toolings with equal X keep their generation order:
                        // bar, then item, then position, then the part's tooling order. X values
                        // 1850, -1 and 1250 come out as -1, 1250, 1850.
                        foreach (var sortedTooling in sortedToolings.Keys)
                        {
                            var list = sortedToolings[sortedTooling].OrderBy(x => x.Item2).ToList();
                            result.Add(sortedTooling, list);
                        }
                        return result;
                    }
                }
            }
            // Reached for non-section nestings and when there are no cuttings or no toolings were
            // produced.
            return null;
        }
    }
}
