/*
 * Holds a text label on a PlanarSurface together with its Location, Angle, Height, Extrusion
 * vector and metadata. The two-argument constructor sets only the label and the plane; the other
 * values come from this() or from later property assignments. Copying clones each non-null
 * reference member and copies Angle and Height directly.
 */
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Metadata;
using System;

namespace Jalvavel.Cad.Graphics.Modeling
{
	public partial class Text : IObject3D, ICloneable
	{
		#region private data
		private PlanarSurface plane;
		private string text;
		private Point3D location;
		private double angle;
		private double height;
		private Vector3D extrusion;
		private Metadata metadata;
		#endregion

		#region public properties
		public PlanarSurface Plane
		{
			get => plane;
			set => plane = value;
		}
		public string Label
		{
			get => text;
			set => text = value;
		}
		public Point3D Location
		{
			get => location;
			set => location = value;
		}
		public double Angle
		{
			get => angle;
			set => angle = value;
		}
		public double Height
		{
			get => height;
			set => height = value;
		}
		public Vector3D Extrusion
		{
			get => extrusion;
			set => extrusion = value;
		}
		#endregion

		#region constructors
		/// <summary>
		/// The plane is stored as the reference passed in, not cloned, so the caller and this
		/// object share it.
		/// </summary>
		public Text(string label, PlanarSurface plane) : this()
		{
			text = label;
			this.plane = plane;
		}
		public Text(Text obj) : this()
		{
			if (obj != null)
			{
				if (obj.Plane != null)
					plane = (PlanarSurface)obj.Plane.Clone();
				// string.Clone returns the same instance, and because strings are immutable the
				// copy still cannot change the source's label.
				if (obj.Label != null)
					text = (string)obj.Label.Clone();
				angle = obj.Angle;
				height = obj.Height;
				if (obj.Location != null)
					location = (Point3D)obj.Location.Clone();
				if (obj.Extrusion != null)
					extrusion = (Vector3D)obj.Extrusion.Clone();
				if (obj.Metadata != null)
					metadata = (Metadata)obj.Metadata.Clone();
			}
		}
		#endregion

		public object Clone() => new Text(this);

		#region IObject3D implement
		public ModelingType ModelingType => ModelingType.Text;
		public Metadata Metadata
		{
			get => metadata;
			set => metadata = value;
		}
		#endregion
	}
}
