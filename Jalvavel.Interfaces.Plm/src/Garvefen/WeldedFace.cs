/*
 * Identifies a welded face of a part and defines value equality for it. Two faces are equal when
 * their PartId, PartItemId and Normal match. PartName and FaceId are ignored.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.Interfaces.Plm.Garvefen
{
	public class WeldedFace:IEquatable<WeldedFace>
	{
        #region Properties
        public String PartName { get; set; }
        public int PartId { get; set; }
        public int PartItemId { get; set; }
        public int FaceId { get; set; }
        public Vector3D Normal { get; set; }
        #endregion

        #region Constructors
        public WeldedFace()
        {

        }
        #endregion
        #region Methodes
        public bool Equals(WeldedFace other)
        {
            return this == other;
        }
        public static bool operator== (WeldedFace left, WeldedFace right)
        {
            // The casts to object keep these null checks from calling this operator again. Two
            // nulls are equal, and one null is not equal to anything.
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;
            if (left.PartId == right.PartId && left.PartItemId == right.PartItemId && left.Normal==right.Normal)
                return true;
            
            return false;
        }
        public static bool operator !=(WeldedFace left, WeldedFace right)
        {
            return !(left == right);
        }
        public override bool Equals(Object other)
        {
            return (other is WeldedFace) && this == (WeldedFace)other;
        }
        /// <summary>
        /// The hash uses only fields that equality compares, so equal faces hash alike. For PartId
        /// 2 and PartItemId 5: 2*397 = 794, and 794 ^ 5 = 799.
        /// </summary>
        public override int GetHashCode()
        {
            return unchecked((PartId * 397) ^ PartItemId);
        }
        #endregion
    }
}
