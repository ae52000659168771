/*
 * Describes a custom section whose shape is a list of 3D paths. Height and width come from one
 * bounding box around every path, which is built on first use and kept until Path3D is assigned
 * again. Flange and web thickness are half the height and half the width, and thickness is the A
 * value. Contours are made from clones of the paths: arcs are turned into straight segments, and
 * the clone is turned by -π/2 about the Y axis, so the stored paths are never changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using devDept.Eyeshot.Entities;
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.BaseData {
	public class Custom_Profile : Profile {

		List<Path3D> path3D;
		/// <summary>
		/// Cache for BoundingBox; null means it must be rebuilt from path3D.
		/// </summary>
		BoundingBox3D boundingBox;
		Bitmap image;
		double a;

		public new List<Path3D> Path3D {
			get { return path3D; }
			set {
				path3D = value;
				// Only assigning a new list clears the cache; adding to or editing the current
				// list in place keeps the old box.
				boundingBox = null;
			}
		}

		public BoundingBox3D BoundingBox {
			get {
				if (boundingBox == null)
					boundingBox = GetBoundingBox();
				return boundingBox;
			}
		}

		public Bitmap Image {
			get { return image; }
			set { image = value; }
		}

		public new double Height { 
			get { 
				return BoundingBox.Height; 
			}
		}

		public new double Width {
			get {
				return BoundingBox.Width;
			}
		}

		public double A { 
			get { return a; } 
			set { a = value; }
		}

		public Custom_Profile() : base() {
			type = SectionType.Custom;
			subType = SectionSubType.Unknown;
			a = 0;
		}

		/// <summary>
		/// The new list holds the same Path3D references as the source; a null or empty source list
		/// leaves path3D null. The bitmap is cloned.
		/// </summary>
		public Custom_Profile(Custom_Profile clone) : base(clone) {
			if (clone.path3D != null) {
				if (clone.path3D.Count > 0) {
					path3D = new List<Path3D>();
					foreach (Path3D path in clone.Path3D)
						path3D.Add(path);
				}
			}
			if (clone.Image != null)
				Image = clone.Image.Clone() as Bitmap;
			a = clone.A;
		}

		public override double GetHeight() {
			return Height;
		}

		public override double GetWidth() {
			return Width;
		}

		public override double GetFlangeThickness(bool removeRadius) {
			return Height / 2;
		}
		public override double GetWebThickness(bool includeRadius) {
			return Width / 2;
		}
		public override double GetThickness() {
			return a;
		}

		public override bool IsEqual(Profile otherProfile, double precision = .0001) {
			if (otherProfile is Custom_Profile other) {
				// Compares the path lists item by item; a null list counts as an empty one.
				int count = path3D?.Count ?? 0;
				if (count != (other.path3D?.Count ?? 0))
					return false;
				for (int i = 0; i < count; i++)
					if (!Equals(path3D[i], other.path3D[i]))
						return false;

				// Paths are compared with Equals; the precision applies only to A.
				return Math.Abs(a - other.A) < precision;
			}
			return false;
		}
		/// <summary>
		/// Widens each bound with every path's own box. For example, boxes (0,0,0)-(2,1,0) and
		/// (1,-1,0)-(3,0,0) give (0,-1,0)-(3,1,0). With no paths it returns a default
		/// BoundingBox3D.
		/// </summary>
		public BoundingBox3D GetBoundingBox() {

			// Found min and max point
			double xMin = Double.MaxValue;
			double yMin = Double.MaxValue;
			double zMin = Double.MaxValue;
			double xMax = Double.MinValue;
			double yMax = Double.MinValue;
			double zMax = Double.MinValue;
			if (path3D != null && path3D.Count > 0) {
				foreach (Path3D path in path3D) {
					if (path.BoundingBox.Min.X < xMin)
						xMin = path.BoundingBox.Min.X;
					if (path.BoundingBox.Min.Y < yMin)
						yMin = path.BoundingBox.Min.Y;
					if (path.BoundingBox.Min.Z < zMin)
						zMin = path.BoundingBox.Min.Z;
					if (path.BoundingBox.Max.X > xMax)
						xMax = path.BoundingBox.Max.X;
					if (path.BoundingBox.Max.Y > yMax)
						yMax = path.BoundingBox.Max.Y;
					if (path.BoundingBox.Max.Z > zMax)
						zMax = path.BoundingBox.Max.Z;
				}

				return new BoundingBox3D(xMin, yMin, zMin, xMax, yMax, zMax);
			}
			return new BoundingBox3D();
		}

		protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-6) {

			Face3D contour = new Face3D();
			if (path3D != null && path3D.Count > 0) {

				for (int i = 0; i < path3D.Count; i++) {
					Path3D path = (Path3D)path3D[i].Clone();
					// Arcs are split into segments with a 0.001 step before rotating, so the face
					// is made of straight edges only.
					if (path.ContainArcs())
						path.Polygonize(0.001);

					path.Rotate(new Rotation3D(Vector3D.AxisY, -Math.PI / 2));

					// Only the first path becomes the outline; the loop stops at the second, so
					// any further paths are ignored here.
					if (i == 0)
						contour.Outline = path;
					else
						break;
				}
				contour.Round(precision);

			}
			return contour;
		}

		/// <summary>
		/// Unlike GetContour, it makes one rounded face per path, in list order; with no paths the
		/// list is empty.
		/// </summary>
		protected internal override List<Face3D> GetContours(bool realContour, double precision = 1e-6) {

			List<Face3D> contours = new List<Face3D>();
			if (path3D != null && path3D.Count > 0) {
				foreach (Path3D path in path3D) {
					Face3D contour = new Face3D();
					Path3D newPath = (Path3D)path.Clone();
					if (newPath.ContainArcs())
						newPath.Polygonize(0.001);

					newPath.Rotate(new Rotation3D(Vector3D.AxisY, -Math.PI / 2));

					contour.Outline = newPath;
					contour.Round(precision);

					contours.Add(contour);


				}
			}
			return contours;
		}


		public override Profile_Category GetProfileCategory() {
			return Profile_Category.Null;
		}
		public override object Clone() {
			return new Custom_Profile(this);
		}
	}
}
