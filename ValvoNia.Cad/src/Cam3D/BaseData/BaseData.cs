/*
 * Holds the program's reference collections (profiles, materials, material types, treatments,
 * paintings, countries, addresses, customers, profile groups, typologies, categories, employees,
 * products, product families) as the children of one list. Each child is found by its ItemType tag
 * rather than by its position. A typed property exists for every collection: its getter looks the
 * child up by tag, and its setter replaces that child where it sits or appends it if absent.
 * Copying clones every child, and equality compares the children pair by pair in list order, so
 * the order in which collections are added affects the result.
 */
using System;
using System.Diagnostics;
using System.Linq;

using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// The debugger summary reads the typed properties, so each count shown here goes through the
    /// same by-type lookup as the getters.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, " +
        "Profiles={this.Profiles.Count}, Materials={this.Materials.Count}, Treatments={this.Treatments.Count}, Paintings={this.Paintings.Count}, " +
        "Countries={this.Countries.Count}, Addresses={this.Addresses.Count}, Customers={this.Customers.Count}, " +
        "Products={this.Products.Count}, Product Family={this.ProductFamilies.Count}]")]
    public class BaseData : Cam3DList<ICam3DItem>, ICloneable, IEquatable<BaseData>
    {
        /// <summary>
        /// Get the collection of material profiles.
        /// Returns null if not present.
        /// </summary>
        public Profiles Profiles
        {
            get
            {
                // The lookup is by ItemType tag, and a missing collection passes through as null.
                // A found item is cast to the concrete class, so the cast throws
                // InvalidCastException if the item carrying this tag is of another class.
                ICam3DItem item = this.GetItemByType(ItemType.Profile);
                if (item != null)
                    return (Profiles)item;
                else return null;
            }
            set
            {
                // Replacing at the found index keeps the collection's position, which the ==
                // operator depends on. For example, if no Profiles entry exists, the lookup
                // returns -1 and the new collection is appended at the end; if it sits at index 0,
                // the new collection is written back at index 0.
                int i = this.GetItemIndexByType(ItemType.Profile);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of materials.
        /// Returns null if not present.
        /// </summary>
        public Materials Materials
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Material);
                if (item != null)
                    return (Materials)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.Material);
                if(i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of material Types.
        /// Returns null if not present.
        /// </summary>
        public MaterialTypes MaterialTypes
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.MaterialType);
                if (item != null)
                    return (MaterialTypes)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.MaterialType);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of profile treatments.
        /// Returns null if not present.
        /// </summary>
        public Treatments Treatments
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Treatment);
                if (item != null)
                    return (Treatments)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.Treatment);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of profile paintings.
        /// Returns null if not present.
        /// </summary>
        public Paintings Paintings
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Painting);
                if (item != null)
                    return (Paintings)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.Painting);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of products.
        /// Returns null if not present.
        /// </summary>
        public Products Products
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Product);
                if (item != null)
                    return (Products)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.Product);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of countries.
        /// Returns null if not present.
        /// </summary>
        public Countries Countries
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Country);
                if (item != null)
                    return (Countries)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.Country);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of address book.
        /// Returns null if not present.
        /// </summary>
        public Addresses Addresses
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Address);
                if (item != null)
                    return (Addresses)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.Address);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of typology.
        /// Returns null if not present.
        /// </summary>
        public Typologies Typologies
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Typology);
                if (item != null)
                    return (Typologies)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.Typology);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of categories.
        /// Returns null if not present.
        /// </summary>
        public Categories Categories
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Category);
                if (item != null)
                    return (Categories)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.Category);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of employees.
        /// Returns null if not present.
        /// </summary>
        public Employees Employees
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Employee);
                if (item != null)
                    return (Employees)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.Employee);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of customers.
        /// Returns null if not present.
        /// </summary>
        public Customers Customers
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Customer);
                if (item != null)
                    return (Customers)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.Customer);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }

        /// <summary>
        /// Get the collection of ProductFamilies.
        /// Returns null if not present.
        /// </summary>
        public ProductFamilies ProductFamilies
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.ProductFamily);
                if (item != null)
                    return (ProductFamilies)item;
                else return null;
            }
            set
            {
                int i = this.GetItemIndexByType(ItemType.ProductFamily);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }
        /// <summary>
        /// Get the collection of profiles groups.
        /// Returns null if not present.
        /// </summary>
        public ProfileGroups ProfileGroups
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.ProfileGroup);
                if (item != null)
                    return (ProfileGroups)item;
                else return null;
            }
            set
            {
                // Setting ProfileGroups replaces it at its constructed position, ninth in the
                // list, even though this property is declared last; the order of property
                // declarations has no effect on list positions.
                int i = this.GetItemIndexByType(ItemType.ProfileGroup);
                if (i > -1) this.SetItem(i, value);
                else this.Add(value);
            }
        }


        #region Constructors

        /// <summary>
        /// Tags the list as BaseData and seeds one empty collection for each of the fourteen item
        /// types, so every getter returns a collection instead of null on a fresh instance. The
        /// order of these Add calls fixes each collection's index, with Profiles at 0 and
        /// ProductFamilies at 13. Two default-built instances therefore line up index by index
        /// under ==.
        /// </summary>
        public BaseData() : base(ItemType.BaseData)
        {
            this.Add(new Profiles());
            this.Add(new Materials());
            this.Add(new MaterialTypes());
            this.Add(new Treatments());
            this.Add(new Paintings());
            this.Add(new Countries());
            this.Add(new Addresses());
            this.Add(new Customers());
            this.Add(new ProfileGroups());
            this.Add(new Typologies());
            this.Add(new Categories());
            this.Add(new Employees());
            this.Add(new Products());
            this.Add(new ProductFamilies());
        }

        /// <summary>
        /// The base constructor receives the source. Each child is then added as the result of its
        /// own Clone call, in the same index order, rather than as the child instance itself.
        /// </summary>
        public BaseData(BaseData clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((ICam3DItem)clone[i].Clone());
            }
        }

        #endregion

        #region ICloneable method

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public override object Clone()
        {
            // Routes through the copy constructor, so the copy keeps the source's child order.
            return new BaseData(this);
        }

        #endregion

        #region Operators

        /// <summary>
        /// The checks run from cheapest to most detailed. Two null references are equal, and
        /// exactly one null is unequal. The same two rules then apply to the Items lists. After
        /// that, lists with different counts are unequal, and otherwise the elements are compared
        /// index by index.
        /// </summary>
        public static bool operator ==(BaseData left, BaseData right)
        {
            if (object.ReferenceEquals(left, null) && object.ReferenceEquals(right, null)) return true;
            if (object.ReferenceEquals(left, null) || object.ReferenceEquals(right, null)) return false;
            if (object.ReferenceEquals(left.Items, null) && object.ReferenceEquals(right.Items, null)) return true;
            if (object.ReferenceEquals(left.Items, null) || object.ReferenceEquals(right.Items, null)) return false;

            // Two empty lists count as equal here, before any element is read.
            if (left.Items.Count == 0 && right.Items.Count == 0) return true;

            // A count mismatch ends the comparison. For example, a list with fourteen collections
            // never equals one with fifteen, even if the first fourteen match.
            if (left.Items.Count != right.Items.Count) return false;

            for (int i = 0; i < left.Items.Count; i++)
            {
                // Elements are paired by position, so two lists that hold equal collections in a
                // different order compare as unequal. This is why the setters replace a collection
                // in place instead of removing and re-adding it.
                if (left.Items[i] != right.Items[i]) return false;
            }

            return true;
        }
        public static bool operator !=(BaseData left, BaseData right)
        {
            // Defined as the exact negation of ==, so the two operators cannot disagree.
            return !(left == right);
        }

        #endregion

        #region IEquatable<BaseData> method

        /// <summary>
        /// Delegates to ==. Because this instance is never null, passing null falls into the
        /// one-null rule and returns false.
        /// </summary>
        public bool Equals(BaseData other)
        {
            return this == other;
        }

        #endregion

        #region Object methods

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        public override bool Equals(object other)
        {
            // The type test rejects null and every non-BaseData object before the cast, so the
            // cast cannot throw, and those inputs return false.
            return other is BaseData && this == (BaseData)other;
        }

        /// <summary>
        /// Retrieve hash code for the current Object.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }
}
