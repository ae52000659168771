/*
 * Finds small inline cut contours on a part and replaces them with hole toolings. Each inline
 * contour is cloned and simplified, then classified as a circle, slot or rounded rectangle.
 * Contours under the cutting size limits become PartHole objects, with dimensions rounded up to a
 * digit count derived from the precision. A small circle with one V, Y, X or K chamfer becomes a
 * drilling with countersink options. Source and replacement pairs are gathered during the scan and
 * passed to part.ConvertTooling only after it ends.
 */
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.Linq;
using Math = System.Math;

namespace ValvoNia.Cad.Cam3D
{
    public static partial class Cam3DHelper
    {
		/// <summary>
		/// Returns true when at least one inline contour was replaced. cuttingMinDiameter and
		/// cuttingMinLength are exclusive upper limits, so a shape at or above them stays a cut
		/// contour. precision drives alignment removal, the circle test and the rounding digit
		/// count.
		/// </summary>
		public static bool ConvertInlineToDrilling(
			 ValvoNia.Cad.Cam3D.ProjectStructure.Part part
			, double cuttingMinDiameter
			, double cuttingMinLength
			, double precision = 0.000001
			)
		{
			// Both values are shared across iterations: height is recomputed for each chamfered
			// circle, and holeOption is replaced whenever a front countersink is built.
			double height = 0;
			PartHoleOption holeOption = default;

			bool ret = false;

			var toolings = part.GetToolings();
			if (toolings.Contours != null)
			{
				// Pairs are applied only after the loop, so any change ConvertTooling makes to the
				// part happens after toolings.Contours has been enumerated.
				var convertSourceToToolingList = new List<Tuple< PartTooling, PartTooling >>();

				foreach (PartContour pc in toolings.Contours)
				{
					if (pc.Type != PartContourType.Inline)
						continue;

					// Simplification works on a clone, so the original contour pc stays intact and
					// is what gets passed to ConvertTooling.
					var clonePc = pc.Clone() as PartContour;
					clonePc.Contour.SuppressAlignments(precision);

					if (Param.Unpolygonize)
					{
						// Finition du profil afin de supprimer les microitérations des arcs
						clonePc.Contour.Round(0.000001);
						// Conversion des segements en arcs
						clonePc.Contour.Unpolygonize(Param.UnpolygonizeArcChordal, GetPlane(clonePc.Plane));
					}

					// Contours that are empty or too complex (over 16 curves or over 12 arcs) are
					// skipped without producing a tooling.
					if (clonePc is null || clonePc.Contour is null || clonePc.Contour.Curves is null || clonePc.Contour.Curves.Count == 0 || clonePc.Contour.Curves.Count > 16 || clonePc.Contour.NbOfArcs() > 12)
						continue;

					PartTooling outTooling = null;

					PlanarSurface pcPlane;
					// Non-planar contours produce no tooling.
					if (clonePc.Contour.IsPlanar(out pcPlane))
					{
						// When the contour lies on a known part face, that face's standard plane
						// replaces the fitted one, so normals and angles follow the face
						// orientation.
						if (pc.Plane != PartPlane.Unknown)
						{
							pcPlane = GetPlane(pc.Plane);
						}

						#region Gestion des chanfreins s’il y en a
							

						// Chamfers are passed on as copies, and null means the contour has none.
						List<PartChamfer> pChamfers = null;
						if (pc.GetChamfers() != null && pc.GetChamfers().Count > 0)
						{
							pChamfers = new List<PartChamfer>();
							foreach (PartChamfer pChamfer in pc.GetChamfers())
							{
								pChamfers.Add(pChamfer.Clone() as PartChamfer);
							}
						}


						Path3D c = GetWithoutMultiArcs(clonePc.Contour, pcPlane, pChamfers, precision);

						// nbDigits counts how many times precisionOut must be multiplied by 10 to
						// reach 1. For example, 0.001 gives 3. Metric parts use at most 0.0001, so
						// they get at least 4 digits, and every RoundCeiling below uses this
						// count.
						int nbDigits = 0;
						double precisionOut = precision;
						if (part.Unit == Base.Enums.Unite.Metrique)
							precisionOut = Math.Min(precision, 0.0001);

						while (precisionOut < 1)
						{
							precisionOut *= 10;
							++nbDigits;
						}

						// Only circles smaller than cuttingMinDiameter are converted, and larger
						// ones stay as cuts.
						if (c.IsCircle(precision))
						{
							Circle3D circle3D = c.Curves[0] as Circle3D;
							if (circle3D != null && circle3D.Diameter < cuttingMinDiameter)
							{
								// Exactly one V, Y, X or K chamfer makes a drilling with
								// countersinks. Any other chamfer set falls through to the
								// undefined-process hole below.
								if (pChamfers != null && pChamfers.Count == 1
									&& (pChamfers[0].Type == PartChamferType.V || pChamfers[0].Type == PartChamferType.Y || pChamfers[0].Type == PartChamferType.X || pChamfers[0].Type == PartChamferType.K))
								{
									PartHole pHole = new PartHole();
									pHole.Diameter = ConversionFunctions.RoundCeiling(circle3D.Diameter, nbDigits, false);
									pHole.Geometry = PartHoleGeometry.Circle;
									pHole.Process = PartHoleProcess.Drilling;
									pHole.Origin = ToolingOrigin.Analyzed;
									pHole.RefPoints = new PartHoleRefPoints(pHole, clonePc.Plane, PartHoleReference.Undefined, circle3D.Center);

									outTooling = pHole;
									ret = true;

									// Profile thickness on the contour's face, which is the base
									// for the countersink depths.
									height = pc.GetPart().GetProfile().GetThickness(new Point3D(), pc.Plane, false);

									PartChamfer chamfer = pChamfers[0];
									bool isPlate = pc.GetPart().GetProfile().Type == SectionType.Plate;

									// A front countersink is built for a V or Y chamfer on the
									// top, and for every X or K chamfer.
									if (((chamfer.Type == PartChamferType.V || chamfer.Type == PartChamferType.Y) && chamfer.Side == PartChamferSide.Top)
										|| chamfer.Type == PartChamferType.X || chamfer.Type == PartChamferType.K)
									{
										holeOption = new PartHoleOption();
										holeOption.Type = PartHoleOptionType.Countersink;
										holeOption.Side = PartHoleOptionSide.Front;
										// Depth is the thickness minus the heel: with height 10,
										// HeelHeight 2 and HeelPosition 3 it is 5.
										holeOption.Depth = Math.Abs(height - chamfer.HeelHeight - chamfer.HeelPosition);

										// On a plate the hole keeps the contour diameter and the
										// countersink widens by 2·depth·tan(angle). Otherwise the
										// contour diameter becomes the countersink and the drill
										// shrinks by the same amount. With diameter 10, depth 2
										// and 45°, a plate gets a countersink of 14, while other
										// profiles get 10 with a drill of 6.
										if (isPlate)
										{
											holeOption.Diameter = pHole.Diameter
												+ 2.0 * (holeOption.Depth * Math.Tan(Geometry.Utility.DegreesToRadians(chamfer.Angle)));
										}
										else
										{
											holeOption.Diameter = pHole.Diameter;

											pHole.Diameter = pHole.Diameter
												- 2.0 * (holeOption.Depth * Math.Tan(Geometry.Utility.DegreesToRadians(chamfer.Angle)));
										}

										pHole.Options.Add(holeOption);
									}

									// A back countersink is built for a V or Y chamfer on the
									// bottom, and for X and K. X and K get both options, and in
									// the non-plate case this one starts from the diameter already
									// reduced by the front option.
									if (((chamfer.Type == PartChamferType.V || chamfer.Type == PartChamferType.Y) && chamfer.Side == PartChamferSide.Bottom)
										|| chamfer.Type == PartChamferType.X || chamfer.Type == PartChamferType.K)
									{
										PartHoleOption backOption = new PartHoleOption();
										backOption.Type = PartHoleOptionType.Countersink;
										backOption.Side = PartHoleOptionSide.Back;
										// For Y the depth is the thickness minus HeelHeight, while
										// V, X and K use HeelPosition.
										backOption.Depth = chamfer.Type == PartChamferType.Y
											? Math.Abs(height - chamfer.HeelHeight)
											: chamfer.HeelPosition;

										if (isPlate)
										{
											backOption.Diameter = pHole.Diameter
												+ 2.0 * (backOption.Depth * Math.Tan(Geometry.Utility.DegreesToRadians(chamfer.Angle)));
										}
										else
										{
											backOption.Diameter = pHole.Diameter;

											pHole.Diameter = pHole.Diameter
												- 2.0 * (backOption.Depth * Math.Tan(Geometry.Utility.DegreesToRadians(chamfer.Angle)));
										}

										pHole.Options.Add(backOption);
									}
								}
								else
								{
									// A small circle without a qualifying chamfer becomes a hole
									// with an undefined process at the rounded-up diameter.
									PartHole pHole2 = new PartHole()
									{
										Diameter = ConversionFunctions.RoundCeiling(circle3D.Diameter, nbDigits, false),
										Geometry = PartHoleGeometry.Circle,
										Process = PartHoleProcess.Undefined,
										Origin = ToolingOrigin.Analyzed
									};
									pHole2.RefPoints = new PartHoleRefPoints(pHole2, clonePc.Plane, PartHoleReference.Undefined, circle3D.Center);

									outTooling = pHole2;
									ret = true;
								}
							}
						}
						else if (c.IsSlot())
						{
							// The two end arcs' centers define the slot axis, and slotLength is
							// their distance, so the overall length is slotLength plus the
							// diameter.
							var curves = c.GetCurvesByType();
							Arc3D arc1 = curves[CurveType.Arc][0] as Arc3D;
							Arc3D arc2 = curves[CurveType.Arc][1] as Arc3D;

							double slotLength = Point3D.Distance(arc1.Center, arc2.Center, 8);

							// The slot stays a cut unless both the diameter and the overall length
							// are under their limits. For example, diameter 8 and center distance
							// 20 give 28, which is converted only when cuttingMinLength exceeds
							// 28.
							if (arc1.Diameter >= cuttingMinDiameter || slotLength + arc1.Diameter >= cuttingMinLength)
								continue;

							// Chamfered slots, like chamfered rectangles below, are not converted.
							if (pc.GetChamfers() != null && pc.GetChamfers().Count > 0)
								continue;

							Segment3D slotAxis = new Segment3D(arc1.Center, arc2.Center);

							PartHole pSlot = new PartHole()
							{
								Diameter = ConversionFunctions.RoundCeiling(arc1.Diameter, nbDigits, false),
								Length = slotLength,
								Geometry = PartHoleGeometry.Slotted,
								Process = PartHoleProcess.Undefined,
								Origin = ToolingOrigin.Analyzed
							};

							// The axis has no preferred end, so the signed angle from X is folded
							// by π into a half-turn range around zero.
							double angle = Vector3D.SignedAngleBetween(Vector3D.AxisX, slotAxis.Direction, pcPlane.Normal);
							if (angle > Math.PI / 2.0)
							{
								angle -= Math.PI;
							}
							if (angle < -1.5706963267948966)
							{
								angle += Math.PI;
							}

							pSlot.Angle = Geometry.Utility.RadiansToDegrees(angle);
							pSlot.RefPoints = new PartHoleRefPoints(pSlot, clonePc.Plane, PartHoleReference.Undefined, slotAxis.MidPoint);

							outTooling = pSlot;
							ret = true;
						}
						else if (c.IsRoundedRectangle())
						{
							{
								var curves = c.GetCurvesByType();
								List<ICurve3D> allSegments = allSegments = new List<ICurve3D>();
								double diameter = 0;
								Segment3D slotSegment = null;
								// With two curve groups, the four corner arcs are read, their
								// centers outline the inner rectangle, and diameter takes the
								// first arc's diameter.
								if (curves.Count == 2) // Simple arc of roundedrectangle
								{
									Arc3D arc1 = curves[CurveType.Arc][0] as Arc3D;
									Arc3D arc2 = curves[CurveType.Arc][1] as Arc3D;
									Arc3D arc3 = curves[CurveType.Arc][2] as Arc3D;
									Arc3D arc4 = curves[CurveType.Arc][3] as Arc3D;

									diameter = arc1.Diameter;

									allSegments.Add(new Segment3D(arc1.Center, arc2.Center));
									allSegments.Add(new Segment3D(arc2.Center, arc3.Center));
									allSegments.Add(new Segment3D(arc3.Center, arc4.Center));
									allSegments.Add(new Segment3D(arc4.Center, arc1.Center));
								}
								else
								{
									// Otherwise each curve is replaced by its chord, and diameter
									// stays 0.
									foreach(var curve in c.Curves)
									{
										allSegments.Add(new Segment3D(curve.StartPoint, curve.EndPoint));
									}
								}

								Path3D cut = new Path3D(allSegments, false);

								double width = 0;
								double length = 0;

								// Only the first two edges are compared. When the box is taller
								// than wide, length and slotSegment take the shorter one;
								// otherwise they take the longer. slotSegment sets the hole angle.
								if (cut.BoundingBox.Width < cut.BoundingBox.Height)
								{
									if (allSegments[0].Length > allSegments[1].Length)
									{
										slotSegment = allSegments[1] as Segment3D;
										length = allSegments[1].Length;
										width = allSegments[0].Length;
									}
									else
									{
										slotSegment = allSegments[0] as Segment3D;
										length = allSegments[0].Length;
										width = allSegments[1].Length;
									}
								}
								else
								{
									if (allSegments[0].Length < allSegments[1].Length)
									{
										slotSegment = allSegments[1] as Segment3D;
										length = allSegments[1].Length;
										width = allSegments[0].Length;
									}
									else
									{
										slotSegment = allSegments[0] as Segment3D;
										length = allSegments[0].Length;
										width = allSegments[1].Length;
									}
								}

								// Degenerate edges, or any size at or beyond cuttingMinLength,
								// leave the contour as a cut.
								if (length <= 0 || width <= 0 || width >= cuttingMinLength || length + diameter >= cuttingMinLength)
									continue;

								if (pc.GetChamfers() != null && pc.GetChamfers().Count > 0)
									continue;

								
								PartHole pRect = new PartHole()
								{
									Diameter = ConversionFunctions.RoundCeiling(diameter, nbDigits, false),
									Length = ConversionFunctions.RoundCeiling(length, nbDigits, false),
									Width = ConversionFunctions.RoundCeiling(width, nbDigits, false),
									Geometry = PartHoleGeometry.Rectangle,
									Process = PartHoleProcess.Undefined,
									Origin = ToolingOrigin.Analyzed
								};

								PlanarSurface cutPlanar = null;
								Vector3D planeNormal;
								// The face plane's normal is preferred for the angle sign, and the
								// fitted contour plane is the fallback.
								if ((cutPlanar = GetPlane(clonePc.Plane)) != null)
								{
									planeNormal = cutPlanar.Normal;
								}
								else
								{
									planeNormal = pcPlane.Normal;
								}

								pRect.Angle = Geometry.Utility.RadiansToDegrees(Vector3D.SignedAngleBetween(Vector3D.AxisX, slotSegment.Direction, planeNormal));

								// The angle is wrapped into [0, add): a rectangle repeats after
								// 180°, and a near-square (sides within 0.001) repeats after 90°.
								// For example, -30° becomes 150°, or 60° for a square.
								double add = 180.0;
								if (Math.Abs(pRect.Width - pRect.Length) < 0.001)
								{
									add = 90.0;
								}

								while (pRect.Angle < 0)
								{
									pRect.Angle += add;
								}
								while (pRect.Angle >= add)
								{
									pRect.Angle -= add;
								}

								pRect.RefPoints = new PartHoleRefPoints(pRect, clonePc.Plane, PartHoleReference.Undefined, cut.MidPoint);

								outTooling = pRect;
								ret = true;
							}
						}
						#endregion
					}

					// Contours that match no shape or fail a limit leave outTooling null and are
					// not converted.
					if (outTooling != null)
					{
						convertSourceToToolingList.Add(new Tuple<PartTooling, PartTooling>(pc, outTooling));
					}
				}

				foreach (var down in convertSourceToToolingList)
				{
					part.ConvertTooling(down.Item1, down.Item2);
				}
			}

			// ret is true exactly when at least one pair was queued for conversion.
			return ret;
		}
	}
}
