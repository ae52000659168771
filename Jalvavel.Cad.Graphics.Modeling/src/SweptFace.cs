/*
 * Pairs a Region with a Path rail, a PlanarSurface and metadata as a swept-face object. The main
 * constructor prefers a plane derived from the rail over one passed in. The copy constructor gives
 * the copy its own clone of each non-null part.
 */
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Metadata;
using System;

namespace Jalvavel.Cad.Graphics.Modeling
{
	public partial class SweptFace : IObject3D, ICloneable
	{
		#region private data
		private Region face;
		private Path rail;
		private PlanarSurface plane;
		private Metadata metadata;
		#endregion

		#region public properties
		public Region Region
		{
			get => face;
			set => face = value;
		}
		public Path Rail
		{
			get => rail;
			set => rail = value;
		}
		public PlanarSurface Plane
		{
			get => plane;
			set => plane = value;
		}
		#endregion

		#region constructors
		public SweptFace(Region face, Path rail, PlanarSurface plane = null) : this()
		{
			PlanarSurface p = null;
			this.face = face;
			this.rail = rail;
			if (plane != null) this.plane = plane;
			// When the rail is planar within 1e-06 and reports its plane, that plane overwrites
			// any plane passed in. A supplied plane survives only for a non-planar rail or a null
			// report.
			if (this.rail.IsPlanar(out p, 1e-06))
				if (p != null) this.plane = p;
		}
		public SweptFace(SweptFace obj) : this()
		{
			if (obj != null)
			{
				if (obj.Region != null)
					face = (Region)obj.Region.Clone();
				if (obj.Rail != null)
					rail = (Path)obj.Rail.Clone();
				if (obj.Plane != null)
					plane = (PlanarSurface)obj.Plane.Clone();
				// Metadata is copied through its copy constructor rather than Clone. Null members
				// of the source stay null in the copy.
				if (obj.Metadata != null)
					metadata = new Metadata(obj.Metadata);
			}
		}
		#endregion

		public object Clone() => new SweptFace(this);

		#region IObject3D implement
		public ModelingType ModelingType => ModelingType.SweptFace;
		public Metadata Metadata
		{
			get => metadata;
			set => metadata = value;
		}
		#endregion
	}
}
