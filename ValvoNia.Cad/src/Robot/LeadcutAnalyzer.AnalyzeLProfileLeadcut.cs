/*
 * For L, U/C and M profile sections, the analyzers check whether an outer leadcut's path starts in
 * the flange or web edge band of the section and ends inside it. When it does, they reverse the
 * path, swap Left and Right compensation, and remap each chamfer's curve indices to the reversed
 * curve order. Each analyzer reads its profile from this.part and throws if the section type does
 * not match. CheckLeadcut validates a leadcut's part, plane and path before it passes the leadcut
 * to ConvertLeadcut.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Robot
{
    public partial class LeadcutAnalyzer
    {
		/// <summary>
		/// Only FrontWeb and TopFlange leadcuts are considered for an L section; leadcuts on any
		/// other plane return unchanged.
		/// </summary>
		private void AnalyzeLProfileLeadcut(PartLeadcut leadcut)
		{
			if (leadcut == null)
			{
				throw new ArgumentNullException("leadcut");
			}
			Profile profile = this.part.GetProfile();
			// The profile must already exist on this.part; a missing profile or any non-L type
			// throws before the leadcut is touched.
			if (profile == null || profile.Type != SectionType.L)
			{
				throw new InvalidOperationException("Incorrect profile type: expected L");
			}
			if (leadcut.Plane == PartPlane.FrontWeb || leadcut.Plane == PartPlane.TopFlange)
			{
				bool reverse = false;
				// Inner leadcuts keep reverse false, so they are never reoriented and their
				// chamfers are never remapped.
				if (!leadcut.IsInner)
				{
					Point3D startPoint = null;
					Vector3D startDirection = null;
					Point3D endPoint = null;
					Vector3D endDirection = null;
					double flangeThickness = profile.GetMaxFlangeThickness(true);
					double webThickness = profile.GetWebThickness(true);
					// If either extremum point comes back null, reverse stays false and the
					// leadcut is left as it is.
					leadcut.Path.GetExtremumPointsAndDirections(out startPoint, out startDirection, out endPoint, out endDirection);
					if (startPoint != null && endPoint != null)
					{
						if (leadcut.Plane == PartPlane.FrontWeb)
						{
							// Signed Y is compared, so only the positive-Y band counts; with
							// height 200 and flange thickness 10 the limit is 90, and a path from
							// Y=95 to Y=50 is reversed.
							if (startPoint.Y > profile.GetHeight() / 2.0 - flangeThickness && endPoint.Y < profile.GetHeight() / 2.0 - flangeThickness)
							{
								reverse = true;
							}
						}
						else if (leadcut.Plane == PartPlane.TopFlange)
						{
							// With width 100 and web thickness 8 the limit is 42, so a path from
							// Z=45 to Z=20 is reversed, while one from Z=20 to Z=45 is not.
							if (startPoint.Z > profile.GetWidth() / 2.0 - webThickness && endPoint.Z < profile.GetWidth() / 2.0 - webThickness)
							{
								reverse = true;
							}
						}
					}
				}
				if (reverse)
				{
					// Compensation is swapped after the path is reversed because Left and Right
					// are taken relative to the direction of travel.
					leadcut.Path.SwitchOrientation();
					if (leadcut.Compensation != PartLeadcutCompensationType.None)
					{
						// A None compensation stays None; only Left and Right are swapped.
						leadcut.Compensation = ((leadcut.Compensation == PartLeadcutCompensationType.Left) ? PartLeadcutCompensationType.Right : PartLeadcutCompensationType.Left);
					}
					if (leadcut.HasChamfers())
					{
						List<PartChamfer> chamfers = leadcut.GetChamfers();
						// The curve count is read after SwitchOrientation, and the remap below
						// assumes reversal keeps the same number of curves.
						if (chamfers != null && chamfers.Count > 0 && leadcut.Path?.Curves?.Count > 0)
						{
							int count = leadcut.Path.Curves.Count;
							foreach (PartChamfer chamfer in chamfers)
							{
								if (chamfer.CurvesId != null && chamfer.CurvesId.Count > 0)
								{
									List<int> curveIds = new List<int>();
									foreach (int curveId in chamfer.CurvesId)
									{
										if (curveId < count)
										{
											// Index i becomes count-1-i, so with 5 curves, id 0
											// maps to 4 and id 3 maps to 1.
											curveIds.Add(count - curveId - 1);
										}
										else
										{
											// Ids at or above the curve count do not refer to a
											// curve in this path and are carried over unchanged,
											// e.g. id 7 with 5 curves stays 7.
											curveIds.Add(curveId);
										}
									}
									// The remapped list replaces the chamfer's old list.
									chamfer.CurvesId = curveIds;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For U and C sections the bottom flange is handled too, because these sections have two
		/// flanges.
		/// </summary>
		private void AnalyzeUOrCProfileLeadcut(PartLeadcut leadcut)
		{
			if (leadcut == null)
			{
				throw new ArgumentNullException("leadcut");
			}
			Profile profile = this.part.GetProfile();
			if (profile == null || (profile.Type != SectionType.U && profile.Type != SectionType.C))
			{
				throw new InvalidOperationException("Incorrect profile type: expected U or C");
			}
			if (leadcut.Plane == PartPlane.FrontWeb || leadcut.Plane == PartPlane.TopFlange || leadcut.Plane == PartPlane.BottomFlange)
			{
				bool reverse = false;
				if (!leadcut.IsInner)
				{
					Point3D startPoint = null;
					Vector3D startDirection = null;
					Point3D endPoint = null;
					Vector3D endDirection = null;
					double flangeThickness = profile.GetMaxFlangeThickness(true);
					double webThickness = profile.GetWebThickness(true);
					leadcut.Path.GetExtremumPointsAndDirections(out startPoint, out startDirection, out endPoint, out endDirection);
					if (startPoint != null && endPoint != null)
					{
						if (leadcut.Plane == PartPlane.FrontWeb)
						{
							// Absolute Y with >= on the start point treats the band next to either
							// flange alike, so a start exactly on the limit also counts.
							if (Math.Abs(startPoint.Y) >= profile.GetHeight() / 2.0 - flangeThickness && Math.Abs(endPoint.Y) < profile.GetHeight() / 2.0 - flangeThickness)
							{
								reverse = true;
							}
						}
						else if (leadcut.Plane == PartPlane.TopFlange || leadcut.Plane == PartPlane.BottomFlange)
						{
							// Both flanges use the same signed-Z test against width/2 minus the
							// web thickness.
							if (startPoint.Z > profile.GetWidth() / 2.0 - webThickness && endPoint.Z < profile.GetWidth() / 2.0 - webThickness)
							{
								reverse = true;
							}
						}
					}
				}
				if (reverse)
				{
					leadcut.Path.SwitchOrientation();
					if (leadcut.Compensation != PartLeadcutCompensationType.None)
					{
						leadcut.Compensation = ((leadcut.Compensation == PartLeadcutCompensationType.Left) ? PartLeadcutCompensationType.Right : PartLeadcutCompensationType.Left);
					}
					if (leadcut.HasChamfers())
					{
						List<PartChamfer> chamfers = leadcut.GetChamfers();
						if (chamfers != null && chamfers.Count > 0 && leadcut.Path?.Curves?.Count > 0)
						{
							int count = leadcut.Path.Curves.Count;
							foreach (PartChamfer chamfer in chamfers)
							{
								if (chamfer.CurvesId != null && chamfer.CurvesId.Count > 0)
								{
									List<int> curveIds = new List<int>();
									foreach (int curveId in chamfer.CurvesId)
									{
										if (curveId < count)
										{
											// Same mirror mapping as for L sections: with 4
											// curves, id 1 becomes 2.
											curveIds.Add(count - curveId - 1);
										}
										else
										{
											curveIds.Add(curveId);
										}
									}
									chamfer.CurvesId = curveIds;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// M sections add BackWeb, and their webs and flanges are tested with absolute coordinates
		/// on both sides.
		/// </summary>
		private void AnalyzeMProfileLeadcut(PartLeadcut leadcut)
		{
			if (leadcut == null)
			{
				throw new ArgumentNullException("leadcut");
			}
			Profile profile = this.part.GetProfile();
			if (profile == null || profile.Type != SectionType.M)
			{
				throw new InvalidOperationException("Incorrect profile type: expected M");
			}
			if (leadcut.Plane == PartPlane.FrontWeb || leadcut.Plane == PartPlane.TopFlange || leadcut.Plane == PartPlane.BottomFlange || leadcut.Plane == PartPlane.BackWeb)
			{
				bool reverse = false;
				if (!leadcut.IsInner)
				{
					Point3D startPoint = null;
					Vector3D startDirection = null;
					Point3D endPoint = null;
					Vector3D endDirection = null;
					double flangeThickness = profile.GetMaxFlangeThickness(true);
					double webThickness = profile.GetWebThickness(true);
					leadcut.Path.GetExtremumPointsAndDirections(out startPoint, out startDirection, out endPoint, out endDirection);
					if (startPoint != null && endPoint != null)
					{
						if (leadcut.Plane == PartPlane.FrontWeb || leadcut.Plane == PartPlane.BackWeb)
						{
							// The web check here subtracts the flange thickness and uses
							// absolute Y, so both halves are treated alike.
							if (Math.Abs(startPoint.Y) > profile.GetHeight() / 2.0 - flangeThickness && Math.Abs(endPoint.Y) < profile.GetHeight() / 2.0 - flangeThickness)
							{
								reverse = true;
							}
						}
						else if (leadcut.Plane == PartPlane.TopFlange || leadcut.Plane == PartPlane.BottomFlange)
						{
							if (Math.Abs(startPoint.Z) > profile.GetWidth() / 2.0 - flangeThickness && Math.Abs(endPoint.Z) < profile.GetWidth() / 2.0 - flangeThickness)
							{
								reverse = true;
							}
						}
					}
				}
				if (reverse)
				{
					leadcut.Path.SwitchOrientation();
					if (leadcut.Compensation != PartLeadcutCompensationType.None)
					{
						leadcut.Compensation = ((leadcut.Compensation == PartLeadcutCompensationType.Left) ? PartLeadcutCompensationType.Right : PartLeadcutCompensationType.Left);
					}
					if (leadcut.HasChamfers())
					{
						List<PartChamfer> chamfers = leadcut.GetChamfers();
						if (chamfers != null && chamfers.Count > 0 && leadcut.Path?.Curves?.Count > 0)
						{
							int count = leadcut.Path.Curves.Count;
							foreach (PartChamfer chamfer in chamfers)
							{
								if (chamfer.CurvesId != null && chamfer.CurvesId.Count > 0)
								{
									List<int> curveIds = new List<int>();
									foreach (int curveId in chamfer.CurvesId)
									{
										if (curveId < count)
										{
											// Same mirror mapping: with 6 curves, id 0 becomes 5.
											curveIds.Add(count - curveId - 1);
										}
										else
										{
											curveIds.Add(curveId);
										}
									}
									chamfer.CurvesId = curveIds;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The checks run in order: null leadcut, missing item or part, unanalyzable plane, then
		/// empty path, and each one throws an exception.
		/// </summary>
		private void CheckLeadcut(PartLeadcut leadcut, Compensation p = Compensation.Left)
		{
			if (leadcut == null)
			{
				throw new ArgumentNullException("leadcut");
			}
			if (leadcut.ItemCam3D == null || leadcut.GetPart() == null)
			{
				throw new ArgumentException("Invalid leadcut: missing part");
			}
			// Section planes and Unknown are rejected because the analysis works only on web and
			// flange faces.
			if (leadcut.Plane == PartPlane.Unknown || leadcut.Plane == PartPlane.FrontSection || leadcut.Plane == PartPlane.BackSection)
			{
				throw new ArgumentException("Leadcut in section plane cannot be analyzed");
			}
			// A null path, null curve list or empty curve list is rejected here, so ConvertLeadcut
			// always receives at least one curve.
			if (leadcut.Path == null || leadcut.Path.Curves == null || leadcut.Path.Curves.Count == 0)
			{
				throw new ArgumentException("Invalid leadcut: missing path information");
			}
			// The work goes on to ConvertLeadcut only when the robot compensation differs from the requested
			// side; Left is the default.
			if (leadcut.RobotCompensation != p)
			{
				ConvertLeadcut(leadcut);
			}
		}
	}
}
