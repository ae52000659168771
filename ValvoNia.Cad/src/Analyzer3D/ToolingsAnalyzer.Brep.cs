/*
 * Classifies each curve of a face's contour as a plate edge chamfer by measuring the angles
 * between the face normal and the side sections found through the plate thickness. The method
 * builds a list of sections per curve: the first is the contour curve itself, and
 * AppendSectionsThroughPlate adds the rest. The section count and their directions then select the
 * chamfer type. Each chamfer records the edge indexes of its sections and a heel height. Depending
 * on the pattern, it also gets one or two angles, a side and a replacement curve.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ValvoNia.Cad.Analyzer3D
{
	public partial class ToolingsAnalyzer : IDisposable
	{
		/// <summary>
		/// Returns one entry per contour curve, in contour order. Each entry starts as Unknown/None
		/// with a clone of the curve, and stays so when no plane can be found for the face. The
		/// tolerance serves the fallback planarity test and is passed on to
		/// AppendSectionsThroughPlate.
		/// </summary>
		List<Tuple<PartChamfer , ICurve>> ClassifyContourChamfers(Brep brep , PartProfileItem profileItem , Brep.Face face , CompositeCurve contour , double thickness , double tolerance = 0.000001)
		{
			List<Tuple<PartChamfer , ICurve>> result = new() { };
			for ( int index = 0 ; index < contour.CurveList.Count ; index++ )
			{
				ICurve curve = contour.CurveList [ index ];
				PartChamfer chamfer = new(PartChamferType.Unknown , PartChamferSide.None);
				// The entry is added before classification so that result[result.Count - 1] in
				// every branch below addresses the current curve's entry.
				result.Add(new Tuple<PartChamfer , ICurve>(chamfer , ( ( ICloneable )curve ).Clone() as ICurve));
				Plane plane = face.IsPlanar();
				// When the face is not reported as planar, the first surface of the converted face
				// is tested with the explicit tolerance; plane stays null when both tests fail.
				if ( plane == null )
				{
					Surface [ ] surfaces = face.ConvertToSurface(null);
					Surface surface = surfaces?.FirstOrDefault();
					if ( surface != null )
					{
						surface.IsPlanar(tolerance , out plane);
					}
				}
				if ( plane != null )
				{
					List<Tuple<Vector3D , ICurve , Vector3D>> sections = new() { };
					Brep.Edge edge = brep.Edges [ curve.EdgeIndex ];
					// The edge's first parent face is taken as the neighbour, unless it is the
					// contour face itself and a second parent exists. With a single parent that is
					// the face, adjacentFace equals face and only the first section is added.
					Brep.Face adjacentFace = brep.Faces [ edge.Parents [ 0 ] ];
					if ( edge.Parents.Length >= 2 && adjacentFace == face )
					{
						if ( edge.Parents is null || edge.Parents.Length < 2 )
						{
							adjacentFace = null;
						}
						else
						{
							adjacentFace = brep.Faces [ edge.Parents [ 1 ] ];
						}
					}
					if ( adjacentFace != null )
					{
						// The first section is always the contour curve itself, using the face
						// normal. When a separate neighbour face exists, AppendSectionsThroughPlate appends the further
						// sections through the plate, searching along the normal reversed and
						// scaled by the thickness.
						sections.Add(new Tuple<Vector3D , ICurve , Vector3D>(plane.AxisZ , curve , null));
						if ( adjacentFace != face )
						{
							// The search vector points from this face through the plate: with
							// AxisZ (0,0,1) and thickness 10 it is (0,0,-10).
							AppendSectionsThroughPlate(brep , profileItem , face , adjacentFace , curve , plane.AxisZ * thickness * -1 , ref sections , tolerance);
						}
					}
					// Converted so that AngleBetween can be used; section directions are converted
					// the same way through EyeshotHelper.FromVector3D.
					ValvoNia.Cad.Geometry.Geometry3D.Vector3D normal = new(plane.AxisZ.X , plane.AxisZ.Y , plane.AxisZ.Z);
					// For non-arc curves, splitting by half the length gives start, middle and end
					// points, so index 1 is the point half way along.
					Point3D firstMidPoint = sections.First().Item2 is Arc ? ( ( Arc )sections.First().Item2 ).MidPoint : sections.First().Item2.GetPointsByLength(sections.First().Item2.Length() / 2) [ 1 ];
					Point3D lastMidPoint = sections.Last().Item2 is Arc ? ( ( Arc )sections.Last().Item2 ).MidPoint : sections.Last().Item2.GetPointsByLength(sections.Last().Item2.Length() / 2) [ 1 ];
					Vector3D span = new Vector3D(firstMidPoint , lastMidPoint);
					// The default heel height is the distance along the normal between the
					// midpoints of the first and last sections. For example, midpoints at z=0 and
					// z=-10 with normal (0,0,1) give 10, and a single section gives 0. Several
					// branches below overwrite it.
					double spanHeight = Math.Abs(span.X * normal.X + span.Y * normal.Y + span.Z * normal.Z);
					chamfer.HeelHeight = Math.Abs(spanHeight);
					List<int> edgeIndexes = new() { };
					sections.Select(section => section.Item2).ToList().ForEach(sectionCurve =>
					{
						edgeIndexes.Add(sectionCurve.EdgeIndex);
					});
					// Stores the edge indexes of all sections in section order, starting with the
					// contour curve's own edge.
					chamfer.Cam3DMetadata.Add("UNREADABLE_KEY" , edgeIndexes);
					// In radians, so about 0.0057 degrees.
					double angleTolerance = 0.0001;
					// The first section always carries plane.AxisZ, so a null direction can only
					// come from an appended section, which means sections[1] exists. The chamfer
					// stays Unknown and takes section 1's curve.
					if ( sections.Where(section => section.Item1 == null).Count() > 0 )
					{
						result [ result.Count - 1 ] = new Tuple<PartChamfer , ICurve>(chamfer , ( ( ICloneable )sections [ 1 ].Item2 ).Clone() as ICurve);
					}
					else
					{
						// Any count not listed, such as one section or more than four, leaves the
						// chamfer Unknown with the span heel height.
						switch ( sections.Count )
						{
							case 2:
								{
									// A side section with a second direction in Item3 is
									// classified Variable, with one signed angle per direction.
									if ( sections [ 1 ].Item3 != null )
									{
										ValvoNia.Cad.Geometry.Geometry3D.Vector3D firstVector = EyeshotHelper.FromVector3D(sections [ 1 ].Item1);
										ValvoNia.Cad.Geometry.Geometry3D.Vector3D secondVector = EyeshotHelper.FromVector3D(sections [ 1 ].Item3);
										double firstAngle = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(normal , firstVector);
										double secondAngle = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(normal , secondVector);
										chamfer.Type = PartChamferType.Variable;
										chamfer.HeelHeight = 0;
										// The angle is signed relative to the plate's
										// perpendicular: positive when the direction leans toward
										// the normal. For example, firstAngle 60° gives 30 and
										// 120° gives -30.
										if ( firstAngle < Math.PI / 2 )
										{
											chamfer.Angle = ValvoNia.Base.Tools.Math.Round(ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - firstAngle)) , false );
										}
										else
										{
											chamfer.Angle = ValvoNia.Base.Tools.Math.Round(ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(-Math.Abs(Math.PI / 2 - firstAngle)) , false );
										}
										if ( secondAngle < Math.PI / 2 )
										{
											chamfer.Angle2 = ValvoNia.Base.Tools.Math.Round(ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - secondAngle)) , false );
										}
										else
										{
											chamfer.Angle2 = ValvoNia.Base.Tools.Math.Round(ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(-Math.Abs(Math.PI / 2 - secondAngle)) , false );
										}
										chamfer.Side = PartChamferSide.None;
										// Allows 0.001 rad past 90°. When neither direction leans
										// away from the normal, the curve is the straight chord of
										// section 1; otherwise it is the chord of the contour
										// curve.
										if ( firstAngle < Math.PI / 2 + 0.001 && secondAngle < ( Math.PI / 2 + 0.001 ) )
										{
											Line line = new(sections [ 1 ].Item2.StartPoint , sections [ 1 ].Item2.EndPoint);
											result [ result.Count - 1 ] = new Tuple<PartChamfer , ICurve>(chamfer , line);
										}
										else
										{
											Line line = new(result [ result.Count - 1 ].Item2.StartPoint , result [ result.Count - 1 ].Item2.EndPoint);
											result [ result.Count - 1 ] = new Tuple<PartChamfer , ICurve>(chamfer , line);
										}
									}
									else
									{
										ValvoNia.Cad.Geometry.Geometry3D.Vector3D v1 = EyeshotHelper.FromVector3D(sections [ 1 ].Item1);

										double angle = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(normal , v1);
										// A direction parallel, perpendicular or opposite to the
										// normal is not a V bevel. In that case the chamfer stays
										// Unknown with the span heel height.
										if ( Math.Abs(angle) > angleTolerance && Math.Abs(angle - Math.PI / 2) > angleTolerance && Math.Abs(angle - Math.PI) > angleTolerance )
										{
											chamfer.Type = PartChamferType.V;
											chamfer.HeelHeight = 0;

											chamfer.Angle = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - angle));
											// For example, an angle of 60° gives a 30° Top bevel
											// using section 1's curve. An angle of 120° gives a
											// 30° Bottom bevel, and the entry keeps the clone of
											// the contour curve.
											if ( angle < Math.PI / 2 )
											{
												chamfer.Side = PartChamferSide.Top;
												result [ result.Count - 1 ] = new Tuple<PartChamfer , ICurve>(chamfer , ( ( ICloneable )sections [ 1 ].Item2 ).Clone() as ICurve);
											}
											else
											{
												chamfer.Type = PartChamferType.V;
												chamfer.HeelHeight = 0;

												chamfer.Angle = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - angle));

												chamfer.Side = PartChamferSide.Bottom;
											}
										}
									}
									break;
								}
							case 3:
								{
									// These are the start points of the contour section and of the
									// two side sections, used below for heel distances along the
									// normal.
									Point3D point1 = sections [ 0 ].Item2.StartPoint;
									Point3D point2 = sections [ 1 ].Item2.StartPoint;
									Point3D point3 = sections [ 2 ].Item2.StartPoint;
									ValvoNia.Cad.Geometry.Geometry3D.Vector3D v1 = EyeshotHelper.FromVector3D(sections [ 1 ].Item1);
									ValvoNia.Cad.Geometry.Geometry3D.Vector3D v2 = EyeshotHelper.FromVector3D(sections [ 2 ].Item1);
									double angle1 = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(normal , v1);
									double angle2 = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(normal , v2);
									// Exactly one of the two side sections must be perpendicular
									// to the normal, forming a straight land; the other section
									// supplies the bevel angle and decides the side.
									if ( Math.Abs(angle1 - Math.PI / 2) < angleTolerance ^ Math.Abs(angle2 - Math.PI / 2) < angleTolerance )
									{
										if ( Math.Abs(angle2 - Math.PI / 2) < angleTolerance )
										{
											chamfer.Type = PartChamferType.Y;
											chamfer.Side = PartChamferSide.Top;
											chamfer.Angle = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - angle1));

											Vector3D heelVector = new Vector3D(point1 , point2);
											double heelHeight = Math.Abs(heelVector.X * normal.X + heelVector.Y * normal.Y + heelVector.Z * normal.Z);
											// The projection from point1 to point2 is the bevel
											// depth from the top, so the land height is thickness
											// minus it; for example, thickness 10 and depth 6 give
											// 4.
											chamfer.HeelHeight = thickness - Math.Abs(heelHeight);
											result [ result.Count - 1 ] = new Tuple<PartChamfer , ICurve>(chamfer , ( ( ICloneable )sections [ 1 ].Item2 ).Clone() as ICurve);
										}
										else if ( ( Math.Abs(angle2) > angleTolerance && Math.Abs(angle2 - Math.PI) > angleTolerance ) )
										{
											// Here section 1 is the land, so section 2 gives the
											// angle and the projection from point1 to point2 is
											// the land height. The entry keeps the contour curve.
											// If section 2 is parallel or opposite to the normal,
											// nothing is set.
											chamfer.Type = PartChamferType.Y;
											chamfer.Side = PartChamferSide.Bottom;
											chamfer.Angle = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - angle2));

											Vector3D heelVector = new Vector3D(point1 , point2);
											double heelHeight = Math.Abs(heelVector.X * normal.X + heelVector.Y * normal.Y + heelVector.Z * normal.Z);
											chamfer.HeelHeight = Math.Abs(heelHeight);
										}
									}
									else if ( Math.Abs(angle1 - Math.PI / 2) > angleTolerance && Math.Abs(angle2 - Math.PI / 2) > angleTolerance && Math.Abs(angle1) < Math.PI / 2 && Math.Abs(angle2) > Math.PI / 2 )
									{
										// The first bevel leans toward the normal and the second
										// away, forming an X. HeelPosition is the normal distance
										// between the start points of the two side sections.
										chamfer.Type = PartChamferType.X;
										chamfer.HeelHeight = 0;
										chamfer.Angle = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - angle1));
										chamfer.Angle2 = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - angle2));
										Vector3D heelVector = new Vector3D(point2 , point3);
										double heelPosition = Math.Abs(heelVector.X * normal.X + heelVector.Y * normal.Y + heelVector.Z * normal.Z);
										chamfer.HeelPosition = Math.Abs(heelPosition);
										result [ result.Count - 1 ] = new Tuple<PartChamfer , ICurve>(chamfer , ( ( ICloneable )sections [ 1 ].Item2 ).Clone() as ICurve);
									}
									break;
								}
							case 4:
								{


									// The contour section is skipped here: points and directions
									// come from sections 1 to 3 only.
									Point3D point1 = sections [ 1 ].Item2.StartPoint;
									Point3D point2 = sections [ 2 ].Item2.StartPoint;
									Point3D point3 = sections [ 3 ].Item2.StartPoint;
									ValvoNia.Cad.Geometry.Geometry3D.Vector3D v1 = EyeshotHelper.FromVector3D(sections [ 1 ].Item1);
									ValvoNia.Cad.Geometry.Geometry3D.Vector3D v2 = EyeshotHelper.FromVector3D(sections [ 2 ].Item1);
									ValvoNia.Cad.Geometry.Geometry3D.Vector3D v3 = EyeshotHelper.FromVector3D(sections [ 3 ].Item1);
									double angle1 = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(normal , v1);
									double angle2 = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(normal , v2);
									double angle3 = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(normal , v3);


									// caso di chanfer spigoli superior inferiori o a 90°gradi
									if ( Math.Abs(angle2 - Math.PI / 2) < angleTolerance )
									{
										// The middle section is perpendicular, so the bevel angles
										// come from sections 1 and 3. HeelHeight, replacing the 0
										// set just before, is the normal extent from point1 to
										// point2, and HeelPosition is the extent from point2 to
										// point3.
										chamfer.Type = PartChamferType.K;
										chamfer.HeelHeight = 0;
										chamfer.Angle = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - angle1));
										chamfer.Angle2 = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - angle3));
										Vector3D heelVector = new Vector3D(point1 , point2);
										double heel = Math.Abs(heelVector.X * normal.X + heelVector.Y * normal.Y + heelVector.Z * normal.Z);
										chamfer.HeelHeight = Math.Abs(heel);
										heelVector = new Vector3D(point2 , point3);
										heel = Math.Abs(heelVector.X * normal.X + heelVector.Y * normal.Y + heelVector.Z * normal.Z);
										chamfer.HeelPosition = Math.Abs(heel);
										result [ result.Count - 1 ] = new Tuple<PartChamfer , ICurve>(chamfer , ( ( ICloneable )sections [ 1 ].Item2 ).Clone() as ICurve);
									}
									// caso di chanfer spigoli superior inferiori o a 90° gradi precedenti
									else if ( Math.Abs(angle1 - Math.PI / 2) < angleTolerance && Math.Abs(angle3 - Math.PI / 2) < angleTolerance && Math.Abs(angle2) > angleTolerance ) // prendo su il punto del chanfer di preparazione
									{
										chamfer.Type = PartChamferType.BevelPrep;
										// The outer sections are perpendicular and the middle one
										// is inclined, so the single angle comes from section 2.
										// The two normal extents are measured as in the K case.
										chamfer.Angle = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(Math.Abs(Math.PI / 2 - angle2));
										Vector3D heelVector = new Vector3D(point1 , point2);
										double heel = Math.Abs(heelVector.X * normal.X + heelVector.Y * normal.Y + heelVector.Z * normal.Z);
										chamfer.HeelHeight = Math.Abs(heel);
										heelVector = new Vector3D(point2 , point3);
										heel = Math.Abs(heelVector.X * normal.X + heelVector.Y * normal.Y + heelVector.Z * normal.Z);
										chamfer.HeelPosition = Math.Abs(heel);
										if ( Math.Abs(angle2) < Math.PI / 2 )
										{
											chamfer.Side = PartChamferSide.Top;
											heelVector = new Vector3D(point1 , point2);
											// HeelWidth is the projection of point1 to point2 onto
											// section 3's direction, and the entry takes section
											// 3's curve.
											chamfer.HeelWidth = Math.Abs(heelVector.X * v3.X + heelVector.Y * v3.Y + heelVector.Z * v3.Z);
											result [ result.Count - 1 ] = new Tuple<PartChamfer , ICurve>(chamfer , ( ( ICloneable )sections [ 3 ].Item2 ).Clone() as ICurve);
										}
										else
										{
											chamfer.Side = PartChamferSide.Bottom;
											// On the bottom side, HeelWidth is the plain distance
											// between the two points, and the entry keeps the
											// contour curve.
											chamfer.HeelWidth = Point3D.Distance(point2 , point1);
										}
									}
									break;
								}
							default:
								break;
						}
					}
				}
			}
			// Entries whose chamfer was never classified still carry the Unknown type and a clone
			// of their contour curve.
			return result;
		}
	}
}
