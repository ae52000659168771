/*
 * Turns CAM contours into CAM3D chamfers and turns CAM cut values into CAM3D part breaks.
 * GetContourChamfers walks the contours in order and splits them into closed groups, one per
 * extrusion. For each contour it builds the arc or segment that ends there and, through
 * ToPartChamfer, turns the chamfer of the contour before it into a PartChamfer tied to that
 * curve's end points. ConvertBreak reads a 2×2 cut table and adds front and back web or flange
 * breaks to a part.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam
{
	/// <summary>
    /// Définit les méthode de conversion d'un CAM vers le CAM3D.
    /// </summary>
    public static partial class CamConverter
    {
		#region méthodes statiques

		/// <summary>
		/// Récupère les chanfreins des contours.
		/// </summary>
		/// <param name="contours">Contours.</param>
		/// <param name="profile">Profile.</param>
		/// <param name="level">Niveau.</param>
		/// <param name="reversed">retournés, défaut = false.</param>
		/// <param name="mirrored">mirrored, défaut = false.</param>
		/// <returns>Liste, par extrusion, des chanfreins avec leurs points de départ et d'arrivée.</returns>
		private static List<List<Tuple<PartChamfer, Point3D, Point3D>>> GetContourChamfers(List<CamContour> contours, Profile profile,
			Niveau? level, bool reversed = false,
			bool mirrored = false)
		{
			// These locals carry over from one contour to the next; firstPoint, secondPoint and
			// curve are overwritten each time a curve is built.
			AngleInDegreesInterval interval = default(AngleInDegreesInterval);
			double startAngle = 0, endAngle = 0;
			var result = new List<List<Tuple<PartChamfer, Point3D, Point3D>>>();

			Point3D firstPoint = null;
			Point3D secondPoint = null;

			// previous is the contour whose chamfer applies to the curve that ends at the current
			// contour; groupEnd is the contour that closes the current group, or null between
			// groups.
			CamContour previous = null;
			CamContour groupEnd = null;

			ICurve3D curve = null;
			// index goes up before the level filter, so it and groupEndIndex are positions in
			// allContours, which is the same space the j loops search.
			var index = -1;
			var groupEndIndex = -1;

			var allContours = new List<CamContour>(contours);
			List<Tuple<PartChamfer, Point3D, Point3D>> chamfers = null;

			// Contours form closed groups in order; each group ends at the next contour flagged
			// End on the selected level, or at the last contour on that level when none is flagged,
			// and yields one chamfer list in the result.
			foreach (var contour in allContours)
			{
				// With no level given, each contour is projected on its own level.
				var currentLevel = level.HasValue ? level.Value : contour.niv;
				index++;

				if (level.HasValue && contour.niv != level.Value) continue;

				//initialisation
				if (groupEnd == null)
				{
					// The search starts at the current contour, so the group end is never before
					// it, and the index == groupEndIndex check below is always reached for each
					// group.
					for (var j = index; j < allContours.Count; j++)
					{
						if (!level.HasValue || allContours[j].niv == level.Value)
						{
							if (allContours[j].End)
							{
								groupEnd = allContours[j];
								groupEndIndex = j;
								break;
							}
						}
					}

					if (groupEnd == null)
					{
						// With no End flag the group runs to the last contour of the list that is
						// on the selected level.
						for (var j = allContours.Count - 1; j >= index; j--)
						{
							if (!level.HasValue || allContours[j].niv == level.Value)
							{
								groupEnd = allContours[j];
								groupEndIndex = j;
								break;
							}
						}
					}

					// Each group gets a fresh list, which is added to the result once the group
					// closes.
					chamfers = new List<Tuple<PartChamfer, Point3D, Point3D>>();
				}

				// Starting from the group end makes the first contour's curve run from the last
				// contour of the group, which closes the loop.
				if (previous == null)
					previous = groupEnd;


				// A curve is built only when the previous contour has no radius; a contour that
				// follows one with a positive radius adds no chamfer.
				if (previous.Radius.Round(6) <= 0)
				{
					if (contour.Radius.Round(6) > 0)
					{
						// A contour with a positive radius gives an arc: its own rounded point,
						// its radius and its angles go to Arc3D.
						firstPoint = new Point3D(contour.X.Round(6), contour.Y.Round(6), contour.Z.Round(6));

						interval = new AngleInDegreesInterval(contour.StartAngle.Round(8), contour.EndAngle.Round(8));

						// Equal start and end angles mean a full circle: 90° to 90° becomes 90° to
						// 450°.
						if (interval.Length == 0)
							interval = new AngleInDegreesInterval(contour.StartAngle.Round(8), contour.EndAngle.Round(8) + 360);

						List<AngleInRadiansInterval> radianIntervals;
						// The radian interval may come back as several sub-intervals; each one
						// yields its own arc and can add its own chamfer entry.
						Utility.DegreesToRadians(interval).Split(out radianIntervals);

						foreach (var radianInterval in radianIntervals)
						{
							curve = new Arc3D(CamHelper.GetPlane3D(contour.niv), Cam3DHelper.GetCam3DPoint(firstPoint, profile, false, CamHelper.GetPlane(currentLevel)), contour.Radius.Round(6), radianInterval.T0, radianInterval.T1);

							// On the back web the angles are mirrored to π − t. With T0 = 0 and T1
							// = π/2 this gives start π/2 and end π; when not reversed, both are
							// negated to −π/2 and −π and then swapped to run from −π to −π/2.
							if (contour.niv == Niveau.AME_ARRIERE)
							{
								//Inversion
								endAngle = System.Math.PI - radianInterval.T0;
								startAngle = System.Math.PI - radianInterval.T1;

								if (!(reversed))
								{
									startAngle *= -1;
									endAngle *= -1;

									if (startAngle > endAngle)
									{
										var swap = startAngle;

										startAngle = endAngle;
										endAngle = swap;
									}
								}

								curve = new Arc3D(CamHelper.GetPlane3D(contour.niv), Cam3DHelper.GetCam3DPoint(firstPoint, profile, false, CamHelper.GetPlane(currentLevel)), contour.Radius.Round(6), startAngle, endAngle);
							}

							// Arcs whose start and end points coincide within 1e-6 add no chamfer.
							if (Point3D.Distance(curve.StartPoint, curve.EndPoint, 8) > 0.000001)
							{
								if (previous.Chamfer != ContourChamfer.None)
								{
									if (chamfers != null)
									{
										//Recupère le chanfrein de départ
										var chamfer = ToPartChamfer(previous.Chamfer, previous.V0.Round(2), previous.V1.Round(2), previous.V2.Round(2), previous.V3.Round(2), previous.V4.Round(2), previous.V5.Round(2), previous.V6.Round(2), previous.V7.Round(2));

										if (chamfer != null)
										{
											chamfer.Process = ToCam3D(previous.Process);
											chamfer.Status = (ToolingStatus)(previous.Status);

											//Affecte le point de départ
											chamfers.Add(new Tuple<PartChamfer, Point3D, Point3D>(chamfer, curve.StartPoint, curve.EndPoint));
										}
									}
								}
							}
						}
					}
					else
					{
						// Otherwise the curve is a segment from the previous contour's point to
						// the current one, both mapped into CAM3D coordinates on the current
						// level.
						firstPoint = new Point3D(previous.X.Round(6), previous.Y.Round(6), previous.Z.Round(6));
						secondPoint = new Point3D(contour.X.Round(6), contour.Y.Round(6), contour.Z.Round(6));

						curve = new Segment3D();

						((Segment3D)(curve)).P0 = Cam3DHelper.GetCam3DPoint(firstPoint, profile, false, CamHelper.GetPlane(currentLevel));
						((Segment3D)(curve)).P1 = Cam3DHelper.GetCam3DPoint(secondPoint, profile, false, CamHelper.GetPlane(currentLevel));

						// Segments shorter than 1e-6 are dropped, which keeps repeated points from
						// creating zero-length chamfers.
						if (curve.Length >= 0.000001)
						{
							if (chamfers != null)
							{
								//Recupère le chanfrein de départ
								if (previous.Chamfer != ContourChamfer.None)
								{
									var chamfer = ToPartChamfer(previous.Chamfer, previous.V0.Round(2), previous.V1.Round(2), previous.V2.Round(2), previous.V3.Round(2), previous.V4.Round(2), previous.V5.Round(2), previous.V6.Round(2), previous.V7.Round(2));

									if (chamfer != null)
									{
										chamfer.Process = ToCam3D(previous.Process);
										chamfer.Status = (ToolingStatus)(previous.Status);

										chamfers.Add(new Tuple<PartChamfer, Point3D, Point3D>(chamfer, curve.StartPoint, curve.EndPoint));
									}
								}
							}
						}
					}
				}

				// Set after the curve is built, so the next contour uses this contour's radius and
				// chamfer.
				previous = contour;

				//nouvelle extrusion
				if (index == groupEndIndex)
				{
					result.Add(chamfers);

					groupEnd = null;
					previous = null;
				}
			}

			return result;
		}

		/// <summary>
		/// Convertit un chanfrein de contour en chanfrein CAM3D.
		/// </summary>
		private static PartChamfer ToPartChamfer(ContourChamfer contourChamfer, double v0, double v1, double v2, double v3, double v4, double v5, double v6, double v7)
		{
			// Maps each contour chamfer code to a PartChamfer type and side and fills its fields
			// from v0–v7. Codes with no case here, and None, return null, which the callers skip.
			if (contourChamfer != ContourChamfer.None)
			{
				var chamfer = new PartChamfer();

				switch (contourChamfer)
				{
					case ContourChamfer.Type1:
					case ContourChamfer.Type2:

						// Types 1 and 2 differ only by side: Top takes its angle from v0 and
						// Bottom from v1, always as an absolute value.
						chamfer.Type = PartChamferType.V;

						if (contourChamfer == ContourChamfer.Type1)
						{
							chamfer.Side = PartChamferSide.Top;
							chamfer.Angle = System.Math.Abs(v0.Round(2));

						}
						else
						{
							chamfer.Side = PartChamferSide.Bottom;
							chamfer.Angle = System.Math.Abs(v1.Round(2));
						}

						break;

					case ContourChamfer.Type3:
					case ContourChamfer.Type4:

						// Types 3 and 4 add a heel height from v2 to the same Top/Bottom angle
						// rule.
						chamfer.Type = PartChamferType.Y;

						if (contourChamfer == ContourChamfer.Type3)
						{
							chamfer.Side = PartChamferSide.Top;
							chamfer.Angle = System.Math.Abs(v0.Round(2));

						}
						else
						{
							chamfer.Side = PartChamferSide.Bottom;
							chamfer.Angle = System.Math.Abs(v1.Round(2));
						}

						chamfer.HeelHeight = v2;

						break;

					case ContourChamfer.Type5:

						// Type 5 uses both angles and a heel position, has no side, and forces the
						// heel height to 0.
						chamfer.Type = PartChamferType.X;

						chamfer.Side = PartChamferSide.None;
						chamfer.Angle = System.Math.Abs(v0.Round(2));
						chamfer.Angle2 = System.Math.Abs(v1.Round(2));
						chamfer.HeelPosition = v3.Round(2);
						chamfer.HeelHeight = 0;

						break;

					case ContourChamfer.Type6:

						chamfer.Type = PartChamferType.K;

						chamfer.HeelHeight = v2.Round(2);
						chamfer.Angle = System.Math.Abs(v0.Round(2));
						chamfer.Angle2 = System.Math.Abs(v1.Round(2));
						chamfer.HeelPosition = v3.Round(2);
						chamfer.Side = PartChamferSide.None;

						break;

					case ContourChamfer.Type7:

						// Unlike the other types, the variable chamfer keeps the sign of its
						// angles.
						chamfer.Type = PartChamferType.Variable;

						chamfer.Side = PartChamferSide.None;
						chamfer.Angle = v0.Round(2);
						chamfer.Angle2 = v1.Round(2);

						break;

					case ContourChamfer.Type10:
					case ContourChamfer.Type11:

						// For types 10 and 11 the angle always comes from v0 whatever the side,
						// and Angle2 is forced to 0.
						chamfer.Type = PartChamferType.JPrep;

						if (contourChamfer == ContourChamfer.Type10)
						{
							chamfer.Side = PartChamferSide.Top;
						}
						else
						{
							chamfer.Side = PartChamferSide.Bottom;
						}

						chamfer.Angle = System.Math.Abs(v0.Round(2));

						chamfer.Angle2 = 0;

						chamfer.HeelHeight = v1.Round(2);
						chamfer.Radius = v2.Round(2);
						chamfer.HeelWidth = v3.Round(2);

						break;

					case ContourChamfer.Type12:
					case ContourChamfer.Type13:

						// Types 12 and 13 follow the Top/v0, Bottom/v1 angle rule and add a heel
						// height and a heel position.
						chamfer.Type = PartChamferType.BevelPrep;

						if (contourChamfer == ContourChamfer.Type12)
						{
							chamfer.Side = PartChamferSide.Top;
							chamfer.Angle = System.Math.Abs(v0.Round(2));
						}
						else
						{
							chamfer.Side = PartChamferSide.Bottom;
							chamfer.Angle = System.Math.Abs(v1.Round(2));
						}

						chamfer.HeelHeight = v2.Round(2);
						chamfer.HeelPosition = v3.Round(2);
						break;

					case ContourChamfer.Type14:
					case ContourChamfer.Type15:

						// The YJ preparation is the only case that reads v5, here as the heel
						// width.
						chamfer.Type = PartChamferType.YJPrep;

						if (contourChamfer == ContourChamfer.Type14)
						{
							chamfer.Side = PartChamferSide.Top;
						}
						else
						{
							chamfer.Side = PartChamferSide.Bottom;
						}

						chamfer.Angle = System.Math.Abs(v0.Round(2));
						chamfer.HeelPosition = v3.Round(2);
						chamfer.Radius = v4.Round(2);

						chamfer.Angle2 = System.Math.Abs(v1.Round(2));
						chamfer.HeelHeight = v2.Round(2);
						chamfer.HeelWidth = v5.Round(2);

						break;

					case ContourChamfer.Type16:

						// Type 16 is the only case that uses all eight values: v4 to v7 become the
						// two reduction angle and height pairs.
						chamfer.Type = PartChamferType.KR;

						chamfer.HeelHeight = v2.Round(2);
						chamfer.HeelPosition = v3.Round(2);
						chamfer.Angle = System.Math.Abs(v0.Round(2));
						chamfer.Angle2 = System.Math.Abs(v1.Round(2));

						chamfer.Side = PartChamferSide.None;

						//NOTA: Prend les valeurs de V4, V5, V6 et V7
						chamfer.ReducAngle1 = v4.Round(2);
						chamfer.ReducHeight1 = v5.Round(2);
						chamfer.ReducAngle2 = v6.Round(2);
						chamfer.ReducHeight2 = v7.Round(2);

						break;

					default:
						return null;
				}

				return chamfer;
			}

			return null;
		}

		/// <summary>
		/// Convertit les coupes en coupes du morceau CAM3D.
		/// </summary>
		/// <param name="part">Morceau CAM3D.</param>
		/// <param name="camBreak">Coupes.</param>
		private static void ConvertBreak(Part part, CamBreak camBreak)
		{
			// Throws ArgumentNullException on a null part or camBreak. Otherwise it adds at most
			// one front break and one back break, each only when one of its values is non-zero
			// after rounding.
			double backWeb = 0, frontFlange = 0, backFlange = 0;
			PartBreak frontBreak = null;

			if (part == null)
				throw (new ArgumentNullException(nameof(part)));

			if (camBreak == null)
				throw (new ArgumentNullException(nameof(camBreak)));

			double frontWeb = 0.0;

			// Row 0 of cut holds the web values and row 1 the flange values; column 0 is the front
			// and column 1 the back.
			frontWeb = camBreak.cut[0, 0].Round(2);
			backWeb = camBreak.cut[0, 1].Round(2);
			frontFlange = camBreak.cut[1, 0].Round(2);
			backFlange = camBreak.cut[1, 1].Round(2);

			//Avant
			if (frontWeb != 0 || frontFlange != 0)
			{
				frontBreak = default(PartBreak);

				// The three tests cover every non-zero case, so exactly one break is created: for
				// example web 5 and flange 0 gives a front Web break of 5. A value such as 0.004
				// rounds to 0 and counts as absent.
				if (frontWeb != 0 && frontFlange == 0)
					frontBreak = new PartBreak(PartBreakType.Web, PartBreakSide.Front, frontWeb, 0);

				if (frontWeb == 0 && frontFlange != 0)
					frontBreak = new PartBreak(PartBreakType.Flange, PartBreakSide.Front, 0, frontFlange);

				if (frontWeb != 0 && frontFlange != 0)
					frontBreak = new PartBreak(PartBreakType.Both, PartBreakSide.Front, frontWeb, frontFlange);

				if (frontBreak != null)
					part.AddTooling(frontBreak);
			}

			//Arrière
			if (backWeb != 0 || backFlange != 0)
			{
				PartBreak backBreak = null;

				// The back side follows the same three cases with column 1 of the table.
				if (backWeb != 0 && backFlange == 0)
					backBreak = new PartBreak(PartBreakType.Web, PartBreakSide.Back, backWeb, 0);

				if (backWeb == 0 && backFlange != 0)
					backBreak = new PartBreak(PartBreakType.Flange, PartBreakSide.Back, 0, backFlange);

				if (backWeb != 0 && backFlange != 0)
					backBreak = new PartBreak(PartBreakType.Both, PartBreakSide.Back, backWeb, backFlange);

				if (backBreak != null)
					part.AddTooling(backBreak);
			}
		}

		#endregion
	}
}
