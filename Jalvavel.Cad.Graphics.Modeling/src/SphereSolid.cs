/*
 * Models a sphere centred on Location, so its box reaches Radius below Location.Z as well as above
 * it. Constructors set Radius directly, and the copy constructor leaves location, direction and
 * metadata to the base.
 */
using Jalvavel.Cad.Geometry;
using System;

namespace Jalvavel.Cad.Graphics.Modeling
{
	public class SphereSolid : PrimitiveSolid
	{
		#region private data
		double radius;
		#endregion

		#region public properties
		public double Radius
		{
			get => radius;
			set => radius = value;
		}
		public override PrimitiveType Primitive => PrimitiveType.Sphere;
		/// <summary>
		/// The box is the full radius each way in all three axes; Radius 2 at (1, 1, 1) gives Min
		/// (-1, -1, -1) and Max (3, 3, 3).
		/// </summary>
		public override Point3D Min => new(-Radius + location.X,
			-Radius + location.Y,
			-Radius + location.Z);
		public override Point3D Max => new(Radius + location.X, Radius + location.Y,
			Radius + location.Z);
		#endregion

		#region constructors
		public SphereSolid()
		{
			Radius = 0.0d;
		}
		public SphereSolid(double radius, Point3D
			location = null) : this()
		{
			Radius = radius;
			// A null location leaves the inherited location as it was.
			if (location != null) this.location = location;
		}
		public SphereSolid(SphereSolid solid) : base(solid)
		{
			// A null source leaves Radius at 0, its field default.
			if (solid != null)
			{
				Radius = solid.Radius;
			}
		}
		#endregion

		#region ICloneable implement
		public override object Clone()
		{
			return new SphereSolid(this);
		}
		#endregion
	}
}
