/*
 * Describes one part placed on a nesting plate: its sequence order, rotation state, 2D position,
 * angle, index and parent index, each mapped to an XML attribute or element for serialization.
 * Clone makes a shallow copy whose Position is rebuilt from the original's.
 * PartPlateItemSortHelper orders items by Order first, then breaks ties on position X, position Y
 * and Angle, each rounded to two decimals, and finally on Rotation.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry2D;
using NormeLin.Plm.LinearNesting.Result;

namespace NormeLin.Plm.PlateNesting
{
    [Serializable]
    [DebuggerDisplay("{this.ItemType}, Rot={this.Rotation}, Pos={this.Position}, Angle={this.Angle}, Ord={this.Order}, Idx={this.Index}, PIdx={this.ParentIndex}")]
    public class PartPlateItem : PlateItem, ICloneable
    {
        int order;
        PartRetState rotation;
        Point2D position;
        double angle;

        int index;
        int parentIndex;

        [XmlAttribute("Order")] public int Order { get => order; set => order = value; }
        [XmlAttribute("Rotation")] public PartRetState Rotation { get => rotation; set => rotation = value; }
        [XmlElement("Position")] public Point2D Position { get => position; set => position = value; }
        [XmlAttribute("Angle")] public double Angle
        {
            get => angle;

            set => angle = value;
        }

        [XmlAttribute("Idx")] public int Index { get => index; set => index = value; }
        [XmlAttribute("PIdx")] public int ParentIndex { get => parentIndex; set => parentIndex = value; }

        /// <summary>
        /// The base constructor fixes ItemType to Part, and a new item starts with Index 0 and
        /// ParentIndex -1.
        /// </summary>
        public PartPlateItem() : base(BeamItemType.Part)
        {
            Index = 0;
            ParentIndex = -1;
        }


        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies every field, and Position is then reassigned from a Point2D
            // constructed from the original's position.
            PartPlateItem copy = (PartPlateItem)this.MemberwiseClone();
            copy.Position = new Point2D(this.Position);
            return copy;
        }

        #endregion

    }

    public static class PartPlateItemSortHelper
    {
        /// <summary>
        /// Compare function for sorting PartPlateItems
        /// 1 largers then 2 ==> 1
        /// 1 less then 2 ==> -1
        /// 1 equal 2 ==> 0
        /// </summary>
        /// <param name="a">PartPlateItem 1</param>
        /// <param name="b">PartPlateItem 2</param>
        /// <returns>
        /// 1 largers then 2 ==> 1
        /// 1 less then 2 ==> -1
        /// 1 equal 2 ==> 0
        /// </returns>
        public static int Compare(object a, object b)
        {

            // Both arguments are cast directly, so a non-PartPlateItem argument throws
            // InvalidCastException, and a null argument fails when its Order is read.
            PartPlateItem ap = (PartPlateItem)a;
            PartPlateItem bp = (PartPlateItem)b;

            if (ap.Order > bp.Order)
            {
                return 1;
            }

            if (ap.Order < bp.Order)
            {
                return -1;
            }
            // Equal Order falls through to the positional tie-break, so for example two items with
            // Order 2 and X values of 10.001 and 10.004 both round to 10.00 and are then compared
            // on Y.
            return CompareXYOrder(ap, bp);
        }


        /// <summary>
        /// Each double is rounded to two decimals before comparing, so values that round to the
        /// same hundredth count as equal, and items that tie on every key return 0.
        /// </summary>
        private static int CompareXYOrder(PartPlateItem a, PartPlateItem b)
        {

            if (System.Math.Round(a.Position.X, 2) < System.Math.Round(b.Position.X, 2))
            {
                return -1;
            }
            if (System.Math.Round(a.Position.X, 2) > System.Math.Round(b.Position.X, 2))
            {
                return 1;
            }
            if (System.Math.Round(a.Position.Y, 2) < System.Math.Round(b.Position.Y, 2))
            {
                return -1;
            }
            if (System.Math.Round(a.Position.Y, 2) > System.Math.Round(b.Position.Y, 2))
            {
                return 1;
            }

            //angle
            if (System.Math.Round(a.Angle, 2) < System.Math.Round(b.Angle, 2))
            {
                return -1;
            }
            if (System.Math.Round(a.Angle, 2) > System.Math.Round(b.Angle, 2))
            {
                return 1;
            }
            // rotation
            if (a.Rotation < b.Rotation)
            {
                return -1;
            }
            if (a.Rotation > b.Rotation)
            {
                return 1;
            }
            return 0;
        }



    }
}
