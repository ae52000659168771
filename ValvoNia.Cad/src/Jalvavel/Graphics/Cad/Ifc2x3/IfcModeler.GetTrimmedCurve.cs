/*
 * Converts IFC 2x3 curve entities into Path3D geometry. GetTrimmedCurve looks at the basis curve:
 * circles go through GetCircleCurve and come back as one or more Arc3D pieces, and lines go
 * through GetLineCurve and come back as a Segment3D between the trim points. GetCartesianPoint,
 * GetDirection, GetVector and the two Axis2Placement helpers turn IFC points, directions and
 * placements into Point3D, Vector3D and PlanarSurface values. Most steps return null when an input
 * or a required member is null, and callers pass that null on.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;

namespace Jalvavel.Graphics.Cad.Ifc2x3
{
	public partial class IfcModeler : Jalvavel.Graphics.Cad.Ifc.IfcModeler, ICloneable
	{
		#region Protected Methods

		/// <summary>
		/// Returns null unless the basis curve is a Circle or a Line and trimming yields geometry.
		/// Any MasterRepresentation value other than CARTESIAN or PARAMETER leaves the arc null, so
		/// the result is null.
		/// </summary>
		protected Path3D GetTrimmedCurve(TrimmedCurve curve)
		{
			Path3D curve3d = null;

			if (curve != null)
			{
				if (curve.BasisCurve != null)
				{
					if (curve.BasisCurve is Circle)
					{
						Arc3D arc = null;
						Path3D curve3 = GetCircleCurve((Circle)curve.BasisCurve);

						// The circle path must start with a Circle3D; otherwise nothing is built
						// and null is returned.
						if (curve3 != null && curve3.Curves != null && curve3.Curves.Count > 0 && curve3.Curves[0] is Circle3D)
						{
							Circle3D circle = (Circle3D)curve3.Curves[0];

							switch ((TrimmingPreference)curve.MasterRepresentation)
							{
								case TrimmingPreference.CARTESIAN:
									
									// Trim points that compare equal produce no arc.
									if (curve.Trim1 != curve.Trim2)
									{
										// When SenseAgreement is false, the two trim points are
										// passed to the constructor in swapped order.
										if (curve.SenseAgreement)
										{
											arc = new Arc3D(circle.Center, GetCartesianPoint(curve.Trim1), GetCartesianPoint(curve.Trim2), 0.1);
										}
										else
										{
											arc = new Arc3D(circle.Center, GetCartesianPoint(curve.Trim2), GetCartesianPoint(curve.Trim1), 0.1);
										}
									}
									break;

								case TrimmingPreference.PARAMETER:
									
									if (curve.Trim1Parameter != curve.Trim2Parameter)
									{
										if (curve.SenseAgreement)
										{
											arc = new Arc3D(circle.Plane, circle.Center, circle.Radius, curve.Trim1Parameter, curve.Trim2Parameter);
										}
										else
										{
											// With reversed sense and Trim1Parameter of 0, the end
											// angle becomes 2π instead of 0. For example, Trim1 =
											// 0 and Trim2 = π/2 gives the arc from π/2 to 2π.
											if (curve.Trim1Parameter == 0)
											{
												arc = new Arc3D(circle.Plane, circle.Center, circle.Radius, curve.Trim2Parameter, 2 * Math.PI);
											}
											else
											{
												arc = new Arc3D(circle.Plane, circle.Center, circle.Radius, curve.Trim2Parameter, curve.Trim1Parameter);
											}
										}
									}
									break;
							}

							// Both trimming modes end here. The arc is rebuilt from its start and
							// end points on a PlanarSurface made from the circle plane's point and
							// normal.
							if ((Circle3D)arc != (Circle3D)null)
							{
								Point3D p0 = arc.StartPoint;
								Point3D p1 = arc.EndPoint;

								arc = new Arc3D(new PlanarSurface(circle.Plane.Point, circle.Plane.Normal),
										circle.Center, p0, p1, 0.1);
							}

							if ((Circle3D)arc != (Circle3D)null)
							{
								curve3d = new Path3D();

								List<AngleInRadiansInterval> arcs = null;

								// Split fills the list with sub-intervals of the arc's domain, and
								// each one becomes a separate Arc3D in the path.
								arc.Domain.Split(out arcs);

								foreach (AngleInRadiansInterval interval in arcs)
								{
									Arc3D arc0 = new Arc3D(arc.Plane, arc.Center, arc.Radius, interval.T0, interval.T1);

									// A piece is dropped when its start and end points are no more
									// than 1E-06 apart, so the path can end up with no curves at
									// all.
									if (Point3D.Distance(arc0.StartPoint, arc0.EndPoint, 8) > 1E-06)
									{
										curve3d.Curves.Add(arc0);
									}
								}
							}
						}
					}
					else if (curve.BasisCurve is Line)
					{
						Segment3D line = null;
						Path3D curve3 = GetLineCurve((Line)curve.BasisCurve);

						if (curve3 != null && curve3.Curves != null && curve3.Curves.Count > 0 && curve3.Curves[0] is Segment3D)
						{
							// Only CARTESIAN trimming is handled for lines; PARAMETER trimming
							// leaves the segment null, and the method returns null.
							switch ((TrimmingPreference)curve.MasterRepresentation)
							{
								case TrimmingPreference.CARTESIAN:
									
									if (curve.Trim1 != curve.Trim2)
									{
										if (curve.SenseAgreement)
										{
											line = new Segment3D(GetCartesianPoint(curve.Trim1), GetCartesianPoint(curve.Trim2));
										}
										else
										{
											line = new Segment3D(GetCartesianPoint(curve.Trim2), GetCartesianPoint(curve.Trim1));
										}
									}
									break;
							}

							if (line != null)
							{
								curve3d = new Path3D();
								curve3d.Curves.Add(line);
							}
						}
					}
				}
			}

			return curve3d;
		}
		
		protected Path3D GetBSplineCurve(BSplineCurve curve)
		{
			return null;
		}
		
		/// <summary>
		/// Tries Circle first and then Ellipse. The null checks mean the first converter that
		/// returns a path wins.
		/// </summary>
		protected Path3D GetConicCurve(Conic curve)
		{
			Path3D curve3d = null;

			if (curve != null)
			{
				if (curve3d == null && curve is Circle)
				{
					curve3d = GetCircleCurve((Circle)curve);
				}

				if (curve3d == null && curve is Ellipse)
				{
					curve3d = GetEllipseCurve((Ellipse)curve);
				}
			}

			return curve3d;
		}
		
		protected Path3D GetCircleCurve(Circle curve)
		{
			Path3D curve3d = null;

			if (curve != null)
			{
				// The center comes from the placement origin and the plane from the placement
				// plane; both are null when Position is null.
				curve3d = new Circle3D() {Radius = curve.Radius, Center = GetAxis2PlacementOrigin(curve.Position),
					Plane = GetAxis2PlacementPlane(curve.Position)}.ToPath();
			}

			return curve3d;
		}
		
		protected Path3D GetEllipseCurve(Ellipse curve)
		{
			return null;
		}
		
		protected Path3D GetLineCurve(Line curve)
		{
			Path3D curve3d = null;

			if (curve != null)
			{
				if (curve.Pnt != null)
				{
					if (curve.Dir != null)
					{	
						Point3D p0 = GetCartesianPoint(curve.Pnt);
						Vector3D d = GetVector(curve.Dir);
						// GetVector scales the direction by its magnitude, so the second point
						// lies that distance from p0 along the direction.
						Line3D line = new Line3D(p0, p0 + (Point3D)d);

						curve3d = line.ToPath();
					}
				}
			}

			return curve3d;
		}
		
		protected Path3D GetOffset2DCurve(OffsetCurve2D curve)
		{
			return null;
		}
		
		protected Path3D GetOffset3DCurve(OffsetCurve3D curve)
		{
			return null;
		}
		
		/// <summary>
		/// Needs at least two coordinates, or it returns null. A third coordinate sets Z, and any
		/// further coordinates are ignored.
		/// </summary>
		protected Point3D GetCartesianPoint(CartesianPoint cartPoint)
		{
			Point3D p0 = null;

			if (cartPoint != null)
			{
				if (cartPoint.Coordinates != null)
				{
					if (cartPoint.Coordinates.Count >= 2)
					{
						p0 = new Point3D(cartPoint.Coordinates[0], cartPoint.Coordinates[1]);

						if (cartPoint.Coordinates.Count >= 3)
						{
							p0.Z = cartPoint.Coordinates[2];
						}
					}
				}
			}

			return p0;
		}
		
		protected Vector3D GetVector(Vector vect)
		{
			Vector3D vect0 = null;

			if (vect != null)
			{
				if (vect.Orientation != null)
				{
					vect0 = GetDirection(vect.Orientation);

					// A negative magnitude leaves the direction unscaled. For example, magnitude 2
					// with direction (1,0,0) gives (2,0,0).
					if (vect.Magnitude >= 0)
					{
						if (vect0 != null)
						{
							vect0 *= vect.Magnitude;
						}
					}
				}
			}

			return vect0;
		}
		
		/// <summary>
		/// Same coordinate rules as GetCartesianPoint: fewer than two ratios give null, and a third
		/// sets Z.
		/// </summary>
		protected Vector3D GetDirection(Direction dir)
		{
			Vector3D dir0 = null;

			if (dir != null)
			{
				if (dir.DirectionRatios != null)
				{
					if (dir.DirectionRatios.Count >= 2)
					{
						dir0 = new Vector3D(dir.DirectionRatios[0], dir.DirectionRatios[1]);

						if (dir.DirectionRatios.Count >= 3)
						{
							dir0.Z = dir.DirectionRatios[2];
						}
					}
				}
			}

			return dir0;
		}
		
		/// <summary>
		/// Starts from the origin, the X axis and the Z axis. A 2D placement can override only the
		/// location and the X direction. Any other Axis2Placement subtype keeps all the defaults.
		/// </summary>
		protected PlanarSurface GetAxis2PlacementPlane(Axis2Placement placement)
		{
			PlanarSurface plane = null;
			
			if (placement != null)
			{
				Point3D p0 = new Point3D();
				Vector3D xDir = Vector3D.AxisX;
				Vector3D zDir = Vector3D.AxisZ;

				if (placement is Axis2Placement2D)
				{
					Axis2Placement2D placement0 = (Axis2Placement2D)placement;
					
					if (placement0.Location != null)
					{
						p0 = GetCartesianPoint(placement0.Location);
					}
						
					if (placement0.RefDirection != null)
					{
						xDir = GetDirection(placement0.RefDirection);
					}	
				}
				else if (placement is Axis2Placement3D)
				{
					Axis2Placement3D placement0 = (Axis2Placement3D)placement;
					
					if (placement0.Location != null)
					{
						p0 = GetCartesianPoint(placement0.Location);
					}
						
					if (placement0.RefDirection != null)
					{
						xDir = GetDirection(placement0.RefDirection);
					}	

					if (placement0.Axis != null)
					{
						zDir = GetDirection(placement0.Axis);
					}
				}

				// Y is Z cross X. With the defaults z = (0,0,1) and x = (1,0,0), this gives y =
				// (0,1,0).
				Vector3D yDir = Vector3D.Cross(zDir, xDir);
				plane = new PlanarSurface(p0, xDir, yDir);
			}
			
			return plane;
		}
		
		/// <summary>
		/// Unlike GetAxis2PlacementPlane, this method does not default to the origin: a missing
		/// Location yields null.
		/// </summary>
		protected Point3D GetAxis2PlacementOrigin(Axis2Placement placement)
		{
			Point3D p0 = null;
			
			if (placement != null)
			{
				if (placement is Axis2Placement2D)
				{
					Axis2Placement2D placement0 = (Axis2Placement2D)placement;
					
					if (placement0.Location != null)
					{
						p0 = GetCartesianPoint(placement0.Location);
					}
				}
				else if (placement is Axis2Placement3D)
				{
					Axis2Placement3D placement0 = (Axis2Placement3D)placement;
					
					if (placement0.Location != null)
					{
						p0 = GetCartesianPoint(placement0.Location);
					}
				}
			}
			
			return p0;
		}

		#endregion
	}
}
