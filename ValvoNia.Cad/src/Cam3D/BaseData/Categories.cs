/*
 * Defines a list of categories and the category item itself, each built on Cam3DList. Categories
 * copies itself deeply by cloning every contained Category, and it finds items by a linear scan,
 * either by value equality or by label. A Category's label doubles as its key: setting ComCatNam
 * to a non-empty value stores the label as the key, and an empty or null value falls back to the
 * item type name followed by the id. Equality and the hash code compare only label and
 * description, so two categories with different ids but the same text are treated as equal.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class Categories : Cam3DList<Category>
    {
        public override List<Category> Items
        {
            get
            {
                // Returns a new List filled from this list, so adding or removing entries in the
                // result leaves this collection unchanged; the Category objects themselves are
                // shared.
                return new List<Category>(this);
            }
        }

        public Categories()
            : base(ItemType.Category)
        {
        }

        public Categories(Categories clone)
            : base(clone)
        {
            // Each entry is cloned rather than copied by reference, so editing a category in the
            // copy does not change the source.
            for (var i = 0; i < clone.Count; ++i)
            {
                Add((Category)clone[i].Clone());
            }
        }

        public override object Clone()
        {
            return new Categories(this);
        }

        /// <summary>
        /// Hides the base FindItem. Because == compares label and description, this returns the
        /// first stored category with the same text as address, which may be a different object
        /// from the one passed in, or null when none matches.
        /// </summary>
        new public Category FindItem(Category address)
        {
            foreach (var item in this)
            {
                if (item == address)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Uses string ==, which is ordinal and case-sensitive; the first match is returned, or
        /// null when no label matches.
        /// </summary>
        public Category FindByLabel(string label)
        {
            foreach (var item in this)
            {
                if (item.ComCatNam == label)
                    return item;
            }
            return null;
        }
    }

    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [label={this.comCatNam}]")]
    public class Category : Cam3DList<ICam3DItem>
    {
        public string ComCatNam 
        {
            get { return comCatNam; }
            set 
            {
                comCatNam = value;
                // For example, the label "Valves" makes the key "Valves", while an empty or null
                // label on a category with id 7 gives the key Category7.
                if (!string.IsNullOrEmpty(value))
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

        public string ComCatDes 
        {
            get { return comCatDes; }
            set { comCatDes = value; }
        }

        string comCatNam;
        string comCatDes;

        public Category()
            : base(ItemType.Category)
        {
            comCatNam = string.Empty;
            comCatDes = string.Empty;
        }

        public Category(string label)
            : this() {
            // Goes through the property rather than the field so that the key is derived from the
            // label.
            ComCatNam = label;
        }

        public Category(Category clone)
            : base(clone)
        {
            // A null source field is skipped, which leaves the copy's field null as well.
            if (clone.ComCatNam != null)
                comCatNam = (string)clone.ComCatNam.Clone();
            if (clone.ComCatDes != null)
                comCatDes = (string)clone.ComCatDes.Clone();
        }

        public override object Clone()
        {
            return new Category(this);
        }

        public static bool operator ==(Category left, Category right)
        {
            // Casting to object makes the null checks plain reference tests instead of calls back
            // into this operator.
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;
            if (left.ComCatNam != right.comCatNam)
                return false;
            if (left.ComCatDes != right.ComCatDes)
                return false;
            return true;
        }

        public static bool operator !=(Category left, Category right)
        {
            return !(left == right);
        }

        public bool Equals(Category other)
        {
            return (this == other);
        }

        public override bool Equals(object other)
        {
            return ((other is Category) &&
                (this == (Category)other));
        }

        public override int GetHashCode()
        {
            // Hashing uses the same label and description that decide equality, so equal
            // categories hash alike in hashed collections.
            var hash = comCatNam == null ? 0 : comCatNam.GetHashCode();
            return hash * 31 + (comCatDes == null ? 0 : comCatDes.GetHashCode());
        }
    }
}
