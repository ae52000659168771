/*
 * Builds chamfer toolings for a part's leadcuts from the chamfer segments that GetChamfers derives
 * from the paths and the part profile. Segments arrive grouped by leadcut index, each carrying a
 * chamfer template, two end points and a radius. Consecutive segments with the same chamfer
 * parameters that join end to start are merged into one new PartChamfer tied to the leadcut. The
 * first and last segment of each merged group are then located among the leadcut path's curves by
 * matching end points, and the curve indices between them are stored before the chamfer is added
 * to the part.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam
{
	public static partial class CamConverter
	{
		#region Private Methods

		/// <summary>
		/// Génère les CHAMFER/BEVEL associés aux leadcuts selon les paths et les profils.
		/// </summary>
		private static void AjoutChanfreins2(Part part, List<CamPath> paths)
		{
			if (part == null)
			{
				throw new ArgumentNullException("part");
			}
			if (paths == null)
			{
				throw new ArgumentNullException("paths");
			}

			// Without a profile no segments can be derived, so the part is left unchanged.
			Profile profile = part.GetProfile();
			if (profile == null)
			{
				return;
			}

			// Keys are positions in the part's leadcut list, matched against the loop index below.
			// In each tuple, Item2 and Item3 are the segment end points and Item4 is the radius: 0
			// marks a straight segment and a nonzero magnitude an arc radius.
			Dictionary<int, List<Tuple<PartChamfer, Point3D, Point3D, double>>> chamfers = GetChamfers(paths, profile);

			if (chamfers == null)
			{
				return;
			}

			if (chamfers.Count == 0)
			{
				return;
			}

			// The order of this list must match the dictionary keys, since the lookup is by
			// position and not by leadcut id.
			List<PartLeadcut> leadCuts = part.GetToolings().Leadcuts;
			if (leadCuts == null)
			{
				return;
			}

			if (leadCuts.Count == 0)
			{
				return;
			}

			for (int i = 0; i < leadCuts.Count; i++)
			{
				PartLeadcut leadcut = leadCuts[i];

				if (!chamfers.ContainsKey(i))
				{
					continue;
				}

				List<Tuple<PartChamfer, Point3D, Point3D, double>> chamfert = chamfers[i];
				if (chamfert == null)
				{
					continue;
				}

				if (chamfert.Count <= 0)
				{
					continue;
				}
				List<Tuple<PartChamfer, Point3D, Point3D, double>> cs = chamfers[i];
				// A leadcut whose path has no curves cannot be matched against, so its segments
				// are dropped.
				Path3D path = leadcut.Path;
				if (path.Curves == null)
				{
					continue;
				}

				if (path.Curves.Count <= 0)
				{
					continue;
				}

				// Each entry pairs a new chamfer with its ordered segments, in the order
				// GetChamfers produced them.
				List<Tuple<PartChamfer, List<Tuple<Point3D, Point3D, double>>>> listechamfer = new List<Tuple<PartChamfer, List<Tuple<Point3D, Point3D, double>>>>();

				// Création des parties de chanfreins.
				PartChamfer chamferT = null;
				// These carry over between iterations: chamferT is the group being filled and pt2
				// the end of the previous segment, used to test continuity.
				Point3D pt1 = null;
				Point3D pt2 = null;
				double rad = 0;
				foreach (Tuple<PartChamfer, Point3D, Point3D, double> item in cs)
				{
					// Création des parties de chanfreins.
					rad = item.Item4;
					PartChamfer chamfer = item.Item1;
					// skip = true appends the segment to the current group. A new group starts for
					// the first segment, when any of the seven parameters differs, or when pt2 !=
					// item.Item2. Example: A and B of the same type, B starting where A ends, then
					// C of another type, gives groups [A, B] and [C].
					bool skip = true;
					if (chamferT == null)
					{
						skip = false;
					}
					else
					{
						if (chamferT.Type != chamfer.Type || chamferT.Side != chamfer.Side || chamferT.Angle != chamfer.Angle || chamferT.Angle2 != chamfer.Angle2 || chamferT.HeelHeight != chamfer.HeelHeight || chamferT.HeelWidth != chamfer.HeelWidth || chamferT.HeelPosition != chamfer.HeelPosition)
						{
							skip = false;
						}
						else if (pt2 != item.Item2)
						{
							skip = false;
						}
					}

					if (skip)
					{
						pt1 = (Point3D)item.Item2.Clone();
						pt2 = (Point3D)item.Item3.Clone();

						listechamfer.Last().Item2.Add(new Tuple<Point3D, Point3D, double>(pt1, pt2, rad));

						continue;
					}

					pt1 = (Point3D)item.Item2.Clone();
					pt2 = (Point3D)item.Item3.Clone();

					// Edge and LeadcutId are not part of the comparison above, so a merged group
					// keeps the Edge of its first segment.
					chamferT = new PartChamfer()
					{
						Type = chamfer.Type,
						Side = chamfer.Side,
						Angle = chamfer.Angle,
						Angle2 = chamfer.Angle2,
						HeelHeight = chamfer.HeelHeight,
						HeelWidth = chamfer.HeelWidth,
						HeelPosition = chamfer.HeelPosition,
						LeadcutId = leadcut.Id,
						Edge = chamfer.Edge,
					};
					listechamfer.Add(new Tuple<PartChamfer, List<Tuple<Point3D, Point3D, double>>>(chamferT, new List<Tuple<Point3D, Point3D, double>>()));
					listechamfer.Last().Item2.Add(new Tuple<Point3D, Point3D, double>(pt1, pt2, rad));
				}

				if (listechamfer == null)
				{
					continue;
				}

				if (listechamfer.Count <= 0)
				{
					continue;
				}

				// ----------------Recherche des numérotations de Curves pour les chanfreins--------------//
				foreach (Tuple<PartChamfer, List<Tuple<Point3D, Point3D, double>>> f in listechamfer)
				{
					chamferT = f.Item1;

					int ptc = 0;

					List<Tuple<Point3D, Point3D, double>> pts = f.Item2;

					// Recherche première courbe de l'interval
					int iref = -1;
					// Forward scan for the curve holding the group's first segment (ptc = 0). End
					// points may match in either direction within 0.1. A line also needs a radius
					// of exactly 0. An arc needs |rad| > 0.01 and a radius within 0.01 of |rad|.
					// After the last curve, cNext wraps to curve 0, treating the path as closed.
					for (int j = 0; j < path.Curves.Count; j++)
					{
						ICurve3D c = path.Curves[j];

						ICurve3D cNext = null;
						// Recherche point départ fin pour stalkchamfer 
						if (j < path.Curves.Count - 1)
						{
							cNext = path.Curves[j + 1];
						}
						else
						{
							cNext = path.Curves[0];
						}

						Tuple<Point3D, Point3D, double> tu = pts[ptc];
						pt1 = tu.Item1;
						pt2 = tu.Item2;
						rad = tu.Item3;

						if (c.CurveType == CurveType.Line)
						{
							if ((c.StartPoint.Equals(pt1, 1e-1) && c.EndPoint.Equals(pt2, 1e-1)) || (c.StartPoint.Equals(pt2, 1e-1) && c.EndPoint.Equals(pt1, 1e-1)))
							{
								if (rad == 0)
								{
									iref = j;

									break;
								}
							}
						}

						if (c.CurveType == CurveType.Arc)
						{
							if (((c.StartPoint.Equals(pt1, 1e-1) && c.EndPoint.Equals(pt2, 1e-1)) || (c.StartPoint.Equals(pt2, 1e-1) && c.EndPoint.Equals(pt1, 1e-1))) && Math.Abs(rad) > 1e-2 && Math.Abs(((Arc3D)c).Radius - Math.Abs(rad)) < 1e-2)
							{
								iref = j;

								break;
							}
						}

						// A segment can span two consecutive arcs of the same radius. When it
						// does, the first curve of the range is the first arc, so iref is j.
						if (c.CurveType == CurveType.Arc && cNext.CurveType == CurveType.Arc && ((c.StartPoint.Equals(pt1, 1e-1) && cNext.EndPoint.Equals(pt2, 1e-1)) || (c.EndPoint.Equals(pt2, 1e-1) && cNext.StartPoint.Equals(pt1, 1e-1))) && Math.Abs(rad) > 1e-2 && Math.Abs(((Arc3D)c).Radius - Math.Abs(rad)) < 1e-2 && Math.Abs(((Arc3D)cNext).Radius - Math.Abs(rad)) < 1e-2)
						{
							iref = j;

							break;
						}
					} // end for

					// A group whose first segment is on no curve gets no curve indices and is not
					// added.
					if (iref < 0)
					{
						continue;
					}

					int iend = -1;
					// The last segment of the group is searched next. For a single-segment group
					// it is the same segment as the first.
					ptc = pts.Count - 1;
					Tuple<Point3D, Point3D, double> tuFin = pts[ptc];
					pt1 = tuFin.Item1;
					pt2 = tuFin.Item2;
					rad = tuFin.Item3;

					// The scan starts at iref, so a range found here never runs before its first
					// curve.
					for (int j = iref; j < path.Curves.Count; j++)
					{
						ICurve3D c = path.Curves[j];

						ICurve3D cNext = null;
						if (j < path.Curves.Count - 1)
						{
							cNext = path.Curves[j + 1];
						}
						else
						{
							cNext = path.Curves[0];
						}

						if (c.CurveType == CurveType.Line)
						{
							if ((c.StartPoint.Equals(pt1, 1e-1) && c.EndPoint.Equals(pt2, 1e-1)) || (c.StartPoint.Equals(pt2, 1e-1) && c.EndPoint.Equals(pt1, 1e-1)))
							{
								if (rad == 0)
								{
									iend = j;

									break;
								}
							}
						}

						if (c.CurveType == CurveType.Arc)
						{
							if (((c.StartPoint.Equals(pt1, 1e-1) && c.EndPoint.Equals(pt2, 1e-1)) || (c.StartPoint.Equals(pt2, 1e-1) && c.EndPoint.Equals(pt1, 1e-1))) && Math.Abs(rad) > 1e-2 && Math.Abs(((Arc3D)c).Radius - Math.Abs(rad)) < 1e-2)
							{
								// When the last segment matches the first curve itself and the
								// next curve is an arc of the same radius meeting the tested end
								// points, the range is extended to that next arc.
								if (iref == j && cNext.CurveType == CurveType.Arc && ((c.StartPoint.Equals(pt2, 1e-1) && cNext.EndPoint.Equals(pt2, 1e-1)) || (c.EndPoint.Equals(pt1, 1e-1) && cNext.StartPoint.Equals(pt1, 1e-1))) && Math.Abs(rad) > 1e-2 && Math.Abs(((Arc3D)c).Radius - Math.Abs(rad)) < 1e-2 && Math.Abs(((Arc3D)cNext).Radius - Math.Abs(rad)) < 1e-2)
								{
									iend = (j + 1);

									break;
								}

								iend = j;

								break;
							}
						}

						// A last segment over two arcs ends on the second arc, so iend is j + 1
						// unless that arc is curve 0.
						if (c.CurveType == CurveType.Arc && cNext.CurveType == CurveType.Arc && ((c.StartPoint.Equals(pt1, 1e-1) && cNext.EndPoint.Equals(pt2, 1e-1)) || (c.EndPoint.Equals(pt2, 1e-1) && cNext.StartPoint.Equals(pt1, 1e-1))) && Math.Abs(rad) > 1e-2 && Math.Abs(((Arc3D)c).Radius - Math.Abs(rad)) < 1e-2 && Math.Abs(((Arc3D)cNext).Radius - Math.Abs(rad)) < 1e-2)
						{
							iend = j < path.Curves.Count - 1 ? j + 1 : j;

							break;
						}
					} // end for

					if (iend < 0)
					{
						// Cherche en remontant
						for (int j = iref; j >= 0; j--)
						{
							ICurve3D c = path.Curves[j];

							ICurve3D cPrevious = null;
							// Recherche point départ fin pour stalkchamfer 
							if (j > 0)
							{
								cPrevious = path.Curves[j - 1];
							}
							else
							{
								cPrevious = path.Curves[path.Curves.Count - 1];
							}

							if (c.CurveType == CurveType.Line)
							{
								if ((c.StartPoint.Equals(pt1, 1e-1) && c.EndPoint.Equals(pt2, 1e-1)) || (c.StartPoint.Equals(pt2, 1e-1) && c.EndPoint.Equals(pt1, 1e-1)))
								{
									if (rad == 0)
									{
										iend = j;

										break;
									}
								}
							}

							if (c.CurveType == CurveType.Arc)
							{
								if (((c.StartPoint.Equals(pt1, 1e-1) && c.EndPoint.Equals(pt2, 1e-1)) || (c.StartPoint.Equals(pt2, 1e-1) && c.EndPoint.Equals(pt1, 1e-1))) && Math.Abs(rad) > 1e-2 && Math.Abs(((Arc3D)c).Radius - Math.Abs(rad)) < 1e-2)
								{
									iend = j;

									break;
								}
							}

							if (c.CurveType == CurveType.Arc && cPrevious.CurveType == CurveType.Arc && ((c.StartPoint.Equals(pt1, 1e-1) && cPrevious.EndPoint.Equals(pt2, 1e-1)) || (c.EndPoint.Equals(pt2, 1e-1) && cPrevious.StartPoint.Equals(pt1, 1e-1))) && Math.Abs(rad) > 1e-2 && Math.Abs(((Arc3D)c).Radius - Math.Abs(rad)) < 1e-2 && Math.Abs(((Arc3D)cPrevious).Radius - Math.Abs(rad)) < 1e-2)
							{
								iend = (j - 1);

								break;
							}
						} // end for
					}

					if (iend >= 0)
					{
						// Ordering the two indices lets the backward result, where iend < iref,
						// use the same filling code.
						int start = Math.Min(iref, iend);
						int end = Math.Max(iref, iend);

						int j2 = start;
						chamferT.CurvesId = new List<int>();

						// On a circular path where the group closes on itself, the indices wrap
						// through curve 0. Example: with 8 curves, start 1 and end 6, CurvesId
						// becomes 1, 0, 7, 6.
						if (path.IsCircle(0.000001) && pts[0].Item1 == pts[pts.Count - 1].Item2)
						{
							for (; j2 >= 0; j2--)
							{
								chamferT.CurvesId.Add(j2);
							}
							for (j2 = path.Curves.Count - 1; j2 >= end; j2--)
							{
								chamferT.CurvesId.Add(j2);
							}
						}
						else
						{
							// Otherwise the range is contiguous: start 2 and end 4 give 2, 3, 4.
							while (j2 <= end)
							{
								chamferT.CurvesId.Add(j2);
								j2++;
							}
						}
					}

					// When neither scan finds the last segment, CurvesId is not set here, so only
					// chamfers with at least one located curve become toolings.
					if (chamferT.CurvesId != null && chamferT.CurvesId.Count > 0)
					{
						part.AddTooling(chamferT, -1);
					}
				}
			}
		}
		#endregion
	}
}
