/*
 * Processes a part's holes and circular tool contours for the drafter. Outer-plane holes are sent
 * by geometry to the drilling or other hole handlers. Circular tool contours that match an outer
 * circular hole get a new tool code. A helper picks out the arcs that run against the direction of
 * a path oriented from their end points.
 */
using ValvoNia.Base;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Implement.Manager;
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;

public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
{
	/// <summary>
	/// Holes on any plane other than the outer one are skipped, and the tooling grants are passed
	/// on to the oblong and other-geometry handlers.
	/// </summary>
	private void ApplyDrillingPunching(IContext context, List<PartHole> holeList, SolrozoCamDrafterToolingGrants toolingGrants)
	{
		if (holeList == null || holeList.Count <= 0)
		{
			return;
		}
		foreach (PartHole hole in holeList)
		{
			if (hole.RefPoints.Plane != PartPlane.Outer)
			{
				continue;
			}
			PartHoleGeometry type = hole.Geometry;
			if (type == PartHoleGeometry.Circle)
			{
				// Circular holes are handled only when drilling is granted; otherwise they get no
				// tooling here.
				if (toolingGrants.DrillingEnabled)
				{
					ManageHole(context, hole);
				}
			}
			else if (type == PartHoleGeometry.Oblong)
			{
				DealingWithHole(context, hole, toolingGrants);
			}
			else
			{
				AddHole(context, hole, toolingGrants);
			}
		}
	}

	/// <summary>
	/// Returns null when the list is null, holds no arc, or no arc qualifies; otherwise it returns
	/// the kept arcs in oriented path order.
	/// </summary>
	private List<ICurve3D> GetPathCurves(List<ICurve3D> curves)
	{
		List<ICurve3D> list = null;
		ICurve3D startingSegment = curves?.Find((ICurve3D item) => item.CurveType == CurveType.Arc);
		if (startingSegment == null)
		{
			return null;
		}
		Path3D path = new Path3D();
		foreach (ICurve3D curve in curves)
		{
			// Every curve, arcs included, becomes a straight chord between its end points, so the
			// path is oriented from end points alone.
			path.Curves.Add(new Segment3D(curve.StartPoint, curve.EndPoint));
		}
		// Orienting may reverse or reorder the segments. Each oriented segment is therefore paired
		// with the input curve that has its end points, and a line is kept only when its end meets
		// the start of the oriented segment, within 0.0001.
		path.Orient(true);
		int segmentIndex = 0;
		foreach (ICurve3D curv in path.Curves)
		{
			if (segmentIndex < curves.Count)
			{
				// Matching accepts either direction, so a reversed curve is still found; if two
				// input curves share a chord, the first one wins.
				ICurve3D currentSegment = curves.Find(c => (c.StartPoint.Equals(curv.StartPoint, 0.0001) && c.EndPoint.Equals(curv.EndPoint, 0.0001)) || (c.StartPoint.Equals(curv.EndPoint, 0.0001) && c.EndPoint.Equals(curv.StartPoint, 0.0001)));
				// Only arcs can be kept, and only those that run against the oriented direction.
				if (currentSegment != null && currentSegment.CurveType == CurveType.Arc && currentSegment.EndPoint.Equals(curv.StartPoint, 0.0001))
				{
					if (list == null)
					{
						list = new List<ICurve3D>();
					}
					list.Add(currentSegment);
				}
			}
			segmentIndex++;
		}
		return list;
	}

	/// <summary>
	/// Does nothing when either list is null or empty.
	/// </summary>
	private void ApplyContourCuts(List<PartContour> contours, List<PartHole> holes)
	{
		if (contours == null || contours.Count == 0 || holes == null || holes.Count == 0)
		{
			return;
		}
		// Candidates are outer-plane holes whose path is a circle within 1e-06.
		List<PartHole> threadHoles = holes.FindAll((PartHole hole) => hole.RefPoints.Plane == PartPlane.Outer)?.FindAll((PartHole hole) => hole.Path3D.IsCircle(1e-06));
		List<int> ids = new List<int>();
		foreach (PartContour contour in contours)
		{
			if (contour.Type != PartContourType.Tool || !contour.Contour.IsCircle(1e-06))
			{
				continue;
			}
			CircleHoleMatcher matcher = new CircleHoleMatcher();
			// The circle check above lets the first curve be taken as the whole circle for
			// matching.
			ICurve3D current = contour.Contour.Curves[0];
			matcher.circle = (Circle3D)current;
			PartHole innerHole = threadHoles.Find(matcher.Matches);
			// The id list lets each hole recode only the first contour that matches it, so a later
			// match on the same hole keeps its tool code.
			if (innerHole != null && !ids.Contains(innerHole.Id))
			{
				ids.Add(innerHole.Id);
				contour.ToolCode = ca.zn(16920);
			}
		}
	}
}
