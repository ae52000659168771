/*
 * Routes XY-plane part holes to build or convert routines and works out which contour curves fit
 * an oriented path. ManageHoles chooses a routine from each hole's geometry, and some oblong holes
 * are skipped. CheckLioneContours rebuilds the given curves as a straight-segment path, orients
 * it, and keeps the original segments whose direction agrees. ManageLines tags circular tool
 * contours that match a circular XY-plane hole. The methods share no state and read only their
 * arguments.
 */
using System;
using System.Collections.Generic;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter
{
	public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
	{
		#region Private Methods
		void ManageHoles(IContext context, List<PartHole> holes, Jalvavel.Solrozo.Base.Interfaces.SolrozoCamDrafterToolingGrants gClone)
		{
			if (holes != null && holes.Count > 0)
			{
				foreach (PartHole hole in holes)
				{
					PartHoleGeometry holeGeometry = hole.Geometry;
					// Holes on any other plane are ignored by every branch below.
					if (hole.RefPoints.Plane != PartPlane.XY) continue;
					if (holeGeometry == ValvoNia.Cad.Cam3D.PartHoleGeometry.Circle) this.BuildHole(context, hole, gClone);
					else if (holeGeometry == ValvoNia.Cad.Cam3D.PartHoleGeometry.Oblong)
					{
						// Oblong holes are converted only when DrillingEnabled is set; otherwise
						// they are skipped.
						if (!gClone.DrillingEnabled) continue;
						this.ConvertPunch(context, hole);
					}
					else this.ConvertHole(context, hole, gClone);
				}
			}
		}
		List<ICurve3D> CheckLioneContours(List<ICurve3D> lines)
		{
			List<ICurve3D> list = null;
			// If the input has no segment, null is returned rather than an empty list, and null is
			// also returned when no segment survives the check.
			ICurve3D refLine = (lines == null) ? null : lines.Find((ICurve3D item) => item.CurveType == CurveType.Segment);
			if (!(refLine != null)) return list;
			Path3D path = new Path3D();
			// Every curve, arcs included, is rebuilt as a straight segment between its end points
			// so that the path can be oriented.
			foreach (ICurve3D curve in lines) path.Curves.Add(new ValvoNia.Cad.Geometry.Geometry3D.Segment3D(curve.StartPoint, curve.EndPoint));
			// Orienting the rebuilt path may reorder segments, so each oriented curve is paired
			// with the original curve that has the same end points.
			path.Orient(true);
			foreach (ICurve3D cur in path.Curves)
			{
				ICurve3D ct = cur;
				refLine = lines.Find((ICurve3D item) =>
					(item.StartPoint.Equals(ct.StartPoint, 0.0001) && item.EndPoint.Equals(ct.EndPoint, 0.0001))
					|| (item.StartPoint.Equals(ct.EndPoint, 0.0001) && item.EndPoint.Equals(ct.StartPoint, 0.0001)));
				if (refLine != null)
				{
					if (refLine.CurveType == CurveType.Segment)
					{
						// A segment is kept only when its end meets the start of its paired
						// oriented curve, within 0.0001.
						if (refLine.EndPoint.Equals(ct.StartPoint, 0.0001) == true)
						{
							if (list == null) list = new List<ICurve3D>();
							list.Add(refLine);
						}
					}
				}
			}
			return list;
		}
		void ManageLines(List<PartContour> paths, List<PartHole> holes)
		{
			// With null or empty input no contour's ToolCode changes.
			if (paths == null || paths.Count == 0 || holes == null || holes.Count == 0) return;
			List<PartHole> planeHoles = holes.FindAll((PartHole hole) => hole.RefPoints.Plane == PartPlane.XY);
			List<PartHole> circleHoles = planeHoles.FindAll((PartHole hole) => hole.Path3D.IsCircle(1e-06));
			List<int> manageIds = new List<int>();
			foreach (PartContour contour in paths)
			{
				if (contour.Type != PartContourType.Tool) continue;
				if (contour.Contour.IsCircle(1e-06) == false) continue;
				Circle3D circle = (Circle3D)contour.Contour.Curves[0];
				PartHole curHole = circleHoles.Find((PartHole hole) => hole.Path3D.Curves[0] is Circle3D holeCircle
					&& holeCircle.Center.Equals(circle.Center, 0.0001)
					&& Math.Abs(holeCircle.Radius - circle.Radius) < 0.0001);
				if (curHole == null) continue;
				// Each hole tags at most one contour: if two identical tool circles sit over hole
				// Id 5, only the first becomes InternalTap.
				if (manageIds.Contains(curHole.Id) == false)
				{
					manageIds.Add(curHole.Id);
					contour.ToolCode = "InternalTap";
				}
			}
		}
		#endregion
	}
}
