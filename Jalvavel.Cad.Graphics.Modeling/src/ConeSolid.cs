/*
 * Describes a cone or truncated cone standing on Location, with outer and inner radii at the base
 * and top, a height, and a Distance that widens only the X side of its bounding box. Each longer
 * constructor chains to the next shorter one and then sets the values it adds, so any value not
 * passed keeps what the chain starting at this() gives it. Min and Max read only the outer radii,
 * Height, Distance and Location.
 */
using Jalvavel.Cad.Geometry;
using System;

namespace Jalvavel.Cad.Graphics.Modeling
{
	public partial class ConeSolid : PrimitiveSolid
	{
		#region private data
		double baseRadius;
		/// <summary>
		/// The inner radii are stored and passed through the constructors but play no part in Min
		/// or Max.
		/// </summary>
		double baseInnerRadius;
		double topRadius;
		double topInnerRadius;
		double height;
		double distance;
		#endregion

		#region public properties
		public double BaseRadius
		{
			get => baseRadius;
			set => baseRadius = value;
		}
		public double BaseInnerRadius
		{
			get => baseInnerRadius;
			set => baseInnerRadius = value;
		}
		public double TopRadius
		{
			get => topRadius;
			set => topRadius = value;
		}
		public double TopInnerRadius
		{
			get => topInnerRadius;
			set => topInnerRadius = value;
		}
		public double Height
		{
			get => height;
			set => height = value;
		}
		public double Distance
		{
			get => distance;
			set => distance = value;
		}
		public override PrimitiveType Primitive => PrimitiveType.Cone;
		/// <summary>
		/// The footprint is the base radius either side of Location in X and Y, and runs up
		/// from Location.Z; with BaseRadius 4 at the origin, Min is (-4, -4, 0).
		/// </summary>
		public override Point3D Min => new(-BaseRadius + location.X,
			-BaseRadius + location.Y,
			location.Z);
		/// <summary>
		/// Distance shifts only the X extent; with BaseRadius 2, TopRadius 2, Distance 5, Height 10
		/// at the origin, Max is (7, 2, 10).
		/// </summary>
		public override Point3D Max => new(Math.Max(BaseRadius, TopRadius + Distance) + location.X,
			Math.Max(BaseRadius, TopRadius) + location.Y,
			Height + location.Z);
		#endregion

		#region constructors
		public ConeSolid(double baseRadius, double height,
			Point3D location = null) : this()
		{
			BaseRadius = baseRadius;
			Height = height;
			// A null location keeps the location set up by this() rather than replacing it with
			// null.
			if (location != null) this.location = location;
		}
		/// <summary>
		/// TopRadius is set only after the shorter constructor has set BaseRadius, Height and any
		/// location.
		/// </summary>
		public ConeSolid(double baseRadius, double topRadius,
			double height, Point3D location = null) : this(baseRadius, height,
			location) => TopRadius = topRadius;
		public ConeSolid(double baseRadius, double baseInnerRadius,
			double topRadius, double topInnerRadius, double height,
			Point3D location = null) : this(baseRadius, topRadius, height,
			location)
		{
			BaseInnerRadius = baseInnerRadius;
			TopInnerRadius = topInnerRadius;
		}
		public ConeSolid(double baseRadius, double baseInnerRadius,
			double topRadius, double topInnerRadius, double height,
			double distance, Point3D location = null) : this(baseRadius, baseInnerRadius,
			topRadius, topInnerRadius, height, location) => Distance = distance;
		#endregion

		#region ICloneable implement
		public override object Clone() => new ConeSolid(this);
		#endregion
	}
}
