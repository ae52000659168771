using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
	/// <summary>
	/// Represents a sequence of 2D curves in a single entity.
	/// </summary>
	public partial class Path2D : Path<ICurve2D>, ICurve2D, ICloneable
	{
		/// <summary>
		/// Gets point position with respect to a particular path.
		/// </summary>
		/// <param name="path">Target path for the position check.</param>
		/// <param name="pt">Point whose position is checked.</param>
		/// <param name="arc">The arc.</param>
		/// <returns>The position of the point with respect to the path.</returns>
		public static PointPositionType GetPosition(Path2D path,
			Point2D pt,
			Arc2D arc = null)
		{
			// Work on a flattened clone so the caller's path is never changed; polygonizing turns
			// curves into segments that the crossing test can handle.
			Path2D tmpPath = (Path2D)path.Clone();
			tmpPath.Polygonize(0.5);
			BoundingBox2D bbx = tmpPath.BoundingBox;

			#region Reference point calculation
			Point2D refPoint = default;
			double xDistance = Math.Abs(bbx.Max.X - pt.X);
			Math.Abs(bbx.Max.Y - pt.Y);
			refPoint = (Point2D)pt.Clone();
			// The reference point lies past the box's right edge by twice the point's x distance
			// plus 100, so it is outside the outline. Example: Max.X = 10, pt.X = 4 gives 10 + 12
			// + 100 = 122.
			refPoint.X = bbx.Max.X + 2.0 * xDistance + 100.0;
			// With an arc, the ray instead runs from the arc's midpoint through pt and beyond,
			// with a length longer than the distance from pt to any point of the bounding box.
			if (arc != null)
			{
				refPoint = arc.PointAt(0.5);
				Vector2D dir = new Vector2D(pt - refPoint);
				dir.Normalize();
				refPoint = pt + ((Math.Abs(bbx.Max.X - pt.X) + Math.Abs(bbx.Min.X - pt.X) + Math.Abs(bbx.Max.Y - pt.Y) + Math.Abs(bbx.Min.Y - pt.Y) + 100.0) * dir);
			}
			#endregion

			return GetPosition(path, pt, refPoint);
		}

		/// <summary>
		/// Gets point position with respect to a particular path.
		/// </summary>
		/// <param name="path">Target path for the position check.</param>
		/// <param name="pt">Point whose position is checked.</param>
		/// <param name="ptTarget">A known external point on the expansion of the boundingbox.</param>
		/// <returns>The position of the point with respect to the path.</returns>
		public static PointPositionType GetPosition(Path2D path,
			Point2D pt,
			Point2D ptTarget)
		{
			// Points within this distance of any flattened segment count as lying on the outline.
			const double tollerance = 0.0001;
			PointPositionType position = PointPositionType.Inside;
			Path2D newPath = (Path2D)path.Clone();
			newPath.Polygonize(0.5);
			int intersectionsCout = 0;
			int coincideCount = 0;
			List<Point2D> coincides = new List<Point2D>();
			List<Point2D> intersections = new List<Point2D>();
			Segment2D segment = new Segment2D(pt, ptTarget);
			// Only segments are tested, so this relies on Polygonize having replaced every other
			// curve type.
			for (int i = 0; i < newPath.Curves.Count; i++)
			{
				ICurve2D cv = newPath.Curves[i];
				if (cv is Segment2D)
				{
					Segment2D sgm = (Segment2D)cv;
					if (pt.IsOn(sgm, tollerance) == true)
					{
						return PointPositionType.On;
					}
					Point2D intr = null;
					SegmentIntersectionType sgmI = Segment2D.Intersection(segment, sgm, out intr);
					switch (sgmI)
					{
						// A ray that runs along an edge cannot be counted, so the test restarts
						// with the target moved 20 units up. The recursion uses the original path,
						// so it flattens it again.
						case SegmentIntersectionType.Coincide:
							Point2D ptPerturbate = (Point2D)ptTarget.Clone();
							ptPerturbate.Y += 10.0;
							ptPerturbate.Y += 10.0;
							position = GetPosition(path, pt, ptPerturbate);
							return position;
						case SegmentIntersectionType.UniquePoint:
							if (intr != null)
							{
								bool isVertex = false;
								for (int j = 0; j < newPath.Curves.Count; j++)
								{
									// A crossing within 0.01 of any curve end is a vertex hit. Two
									// adjacent edges report it, so it is tallied apart from plain
									// crossings.
									if (intr.Equals(newPath.Curves[j].StartPoint, 0.01) == true ||
										intr.Equals(newPath.Curves[j].EndPoint, 0.01) == true)
									{
										isVertex = true;
										break;
									}
								}
								if (isVertex == false)
								{
									intersectionsCout++;
									intersections.Add(intr);
								}
								else
								{
									coincideCount++;
									coincides.Add(intr);
								}
							}
							break;
					}
				}
			}
			if (intersectionsCout > 0)
			{
				// This walks backward so RemoveAt does not shift entries that have yet to be
				// checked. Only neighbouring exact duplicates are dropped.
				for (int i = intersectionsCout - 1; i > 0; i--)
				{
					if (intersections[i] == intersections[i - 1])
					{
						intersections.RemoveAt(i);
						intersectionsCout--;
					}
				}
			}
			// An even number of vertex hits can form pairs. Each pair is one shared vertex and
			// adds one crossing. An odd count is left out of the total.
			if (coincideCount % 2 == 0)
			{
				// If vertex hits come with more than two plain crossings, the result is unclear,
				// so the target is moved and the test runs again.
				if (coincideCount > 0 && intersectionsCout > 2)
				{
					Point2D ptPerturbate = (Point2D)ptTarget.Clone();
					ptPerturbate.Y += 10.0;
					position = GetPosition(path, pt, ptPerturbate);
					return position;
				}
				else if (coincideCount == 2 && intersectionsCout == 0)
				{
					// Two vertex hits at different places mean the ray grazes separate vertices,
					// so the test runs again with a moved target.
					if (coincides[1].Equals(coincides[0], 0.01) == false)
					{
						Point2D ptPerturbate = (Point2D)ptTarget.Clone();
						ptPerturbate.Y += 10.0;
						ptPerturbate.Y += 10.0;
						position = GetPosition(path, pt, ptPerturbate);
						return position;
					}
					intersectionsCout += coincideCount / 2;
				}
				else if (coincideCount == 2 && intersectionsCout > 0)
				{
					if (coincides[1].Equals(coincides[0], 0.01) == false)
					{
						Point2D ptPerturbate = (Point2D)ptTarget.Clone();
						ptPerturbate.Y += 10.0;
						ptPerturbate.Y += 10.0;
						position = GetPosition(path, pt, ptPerturbate);
						return position;
					}
					intersectionsCout += coincideCount / 2;
				}
				else
				{
					intersectionsCout += (coincideCount / 2);
				}
			}
			// Even-odd rule: an odd number of crossings means pt is inside.
			if (intersectionsCout % 2 == 0)
			{
				position = PointPositionType.Outside;
			}
			else
			{
				position = PointPositionType.Inside;
			}
			return position;
		}

		/// <summary>
		/// Moves entity by given vector.
		/// </summary>
		/// <param name="translation">Translation vector vector</param>
		public void Translate(Vector2D translation)
		{
			// Each transform is applied in place to every curve in order, so the path's own curve
			// objects are changed.
			for (int i = 0; i < this.curves.Count; i++)
			{
				this.curves[i].Translate(translation);
			}
		}

		/// <summary>
		/// Moves entity according to the given transformation.
		/// </summary>
		/// <param name="translation">Translation transformation</param>
		public void Translate(Translation2D translation)
		{
			for (int i = 0; i < this.curves.Count; i++)
			{
				this.curves[i].Translate(translation);
			}
		}

		/// <summary>
		/// Rotate entity by the specified angle in radians around the origin (0,0).
		/// </summary>
		/// <param name="angle">Angle expressed in radians</param>
		public void Rotate(double angle)
		{
			for (int i = 0; i < this.curves.Count; i++)
			{
				this.curves[i].Rotate(angle);
			}
		}

		/// <summary>
		/// Rotates entity according to the given transformation.
		/// </summary>
		/// <param name="rotation">Rotation transformation</param>
		public void Rotate(Rotation2D rotation)
		{
			for (int i = 0; i < this.curves.Count; i++)
			{
				this.curves[i].Rotate(rotation);
			}
		}

		/// <summary>
		/// Scales entity by a specified factor with respect to a fixed point.
		/// </summary>
		/// <param name="fixedPoint">Fixed point of the scaling</param>
		/// <param name="factor">Scale factor</param>
		public void Scale(Point2D fixedPoint, double factor)
		{
			for (int i = 0; i < this.curves.Count; i++)
			{
				this.curves[i].Scale(fixedPoint, factor);
			}
		}

		/// <summary>
		/// Scales entity according to the given transformation.
		/// </summary>
		/// <param name="scale">Scale transformation</param>
		public void Scale(Scale2D scale)
		{
			for (int i = 0; i < this.curves.Count; i++)
			{
				this.curves[i].Scale(scale);
			}
		}

		/// <summary>
		/// Transforms entity according to the affine transformation.
		/// </summary>
		/// <param name="transformation">Affine transformation</param>
		public void TransformBy(Transformation2D transformation)
		{
			for (int i = 0; i < this.curves.Count; i++)
			{
				this.curves[i].TransformBy(transformation);
			}
		}
	}
}
