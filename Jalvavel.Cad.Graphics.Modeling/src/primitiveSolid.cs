/*
 * Abstract base for the primitive solids, holding the shared Location, Direction and Metadata that
 * subclasses read directly through the protected fields. ModelingType is PrimitiveSolid for every
 * subclass, so callers tell the kinds apart through Primitive. By default Min and Max both build a
 * point from location, giving a zero-size box, and subclasses override them.
 */
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Lib.Metadata;
using System;

namespace Jalvavel.Cad.Graphics.Modeling
{
	public abstract partial class PrimitiveSolid : IObject3D, ICloneable
	{
		#region protected data
		protected Point3D location;
		protected Vector3D direction;
		protected Metadata metadata;
		#endregion

		#region public properties
		public abstract PrimitiveType Primitive { get; }
		public abstract object Clone();
		public Point3D Location
		{
			get => location;
			set => location = value;
		}
		public Vector3D Direction
		{
			get => direction;
			set => direction = value;
		}
		public virtual Point3D Min => new(location);
		public virtual Point3D Max => new(location);
		#endregion

		#region constructors
		public PrimitiveSolid(PrimitiveSolid solid) : this()
		{
			if (solid != null)
			{
				if (solid.Location != null)
					location = (Point3D)solid.Location.Clone();
				if (solid.Direction != null)
					direction = (Vector3D)solid.Direction.Clone();
				// Each member is cloned only when the source has it, so a null source or a null
				// member leaves the default value.
				if (solid.Metadata != null)
					metadata = (Metadata)solid.Metadata.Clone();
			}
		}
		#endregion

		#region IObject3D implement
		/// <summary>
		/// Type property
		/// </summary>
		public ModelingType ModelingType => ModelingType.PrimitiveSolid;

		/// <summary>
		/// Metadata property
		/// </summary>
		public Metadata Metadata
		{
			get => metadata;
			set => metadata = value;
		}
		#endregion
	}
}
