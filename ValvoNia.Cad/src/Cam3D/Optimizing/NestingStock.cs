/*
 * Describes one stock bar of a cutting optimisation as a set of ids and descriptive strings, and
 * turns those ids into objects on demand through the owning ItemCam3D: materials, treatments,
 * stock profile items, nestings and cuttings. The id-based lookups need both an id above -1 and a
 * non-null owner. GetProfile, GetProfileType and GetMatrix all build on GetProfileItem, so when
 * the profile item cannot be found they fall back to null, Unknown or the identity matrix.
 * Equality and hashing share one set of key fields, which lets NestingStocks.FindItem match stocks
 * by value. A graphics object is cached in a private field and rebuilt on request through
 * NestingStockGraphicsManager.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Graphics;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
    /// <summary>
    /// A raw stock bar for cutting optimisation. Ids of -1 mean "not assigned", and every lookup
    /// method returns null for them.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, ProfileItemId={this.profileItemId}, Quantity={this.quantity}]")]
    public sealed class NestingStock : Cam3DList<ICam3DItem>
    {
        /// <summary>
        /// Id in the owner's Optimizing.Nestings collection, read by GetNesting. A negative value
        /// makes GetNesting return null, and the id also takes part in equality.
        /// </summary>
        public int NestingId
        {
            get { return this.nestingId; }
            set { this.nestingId = value; }
        }

        /// <summary>
        /// Looked up in the owner's StockProfileItems by GetProfileItem and GetStockProfileItem. It
        /// is therefore the root of GetProfile, GetProfileType and the profile sizes used by
        /// GetMatrix.
        /// </summary>
        public int ProfileItemId
        {
            get
            {
                return this.profileItemId;
            }
            set
            {
                this.profileItemId = value;
            }
        }

        /// <summary>
        /// The default constructor sets this to 1, not 0. It takes part in equality, so two stocks
        /// that differ only in quantity are different keys.
        /// </summary>
        public int Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
            }
        }

        /// <summary>
        /// Defaults to Unite.Metrique and is compared by ==. Nothing in this class converts values
        /// between units.
        /// </summary>
        public ValvoNia.Base.Enums.Unite Unit
        {
            get { return this.unit; }
            set { this.unit = value; }
        }

        /// <summary>
        /// Read by GetTreatment and included in equality and the hash.
        /// </summary>
        public int TreatmentId
        {
            get { return this.treatmentId; }
            set { this.treatmentId = value; }
        }

        /// <summary>
        /// Read by GetMaterial and included in equality and the hash.
        /// </summary>
        public int MaterialId
        {
            get { return this.materialId; }
            set { this.materialId = value; }
        }

        public string Comment1
        {
            get { return this.comment1; }
            set { this.comment1 = value; }
        }

        public string Comment2
        {
            get { return this.comment2; }
            set { this.comment2 = value; }
        }

        /// <summary>
        /// Compared with the string == operator, so two guids match by their text. A null guid on
        /// both sides counts as equal, and a null guid adds 0 to the hash.
        /// </summary>
        public string Guid
        {
            get { return this.guid; }
            set { this.guid = value; }
        }

        public string Filename
        {
            get { return this.filename; }
            set { this.filename = value; }
        }

        /// <summary>
        /// The stock's own symmetry only affects equality and hashing here. GetMatrix takes its
        /// symmetry from the first bar nesting item instead.
        /// </summary>
        public SymmetryType Symmetry
        {
            get
            {
                return this.symmetry;
            }
            set
            {
                this.symmetry = value;
            }
        }

        public string TrackingID
        {
            get { return this.trackingId; }
            set { this.trackingId = value; }
        }

        //------------------------------------------------------------------------------
        public NestingStock()
          : base(ItemType.NestingStock)
        {
            // Every id starts at -1, so each id lookup returns null until the id is assigned. Guid
            // and Filename start as null, while the comments and tracking id start empty, so code
            // reading these strings meets both null and empty values.
            this.nestingId = -1;
            this.profileItemId = -1;
            this.quantity = 1;
            this.unit = Unite.Metrique;
            this.materialId = -1;
            this.treatmentId = -1;
            this.comment1 = String.Empty;
            this.comment2 = String.Empty;
            this.guid = null;
            this.filename = null;
            this.symmetry = SymmetryType.None;
            this.trackingId = String.Empty;
        }

        //------------------------------------------------------------------------------
        public NestingStock(NestingStock clone)
          : base(clone)
        {
            // The scalar fields are copied directly. The cached graphics field is not copied, so a
            // clone starts with no graphics and builds its own on its first GetGraphics call.
            this.nestingId = clone.NestingId;
            this.profileItemId = clone.ProfileItemId;
            this.quantity = clone.Quantity;
            this.unit = clone.Unit;
            this.materialId = clone.MaterialId;
            this.treatmentId = clone.TreatmentId;

            // Strings are cloned only when non-empty. A null or empty source value is copied as
            // is.
            if (!String.IsNullOrEmpty(clone.Comment1))
                this.comment1 = (String)clone.Comment1.Clone();
            else
                this.comment1 = clone.Comment1;
            if (!String.IsNullOrEmpty(clone.Comment2))
                this.comment2 = (String)clone.Comment2.Clone();
            else
                this.comment2 = clone.Comment2;
            if (!String.IsNullOrEmpty(clone.Guid))
                this.guid = (String)clone.Guid.Clone();
            else
                this.guid = clone.Guid;
            if (!String.IsNullOrEmpty(clone.Filename))
                this.filename = (String)clone.Filename.Clone();
            else
                this.filename = clone.Filename;
            this.symmetry = clone.Symmetry;
            if (!String.IsNullOrEmpty(clone.TrackingID))
                this.trackingId = (String)clone.TrackingID.Clone();
            else
                this.trackingId = clone.TrackingID;
        }

        public override object Clone()
        {
            // Returns a new stock made by the copy constructor. NestingStocks' copy constructor
            // casts the result back to NestingStock.
            return new NestingStock(this);
        }

        /// <summary>
        /// Value equality over the ids, quantity, unit, guid and symmetry only. Comments, filename
        /// and tracking id are ignored, so stocks differing only in those compare equal. Two nulls
        /// are equal, and one null is unequal.
        /// </summary>
        public static bool operator ==(NestingStock left, NestingStock right)
        {
            // The casts to object make these plain reference checks. Comparing NestingStock values
            // with == here would call this operator again and recurse without end.
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;

            // All eight fields must match, and the order of the checks does not change the result.
            // For example, a copy with Quantity 2 instead of 1 is unequal even when every id
            // matches.
            return
              left.NestingId == right.NestingId &&
              left.ProfileItemId == right.ProfileItemId &&
              left.Quantity == right.Quantity &&
              left.Unit == right.Unit &&
              left.MaterialId == right.MaterialId &&
              left.Guid == right.Guid &&
              left.TreatmentId == right.TreatmentId &&
              left.Symmetry == right.Symmetry;
        }

        public static bool operator !=(NestingStock left, NestingStock right)
        {
            // Defined through ==, so the two operators can never disagree.
            return !(left == right);
        }

        public bool Equals(NestingStock other)
        {
            // A null argument reaches the operator with one side null, so the result is false.
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Any non-NestingStock argument, including null, gives false.
            if (other is NestingStock && this == (NestingStock)other)
                return true;
            return false;
        }

        /// <summary>
        /// Hashing uses the same fields that are compared by ==.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked keeps the multiply-and-add from throwing OverflowException in a checked
            // build, so an overflow just wraps. With the default ids the first steps are 17 * 31 -
            // 1 = 526, then 526 * 31 - 1 = 16305, then 16305 * 31 + 1 = 505456 for quantity 1.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + this.nestingId;
                hash = hash * 31 + this.profileItemId;
                hash = hash * 31 + this.quantity;
                hash = hash * 31 + this.unit.GetHashCode();
                hash = hash * 31 + this.materialId;
                hash = hash * 31 + (this.guid == null ? 0 : this.guid.GetHashCode());
                hash = hash * 31 + this.treatmentId;
                hash = hash * 31 + this.symmetry.GetHashCode();
                return hash;
            }
        }


        //------------------------------------------------------------------------------
        public ProfileType GetProfileType()
        {
            // Unknown is returned both when the profile id is unassigned and when there is no
            // owner.
            ProfileItem profile_item = this.GetProfileItem();
            if (profile_item != null)
                return profile_item.ProfileType;

            return ProfileType.Unknown;
        }

        //------------------------------------------------------------------------------
        public Matrix GetMatrix(int barId = -1)
        {
            // Any barId below 0, including the default -1, skips the lookup and returns the
            // identity matrix. Every failed check in the nested conditions falls through to that
            // same return.
            if (barId > -1)
                if (this.ItemCam3D != null)
                {
                    // barId is an id in the owner's Optimizing.Cuttings, not a list index. A
                    // cutting that is not a BarNesting gives the identity matrix.
                    CuttingNesting cutting = this.ItemCam3D.Optimizing.Cuttings.GetItemById(barId);
                    if (cutting != null)
                    {
                        if (cutting is BarNesting)
                        {
                            BarNesting bar = (BarNesting)cutting;
                            // A null or empty item list gives the identity matrix, because there
                            // is no item to take the symmetry from.
                            if (bar.BarNestingItems != null && bar.BarNestingItems.Count > 0)
                            {
                                // Only the first nesting item decides the symmetry. The other
                                // items are not inspected.
                                BarNestingItem item = bar.BarNestingItems[0];

                                SymmetryType symmetry = SymmetryType.None;
                                Profile profile = null;
                                ProfileItem profile_item = null;
                                // The -1 starting values are never used, because both are set from
                                // the profile before the comparison.
                                double width = -1d;
                                double height = -1d;
                                profile = this.GetProfile();
                                if (profile != null)
                                {
                                    profile_item = this.GetProfileItem();
                                    if (profile_item != null)
                                    {
                                        // Height and width come from the profile, not from the
                                        // profile item. Only the item's Length is passed on to the
                                        // helper.
                                        height = profile.GetHeight();
                                        width = profile.GetWidth();
                                        // A local matrix is built only for profiles whose height
                                        // and width differ by more than 1. For example, 100 x
                                        // 100.5 yields identity, while 100 x 60 gets the computed
                                        // matrix.
                                        if (Math.Abs(height - width) > 1)
                                        {
                                            // XY symmetry is carried over only for L sections.
                                            // Every other section type is placed with no symmetry.
                                            if (profile.Type == SectionType.L)
                                                if (item.Symmetry == SymmetryType.SymmetryXY)
                                                    symmetry = SymmetryType.SymmetryXY;
                                            // Offset 0 with the flange at the top. The profile
                                            // object is passed in both profile positions.
                                            return Cam3DHelper.GetBarNestingItemLocalMatrix(0, NestingItemFlangePosition.Top, symmetry, profile, profile_item.Length, profile);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            // The 4 x 4 identity is the result for every failed lookup and for nearly square
            // profiles, so these cases give an untransformed placement instead of null.
            return Matrix.Identity(4);
        }

        //------------------------------------------------------------------------------
        public void UpdateGraphics()
        {
            // The empty catch below swallows any exception from this block. Callers then see only
            // a null result from GetGraphics and get no error.
            try
            {
                // Cleared first, so a failed or empty build leaves no graphics rather than stale
                // ones.
                this.graphics = null;
                NestingStockGraphicsManager manager = new NestingStockGraphicsManager(this);
                if (manager != null)
                {
                    GraphicsObject go = manager.GetGraphicsObject();
                    if (go != null)
                    {
                        // If the returned object is not a NestingStockObject, this cast throws,
                        // and the catch leaves graphics null.
                        this.graphics = (NestingStockObject)go;
                    }
                }
            }
            catch { }
        }

        //------------------------------------------------------------------------------
        public NestingStockObject GetGraphics(bool forceUpdate = false)
        {
            // Built lazily. If building keeps failing, each call retries it, because the field
            // stays null.
            if (forceUpdate || this.graphics == null)
                this.UpdateGraphics();
            // May be null when building failed. With forceUpdate true, an object that was set or
            // built earlier is discarded even if the rebuild fails.
            return this.graphics;
        }

        //------------------------------------------------------------------------------
        public void SetGraphics(NestingStockObject graphics)
        {
            // Replaces the cached object without building. A later GetGraphics(true) rebuilds over
            // it.
            this.graphics = graphics;
        }

        //------------------------------------------------------------------------------
        public Nesting GetNesting()
        {
            // Requires an assigned id and an owning item. Otherwise the result is null.
            if (this.nestingId > -1)
                if (this.ItemCam3D != null)
                    return this.ItemCam3D.Optimizing.Nestings.GetItemById(this.nestingId);
            return null;
        }

        //------------------------------------------------------------------------------
        public List<CuttingNesting> GetCuttings()
        {
            // Returns null when there is no owner, no optimisation data, or no cuttings at all. It
            // returns an empty list when cuttings exist but none reference this stock.
            if (this.ItemCam3D != null)
                if (this.ItemCam3D.Optimizing != null)
                {
                    CuttingNestings cuttings = this.ItemCam3D.Optimizing.Cuttings;
                    if (cuttings != null && cuttings.Count > 0)
                    {
                        List<CuttingNesting> items = new List<CuttingNesting>();

                        // Keeps each cutting whose StockId equals this stock's Id, in collection
                        // order.
                        foreach (CuttingNesting cutting in this.ItemCam3D.Optimizing.Cuttings)
                            if (cutting.StockId == this.Id)
                                items.Add(cutting);

                        return items;
                    }
                }
            return null;
        }

        //------------------------------------------------------------------------------
        public Material GetMaterial()
        {
            // Null when unassigned or when there is no owning item.
            if (this.materialId > -1)
                if (this.ItemCam3D != null)
                    return this.ItemCam3D.BaseData.Materials.GetItemById(this.materialId);
            return null;
        }

        //------------------------------------------------------------------------------
        public Treatment GetTreatment()
        {
            // Follows the same pattern as GetMaterial, but over the owner's Treatments collection.
            if (this.treatmentId > -1)
                if (this.ItemCam3D != null)
                    return this.ItemCam3D.BaseData.Treatments.GetItemById(this.treatmentId);
            return null;
        }

        //------------------------------------------------------------------------------
        public ProfileItem GetProfileItem()
        {
            // Resolves through the stock profile items collection, the same source used by
            // GetStockProfileItem.
            if (this.profileItemId > -1)
                if (this.ItemCam3D != null)
                    return this.ItemCam3D.ProfileItems.StockProfileItems.GetItemById(this.profileItemId);
            return null;
        }

        //------------------------------------------------------------------------------
        public StockProfileItem GetStockProfileItem()
        {
            // Does the same lookup as GetProfileItem; only the declared return type differs.
            if (this.profileItemId > -1)
                if (this.ItemCam3D != null)
                    return this.ItemCam3D.ProfileItems.StockProfileItems.GetItemById(this.profileItemId);
            return null;
        }

        //------------------------------------------------------------------------------
        public Profile GetProfile()
        {
            // Null when the profile item cannot be resolved.
            ProfileItem profile_item = this.GetProfileItem();
            // Resolves the profile item first and then its profile, so a failure at either step
            // gives null.
            if (profile_item != null)
                return profile_item.GetProfile();
            return null;
        }

        //--------------------------------------------------------------------------
        private int nestingId;
        private int profileItemId;
        private int quantity;
        private ValvoNia.Base.Enums.Unite unit;
        private int materialId;
        private int treatmentId;
        private String comment1;
        private String comment2;
        private String guid;
        private String filename;
        private SymmetryType symmetry;
        private String trackingId;
        /// <summary>
        /// Cached graphics owned by this instance. It is left out of equality and hashing and is
        /// not copied by the copy constructor.
        /// </summary>
        private Jalvavel.Graphics.NestingStockObject graphics;
    }
}
