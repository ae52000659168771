/*
 * Turns a part hole tooling into drafter operations: a punch at the hole centre, a resized contour
 * cut, a cut along a sloped outline, or a sequence of macro tools. BuildHole picks the route from
 * the hole's process, its status and the grants. Round-type processes end in a punch unless the
 * macro route handles them, while slots end in a contour cut. Drill2 caches each hole's macro tool
 * list in _raccordMacroToolDictionnary, so the first lookup is reused. AddChamfer deletes an
 * existing drafter profile that matches the hole, and it runs before the punch for bevel holes.
 */
using Actcut.ActcutModelManager;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Linq;
using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;
using Wpm.Implement.Manager;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter
{
	public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
	{
		private void BuildHole(IContext context, PartHole partTooling, SolrozoCamDrafterToolingGrants grants)
		{
			// A chamfer applies only to bevel-origin holes, and only when pre-bevel chamfering is
			// on or the chamfer height is forced.
			var isChamfer = partTooling.Origin == ToolingOrigin.Bevel && (_withChamferPreBevel || _chamferHeightForced);
			switch (partTooling.Process)
			{
				case PartHoleProcess.Punching:
				case PartHoleProcess.Drilling:
				case PartHoleProcess.Stamp:
				case PartHoleProcess.HRound:
					// Generated holes are skipped, so nothing is drafted for them.
					if (partTooling.Status == ToolingStatus.Generated)
					{
						return;
					}
					if (grants.HMillEnabled)
					{
						// The chamfer is added even when the macro route below then takes over.
						if (isChamfer)
							AddChamfer(context, partTooling);
						// Only "_RETURN" tool codes try the macro route; if Drill2 finds no macro
						// tools, the code falls through to the plain punch.
						if (partTooling.ToolCode.Contains("_RETURN") && Drill2(context, partTooling))
							return;
					}
					var circle = partTooling.GetContour();
					// The punch sits at the contour's midpoint with z 0 and the hole's depth.
					_drafterModule.AddPunch(partTooling.ToolCode, circle.MidPoint.X, circle.MidPoint.Y, 0, partTooling.Depth);
					break;
				case PartHoleProcess.Slot:

					// A slot needs either the drilling grant or the pointing grant, otherwise it
					// is not drafted.
					if (partTooling.Status == ToolingStatus.Generated ||
					    (!grants.DrillingEnabled && !grants.PointingEnabled))
						return;

					// Any nonzero slope angle sends the slot to Slope, which skips the helix,
					// sawing and true-hole checks.
					if (partTooling.SlopedAngle != 0)
					{
						this.Slope(context, partTooling);
						break;
					}

					var hasHelix = false;
					var isSawing = false;
					if (grants.HoleSpecificTooling != null)
					{
						// hasHelix and isSawing are true only when this hole's id is in the lists
						// stored under keys 22 and 3. The out variable is reused for the second
						// lookup.
						if (grants.HoleSpecificTooling.TryGetValue(22, out var holesHelix))
							hasHelix = holesHelix.Contains(partTooling.Id);
						if (grants.HoleSpecificTooling.TryGetValue(3, out holesHelix))
							isSawing = holesHelix.Contains(partTooling.Id);
					}

					var cutHoleContour = GetResizedHole(partTooling.GetContour());
					if (!hasHelix && grants.TrueHoleEnabled && (partTooling.Quality == PartHoleQuality.Normal))
					{
						// The true-hole cut passes depth 0 and no starting point.
						DraftCurves(context, cutHoleContour.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, partTooling.ToolCode, 0, null, Direction.Auto, null);
						break;
					}
					if (grants.HMillEnabled && partTooling.ToolCode.Contains("_RETURN"))
					{
						if (Drill2(context, partTooling))
							break;
					}
					
					var sawcutPosition = Direction.Auto; 
					if (hasHelix)
						sawcutPosition = Direction.Right;
					
					StartingPointSolrozo StartingPoint = null;
					SolrozoCamDrafterConstants.MachiningSide? machiningSide = null;
					if (isSawing)
					{
						var firstCurve = partTooling.Path3D.Curves.First();
						if (firstCurve != null)
						{
							Point3D startPoint = null;
							// Only an arc or circle as the first curve gives a start point.
							// Otherwise StartingPoint and machiningSide stay null and go to
							// DraftCurves as null.
							switch (firstCurve.CurveType)
							{
								case CurveType.Arc:
									startPoint = ((Arc3D)firstCurve).StartPoint;
									break;
								case CurveType.Circle:
									startPoint = ((Circle3D)firstCurve).StartPoint;
									break;
							}

							if (startPoint != null)
							{
								StartingPoint =  BuildStartingLine(startPoint.X, startPoint.Y, false);
								machiningSide = SolrozoCamDrafterConstants.MachiningSide.External;
							}
						}
					}

					DraftCurves(context, cutHoleContour.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, partTooling.ToolCode, partTooling.Depth, StartingPoint, sawcutPosition, machiningSide);
					break;
			}
		}

		private void Slope(IContext context, PartHole partTooling)
		{
			// Keeps only the straight segments of the contour. It returns without drafting when
			// the contour is null or has no segments, and drafts to the Left, starting on the
			// first segment with an extra entry length of 5.
			var path3D = partTooling.GetContour(true);
			if (path3D?.Curves == null)
				return;
			var curves = path3D.Curves;
			curves = curves.Where(curve => curve.CurveType == CurveType.Segment).ToList();
			if (curves.Count == 0)
				return;
			var startPoint = BuildStartingArc(curves[0]);

			startPoint.ExtraLenghtIn = 5;
			startPoint.Position = 0;
			DraftCurves(context, curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, partTooling.ToolCode, 0, startPoint, Direction.Left, null);
		}

		private bool Drill2(IContext context, PartHole partTooling)
		{
			var circle = partTooling.GetContour();
			// The cache is keyed by the hole object, and empty lists are stored too, so a hole
			// with no macro tools is not looked up again.
			if (!_raccordMacroToolDictionnary.TryGetValue(partTooling, out var macroToolList))
			{
				var macroRscEditor = new SolrozoCamDrafterRscEditor(context, _cutMachineId);
				macroToolList = macroRscEditor.GetMacroToolList(partTooling);
				_raccordMacroToolDictionnary.Add(partTooling, macroToolList);
			}

			if (macroToolList.Count == 0)
				return false;
			foreach (var macroTool in macroToolList)
			{
				// Non-cut tools punch at the hole centre. Cut tools draft an external circle of
				// the tool's own diameter, resized like the slot contours.
				if (!macroTool.IsCutTool)
				{
					_drafterModule.AddPunch(macroTool.ToolCode, circle.MidPoint.X, circle.MidPoint.Y, 0, partTooling.Depth);
					continue;
				}

				var curves = new Path3D();
				curves.Curves.Add(new Circle3D(circle.MidPoint, macroTool.Diameter / 2));
				curves = GetResizedHole(curves);
				DraftCurves(context, curves.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, macroTool.ToolCode, 0, null, Direction.Auto, SolrozoCamDrafterConstants.MachiningSide.External);
			}
			// True tells the caller the hole is handled and the normal punch or contour must be
			// skipped.
			return true;
		}

		private void AddChamfer(IContext context, PartHole partTooling)
		{
			var path3D = partTooling.GetContour();
			var zCoordinate = path3D.MidPoint.Z;
			var temp = 0;
			double beginX = 0, beginY = 0, middleX = 0, middleY = 0, endX = 0, endY = 0;
			var chamferDepth = 0;
			// Walks every drafter profile. A profile counts only when its first element has a
			// positive id, temp comes back as 1 and there is no chamfer yet.
			for (var id = _drafterModule.FirstProfile(out var handle);
				id > 0;
				id = _drafterModule.NextProfile(ref handle))
			{
				var element = _drafterModule.FirstElement(id, ref temp);
				if (temp != 1 || element <= 0)
					continue;
				if (_drafterModule.GetChamfer(element).ChamferType != ChamferType.None)
					continue;
				_drafterModule.GetArc(element, ref beginX, ref beginY, ref middleX,
					ref middleY, ref endX, ref endY, ref chamferDepth);
				// The profile's end, begin and middle points are rebuilt at the hole's Z so they
				// compare with the hole's own contour.
				var p1 = new Point3D(endX, endY, zCoordinate);
				var p2 = new Point3D(beginX, beginY, zCoordinate);
				var p3 = new Point3D(middleX, middleY, zCoordinate);
				var arc = new Arc3D(p1, p2, p3, 0.1);
				// Deletes only the first match and then returns. For example, a 10 mm hole matches
				// an arc of radius 5.00004, since |10.00008 − 10| < 0.0001, when the centres lie
				// within 0.01.
				if (Math.Abs(arc.Radius * 2 - partTooling.Diameter) < 0.0001 &&
				    Point3D.Distance(arc.Center, partTooling.GetContour().MidPoint, 8) < 0.01)
				{
					_drafterModule.DeleteProfile(id);
					return;
				}
			}
		}
	}
}
