/*
 * Sends each X-plane hole to a drawing routine chosen by its geometry, finds arcs in a curve chain
 * that run against the chain's oriented direction, and gives a tool code to circular tool contours
 * that match circular X-plane holes. The three methods share no state and use only their
 * arguments.
 */
using System;
using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter
{
	public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
	{
		private void AddRuuviToDrill(IContext context,
			List<PartHole> holeList,
			SolrozoCamDrafterToolingGrants toolingGrants)
		{
			PartHoleGeometry geometry = 0;
			if (holeList != null
				&& holeList.Count > 0)
			{
				foreach (PartHole hole in holeList)
				{
					// Holes on any other plane are skipped, so they are never drawn here.
					if (hole.RefPoints.Plane != PartPlane.X)
					{
						continue;
					}

					geometry = hole.Geometry;
					if (geometry == PartHoleGeometry.Circle)
					{
						// Circular holes are left out when drilling is not granted, while oblong
						// and other holes are always passed on with the grants.
						if (toolingGrants.DrillingEnabled)
						{
							DrawHolesNormalMode(context, hole);
						}
					}
					else if (geometry == PartHoleGeometry.Oblong)
					{
						DrawHolesStepMode(context, hole, toolingGrants);
					}
					else
					{
						xh(context, hole, toolingGrants);
					}
				}
			}
		}

		private List<ICurve3D> FindConnectedArcs(List<ICurve3D> curves)
		{
			ICurve3D current = null;
			List<ICurve3D> result = null;

			// A null list, or one with no arc, returns null rather than an empty list.
			ICurve3D firstArc = curves == null
				? null
				: curves.Find(item => item.CurveType == CurveType.Arc);
			if (firstArc == null)
			{
				return result;
			}

			Path3D path = new Path3D();
			foreach (ICurve3D curve in curves)
			{
				// Each curve, arc or not, becomes a straight segment between its end points, so
				// the path is oriented only by how the curves connect.
				path.Curves.Add(new Segment3D(curve.StartPoint, curve.EndPoint));
			}
			path.Orient(true);

			int index = 0;
			foreach (ICurve3D segment in path.Curves)
			{
				if (index < curves.Count)
				{
					// The oriented path may be reordered, so the input curve is paired by its end points.
					current = curves.Find(c => (c.StartPoint.Equals(segment.StartPoint, 0.0001) && c.EndPoint.Equals(segment.EndPoint, 0.0001)) || (c.StartPoint.Equals(segment.EndPoint, 0.0001) && c.EndPoint.Equals(segment.StartPoint, 0.0001)));
					// An arc is kept only when its own end point is where the oriented segment
					// starts, which means it runs against the orientation.
					if (current != null && current.CurveType == CurveType.Arc
						&& current.EndPoint.Equals(segment.StartPoint, 0.0001))
					{
						if (result == null)
						{
							result = new List<ICurve3D>();
						}
						result.Add(current);
					}
				}
				index++;
			}
			return result;
		}

		private void AssignToolCodeToCircularContours(List<PartContour> contours, List<PartHole> holes)
		{
			if (contours == null
				|| contours.Count == 0
				|| holes == null
				|| holes.Count == 0)
			{
				return;
			}

			List<PartHole> circleHoles = holes.FindAll(hole => hole.RefPoints.Plane == PartPlane.X);
			circleHoles = circleHoles == null
				? null
				: circleHoles.FindAll(hole => hole.Path3D.IsCircle(1e-06));

			// Each hole id is used once, so if several contours match the same hole, only the
			// first one in list order gets the code.
			List<int> usedHoleIds = new List<int>();
			foreach (PartContour contour in contours)
			{
				if (contour.Type != PartContourType.Tool
					|| !contour.Contour.IsCircle(1e-06))
				{
					continue;
				}

				ICurve3D firstCurve = contour.Contour.Curves[0];
				Circle3D circle = (Circle3D)firstCurve;
				// Only start points are compared, within 0.0001, and radius or centre is not
				// checked.
				PartHole matchingHole = circleHoles.Find(hole => hole.Path3D.Curves.Count > 0
					&& hole.Path3D.Curves[0].StartPoint.Equals(circle.StartPoint, 0.0001));
				if (matchingHole == null)
				{
					continue;
				}

				if (!usedHoleIds.Contains(matchingHole.Id))
				{
					usedHoleIds.Add(matchingHole.Id);
					contour.ToolCode = "UNREADABLE_TOOL_CODE";
				}
			}
		}
	}
}
