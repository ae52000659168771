/*
 * Describes a leftover piece from plate nesting by adding a Face3D and a length and width to the
 * shared remain data. The copy constructor stores the face's Clone result only when a face is set,
 * and it copies both sizes. The sizes otherwise start at zero.
 */
using System;
using System.Diagnostics;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, IsScrap={this.isScrap}]")]
	public sealed class PlateNestingRemain : NestingRemain, IEquatable<PlateNestingRemain>
	{
		private Face3D face;
		private double length;
		private double width;


		public Face3D Face { get => face; set => face = value; }
		public double Length { get => length; set => length = value; }
		public double Width { get => width; set => width = value; }


		public PlateNestingRemain() : base(ItemType.NestingRemain)
		{
			face = null;
		}

		public PlateNestingRemain(PlateNestingRemain clone) : base(clone)
		{
            if(clone.Face != null) face = (Face3D)clone.Face.Clone();
			length = clone.Length;
			width = clone.Width;
		}

		public override object Clone()
		{
			return new PlateNestingRemain(this);
		}

		/// <summary>
		/// After the null checks, the shared fields are compared through the NestingRemain
		/// operator, then length, face and width. The face is compared with Face3D's == operator,
		/// and the sizes must match exactly.
		/// </summary>
		public static bool operator ==(PlateNestingRemain left, PlateNestingRemain right)
		{
			if ((object)left == null)
			{
				if ((object)right == null) return true;
			}

			if ((object)left == null) return false;
			if ((object)right == null) return false;

			return (NestingRemain)left == (NestingRemain)right &&
				left.Length == right.Length &&
				left.Face == right.Face &&
				left.Width == right.Width;
		}

		public static bool operator !=(PlateNestingRemain left, PlateNestingRemain right)
		{
			return !(left == right);
		}


		/// <summary>
		/// Returns false for any object that is not a PlateNestingRemain, including a
		/// BarNestingRemain with equal shared fields.
		/// </summary>
		public override bool Equals(object other)
		{
			if (other is PlateNestingRemain && this == (PlateNestingRemain)other) return true;
			return false;
		}

		public bool Equals(PlateNestingRemain other)
		{
			return this == other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
