/*
 * Finds the end points and end tangents of a 3D path, reverses its curve order, replaces nearly
 * flat arcs with their chords, and moves the start of a closed path to a chosen point. Reversing
 * flips segments but not arcs or circles, so an arc's stored orientation may differ from the
 * path's. The end query handles this by checking which end of an end arc touches its neighbour.
 * ConvertArcs and UpdateOrigin both rewrite the curves list. UpdateOrigin works on a polygonized
 * clone and unpolygonizes the rotated result when the path had arcs.
 */
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
	public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable, IXmlSerializable, IEquatable<Path3D>
	{
		#region Methods

		/// <summary>
		/// All four outputs stay null when the path has no curves. Segments are read as oriented
		/// along the path. Arcs are not, so for an end arc the point and tangent are chosen from
		/// how it meets its neighbour.
		/// </summary>
		public void GetExtremumPointsAndDirections( out Point3D startPoint
		                                            , out Vector3D startDirection
		                                            , out Point3D endPoint
		                                            , out Vector3D endDirection )
		{
			startPoint = null;
			startDirection = null;
			endPoint = null;
			endDirection = null;

			if ( ( curves != null ) && ( curves.Count > 0 ) )
			{
				if ( IsCircle() )
				{
					// A circle stored as arcs is rebuilt as a full circle from the first arc's
					// plane, centre and radius, so its start, end and tangents come from that
					// circle rather than from the arc pieces.
					if ( ContainArcs() )
					{
						Arc3D arc = curves[0] as Arc3D;
						Circle3D c = new Circle3D( arc.Plane, arc.Center, arc.Radius );

						startPoint = c.StartPoint;
						endPoint = c.EndPoint;
						startDirection = c.TangentAt( 0.0 );
						endDirection = c.TangentAt( 1.0 );
					}
					else
					{
						startPoint = Curves.First().StartPoint;
						endPoint = Curves.First().EndPoint;
						startDirection = ( Curves.First() as Circle3D ).TangentAt( 0.0 );
						endDirection = ( Curves.First() as Circle3D ).TangentAt( 1.0 );
					}
				}
				else
				{
					if ( ContainArcs() )
					{
						ICurve3D firstCurve = Curves[0];

						if ( firstCurve is Segment3D )
						{
							startPoint = firstCurve.StartPoint;
							startDirection = ( firstCurve as Segment3D ).Direction;
						}
						else
						{
							if ( Curves.Count == 1 )
							{
								startPoint = firstCurve.StartPoint;
								startDirection = ( firstCurve as Arc3D ).TangentAt( 0.0 );
							}
							else
							{
								ICurve3D secondCurve = Curves[1];

								// If the arc's start touches neither end of the next curve (within
								// 1e-6), that start is the free end of the path and the arc runs
								// forward. Otherwise the arc is stored backwards: its end point is
								// the path start, and the tangent at 1 is reversed to point into
								// the path.
								if ( ( firstCurve.StartPoint.DistanceTo( secondCurve.StartPoint ) > 1e-6 ) && ( firstCurve.StartPoint.DistanceTo( secondCurve.EndPoint ) > 1e-6 ) )
								{
									startPoint = firstCurve.StartPoint;
									startDirection = ( firstCurve as Arc3D ).TangentAt( 0.0 );
								}
								else
								{
									startPoint = firstCurve.EndPoint;
									startDirection = ( firstCurve as Arc3D ).TangentAt( 1.0 );
									startDirection.Reverse();
								}
							}
						}

						// This mirrors the start logic. The last arc's end is the path end only if
						// it touches neither end of the previous curve. Otherwise its start point
						// is used, and the tangent at 0 is reversed so it points out of the path.
						ICurve3D lastCurve = Curves[Curves.Count - 1];

						if ( lastCurve is Segment3D )
						{
							endPoint = lastCurve.EndPoint;
							endDirection = ( lastCurve as Segment3D ).Direction;
						}
						else
						{
							if ( Curves.Count == 1 )
							{
								endPoint = lastCurve.EndPoint;
								endDirection = ( lastCurve as Arc3D ).TangentAt( 1.0 );
							}
							else
							{
								ICurve3D secondLastCurve = Curves[Curves.Count - 2];

								if ( ( lastCurve.EndPoint.DistanceTo( secondLastCurve.StartPoint ) > 1e-6 )
								     && ( lastCurve.EndPoint.DistanceTo( secondLastCurve.EndPoint ) > 1e-6 ) )
								{
									endPoint = lastCurve.EndPoint;
									endDirection = ( lastCurve as Arc3D ).TangentAt( 1.0 );
								}
								else
								{
									endPoint = lastCurve.StartPoint;
									endDirection = ( lastCurve as Arc3D ).TangentAt( 0.0 );
									endDirection.Reverse();
								}
							}
						}
					}
					else
					{
						// With no arcs and no circle, the first and last curves are read as
						// segments, and each one's own direction gives the tangent at that end.
						Segment3D firstSegment = Curves.First() as Segment3D;
						Segment3D lastSegment = Curves.Last() as Segment3D;
						startPoint = firstSegment.StartPoint;
						startDirection = firstSegment.Direction;
						endPoint = lastSegment.EndPoint;
						endDirection = lastSegment.Direction;
					}
				}
			}
		}

		/// <summary>
		/// Builds the list in reverse order and reverses each curve object in place, except arcs
		/// and circles, which keep their stored orientation. Readers of end points therefore cannot
		/// assume that arcs follow the path direction.
		/// </summary>
		public void ReverseWithoutArcs()
		{
			var path = new Path3D();

			for ( int i = curves.Count - 1; i >= 0; i-- )
			{
				ICurve3D curve = curves[i];
				if ( !( curve is Arc3D ) && !( curve is Circle3D ) )
					curve.Reverse();

				path.Curves.Add( curve );
			}

			// Only the list is replaced. The reversed curves are the same instances that were in
			// the old list, so any other holder of them sees the flip.
			this.curves = path.Curves;
		}

		/// <summary>
		/// Replaces an arc with its chord when the distance from the chord midpoint to the arc's
		/// circle is at most chordalError. Runs only for paths of two or more curves, with length
		/// below 1e12, that contain arcs and are planar, because the plane normal is needed to find
		/// the chord's perpendicular.
		/// </summary>
		public override void ConvertArcs( double chordalError = 0.01
		                                , bool checkConnection = true
		                                , double precision = 1e-6 )
		{
			if ( ( curves != null ) && ( curves.Count > 1 ) )
			{
				if ( this.Length < 1e12 )
				{
					if ( ContainArcs() )
					{
						PlanarSurface s = null;

						if ( IsPlanar( out s ) )
						{
							// curves[i] is replaced inside the loop, so an arc already converted
							// is seen as a segment when the next arc looks at its neighbours.
							for ( int i = 0; i < curves.Count; i++ )
							{
								ICurve3D curve1 = curves[i];

								if ( curve1 is Arc3D )
								{
									Arc3D arc = curve1 as Arc3D;
									bool empty1 = true;
									bool empty2 = true;

									ICurve3D curve2 = null;
									ICurve3D curve3 = null;
									ICurve3D seg = curve1;

									// Interior arcs get both neighbours. On a closed path, the
									// first arc takes the last curve as its previous neighbour,
									// and the last arc takes the first curve as its next one. Ends
									// of an open path keep both flags true.
									if ( ( i > 0 ) && ( i < ( curves.Count - 1 ) ) )
									{
										curve2 = curves[i - 1];
										curve3 = curves[i + 1];
										empty1 = false;
										empty2 = false;
									}

									if ( ( i == 0 ) && !isOpened )
									{
										curve2 = curves[curves.Count - 1];
										empty1 = false;
									}

									if ( ( i == ( curves.Count - 1 ) ) && !isOpened )
									{
										curve3 = curves[0];
										empty2 = false;
									}

									if ( curve2 != null )
									{
										if ( !empty1 )
										{
											// empty1 becomes true when the arc shares an end point
											// with its previous neighbour, in either orientation,
											// within precision. A previous neighbour that is an
											// arc but does not touch also sets it true.
											empty1 = ( ( curve1.EndPoint.Equals( curve2.StartPoint, precision ) )
											           || ( curve1.EndPoint.Equals( curve2.EndPoint, precision ) )
											           || ( curve1.StartPoint.Equals( curve2.StartPoint, precision ) )
											           || ( curve1.StartPoint.Equals( curve2.EndPoint, precision ) ) );

											if ( !empty1 && ( curve2 is Arc3D ) )
												empty1 = true;

											if ( !empty1 )
											{
												if ( curve3 != null )
												{
													if ( curve3 is Arc3D )
													{
														// If the arc is still unconnected and the next curve
														// is an arc, the flag comes from whether that next
														// arc touches the previous curve. The next arc's end
														// points then become the chord source seg.
														empty1 = ( ( curve3.EndPoint.Equals( curve2.StartPoint, precision ) )
														           || ( curve3.EndPoint.Equals( curve2.EndPoint, precision ) )
														           || ( curve3.StartPoint.Equals( curve2.StartPoint, precision ) )
														           || ( curve3.StartPoint.Equals( curve2.EndPoint, precision ) ) );

														seg = curve3;
													}
												}
											}
										}
									}

									if ( curve3 != null )
									{
										if ( !empty2 )
										{
											empty2 = ( ( curve1.EndPoint.Equals( curve3.StartPoint, precision ) )
											           || ( curve1.EndPoint.Equals( curve3.EndPoint, precision ) )
											           || ( curve1.StartPoint.Equals( curve3.StartPoint, precision ) )
											           || ( curve1.StartPoint.Equals( curve3.EndPoint, precision ) ) );

											if ( !empty2 && ( curve3 is Arc3D ) )
												empty2 = true;

											if ( !empty2 )
											{
												if ( curve2 != null )
												{
													if ( curve2 is Arc3D )
													{
														empty2 = ( ( curve2.EndPoint.Equals( curve3.StartPoint, precision ) )
														           || ( curve2.EndPoint.Equals( curve3.EndPoint, precision ) )
														           || ( curve2.StartPoint.Equals( curve3.StartPoint, precision ) )
														           || ( curve2.StartPoint.Equals( curve3.EndPoint, precision ) ) );

														seg = curve2;
													}
												}
											}
										}
									}

									// With checkConnection false, every arc is tested. Otherwise
									// an arc is tested only when at least one of the two flags
									// stayed false.
									if ( !( empty1 && empty2 && checkConnection ) )
									{
										Segment3D interpolationSegment = new Segment3D( seg.StartPoint, seg.EndPoint );
										Point3D middlePoint = interpolationSegment.MidPoint;

										Point3D intersectionPoint1 = null;
										List<Point3D> intersectionPoints = null;

										// This direction lies in the path plane, perpendicular to
										// the chord. The line through the chord
										// midpoint extends 100000 units each way so that it always
										// crosses the full circle.
										Vector3D perpendicular = Vector3D.Cross( s.Normal, interpolationSegment.Direction );

										var interpolationPerpendicularLine = new Line3D( new Segment3D( middlePoint - (Point3D)( perpendicular * 100000.0 )
										                                                              , middlePoint + (Point3D)( perpendicular * 100000.0 ) ) );

										var circle = new Circle3D( arc.Plane, arc.Center, arc.Radius );

										CircleLineIntersectionType intersectionType =
											Circle3D.Intersection( circle, interpolationPerpendicularLine, out intersectionPoints );

										if ( ( intersectionType == CircleLineIntersectionType.UniquePoint )
										     || ( intersectionType == CircleLineIntersectionType.TwoPoints ) )
										{
											if ( intersectionPoints.Count == 1 )
												intersectionPoint1 = intersectionPoints[0];
											else
											{
												// Of two intersections, the one nearer the chord
												// midpoint is kept, so the measured distance is the
												// sagitta of the shorter side. Example: radius 100
												// and chord 2 give 100 − √9999 ≈ 0.005, below the
												// default 0.01, so the arc becomes a segment. Radius
												// 10 and chord 12 give 10 − 8 = 2, so the arc stays.
												if ( Point3D.Distance( middlePoint, intersectionPoints[0], 8 )
												     < Point3D.Distance( middlePoint, intersectionPoints[1], 8 ) )
													intersectionPoint1 = intersectionPoints[0];
												else
													intersectionPoint1 = intersectionPoints[1];
											}

											if ( Point3D.Distance( middlePoint, intersectionPoint1, 8 ) <= chordalError )
												curves[i] = interpolationSegment;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Rotates a closed path so it starts at origin, splitting the segment that contains it.
		/// With no origin given, the midpoint of the longest eligible curve is used. With lowest
		/// set, it is the shortest eligible curve at least minimumLength long (less 1e-4). Open or
		/// unclosed paths and circles are left unchanged.
		/// </summary>
		public override void UpdateOrigin( Point3D origin = null
		                                 , double precision = 1e-6
		                                 , bool lowest = false
		                                 , double minimumLength = 10.0 )
		{
			if ( ( curves != null ) && ( curves.Count > 0 ) )
			{
				if ( !IsOpened && IsClosed( precision ) )
				{
					if ( origin == null )
					{
						bool actMinimumLength = true;

						// When the path has arcs, the branches below always end with
						// actMinimumLength false, so arcs stay candidates. It stays true only for
						// paths without arcs, where curves of type Arc are skipped.
						if ( ContainArcs() )
						{
							if ( IsCircle( precision ) )
								return;

							if ( IsSlot() || IsRoundedRectangle() )
							{
							}
							else
								actMinimumLength = false;

							if ( ( actMinimumLength ) && !lowest )
							{
								actMinimumLength = false;
							}
							else
							{
								if ( lowest )
									actMinimumLength = false;
							}
						}

						// max holds the best length so far. It starts at the lowest double when
						// seeking the longest curve and at the highest when seeking the shortest.
						double max = double.MinValue;

						if ( lowest )
							max = double.MaxValue;

						int indexLength = -1;

						for ( int i = 0; i < Curves.Count; i++ )
						{
							if ( ( !actMinimumLength ) || ( actMinimumLength && ( Curves[i].CurveType != CurveType.Arc ) ) )
							{
								// Only curves whose ObjectData is set and is not a negative int
								// are candidates. Example with lowest set and minimumLength 4:
								// lengths 5, 12 and 3 pick the curve of length 5.
								if ( ( curves[i].ObjectData != null ) && !( ( curves[i].ObjectData is int ) && ( (int)curves[i].ObjectData < 0 ) ) )
								{
									if ( !lowest && ( Curves[i].Length > max ) )
									{
										max = Curves[i].Length;
										indexLength = i;
									}
									else
									{
										if ( lowest && ( Curves[i].Length < max ) && ( Curves[i].Length >= ( minimumLength - 1e-4 ) ) )
										{
											max = Curves[i].Length;
											indexLength = i;
										}
									}
								}
							}
						}

						// If there is no candidate, or the best length is zero, origin stays null
						// and the path is left unchanged.
						if ( ( indexLength > -1 ) && ( max > 0.0 ) )
						{
							ICurve3D crv = curves[indexLength];
							if ( crv != null )
								origin = crv.PointAt( 0.5 );
						}
					}

					if ( origin != null )
					{
						// The work happens on a clone polygonized with tolerance 0.1, so origin
						// can be found on straight segments. This path's own curves are untouched
						// until the final assignment.
						var actPath = (Path3D)Clone();

						if ( actPath.ContainArcs() )
							actPath.Polygonize( 0.1 );

						object userData = actPath.ObjectData;
						var indexes = new List<int>();

						// When the clone's ObjectData is a List<object>, it is read as per-curve
						// indexes; null and non-int entries become -1.
						if ( userData != null )
						{
							if ( userData is List<object> )
							{
								foreach ( object i in (List<object>)userData )
								{
									if ( i != null )
									{
										if ( i is int )
											indexes.Add( (int)i );
										else
											indexes.Add( -1 );
									}
									else
										indexes.Add( -1 );
								}
							}
						}

						int index = -1;
						bool splitCurve = false;

						// The first segment that origin lies on (tolerance 1.0) decides the start.
						// If origin is its start point, no split is needed. If origin is its end
						// point, the loop moves on so the next segment's start matches. Otherwise
						// that segment is split at origin.
						for ( int i = 0; i < actPath.Curves.Count; i++ )
						{
							if ( ( actPath.Curves[i].CurveType == CurveType.Segment )
							     && origin.IsOn( actPath.Curves[i] as Segment3D, 1.0 ) )
							{
								if ( actPath.Curves[i].StartPoint.Equals( origin, precision ) )
								{
									index = i;
									break;
								}

								if ( !actPath.Curves[i].EndPoint.Equals( origin, precision ) )
								{
									index = i;
									splitCurve = true;
									break;
								}
							}
						}

						var orderedPath = new Path3D();

						// If origin lies on no segment, index stays -1 and curves is left
						// unchanged.
						if ( index > -1 )
						{
							if ( splitCurve )
							{
								var curve = actPath.Curves[index].Clone() as ICurve3D;
								actPath.Curves[index] = new Segment3D( curve.StartPoint, origin );
								actPath.Curves.Insert( index + 1, new Segment3D( origin, curve.EndPoint ) );
								// When user indexes are present, the new second half carries the same
								// user index as the segment it was split from, so indexes stays aligned
								// with actPath.Curves.
								if ( index < indexes.Count )
									indexes.Insert( index + 1, indexes[index] );
								actPath.ObjectData = indexes;
							}

							// Curves are copied from the start index to the end, then from 0 until
							// each is copied once. Example: four curves split at index 1 become
							// five, ordered 2, 3, 4, 0, 1, where 2 starts and 1 ends at origin.
							// With no split at index 2, the order is 2, 3, 0, 1.
							bool empty = false;

							// Append first part of user's path
							for ( int i = ( index + ( splitCurve ? 1 : 0 ) ); i < actPath.Curves.Count; i++ )
							{
								orderedPath.Curves.Add( actPath.Curves[i] );

								if ( orderedPath.Curves.Count == actPath.Curves.Count )
									empty = true;
							}

							// Append other part of user's path
							for ( int i = 0; ( i < actPath.Curves.Count ) && !empty; i++ )
							{
								orderedPath.Curves.Add( actPath.Curves[i] );

								if ( orderedPath.Curves.Count == actPath.Curves.Count )
									empty = true;
							}

							// Unpolygonize runs only when this path had arcs, turning the polygon
							// pieces back into arcs before the rotated list replaces curves.
							if ( ContainArcs() )
								orderedPath.Unpolygonize( Base.Param.UnpolygonizeArcChordal );

							curves = orderedPath.Curves;
						}
					}
				}
			}
		}

		#endregion "Methods"
	}
}
