/*
 * Holds a 3D line as the pair of plane equations that meet along it, built from two points by
 * Create. Both constructors start from default planes, and the point constructor then calls
 * Create, which replaces them only when the line reports itself planar. Clone uses
 * MemberwiseClone, so a clone shares the same two PlaneEquation objects.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
	[Serializable]
	[XmlRoot("LineEquation")]
	public class LineEquation : ICloneable
	{
		#region Class variables and accessor methodes

		private PlaneEquation plane0;

		[XmlElement("Plane0", Order = 0)]
		public PlaneEquation Plane0
		{
			get { return plane0; }
			set { plane0 = value; }
		}

		private PlaneEquation plane1;

		[XmlElement("Plane1", Order = 1)]
		public PlaneEquation Plane1
		{
			get { return plane1; }
			set { plane1 = value; }
		}

		#endregion

		#region Public class methods

		//--------------------------------------------------------------//
		// public class methods                                         
		//--------------------------------------------------------------//

		public LineEquation()
		{
			plane0 = new PlaneEquation();
			plane1 = new PlaneEquation();
		}

		/// <param name="p0"></param>
		/// <param name="p1"></param>
		public LineEquation(Point3D p0, Point3D p1)
		{
			plane0 = new PlaneEquation();
			plane1 = new PlaneEquation();
			Create(p0, p1);
		}

		//--------------------------------------------------------------//
		// public Object methods                                        
		//--------------------------------------------------------------//

		public Object Clone()
		{
			return this.MemberwiseClone();
		}

		public override string ToString()
		{
            return "[" + plane0.ToString() + "], [" + plane1.ToString() + "]";
        }

		#endregion

		#region Public functions

		//--------------------------------------------------------------//
		// public functions                                             
		//--------------------------------------------------------------//

		/// <summary>
		/// Create the linear equation from 2 points.
		/// </summary>
		/// <param name="p0">First endpoint</param>
		/// <param name="p1">Second endpoint</param>
		public void Create(Point3D p0, Point3D p1)
		{
			Line3D line = new Line3D(p0, p1);
			PlanarSurface planarSurface = null;
			Vector3D direction = line.Direction;
			direction.Normalize();

			// When IsPlanar fails, both planes keep their previous values.
			if (line.IsPlanar(out planarSurface))
			{
				// Dividing by Y and Z below needs all components nonzero. Plane0 has no z term and
				// links x to y; plane1 has no x term and links y to z. For direction (1,2,4), both
				// ratios are 0.5, and normalizing leaves the ratios unchanged.
				if (direction.X != 0 && direction.Y != 0 && direction.Z != 0)
				{
					plane0 = new PlaneEquation(1.0, -1.0 * (direction.X / direction.Y), 0.0, (direction.X / direction.Y) * p0.Y - p0.X);
					plane1 = new PlaneEquation(0.0, 1.0, -1.0 * (direction.Y / direction.Z), (direction.Y / direction.Z) * p0.Z - p0.Y);
					return;
				}

				// Otherwise the second plane passes through p0 and is spanned by the direction and
				// the first plane's normal, so it differs from the first plane.
				var t = planarSurface.Normal;

				PlanarSurface surface = new PlanarSurface(p0, direction, t);
				plane0 = planarSurface.Equation;
				plane1 = surface.Equation;
			}
		}

		#endregion
	}
}
