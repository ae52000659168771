/*
 * Routes part holes on the first plane to punching, rectangle processing or drilling, picks
 * circular curves by their direction in an oriented path, and marks circular tool contours that
 * sit on circular holes as having no tooling. The three methods read no fields of the class and
 * work only on the lists, context and grants passed to them.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using ValvoNia.Cad.Geometry;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Solrozo.NetKernel;
using Solrozo.BaseUI;
using ValvoNia.Cad.Cam3D;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
{
	public partial class SolrozoCamDrafter : ISolrozoCamDrafter
	{ 
		#region Private Methodo
		/// <summary>
		/// Holes off Plane1 are skipped; round holes are punched only when drilling is granted,
		/// with no fallback, while rectangles go to ElaboraHole and any other geometry to
		/// SoftwareDrill.
		/// </summary>
		private void UpdateHoleInParts(IContext context, List<PartHole> holes, SolrozoCamDrafterToolingGrants grants)
		{ 
			if ((holes != null) && (holes.Count > 0)) 
			{ 
				foreach (PartHole hole in holes) 
				{
					PartHoleGeometry holeGeometry; 
					if (hole.RefPoints.Plane != PartPlane.Plane1)
						continue;
					holeGeometry = hole.Geometry;
					if (holeGeometry == PartHoleGeometry.Round) 
					{ 
						if (grants.DrillingEnabled)
							SoftwarePunch(context, hole); 
					} 
					else if (holeGeometry == PartHoleGeometry.Rectangle) 
					{ 
						ElaboraHole(context, hole, grants); 
					} 
					else 
					{ 
						// defaul holes cases 
						SoftwareDrill(context, hole, grants); 
					}
				}
			} 
		}
		private List<ICurve3D> GetFilteredUniqueCurves(List<ICurve3D> curves)
		{
			List< ICurve3D> finalList = null;
			// Returns null, not an empty list, when the input is null, holds no circle, or no
			// circle passes the direction test below.
			if ((curves is null) || (curves.Find(item => item.CurveType == CurveType.Circle) is null))
			{
				return finalList;
			}

			Path3D path3D = new Path3D();
			foreach (ICurve3D curve in curves)
			{
				// Each curve, circles included, becomes a straight segment between its end points,
				// so Orient works on connectivity alone.
				path3D.Curves.Add(new Segment3D(curve.StartPoint, curve.EndPoint));
			}
			path3D.Orient(true);
			
			int i = 0;
			foreach (ICurve3D curve in path3D.Curves)
			{
				ICurve3D sourceCurve = null;
				// Find returns the first match, so curves with the same end points all map to one
				// source curve.
				if (i < curves.Count)
				{
					// Orient may reorder the path, so each source curve is paired with the oriented
					// segment that has its end points; a circle is kept only if its end meets the
					// start of that segment, within 0.0001.
					sourceCurve = curves.Find(c => (c.StartPoint.Equals(curve.StartPoint, 0.0001) && c.EndPoint.Equals(curve.EndPoint, 0.0001)) || (c.StartPoint.Equals(curve.EndPoint, 0.0001) && c.EndPoint.Equals(curve.StartPoint, 0.0001)));
					if (sourceCurve != null && (sourceCurve.CurveType == CurveType.Circle) && (sourceCurve.EndPoint.Equals(curve.StartPoint, 0.0001)))
					{
						if (finalList == null)
							finalList = new List<ICurve3D>();
						finalList.Add(sourceCurve);
					}
				}
				i++;
			}
			return finalList;
		}

		private void SetHolesProcessToNoTooling(List<PartContour> contours, List<PartHole> holes)
		{
			if ((contours !=null) && (contours.Count > 0) && (holes!=null) && (holes.Count > 0))
			{				
				List<PartHole> circlePartGrids = holes.FindAll(hole => hole.RefPoints.Plane == PartPlane.Plane1);
				List<PartHole> HolesList = circlePartGrids?.FindAll(hole => hole.Path3D.IsCircle(1e-06));

				List<int> addedIds = new List<int>(); 

				foreach (var contour in contours)
				{
					if (contour.Type == PartContourType.Tool)
					{
						if (contour.Contour.IsCircle(1e-06))
						{
							Circle3D circle3D = (Circle3D)contour.Contour.Curves[0];
							// Only start points are compared, within 0.001, so a hole matches a
							// contour circle whose start lies, say, 0.0005 from the hole's start.
							PartHole foundHoles = HolesList.Find(new Predicate<PartHole>(hole => hole.Path3D.StartPoint.DistanceTo(circle3D.StartPoint) <= 0.001));
							if (foundHoles != null)
							{
								// Each hole marks at most one contour: a later tool circle
								// matching the same hole keeps its ToolCode.
								if (!addedIds.Contains(foundHoles.Id))
								{
									addedIds.Add(foundHoles.Id);
									contour.ToolCode = "NO_TOOLING";
								}
							}
						}
					}
				}
			}
		}
		#endregion
	}
}
