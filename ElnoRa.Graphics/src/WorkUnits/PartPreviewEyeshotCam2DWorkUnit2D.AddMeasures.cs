/*
 * Adds the 2D preview's text labels and taper-hole solids for a part. AddMeasures takes web
 * positions and flange points per plane, thins out values that lie too close to each other or to
 * hole positions, then adds a leader label for each value that is left. AddTaperHoles builds a
 * temporary round hole across a flange or web thickness, takes its 2D outline, and adds it as a
 * thin extruded solid tied to the source hole. Both methods use the part's profile length or
 * thicknesses and the view's add methods.
 */
using devDept.Eyeshot.Control.Labels;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace ElnoRa.Graphics.WorkUnits
{
	#region Prinorel


	/// <summary>
	/// Clase para dibujar parte en 2D
	/// </summary>
	public partial class PartPreviewEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
	{

		#region Métodos Protegidos

		private void AddMeasures(Dictionary<PartPlane, List<double>> measuresWeb, Dictionary<PartPlane, List<Tuple<devDept.Geometry.Point2D, double>>> measuresFlanges)
		{
			string measure;
			LeaderAndText leader;
			string measureFlange;
			LeaderAndText leaderFlange;

			// One font is shared by every label added in this call.
			Font font = new Font(DefaultFontIndex, 8);

			foreach (PartPlane plane in measuresWeb.Keys)
			{
				if (measuresWeb[plane] != null)
				{
					List<double> measureDisplay = new List<double>();
					foreach (var item in measuresWeb[plane])
					{
						if (!measureDisplay.Contains(Math.Abs(item)))
						{
							// The duplicate check tests the absolute value, which is what is
							// stored, so a value and its negative are added once.
							measureDisplay.Add(Math.Abs(item));
						}
					}
					// The tolerance is 5% of the profile length, so a 1000 long profile gives 50.
					double maxDif = this.part.GetProfileItem().Length * 0.05;
					// Only neighbours in list order are compared, and the list is not sorted, so
					// values far apart in the list can still be within the tolerance. Example with
					// maxDif 50: 100, -100, 130, 400 becomes [100, 130, 400], and 130 is dropped
					// because it is 30 from 100. After a removal, i is stepped back so the same
					// item is compared with its new neighbour.
					for (int i = 0; i < measureDisplay.Count - 1; i++)
					{
						if (Math.Abs(measureDisplay[i] - measureDisplay[i + 1]) < maxDif &&
							i < measureDisplay.Count - 1)
						{
							measureDisplay.RemoveAt(i + 1);
							i--;
						}
					}

					List<double> measuresHoles = new List<double>();
					// Hole X positions are collected only strictly inside the profile length and
					// rounded to whole units. A hole at 410.4 counts as 410.
					foreach (devDept.Geometry.Point3D p in this.pointsByPlane[plane])
					{
						if (p.X > 0 && p.X < this.part.GetProfileItem().Length)
						{
							if (!measuresHoles.Contains(Math.Round(p.X, 0)))
							{
								measuresHoles.Add(Math.Round(p.X, 0));
							}
						}
					}

					List<double> filteredMeasures = new List<double>();
					for (int i = 0; i < measureDisplay.Count; i++)
					{
						// If no value passes, the unfiltered list is kept below.
						bool keep = true;
						for (int j = 0; j < measuresHoles.Count; j++)
						{
							// A value is kept only if it lies farther than the tolerance from
							// every hole.
							if (Math.Abs(measureDisplay[i] - measuresHoles[j]) <= maxDif)
							{
								keep = false;
							}
						}
						if (keep && !filteredMeasures.Contains(measureDisplay[i]))
						{
							filteredMeasures.Add(measureDisplay[i]);
						}
					}

					// Continuing the example, a hole at 410 drops 400 and leaves [100]. If another
					// hole at 95 dropped 100 too, every value would be gone and all of them would
					// still be labelled.
					if (filteredMeasures.Count > 0)
					{
						measureDisplay = filteredMeasures;
					}

					foreach (double m in measureDisplay)
					{
						measure = this.converter.SetVal(m);
						// The label sits at the rounded value on X, at the plane's Y position,
						// with its text offset 8 units downward.
						leader = new LeaderAndText(new devDept.Geometry.Point3D(Math.Round(m, 0), GetYPosition(plane), 0), measure, font, Color.Black, new devDept.Geometry.Vector2D(0, -8));
						leader.Alignment = ContentAlignment.TopCenter;
						AddLabel(leader, -1, ToolingType.None, null, plane, false);
					}
				}
			}

			foreach (PartPlane plane in measuresFlanges.Keys)
			{
				if (measuresFlanges[plane] != null)
				{
					List<Tuple<devDept.Geometry.Point2D, double>> measureDisplay = new List<Tuple<devDept.Geometry.Point2D, double>>();
					List<Tuple<devDept.Geometry.Point2D, double>> measures = new List<Tuple<devDept.Geometry.Point2D, double>>();

					// The reversal is done in place on the caller's list. Because of it, the
					// duplicate check below keeps the last entry of each point in the original
					// order.
					measuresFlanges[plane].Reverse();

					foreach (Tuple<devDept.Geometry.Point2D, double> tuple in measuresFlanges[plane])
					{
						if (!measureDisplay.Select(t => t.Item1).Contains(tuple.Item1))
						{
							measureDisplay.Add(tuple);
						}
					}

					double maxDif = this.part.GetProfileItem().Length * 0.05;

					devDept.Geometry.Point2D measLast = new devDept.Geometry.Point2D();

					// OrderBy is stable, so points with equal Y keep their reversed order.
					measures = measureDisplay.OrderBy(x => x.Item1.Y).ToList();

					// The first reference is the second point only when the first two differ in Y.
					// Otherwise it stays the default point.
					if (measureDisplay.Count > 1)
					{
						if (measures.First().Item1.Y != measures[1].Item1.Y)
						{
							measLast = measures[1].Item1;
						}
					}

					// A point is dropped when its X lies within the tolerance of the reference and
					// its rounded Y is the same. In both cases it becomes the next reference.
					// Example with maxDif 50 and points (10,20), (500,50), (520,50): the reference
					// starts at (500,50), moves to (10,20), then back to (500,50). The check after
					// the loop then removes (520,50).
					for (int i = 0; i < measures.Count - 1; i++)
					{
						if (Math.Round(Math.Abs(measLast.X - measures[i].Item1.X), 0) < maxDif &&
							Math.Abs(Math.Round(measLast.Y, 0) - Math.Round(measures[i].Item1.Y, 0)) == 0)
						{
							measLast = measures[i].Item1;
							measures.RemoveAt(i);
							i--;
						}
						else
						{
							measLast = measures[i].Item1;
						}
					}

					// The loop stops before the last entry, so it is checked here against the
					// final reference. It is skipped for an empty list, because Last throws on an
					// empty list.
					if (measures.Count > 0 &&
						Math.Abs(Math.Round(measLast.X - measures.Last().Item1.X, 0)) < maxDif &&
						measLast.Y == measures.Last().Item1.Y)
					{
						measures.Remove(measures.Last());
					}

					foreach (Tuple<devDept.Geometry.Point2D, double> item in measures)
					{
						measureFlange = this.converter.SetVal(item.Item1.Y);
						// The label is placed at X plus half the tuple's second value. Its text is
						// the Y value, offset 8 units to the right.
						leaderFlange = new LeaderAndText(new devDept.Geometry.Point3D(Math.Round(item.Item1.X + (item.Item2 / 2), 0), item.Item1.Y, 0), measureFlange, font, Color.Black, new devDept.Geometry.Vector2D(8, 0));
						leaderFlange.Alignment = ContentAlignment.MiddleLeft;
						AddLabel(leaderFlange, -1, ToolingType.None, null, plane, false);
					}
				}
			}
		}

		private void AddTaperHoles(PartHole partHole, Color color)
		{
			Point3D pt1;
			Point3D pt2;
			Point3D pt3;

			ValvoNia.Base.Enums.Profile_Category profileCategory = this.profile.GetProfileCategory();
			// The method works only on flange holes, or on holes in any plane when the profile is
			// of the LW_Channel_profil category.
			if (partHole.Plane == PartPlane.BottomFlange || partHole.Plane == PartPlane.TopFlange || profileCategory.Equals(ValvoNia.Base.Enums.Profile_Category.LW_Channel_profil))
			{
				// The top flange thickness is the default. It is replaced for bottom flange holes,
				// and for front web holes on that category.
				double thickness = this.profile.GetTopFlangeThickness();
				if (partHole.Plane == PartPlane.BottomFlange)
				{
					thickness = this.profile.GetBottomFlangeThickness();
				}
				else if (partHole.Plane == PartPlane.FrontWeb && profileCategory.Equals(ValvoNia.Base.Enums.Profile_Category.LW_Channel_profil))
				{
					thickness = this.profile.GetWebThickness();
				}

				if (thickness > 0)
				{
					PartHole taperHole = new PartHole();
					taperHole.Geometry = PartHoleGeometry.Round;
					// The temporary hole is round and as long as the source hole's diameter. Its
					// width is the thickness of the wall it crosses.
					taperHole.Length = partHole.Diameter;

					if (partHole.Plane == PartPlane.FrontWeb && profileCategory.Equals(ValvoNia.Base.Enums.Profile_Category.LW_Channel_profil))
					{
						// A front web hole on that category is moved onto the top flange plane. It
						// is placed at the first hidden line's Y, with Z lowered by half the
						// thickness.
						List<Tuple<LineType, double, double>> hiddenLinesLeft = this.profile.GetHiddenLinesAxis(PartPlane.FrontWeb);
						if (hiddenLinesLeft != null && hiddenLinesLeft.Count > 0)
						{
							Tuple<LineType, double, double> hiddenLineLeft = hiddenLinesLeft[0];
							pt1 = partHole.RefPoints.PointList[0, 0].Clone() as Point3D;
							pt1.Y = hiddenLineLeft.Item2;
							pt1.Z = hiddenLineLeft.Item3 - (thickness / 2);
							taperHole.RefPoints = new PartHoleRefPoints(taperHole, PartPlane.TopFlange, PartHoleReference.BottomCenterToProfile, pt1);
							taperHole.Width = this.profile.GetWebThickness();
						}
					}

					List<Tuple<LineType, double, double>> hiddenLinesAxis = this.profile.GetHiddenLinesAxis(PartPlane.FrontWeb);

					// Top flange holes use the first hidden line and bottom flange holes use the
					// second one. Both are drawn on the front web plane, shifted half a thickness
					// up or down from the line's Y.
					if (partHole.Plane == PartPlane.TopFlange && hiddenLinesAxis != null && hiddenLinesAxis.Count > 0)
					{
						Tuple<LineType, double, double> hiddenLineTop = hiddenLinesAxis[0];
						pt2 = partHole.GetContour().MidPoint;
						pt2.Y = hiddenLineTop.Item2 + (thickness / 2);
						pt2.Z = hiddenLineTop.Item3;
						taperHole.RefPoints = new PartHoleRefPoints(taperHole, PartPlane.FrontWeb, PartHoleReference.BottomCenterToProfile, pt2);
						taperHole.Width = this.profile.GetTopFlangeThickness();
					}

					if (partHole.Plane == PartPlane.BottomFlange && hiddenLinesAxis != null && hiddenLinesAxis.Count > 1)
					{
						Tuple<LineType, double, double> hiddenLineBottom = hiddenLinesAxis[1];
						pt3 = partHole.GetContour().MidPoint;
						pt3.Y = hiddenLineBottom.Item2 - (thickness / 2);
						pt3.Z = hiddenLineBottom.Item3;
						taperHole.RefPoints = new PartHoleRefPoints(taperHole, PartPlane.FrontWeb, PartHoleReference.BottomCenterToProfile, pt3);
						taperHole.Width = this.profile.GetBottomFlangeThickness();
					}

					// The temporary hole is attached to the part only for the geometry call and is
					// removed right after.
					this.part.AddTooling(taperHole);

					var geom = taperHole.GetGeometryPlane2D(useTransformation, reverseNegativeView);

					var path2D = geom.ToPath3D().ToPath2D();

					this.part.RemoveTooling(taperHole);
					var c = EyeshotHelper.ToCompositeCurve(path2D.ToPath3D());
					try
					{
						var region = new devDept.Eyeshot.Entities.Region(c);
						// The outline is extruded by 1 to make a thin solid. The solid carries the
						// source hole's metadata and id, so it is shown and picked as that hole.
						var houseWall = region.ExtrudeAsSolid(1, 0);
						houseWall.EntityData = partHole.Cam3DMetadata;
						houseWall.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
						houseWall.Color = color;

                        AddEntity(houseWall, partHole.Id, ToolingType.Hole, "Boolean", taperHole.Plane, false);
                    }
					catch
					{
					}
				}
			}
		}

		#endregion //Métodos Protegidos
	}

	#endregion //Prinorel
}
