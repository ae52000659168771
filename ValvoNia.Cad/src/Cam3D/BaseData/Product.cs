using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using devDept.Graphics;
using devDept.Eyeshot.Control;
using ValvoNia.Cad.Cam3D.Metadata;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Represents an product of a <see cref="Part"/>.
    /// </summary>
    public class ProductView : Cam3DItemView<Product>
    {
        public string Name
        {
            get
            {
                return Item.Name;
            }
            set
            {
                Item.Name = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductView"/> class.
        /// </summary>
        /// <param name="item"></param>
        public ProductView(Product item)
            : base(item)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductView"/> class.
        /// </summary>
        /// <param name="clone"></param>
        public ProductView(ProductView clone)
            : base(clone)
        {
        }

        /// <summary>
        /// Gets a copy of this <see cref="ProductView"/> object.
        /// </summary>
        /// <returns>A new <see cref="ProductView"/> that is a copy of this instance.</returns>
        public override object Clone()
        {
            return new ProductView(this);
        }
    }

    /// <summary>
    /// Encapsulates a collection of <see cref="ProductView"/> objects that are the same type.
    /// </summary>
    public class ProductsView : Cam3DListView<Product, ProductView>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductsView"/> class.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="filter"></param>
        public ProductsView(Products items, string filter = "")
            : base(items, filter)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductsView"/> class.
        /// </summary>
        /// <param name="clone"></param>
        public ProductsView(ProductsView clone)
            : base(clone)
        {
        }

        /// <summary>
        /// Gets a copy of this <see cref="ProductsView"/> object.
        /// </summary>
        /// <returns>A new <see cref="ProductsView"/> that is a copy of this instance.</returns>
        public override object Clone()
        {
            return new ProductsView(this);
        }
    }

    /// <summary>
    /// Represents an product of a <see cref="BaseData.Profile"/> and <see cref="BaseData.Blank"/>.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}]")]
    public sealed class Product : Cam3DList<ICam3DItem>, IEquatable<Product>, ICam3DItemView<ProductView>
    {
        private string name;

        private int familyId;

        private int treatmentId;

        private string productClass;

        private string code;

        private string norm;

        private double weight;

        private string spec1;

        private string spec2;

        private string spec3;

        private string spec4;

        private string spec5;

        private ProductView view;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // The key is rebuilt only when the name actually changes, so assigning the same
                // name again leaves key and isKeyDefined untouched.
                if (name != value)
                {
                    name = value;
                    if (!string.IsNullOrEmpty(value))
                    {
                        key = value;
                        isKeyDefined = true;
                    }
                    else
                    {
                        // With an empty or null name the key falls back to the item type name plus
                        // the id, for example "Product" and id 12 give "Product12", and
                        // isKeyDefined is cleared so callers can tell the key was not user
                        // supplied.
                        key = Enum.GetName(typeof(ItemType), itemType) + id.ToString();
                        isKeyDefined = false;
                    }
                }
            }
        }

        public int FamilyId
        {
            get
            {
                return familyId;
            }
            set
            {
                familyId = value;
            }
        }

        public int TreatmentId
        {
            get
            {
                return treatmentId;
            }
            set
            {
                treatmentId = value;
            }
        }

        public string ProductClass
        {
            get
            {
                return productClass;
            }
            set
            {
                productClass = value;
            }
        }

        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public string Norm
        {
            get
            {
                return norm;
            }
            set
            {
                norm = value;
            }
        }

        public double Weight
        {
            get
            {
                return weight;
            }
            set
            {
                weight = value;
            }
        }

        public string Spec1
        {
            get
            {
                return spec1;
            }
            set
            {
                spec1 = value;
            }
        }

        public string Spec2
        {
            get
            {
                return spec2;
            }
            set
            {
                spec2 = value;
            }
        }

        public string Spec3
        {
            get
            {
                return spec3;
            }
            set
            {
                spec3 = value;
            }
        }

        public string Spec4
        {
            get
            {
                return spec4;
            }
            set
            {
                spec4 = value;
            }
        }

        public string Spec5
        {
            get
            {
                return spec5;
            }
            set
            {
                spec5 = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Product"/> class.
        /// </summary>
        public Product()
            : base(ItemType.Product)
        {
            name = string.Empty;
            // -1 marks "no family"; GetProductFamily returns null for any id of -1 or lower
            // without a lookup.
            familyId = -1;
            // -1 marks "no treatment"; GetTreatment returns null for any id of -1 or lower without
            // a lookup.
            treatmentId = -1;
            productClass = string.Empty;
            code = string.Empty;
            norm = string.Empty;
            weight = 0.0;
            spec1 = string.Empty;
            spec2 = string.Empty;
            spec3 = string.Empty;
            spec4 = string.Empty;
            spec5 = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Product"/> class.
        /// </summary>
        /// <param name="name">Product name.</param>
        public Product(string name)
            : this()
        {
            // This goes through the Name setter, so key and isKeyDefined are updated from this
            // name here.
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Product"/> class.
        /// </summary>
        /// <param name="clone"></param>
        public Product(Product clone)
            : base(clone)
        {
            // A null name in the source is left as is, and the empty string set by the
            // parameterless path is not applied here because this constructor chains to the base
            // clone constructor, not to this().
            if (clone.Name != null)
            {
                name = (string)clone.Name.Clone();
            }
            // The remaining fields are strings and value types copied by assignment; the contained
            // items are handled by the base clone constructor.
            treatmentId = clone.TreatmentId;
            familyId = clone.FamilyId;
            productClass = clone.ProductClass;
            code = clone.Code;
            norm = clone.Norm;
            weight = clone.Weight;
            spec1 = clone.Spec1;
            spec2 = clone.Spec2;
            spec3 = clone.Spec3;
            spec4 = clone.Spec4;
            spec5 = clone.Spec5;
        }

        /// <summary>
        /// Builds the display name as Name followed by Code, ProductClass, Norm, treatment name and
        /// family name, each separated by one space and skipped when null or empty. For example
        /// Name "Bolt", Code "M8", no class, Norm "DIN933", no treatment, family "Screws" gives
        /// "Bolt M8 DIN933 Screws".
        /// </summary>
        public string GetFormatedPartName()
        {
            string partname = Name;

            if (!string.IsNullOrEmpty(Code))
                partname += " " + Code;
            if (!string.IsNullOrEmpty(ProductClass))
                partname += " " + ProductClass;
            if (!string.IsNullOrEmpty(Norm))
                partname += " " + Norm;
            // The treatment and family are each looked up twice, once for the test and once for
            // the text; both return null when the product is not attached to a project.
            if (!string.IsNullOrEmpty(GetTreatment()?.Name))
                partname += " " + GetTreatment()?.Name;
            if (!string.IsNullOrEmpty(GetProductFamily()?.Name))
                partname += " " + GetProductFamily()?.Name;

            return partname;
        }

        /// <summary>
        /// Only the cached view is released here; base disposal is not called and contained items
        /// are not disposed by this override.
        /// </summary>
        public override void Dispose()
        {
            if (view != null)
            {
                view.Dispose();
            }
            view = null;
        }

        public override object Clone()
        {
            return new Product(this);
        }

        /// <summary>
        /// Compares two <see cref="Product"/> instances for equality.
        /// </summary>
        /// <param name="left"><see cref="Product"/> on the left of the compare operator.</param>
        /// <param name="right"><see cref="Product"/> on the right of the compare operator.</param>
        /// <returns>True if the <see cref="Product"/> objects are the same or false otherwise.</returns>
        /// <remarks>The compare operator will check for more than just the <see cref="Product.Name"/> and will also check the properties which correspond to the data within the object.</remarks>
        public static bool operator ==(Product left, Product right)
        {
            if (object.ReferenceEquals(left, null) && object.ReferenceEquals(right, null))
            {
                return true;
            }

            if (object.ReferenceEquals(left, null))
            {
                return false;
            }

            if (object.ReferenceEquals(right, null))
            {
                return false;
            }

            // Equality compares Name, TreatmentId, FamilyId, ProductClass, Code and Norm only;
            // Weight, Spec1 to Spec5, the id and the contained items play no part, so two products
            // that differ only in weight or specs compare equal.
            if (left.Name == right.Name)
            {
                if (left.TreatmentId == right.TreatmentId && left.FamilyId == right.FamilyId && left.ProductClass == right.ProductClass && left.Code == right.Code)
                {
                    return left.Norm == right.Norm;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares two <see cref="Product"/> instances for difference.
        /// </summary>
        /// <param name="left"><see cref="Product"/> on the left of the compare operator.</param>
        /// <param name="right"><see cref="Product"/> on the right of the compare operator.</param>
        /// <returns>True if the <see cref="Product"/> objects are not the same or false otherwise.</returns>
        /// <remarks>The compare operator will check for more than just the <see cref="Product.Name"/> and will also check the properties which correspond to the data within the object.</remarks>
        public static bool operator !=(Product left, Product right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Compares this instance to a specified Product object and indicates whether they are the same.
        /// </summary>
        /// <param name="other">An Product object to compare with this instance.</param>
        /// <returns>True if the two objects are the same or false otherwise.</returns>
        public bool Equals(Product other)
        {
            return this == other;
        }

        /// <summary>
        /// Compares this instance to a specified Product object and indicates whether they are the same.
        /// </summary>
        /// <param name="other">An Product object to compare with this instance.</param>
        /// <returns>True if the two objects are the same or false otherwise.</returns>
        public override bool Equals(object other)
        {
            return other is Product && this == (Product)other;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // The hash comes from the base class while equality is by field values, so two
            // products that compare equal need not share a hash; keep this in mind before using
            // Product as a dictionary or set key.
            return base.GetHashCode();
        }

        /// <summary>
        /// Gets the <see cref="Part"/>s which have this <see cref="Product"/>.
        /// </summary>
        /// <returns>A list which has <see cref="Part"/>s which have this <see cref="Product"/>.</returns>
        public List<Part> GetParts()
        {
            // Without an owning project there is nothing to search, and null is returned rather
            // than an empty list, so callers must check for null.
            if (ItemCam3D != null)
            {
                List<Part> partsList = new List<Part>();
                foreach (Part part in ItemCam3D.ProjectStructure.Parts)
                {
                    // The ProductId > -1 test keeps parts with an unset product id from matching a
                    // product whose id is itself -1 or lower.
                    if (part.ProductId == id && part.ProductId > -1)
                    {
                        partsList.Add(part);
                    }
                }
                return partsList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the <see cref="Treatment"/> associated with this item.
        /// </summary>
        /// <returns>The <see cref="Treatment"/> associated with this item.</returns>
        public Treatment GetTreatment()
        {
            // Ids of -1 or lower mean unassigned, so no lookup is made.
            if (treatmentId <= -1)
            {
                return null;
            }

            if (ItemCam3D != null)
            {
                // The result is whatever the treatments collection returns for this id, which may
                // be null if the id is not present.
                return ItemCam3D.BaseData.Treatments.GetItemById(treatmentId);
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="ProductFamily"/> associated with this item.
        /// </summary>
        /// <returns>The <see cref="ProductFamily"/> associated with this item.</returns>
        public ProductFamily GetProductFamily()
        {
            if (familyId <= -1)
            {
                return null;
            }

            if (ItemCam3D != null)
            {
                // The result is whatever the families collection returns for this id, which may be
                // null if the id is not present.
                return ItemCam3D.BaseData.ProductFamilies.GetItemById(familyId);
            }
            return null;

        }

        /// <summary>
        /// Gets the <see cref="MetadataItem"/>s belonging to this item.
        /// </summary>
        /// <returns>A list with <see cref="MetadataItem"/> belonging to this item.</returns>
        public List<MetadataItem> GetMetadata()
        {
            // Null is returned both when the product has no project and when the project metadata
            // is missing or empty; an empty list is returned only when metadata exists but none is
            // linked to this product.
            if (ItemCam3D != null)
            {
                Metadata.Metadata md = ItemCam3D.Metadata;
                if (md != null && md.Count > 0)
                {
                    // Metadata is matched by linked entity type and id, so an item of another type
                    // that shares this id is not included.
                    return md.Items.Where(a => a.LinkedEntityType == ItemType.Product && a.LinkedEntityId == Id).ToList<MetadataItem>();
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="Cam3DItemView"/> which represents how this item should be displayed.
        /// </summary>
        /// <returns>A <see cref="Cam3DItemView"/> belonging to this item.</returns>
        public ProductView GetView()
        {
            // The view is created lazily on first request and then cached for the life of this
            // product, until Dispose or SetView replaces it.
            if (view == null)
            {
                view = new ProductView(this);
            }
            return view;
        }

        /// <summary>
        /// Sets the <see cref="Eyeshot.Control.Cam3DItemView"/> which represents how this item should be displayed.
        /// </summary>
        /// <param name="view">The view which represents how this item should be displayed.</param>
        public void SetView(ProductView view)
        {
            // Replacing the view does not dispose the previous one; the caller owns the old
            // instance.
            if (view != this.view)
            {
                this.view = view;
            }
        }
    }

    /// <summary>
    /// Represents a family for a <see cref="Product"/>.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}]")]
    public sealed class ProductFamily : Cam3DList<ICam3DItem>
    {
        private string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Unlike Product, this setter updates the key on every assignment, even when the
                // value does not change.
                name = value;

                if (!string.IsNullOrEmpty(value))
                {
                    key = value;
                    isKeyDefined = true;
                }
                else
                {
                    key = Enum.GetName(typeof(ItemType), itemType) + id.ToString();
                    isKeyDefined = false;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductFamily"/> class.
        /// </summary>
        public ProductFamily()
            : base(ItemType.ProductFamily)
        {
            name = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductFamily"/> class.
        /// </summary>
        /// <param name="name"><see cref="ProductFamily"/> name.</param>
        public ProductFamily(string name)
            : this()
        {
            // This writes the field directly, so key and isKeyDefined keep the values from
            // construction.
            this.name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductFamily"/> class.
        /// </summary>
        /// <param name="clone"></param>
        public ProductFamily(ProductFamily clone)
            : base(clone)
        {
            if (clone.Name != null)
            {
                name = (string)clone.Name.Clone();
            }
        }

        /// <summary>
        /// Gets a copy of this <see cref="ProductFamily"/> object.
        /// </summary>
        /// <returns>A new <see cref="ProductFamily"/> that is a copy of this instance.</returns>
        public override object Clone()
        {
            return new ProductFamily(this);
        }

        /// <summary>
        /// Compares two <see cref="ProductFamily"/> instances for equality.
        /// </summary>
        /// <param name="left"><see cref="ProductFamily"/> on the left of the compare operator.</param>
        /// <param name="right"><see cref="ProductFamily"/> on the right of the compare operator.</param>
        /// <returns>True if the <see cref="ProductFamily"/> objects are the same or false otherwise.</returns>
        public static bool operator ==(ProductFamily left, ProductFamily right)
        {
            if (object.ReferenceEquals(left, null) && object.ReferenceEquals(right, null))
            {
                return true;
            }

            if (object.ReferenceEquals(left, null))
            {
                return false;
            }

            if (object.ReferenceEquals(right, null))
            {
                return false;
            }

            // Families compare equal by name alone; id and contained items are ignored.
            return left.Name == right.Name;
        }

        /// <summary>
        /// Compares two <see cref="ProductFamily"/> instances for difference.
        /// </summary>
        /// <param name="left"><see cref="ProductFamily"/> on the left of the compare operator.</param>
        /// <param name="right"><see cref="ProductFamily"/> on the right of the compare operator.</param>
        /// <returns>True if the <see cref="ProductFamily"/> objects are not the same or false otherwise.</returns>
        public static bool operator !=(ProductFamily left, ProductFamily right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Compares this instance to a specified ProductFamily object and indicates whether they are the same.
        /// </summary>
        /// <param name="other">An ProductFamily object to compare with this instance.</param>
        /// <returns>True if the two objects are the same or false otherwise.</returns>
        public bool Equals(ProductFamily other)
        {
            return this == other;
        }

        /// <summary>
        /// Compares this instance to a specified ProductFamily object and indicates whether they are the same.
        /// </summary>
        /// <param name="other">An ProductFamily object to compare with this instance.</param>
        /// <returns>True if the two objects are the same or false otherwise.</returns>
        public override bool Equals(object other)
        {
            return other is ProductFamily && this == (ProductFamily)other;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class ProductFamilies : Cam3DList<ProductFamily>
    {
        public override List<ProductFamily> Items
        {
            get
            {
                // Returns a new list each call, so changes to the returned list do not affect this
                // collection.
                return new List<ProductFamily>(this);
            }
        }

        public ProductFamilies()
            : base(ItemType.ProductFamily)
        {
        }

        public ProductFamilies(ProductFamilies clone)
            : base(clone)
        {
            // deep clone
            for (int i = 0; i < clone.Count; i++)
            {
                // Each family is cloned so the copy shares no ProductFamily instances with the
                // source.
                Add((ProductFamily)clone[i].Clone());
            }
        }

        /// <summary>
        /// Gets a copy of this <see cref="ProductFamilies"/> object.
        /// </summary>
        /// <returns>A new <see cref="ProductFamilies"/> that is a copy of this instance.</returns>
        public override object Clone()
        {
            return new ProductFamilies(this);
        }

        public ProductFamily FindItem(ProductFamily ProductFamily)
        {
            foreach (ProductFamily s in this)
            {
                // Uses the name based equality of ProductFamily, so this returns the first family
                // with the same name, not necessarily the same instance.
                if (s == ProductFamily)
                {
                    return s;
                }
            }
            return null;
        }

        public ProductFamily FindByName(string ProductFamilyName)
        {
            foreach (ProductFamily s in this)
            {
                // Returns the first match only; if several families share a name the later ones
                // are never returned.
                if (s.Name == ProductFamilyName)
                {
                    return s;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Encapsulates a collection of <see cref="Profile"/> objects that are the same type.
    /// </summary>
    public class Profiles : Cam3DList<Profile>, ICam3DListView<ProfilesView, ProfileView>
    {
        private ProfilesView view;

        /// <summary>
        /// Gets a shallow copy of the <see cref="Profile"/>s within this collection.
        /// </summary>
        public override List<Profile> Items
        {
            get
            {
                return new List<Profile>(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Profiles"/> class.
        /// </summary>
        public Profiles()
            : base(ItemType.Profile)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Profiles"/> class.
        /// </summary>
        /// <param name="clone"></param>
        public Profiles(Profiles clone)
            : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
            {
                // Each profile is cloned so the copy shares no Profile instances with the source.
                Add((Profile)clone[i].Clone());
            }
        }

        /// <summary>
        /// Gets a copy of this <see cref="Profiles"/> object.
        /// </summary>
        /// <returns>A new <see cref="Profiles"/> that is a copy of this instance.</returns>
        public override object Clone()
        {
            return new Profiles(this);
        }

        /// <summary>
        /// Only the cached view is released; base disposal is not called and the profiles
        /// themselves are not disposed here.
        /// </summary>
        public override void Dispose()
        {
            if (view != null)
            {
                view.Dispose();
            }
            view = null;
        }

        /// <summary>
        /// Indexer by name.
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        public Profile FindItem(Profile profile)
        {
            foreach (Profile p in this)
            {
                // Uses the equality defined for Profile, so the first profile that compares equal
                // is returned, which may be a different instance.
                if (p == profile)
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Indexer by name.
        /// </summary>
        /// <param name="profileName"></param>
        /// <returns></returns>
        public Profile FindByName(string profileName)
        {
            foreach (Profile p in this)
            {
                if (p.Name == profileName)
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="ProfilesView"/> which represents how this items should be displayed.
        /// </summary>
        /// <returns>A <see cref="ProfilesView"/> belonging to this item.</returns>
        public ProfilesView GetView()
        {
            // The unfiltered view is cached, but any cached filtered view is discarded and
            // replaced with a new unfiltered one.
            if (view == null)
            {
                view = new ProfilesView(this);
            }
            else if (view.IsFiltered)
            {
                view = new ProfilesView(this);
            }
            return view;
        }

        /// <summary>
        /// Gets <see cref="Profile"/>s which belong to this item and match the filter term.
        /// </summary>
        /// <returns>A list of <see cref="Profile"/>s which belong to this entity.</returns>
        /// <param name="filter">A filter for the data. The <see cref="Profile"/> must have a key and the filter only applies to the key.</param>
        /// <remarks>Akin to an SQL LIKE query. Use % after the string to match all ids which begin with the filter. Use % before the string to match all ids which end with the filter.</remarks>
        public ProfilesView GetView(string filter)
        {
            // A new filtered view is built when none exists, when the cached one is unfiltered, or
            // when its filter text differs; the same filter text reuses the cached view.
            if (view == null)
            {
                view = new ProfilesView(this, filter);
            }
            else if (!view.IsFiltered)
            {
                view = new ProfilesView(this, filter);
            }
            else if (view.Filter != filter)
            {
                view = new ProfilesView(this, filter);
            }

            return view;
        }

        /// <summary>
        /// Gets the <see cref="Cam3DItemView"/> which represents how this item's items should be displayed.
        /// </summary>
        /// <returns>A list of <see cref="Cam3DItemView"/> belonging to this item.</returns>
        public List<ProfileView> GetViewList()
        {
            // This goes through GetView, so calling it replaces any cached filtered view with an
            // unfiltered one.
            return GetView().GetViewList();
        }

        /// <summary>
        /// Gets the <see cref="Cam3DItemView"/> which represents how this item should be displayed.
        /// </summary>
        /// <returns>A <see cref="Cam3DItemView"/> belonging to this item.</returns>
        public List<ProfileView> GetViewList(string filter)
        {
            return GetView(filter).GetViewList();
        }

        /// <summary>
        /// Sets the <see cref="Eyeshot.Control.Cam3DItemView"/> which represents how this item should be displayed.
        /// </summary>
        /// <param name="view">The view which represents how this item should be displayed.</param>
        public void SetViewList(ProfilesView view)
        {
            // Replacing the view does not dispose the previous one; the caller owns the old
            // instance.
            if (view != this.view)
            {
                this.view = view;
            }
        }

        /// <summary>
        /// Sets the <see cref="Eyeshot.Control.Cam3DItemView"/> which represents how this item's items should be displayed.
        /// </summary>
        /// <param name="view">The view which represents how this item's items should be displayed.</param>
        public void SetViewItem(ProfileView view)
        {
        }
    }
}
