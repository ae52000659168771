/*
 * Holds a list of countries and the country item, with the same pattern as the category types. The
 * list deep-copies itself by cloning each Country, and it searches linearly either by equality or
 * by name. A Country's Name becomes its key when it is non-empty; otherwise the key is the item
 * type name plus the id. Equality compares Name only.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class Countries : Cam3DList<Country>
    {
        public override System.Collections.Generic.List<Country> Items 
        {
            get
            {
                // Returns a fresh list over the same Country objects, so structural changes to it
                // do not touch this collection.
                return new List<Country>(this);
            }
        }

        public Countries()
            : base(ItemType.Country)
        {
        }

        public Countries(Countries clone)
            : base(clone)
        {
            // Entries are cloned one by one, so the copy shares no Country with the source.
            for(var i = 0; i < clone.Count; ++i)
            {
                Add((Country)clone[i].Clone());
            }
        }

        public override object Clone()
        {
            return new Countries(this);
        }

        /// <summary>
        /// Matches by Name through the overloaded ==, so it returns the stored country whose name
        /// equals the argument's name, or null.
        /// </summary>
        new public Country FindItem(Country country)
        {
            foreach (var item in this)
            {
                if (item == country)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// The name match is ordinal and case-sensitive, and the first hit wins.
        /// </summary>
        public Country FindByName(string countryName)
        {
            foreach (Country item in this)
            {
                if (item.Name == countryName)
                    return item;
            }
            return null;
        }
    }

    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}]")]
    public sealed class Country : Cam3DList<ICam3DItem>
    {
        public string Name { 
            get { return name; }
            set { 
                name = value;
                // A non-empty name becomes the key; a null or empty name falls back to the type
                // name and id, for example Country12 for id 12.
                if(!string.IsNullOrEmpty(value))
                {
                    key = value;
                    isKeyDefined = true;
                }
                else
                {
                    isKeyDefined = false;
                    key = System.Enum.GetName(typeof(ItemType), this.itemType) + this.id.ToString();
                }
            }
        }

        string name;

        public Country()
            : base(ItemType.Country)
        {
            name = string.Empty;
        }

        public Country(string name)
            : this()
        {
            // Writes the field, not the Name property, so key and isKeyDefined are not touched
            // here.
            this.name = name;
        }

        public Country(Country clone)
            : base(clone)
        {
            // A null source name leaves the copy's name null.
            if (clone.Name != null)
                name = (string)clone.Name.Clone();
        }

        public override object Clone()
        {
            return new Country(this);
        }

        public static bool operator ==(Country left, Country right)
        {
            // Casting to object keeps the null checks as reference tests, so they do not call this
            // operator again.
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;
            if (left.Name != right.Name)
                return false;
            return true;
        }

        public static bool operator !=(Country left, Country right)
        {
            return !(left == right);
        }

        public bool Equals(Country other)
        {
            return (this == other);
        }

        public override bool Equals(object other)
        {
            return ((other is Country) &&
                (this == (Country)other));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
