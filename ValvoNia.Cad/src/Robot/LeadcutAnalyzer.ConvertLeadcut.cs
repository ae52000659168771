/*
 * Mirrors the direction and compensation side of leadcuts and, for M-section profiles, renumbers
 * grouped outer leadcuts plane by plane. ConvertLeadcut reverses a path (or only flags arc-only
 * paths through ReverseArcs) and maps RobotCompensation onto the opposite Compensation side.
 * ReorderGroupedLeadcuts reads the shared part and options fields and calls IsOrientedForward to
 * decide which outer leadcuts to flip before renumbering them. All three methods reject a leadcut
 * that is null, not attached to a part, on an unknown or section plane, or has no curves.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Robot
{
	public partial class LeadcutAnalyzer
	{
		private void ConvertLeadcut(PartLeadcut leadcut)
		{
			if (leadcut == null)
			{
				throw new ArgumentNullException("The leadcut cannot be null.");
			}
			if (leadcut.ItemCam3D == null || leadcut.GetPart() == null)
			{
				throw new ArgumentException("The leadcut input must be attached to a part to be valid.");
			}
			if (leadcut.Plane == PartPlane.Unknown || leadcut.Plane == PartPlane.FrontSection || leadcut.Plane == PartPlane.BackSection)
			{
				throw new ArgumentException("The leadcut cannot be located in the section front or back.");
			}
			if (leadcut.Path == null || leadcut.Path.Curves == null || 0 == leadcut.Path.Curves.Count)
			{
				throw new ArgumentException("The leadcut path cannot me null.");
			}
			// Arc-only paths keep their curves and are only flagged through ReverseArcs; a path
			// holding any other curve is reversed in place, and both remaining branches do the
			// same.
			if (leadcut.Path.ContainArcsOnly())
			{
				leadcut.ReverseArcs = true;
			}
			else if (leadcut.Path.ContainArcs())
			{
				leadcut.Path.SwitchOrientation();
			}
			else
			{
				leadcut.Path.SwitchOrientation();
			}
			// Left becomes Right and Right becomes Left; any other RobotCompensation value leaves
			// Compensation as it was.
			if (leadcut.RobotCompensation == Compensation.Left)
			{
				leadcut.Compensation = PartLeadcutCompensationType.Right;
			}
			else if (Compensation.Right == leadcut.RobotCompensation)
			{
				leadcut.Compensation = PartLeadcutCompensationType.Left;
			}
		}

		/// <summary>
		/// Throws on a null or empty list, or when the part has no profile, even if grouping is off
		/// and the method would return without changes.
		/// </summary>
		private void ReorderGroupedLeadcuts(List<PartLeadcut> leadcuts)
		{
			List<PartLeadcut> list = null;
			if (leadcuts == null || 0 == leadcuts.Count)
			{
				throw new ArgumentNullException("The argument asHoles must me defined.");
			}
			Profile profile = this.part.GetProfile();
			if (profile == null)
			{
				throw new InvalidOperationException("The part must have its profile set.");
			}
			if (!this.options.GroupLeadcuts || profile.Type != SectionType.M)
			{
				return;
			}
			for (int num = 0; num < leadcuts.Count; num++)
			{
				PartLeadcut leadcut = leadcuts[num];
				// The first outer leadcut with Sequence 1 and a positive group triggers one pass
				// over every outer leadcut in the list, whatever its group.
				if (!leadcut.IsInner && 1 == leadcut.Sequence && 0 < leadcut.Group)
				{
					list = leadcuts.Where((PartLeadcut c) => !c.IsInner).ToList();
					if (list != null && 0 < list.Count)
					{
						Dictionary<PartPlane, List<PartLeadcut>> dictionary = new Dictionary<PartPlane, List<PartLeadcut>>();
						dictionary.Add(PartPlane.FrontWeb, (from c in list
														   where c.Plane == PartPlane.FrontWeb
														   select c).ToList());
						dictionary.Add(PartPlane.TopFlange, (from c in list
															 where c.Plane == PartPlane.TopFlange
															 select c).ToList());
						dictionary.Add(PartPlane.BottomFlange, (from c in list
																where c.Plane == PartPlane.BottomFlange
																select c).ToList());
						dictionary.Add(PartPlane.BackWeb, (from c in list
														  where c.Plane == PartPlane.BackWeb
														  select c).ToList());
						// Order is back web, bottom flange, top flange, front web: with two
						// back-web cuts and one top-flange cut the Sequence values become 1, 2 and
						// 3; outer cuts on other planes keep theirs.
						List<PartLeadcut> list2 = new List<PartLeadcut>();
						if (null != dictionary[PartPlane.BackWeb] && 0 < dictionary[PartPlane.BackWeb].Count)
						{
							foreach (PartLeadcut item in dictionary[PartPlane.BackWeb])
							{
								// A forward-oriented cut is reversed and its compensation side
								// swapped, so it stays on the same side of the cut.
								if (IsOrientedForward(item))
								{
									item.Path.SwitchOrientation();
									item.Compensation = (item.Compensation == PartLeadcutCompensationType.Right) ? PartLeadcutCompensationType.Left : PartLeadcutCompensationType.Right;
								}
								list2.Add(item);
								item.Sequence = list2.Count;
							}
						}
						if (null != dictionary[PartPlane.BottomFlange] && 0 < dictionary[PartPlane.BottomFlange].Count)
						{
							foreach (PartLeadcut item2 in dictionary[PartPlane.BottomFlange])
							{
								if (IsOrientedForward(item2))
								{
									item2.Path.SwitchOrientation();
									item2.Compensation = (item2.Compensation == PartLeadcutCompensationType.Right) ? PartLeadcutCompensationType.Left : PartLeadcutCompensationType.Right;
								}
								list2.Add(item2);
								item2.Sequence = list2.Count;
							}
						}
						if (null != dictionary[PartPlane.TopFlange] && 0 < dictionary[PartPlane.TopFlange].Count)
						{
							foreach (PartLeadcut item3 in dictionary[PartPlane.TopFlange])
							{
								if (IsOrientedForward(item3))
								{
									item3.Path.SwitchOrientation();
									item3.Compensation = (item3.Compensation == PartLeadcutCompensationType.Right) ? PartLeadcutCompensationType.Left : PartLeadcutCompensationType.Right;
								}
								list2.Add(item3);
								item3.Sequence = list2.Count;
							}
						}
						if (null != dictionary[PartPlane.FrontWeb] && 0 < dictionary[PartPlane.FrontWeb].Count)
						{
							foreach (PartLeadcut item4 in dictionary[PartPlane.FrontWeb])
							{
								if (IsOrientedForward(item4))
								{
									item4.Path.SwitchOrientation();
									item4.Compensation = (item4.Compensation == PartLeadcutCompensationType.Right) ? PartLeadcutCompensationType.Left : PartLeadcutCompensationType.Right;
								}
								list2.Add(item4);
								item4.Sequence = list2.Count;
							}
						}
						// Jumps the loop index past as many entries as were renumbered, so the
						// same pass is not started again from the new Sequence 1.
						num += list.Count - 1;
					}
				}
			}
		}

		/// <summary>
		/// Returns true only when the path runs from near one edge of its plane to near the
		/// opposite edge and its start lies in the half selected by its X position; paths not
		/// spanning the plane return false.
		/// </summary>
		private bool IsOrientedForward(PartLeadcut leadcut)
		{
			if (leadcut == null)
			{
				throw new ArgumentNullException("The path cannot be null.");
			}
			if (leadcut.ItemCam3D == null || leadcut.GetPart() == null)
			{
				throw new ArgumentException("The leadcut input must be attached to a part to be valid.");
			}
			if (leadcut.Plane == PartPlane.Unknown || leadcut.Plane == PartPlane.FrontSection || leadcut.Plane == PartPlane.BackSection)
			{
				throw new ArgumentException("The leadcut cannot be located in the section front or back.");
			}
			if (leadcut.Path == null || leadcut.Path.Curves == null || 0 == leadcut.Path.Curves.Count)
			{
				throw new ArgumentException("The leadcut path cannot me null.");
			}
			Path2D path2D = leadcut.GetGeometryPlane2D(false);
			if (path2D.ContainArcs())
			{
				path2D.Polygonize(Param.UnpolygonizeArcChordal);
			}
			// Aligns the flattened copy's direction with the leadcut path's own direction in its
			// plane, so start and end points below reflect that direction.
			if (leadcut.Path.IsTrigo(leadcut.Plane.GetPlane()) != path2D.IsTrigo())
			{
				path2D.SwitchOrientation();
			}
			Profile profile = leadcut.GetPart().GetProfile();
			double profileLength = leadcut.GetPart().GetPartProfileItem().Length;
			// Webs span the profile height and flanges the width; the web radius plus a 0.01
			// tolerance defines how close to each edge an end must be.
			double num2 = (leadcut.Plane == PartPlane.FrontWeb || leadcut.Plane == PartPlane.BackWeb) ? profile.GetHeight() : profile.GetWidth();
			double num = profile.GetWebRadius();
			Point2D startPoint = path2D.Curves[0].StartPoint;
			Point2D endPoint = path2D.Curves[path2D.Curves.Count - 1].EndPoint;
			bool flag;
			// With height 200 and radius 10, a start at |Y| 5 (below 10.01) and an end at |Y| 195
			// (above 189.99) sets flag true; the swapped case sets it false.
			if (Math.Abs(startPoint.Y) < num + 0.01 && Math.Abs(endPoint.Y) > num2 - num - 0.01)
			{
				flag = true;
			}
			else if (Math.Abs(endPoint.Y) < num + 0.01 && Math.Abs(startPoint.Y) > num2 - num - 0.01)
			{
				flag = false;
			}
			else
			{
				return false;
			}
			// With length 1000, a start at X 100 lies in the first half and inverts flag, so the
			// example above returns false; a start at X 800 returns true.
			if (startPoint.X < profileLength / 2.0)
			{
				return !flag;
			}
			return flag;
		}
	}
}
