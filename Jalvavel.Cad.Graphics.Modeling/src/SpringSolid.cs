/*
 * Describes a spring by coil Radius, WireRadius, Height and Pitch, placed at Location and rising
 * Height from Location.Z. Its bounding box adds WireRadius to Radius on each side in X and Y.
 * Pitch is stored but is not used by Min or Max. The constructor sets all four dimensions after
 * this().
 */
using Jalvavel.Cad.Geometry;
using System;

namespace Jalvavel.Cad.Graphics.Modeling
{
	public partial class SpringSolid : PrimitiveSolid
	{
		#region private data
		double radius;
		double wireRadius;
		double height;
		double pitch;
		#endregion

		#region public properties
		public double Radius
		{
			get => radius;
			set => radius = value;
		}
		public double WireRadius
		{
			get => wireRadius;
			set => wireRadius = value;
		}
		public double Height
		{
			get => height;
			set => height = value;
		}
		public double Pitch
		{
			get => pitch;
			set => pitch = value;
		}
		public override PrimitiveType Primitive => PrimitiveType.Spring;
		/// <summary>
		/// The wire radius is added to the coil radius on each side; Radius 4, WireRadius
		/// 2 at the origin gives Min (-6, -6, 0).
		/// </summary>
		public override Point3D Min => new(-Radius - WireRadius + location.X,
			-Radius - WireRadius + location.Y,
			location.Z);
		/// <summary>
		/// Radius 4, WireRadius 2 and Height 10 at the origin give Max (6, 6, 10), with no wire
		/// allowance added in Z at either end.
		/// </summary>
		public override Point3D Max => new(Radius + WireRadius + location.X,
			Radius + WireRadius + location.Y,
			Height + location.Z);
		#endregion

		#region constructors
		public SpringSolid(double radius, double wireRadius,
			double height, double pitch, Point3D location = null) : this()
		{
			Radius = radius;
			WireRadius = wireRadius;
			Height = height;
			Pitch = pitch;
			// A null location keeps the one set up by this().
			if (location != null) this.location = location;
		}
		#endregion

		#region ICloneable implement
		public override object Clone() => new SpringSolid(this);
		#endregion
	}
}
