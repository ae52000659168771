/*
 * Models a torus centred on Location. MajorRadius plus MinorRadius sets the reach in X and Y, and
 * MinorRadius alone sets the reach in Z, either side of Location. Constructors set the two radii
 * directly, and the copy constructor leaves location, direction and metadata to the base.
 */
using Jalvavel.Cad.Geometry;
using System;

namespace Jalvavel.Cad.Graphics.Modeling
{
	public class TorusSolid : PrimitiveSolid
	{
		#region private data
		double majorRadius;
		double minorRadius;
		#endregion

		#region public properties
		public double MajorRadius
		{
			get => majorRadius;
			set => majorRadius = value;
		}
		public double MinorRadius
		{
			get => minorRadius;
			set => minorRadius = value;
		}
		public override PrimitiveType Primitive => PrimitiveType.Torus;
		/// <summary>
		/// X and Y reach MajorRadius + MinorRadius and Z reaches MinorRadius either side of
		/// Location; MajorRadius 4, MinorRadius 2 at the origin gives Min (-6, -6, -2).
		/// </summary>
		public override Point3D Min => new(-MajorRadius - MinorRadius + location.X,
			-MajorRadius - MinorRadius + location.Y,
			-MinorRadius + location.Z);
		/// <summary>
		/// MajorRadius 4 and MinorRadius 2 at (0, 0, 1) give Max (6, 6, 3).
		/// </summary>
		public override Point3D Max => new(MajorRadius + MinorRadius + location.X,
			MajorRadius + MinorRadius + location.Y,
			MinorRadius + location.Z);
		#endregion

		#region constructors
		public TorusSolid()
		{
			MajorRadius = MinorRadius = 0.0d;
		}
		public TorusSolid(double majorRadius, double minorRadius,
			Point3D location = null) : this()
		{
			MajorRadius = majorRadius;
			MinorRadius = minorRadius;
			// A null location keeps the inherited location.
			if (location != null) this.location = location;
		}
		public TorusSolid(TorusSolid solid) : base(solid)
		{
			// A null source leaves both radii at 0.
			if (solid != null)
			{
				MajorRadius = solid.MajorRadius;
				MinorRadius = solid.MinorRadius;
			}
		}
		#endregion

		#region ICloneable implement
		public override object Clone() => new TorusSolid(this);
		#endregion
	}
}
