/*
 * Models a cylinder standing on Location: Radius sets the X and Y extent either side of it, Height
 * runs up from Location.Z, and Min and Max ignore Direction. The copy constructor lets the base
 * copy location, direction and metadata before it copies the two dimensions.
 */
using Jalvavel.Cad.Geometry;
using System;

namespace Jalvavel.Cad.Graphics.Modeling
{
	public class CylinderSolid : PrimitiveSolid
	{
		#region private data
		double radius;
		double height;
		#endregion

		#region public properties
		public double Radius
		{
			get => radius;
			set => radius = value;
		}
		public double Height
		{
			get => height;
			set => height = value;
		}
		public override PrimitiveType Primitive => PrimitiveType.Cylinder;
		/// <summary>
		/// The X and Y extent is the radius either side of Location; Radius 6 at the origin
		/// gives Min (-6, -6, 0).
		/// </summary>
		public override Point3D Min => new(-Radius + location.X,
			-Radius + location.Y,
			location.Z);
		/// <summary>
		/// Radius 6 and Height 3 at the origin give Max (6, 6, 3).
		/// </summary>
		public override Point3D Max => new(Radius + location.X, Radius + location.Y,
			Height + location.Z);
		#endregion

		#region constructors
		public CylinderSolid()
		{
			Radius = Height = 0.0d;
		}
		public CylinderSolid(double radius, double height, Point3D
			location = null) : this()
		{
			Radius = radius;
			Height = height;
			if (location != null) this.location = location;
		}
		public CylinderSolid(CylinderSolid solid) : base(solid)
		{
			// A null source leaves Radius and Height at 0.
			if (solid != null)
			{
				Radius = solid.Radius;
				Height = solid.Height;
			}
		}
		#endregion

		#region ICloneable implement
		public override object Clone() => new CylinderSolid(this);
		#endregion
	}
}
