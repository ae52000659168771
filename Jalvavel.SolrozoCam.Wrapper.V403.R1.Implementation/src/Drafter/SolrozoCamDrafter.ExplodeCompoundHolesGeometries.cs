/*
 * Sorts hole and contour geometry for drafting. ExplodeCompoundHolesGeometries sends each Plane1
 * hole, by its geometry, to drawing or punch export. ProcessSegments collects the arcs that run
 * against an oriented straight-line copy of a curve list. FilterCompoundTools gives circular tool
 * contours a tool code when a circular Plane1 hole matches them. The methods touch no shared
 * fields, so no call order is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Actcut.ActcutModelManager;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Solrozo.BaseUI;
using Wpm.Implement.ComponentEditor;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter
{
	public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
	{
		private void ExplodeCompoundHolesGeometries(IContext context, List<PartHole> holes, SolrozoCamDrafterToolingGrants grants)
		{
			if (holes == null || holes.Count <= 0)
			{
				return;
			}
			// Holes on any plane other than Plane1 are skipped. Round holes are drawn only when
			// drilling is granted, oblong holes go to punch export, and every other geometry is
			// drawn with the grants.
			foreach (PartHole item in holes)
			{
				if (item.RefPoints.Plane != PartPlane.Plane1)
				{
					continue;
				}
				PartHoleGeometry geometry = item.Geometry;
				if (geometry == PartHoleGeometry.Round)
				{
					if (grants.DrillingEnabled)
					{
						DrawPath(context, item);
					}
					continue;
				}
				if (geometry == PartHoleGeometry.Oblong)
				{
					ExportPunchHoles(context, item, grants);
					continue;
				}
				DrawPath(context, item, grants);
			}
		}

		/// <summary>
		/// Returns null, not an empty list, when the input is null, has no arc, or no arc runs
		/// against the orientation.
		/// </summary>
		private List<ICurve3D> ProcessSegments(List<ICurve3D> curves)
		{
			List<ICurve3D> list = null;
			ICurve3D curve3D = (curves == null) ? null : curves.Find((ICurve3D item) => item.CurveType == CurveType.Arc);
			if (curve3D == null)
			{
				return list;
			}
			// Each curve is replaced by a straight segment between its end points, so Orient works
			// on chords only.
			Path3D path3D = new Path3D();
			foreach (ICurve3D current in curves)
			{
				path3D.Curves.Add(new Segment3D(current.StartPoint, current.EndPoint));
			}
			path3D.Orient(true);
			int num = 0;
			foreach (ICurve3D curve in path3D.Curves)
			{
				// Orientation may reorder the path, so the input curve is paired with the oriented
				// segment by its end points.
				if (num < curves.Count)
				{
					curve3D = curves.Find(c => (c.StartPoint.Equals(curve.StartPoint, 0.0001) && c.EndPoint.Equals(curve.EndPoint, 0.0001)) || (c.StartPoint.Equals(curve.EndPoint, 0.0001) && c.EndPoint.Equals(curve.StartPoint, 0.0001)));
					// An arc is kept when its end meets the start of its oriented segment, within
					// 0.0001.
					if (curve3D != null && curve3D.CurveType == CurveType.Arc && curve3D.EndPoint.Equals(curve.StartPoint, 0.0001))
					{
						if (list == null)
						{
							list = new List<ICurve3D>();
						}
						list.Add(curve3D);
					}
				}
				num++;
			}
			return list;
		}

		private void FilterCompoundTools(List<PartContour> contours, List<PartHole> holes)
		{
			if (contours == null || contours.Count == 0 || holes == null || holes.Count == 0)
			{
				return;
			}
			// Only circular holes on Plane1 can match, within 1E-06.
			List<PartHole> list = holes.FindAll((PartHole hole) => hole.RefPoints.Plane == PartPlane.Plane1);
			list = (list == null) ? null : list.FindAll((PartHole hole) => hole.Path3D.IsCircle(1E-06));
			// Ids of matched holes, so each hole gives a tool code to at most one contour.
			List<int> list2 = new List<int>();
			foreach (PartContour current in contours)
			{
				if (current.Type != PartContourType.Tool || !current.Contour.IsCircle(1E-06))
				{
					continue;
				}
				HoleMatcher matcher = new HoleMatcher();
				matcher.circle = (Circle3D)current.Contour.Curves[0];
				// Takes the first candidate hole the matcher accepts for this contour's first
				// curve.
				PartHole tool = list.Find(new Predicate<PartHole>(matcher.IsSameCircle));
				if (tool != null && !list2.Contains(tool.Id))
				{
					list2.Add(tool.Id);
					current.ToolCode = global::bx.yx(37173);
				}
			}
		}
	}
}
