/*
 * Holds a break on a bar nesting as four parameters (type, side, web angle and flange angle) and
 * turns it into solids for display. NestingBreaks is the container: its copy constructor
 * deep-clones each break, and its FindItem matches breaks by value. NestingBreak compares breaks
 * by these four parameters only and keeps its hash code consistent with that comparison. GetSolids
 * converts the break into a PartBreak and asks the parent BarNesting for its cutting profile item.
 * It then wraps each resulting part solid as a red break-tooling SolidData tagged with the break's
 * id.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
    public class NestingBreaks : Cam3DList<NestingBreak>
    {
        /// <summary>
        /// Returns a new list copied from the collection, so adding to or removing from the result
        /// leaves the collection itself unchanged.
        /// </summary>
        public override List<NestingBreak> Items
        {
            get
            {
                return new List<NestingBreak>(this);
            }
        }

        public NestingBreaks() : base(ItemType.NestingBreak) { }

        /// <summary>
        /// Each break is cloned before it is added, so the copy and the original share no
        /// NestingBreak instances.
        /// </summary>
        public NestingBreaks(NestingBreaks clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
            {
                Add((NestingBreak)clone[i].Clone());
            }
        }

        public override object Clone()
        {
            return new NestingBreaks(this);
        }

        /// <summary>
        /// Matches through the overloaded ==, so it returns the first stored break with equal type,
        /// side and angles, which need not be the instance passed in. It returns null when nothing
        /// matches or the collection is empty.
        /// </summary>
        public NestingBreak FindItem(NestingBreak brk)
        {
            foreach (NestingBreak ci in this)
            {
                if (ci == brk)
                {
                    return ci;
                }
            }

            return null;
        }
    }

    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, Side={this.side}, WebAngle={this.webAngle}, FlangeAngle={this.flangeAngle}]")]
    public sealed class NestingBreak : Cam3DList<ICam3DItem>
    {
        private PartBreakType type;
        public PartBreakType Type
        {
            get { return type; }
            set { type = value; }
        }

        private PartBreakSide side;
        public PartBreakSide Side
        {
            get { return side; }
            set { side = value; }
        }

        private double webAngle;
        public double WebAngle
        {
            get { return webAngle; }
            set { webAngle = value; }
        }

        private double flangeAngle;
        public double FlangeAngle
        {
            get { return flangeAngle; }
            set { flangeAngle = value; }
        }

        /// <summary>
        /// A new break starts with unknown type and side and both angles at zero.
        /// </summary>
        public NestingBreak() : base(ItemType.NestingBreak)
        {
            type = PartBreakType.Unknown;
            side = PartBreakSide.Unknown;
            webAngle = 0.0;
            flangeAngle = 0.0;
        }

        public NestingBreak(NestingBreak clone) : base(clone)
        {
            type = clone.Type;
            side = clone.Side;
            webAngle = clone.WebAngle;
            flangeAngle = clone.FlangeAngle;
        }

        /// <summary>
        /// Copies the four break parameters from a PartBreak; ConvertToPartBreak performs the
        /// reverse mapping.
        /// </summary>
        public NestingBreak(PartBreak partBreak) : base(partBreak)
        {
            type = partBreak.Type;
            side = partBreak.Side;
            webAngle = partBreak.WebAngle;
            flangeAngle = partBreak.FlangeAngle;
        }

        public override object Clone()
        {
            return new NestingBreak(this);
        }



        #region Operators

        /// <summary>
        /// Two nulls are equal and a null never equals a non-null. Otherwise all four parameters
        /// must match, and the angles are compared exactly, so 45.0 and 45.0000001 count as
        /// different breaks. Child items and the id play no part.
        /// </summary>
        public static bool operator ==(NestingBreak left, NestingBreak right)
        {
            // The casts to object keep these null checks from calling this operator again
            // recursively.
            if ((object)left == null && (object)right == null)
            {
                return true;
            }
            if ((object)left == null)
            {
                return false;
            }
            if ((object)right == null)
            {
                return false;
            }

            if (left.Type == right.Type)
            {
                if (left.Side == right.Side)
                {
                    if (left.WebAngle == right.WebAngle)
                    {
                        return (left.FlangeAngle == right.FlangeAngle);
                    }
                }
            }

            return false;
        }
        public static bool operator !=(NestingBreak left, NestingBreak right)
        {
            bool val = (left == right);
            return !val;
        }

        #endregion Operators

        #region Methods

        public bool Equals(NestingBreak other)
        {
            return (this == other);
        }

        /// <summary>
        /// Any argument that is not a NestingBreak, null included, gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is NestingBreak)
            {
                return (this == (NestingBreak)other);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Combines the four fields that == compares, so equal breaks hash alike.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + type.GetHashCode();
                hash = hash * 31 + side.GetHashCode();
                // Zero maps to 0 so that 0.0 and -0.0, which == treats as equal, give the same
                // hash.
                hash = hash * 31 + (webAngle == 0.0 ? 0 : webAngle.GetHashCode());
                hash = hash * 31 + (flangeAngle == 0.0 ? 0 : flangeAngle.GetHashCode());
                return hash;
            }
        }

        #endregion Methods

        #region Functions

        /// <summary>
        /// Builds a fresh PartBreak carrying the same four parameters; GetSolids uses it to
        /// generate the geometry.
        /// </summary>
        public PartBreak ConvertToPartBreak()
        {
            PartBreak output = new PartBreak
            {
                Type = type,
                Side = side,
                WebAngle = webAngle,
                FlangeAngle = flangeAngle
            };

            return output;
        }

        /// <summary>
        /// Returns null when the break has no parent. The cast throws InvalidCastException if the
        /// parent is set but is not a BarNesting.
        /// </summary>
        public BarNesting GetCutting()
        {
            if (ItemObjectParent != null)
            {
                return (BarNesting)ItemObjectParent;
            }

            return null;
        }


        /// <summary>
        /// Returns an empty list when the break has no parent nesting or when no part solids come
        /// back; otherwise it returns one entry per part solid.
        /// </summary>
        public List<SolidData> GetSolids()
        {
            List<SolidData> output = new List<SolidData>();
            BarNesting cn = GetCutting();
            PartBreak pb = ConvertToPartBreak();

            if (cn != null)
            {
                CuttingProfileItem cpi = cn.GetCuttingProfileItem();
                // The geometry comes from the converted PartBreak, evaluated against the cutting
                // profile of the parent nesting.
                List<PartSolid3D> partSolids = pb.Get3DGeometries(0.01, cpi, false);

                if (partSolids != null && partSolids.Count > 0)
                {
                    foreach (PartSolid3D ps in partSolids)
                    {
                        SolidData data = new SolidData();
                        // Each part solid is wrapped in a new ExtrudedSolid before it is stored.
                        ExtrudedSolid solid = new ExtrudedSolid(ps.Solid);

                        data.Solid = solid;
                        // Every solid produced for this break carries the break's id, is typed as
                        // break tooling, is coloured red and is marked non-virtual.
                        data.ElementData.Id = this.id;
                        data.ElementData.Type = ElementType.Tooling;
                        data.ElementData.Subtype = ElementSubtype.BreakTooling;
                        data.ElementData.Color = System.Drawing.Color.Red;
                        data.ElementData.Precision = PrecisionType.None;
                        data.ElementData.IsVirtual = false;

                        output.Add(data);
                    }
                }
            }

            return output;
        }

        #endregion Functions
    }
}
