/*
 * Holds a project's typologies as a list of Typology entries, each with a label, a description and
 * drill and punch settings. Typologies copies, clones and searches its entries, either by value
 * equality on label and description or by label alone. Setting a non-empty label also makes it the
 * entry's key.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class Typologies : Cam3DList<Typology>
    {
        /// <summary>
        /// Returns a new list on every read, so changes to it do not reach the collection.
        /// </summary>
        public override List<Typology> Items => new List<Typology>(this);
        public Typologies() : base(ItemType.Typology)
        {
        }
        public Typologies(Typologies clone) : base(clone)
        {
            // Deep copy: each Typology is cloned into the new list.
            for (int i = 0; i < clone.Count; i++)
            {
                Add((Typology)clone[i].Clone());
            }
        }
        public override object Clone()
        {
            return new Typologies(this);
        }

        /// <summary>
        /// Uses the value == operator, so it returns the first entry with the same label and
        /// description, possibly a different instance; null if none matches.
        /// </summary>
        public Typology FindItem(Typology address)
        {
            foreach (Typology d in this)
            {
                if (d == address)
                {
                    return d;
                }
            }
            return null;
        }
        public Typology FindByLabel(string label)
        {
            foreach (Typology address in this)
            {
                // Ordinal, case-sensitive match on the label; with duplicate labels only the first
                // is found.
                if (address.ComTypNam == label)
                {
                    return address;
                }
            }
            return null;
        }
    }

    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [label={this.comTypNam}]")]
    public class Typology : Cam3DList<ICam3DItem>
    {
        private string comTypNam;
        private string comTypDes;
        private int comTypDrill;
        private int comTypPunch;
        public string ComTypNam
        {
            get => comTypNam;
            // Unlike Treatment.Name, this setter has no change check, so reassigning the same
            // label rebuilds the key each time.
            set
            {
                comTypNam = value;
                if (!string.IsNullOrEmpty(value))
                {
                    key = value;
                    isKeyDefined = true;
                }
                else
                {
                    isKeyDefined = false;
                    // Null or empty labels get a generated key, e.g. itemType Typology with id 3
                    // gives "Typology3".
                    key = Enum.GetName(typeof(ItemType), itemType) + id.ToString();
                }
            }
        }
        public string ComTypDes { get => comTypDes; set => comTypDes = value; }
        public int ComTypDrill { get => comTypDrill; set => comTypDrill = value; }
        public int ComTypPunch { get => comTypPunch; set => comTypPunch = value; }

        public Typology() : base(ItemType.Typology)
        {
            comTypNam = string.Empty;
            comTypDes = string.Empty;
            comTypDrill = 1;
            comTypPunch = 1;
        }
        public Typology(string label) : this()
        {
            ComTypNam = label;
        }
        /// <summary>
        /// Fields are copied directly, so the label setter and its key logic do not run here; null
        /// strings in the source stay null.
        /// </summary>
        public Typology(Typology clone) : base(clone)
        {
            if (clone.ComTypNam != null)
                comTypNam = (string)clone.ComTypNam.Clone();
            if (clone.ComTypDes != null)
                comTypDes = (string)clone.ComTypDes.Clone();
            ComTypDrill = clone.comTypDrill;
            ComTypPunch = clone.ComTypPunch;
        }

        public override object Clone()
        {
            return new Typology(this);
        }

        public static bool operator ==(Typology left, Typology right)
        {
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;
            // Drill and punch values and Id play no part in equality.
            return left.ComTypNam == right.comTypNam && left.ComTypDes == right.ComTypDes;
        }
        public static bool operator !=(Typology left, Typology right)
        {
            return !(left == right);
        }

        public bool Equals(Typology other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            return other is Typology && this == (Typology)other;
        }
        /// <summary>
        /// Hashes label and description, so equal typologies collide in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // With both strings null the result is (17 * 31 + 0) * 31 + 0 = 16337; unchecked
                // lets larger values wrap instead of throwing.
                int hash = 17;
                hash = hash * 31 + (comTypNam == null ? 0 : comTypNam.GetHashCode());
                hash = hash * 31 + (comTypDes == null ? 0 : comTypDes.GetHashCode());
                return hash;
            }
        }
    }
}
