/*
 * Describes a leftover piece from bar nesting by adding one linear position to the shared remain
 * data in NestingRemain. The copy constructor lets the base copy its fields first and then copies
 * the position, and Clone uses that constructor.
 */
using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, IsScrap={this.isScrap}]")]
	public sealed class BarNestingRemain : NestingRemain, IEquatable<BarNestingRemain>
	{
		private double linearPosition;


		public double LinearPosition { get => linearPosition; set => linearPosition = value; }


		public BarNestingRemain() : base(ItemType.NestingRemain)
		{
			linearPosition = 0;
		}

		public BarNestingRemain(BarNestingRemain clone) : base(clone)
		{
			linearPosition = clone.LinearPosition;
		}

		public override object Clone()
		{
			return new BarNestingRemain(this);
		}

		/// <summary>
		/// Two nulls are equal and a single null is not. Otherwise the cast to NestingRemain
		/// selects the base operator, so the shared fields are compared first and the position must
		/// then match exactly as a double.
		/// </summary>
		public static bool operator ==(BarNestingRemain left, BarNestingRemain right)
		{
			if ((object)left == null)
			{
				if ((object)right == null) return true;
			}

			if ((object)left == null) return false;
			if ((object)right == null) return false;

			return (NestingRemain)left == (NestingRemain)right &&
				left.linearPosition == right.linearPosition;
		}

		public static bool operator !=(BarNestingRemain left, BarNestingRemain right)
		{
			return !(left == right);
		}


		public override bool Equals(object other)
		{
			if (other is BarNestingRemain && this == (BarNestingRemain)other) return true;
			return false;
		}

		public bool Equals(BarNestingRemain other)
		{
			return this == other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
