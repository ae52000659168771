/*
 * Builds one drafter profile from a chain of 3D curves, taken as 2D points, and then decorates its
 * elements with chamfers and an optional lead-in/lead-out attack. DrawCurve opens the profile at
 * the first curve and sets its kerf side. It emits one element per curve through AddElement and
 * walks the drafter's element list in step, so that chamfers from SetChamfer and GetChamferInfo
 * can target the matching element. After EndProfile, the part is saved and SetAttack and
 * GetAttackInfo place the attack on the element whose curve matches the starting point.
 */
using Actcut.ActcutModelManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Solrozo.Base.Model;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
{
	public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
	{
		/// <summary>
		/// Curves found in the list from GetFilteredUniqueCurves are drawn end-to-start: the
		/// profile opens at their end point and arcs get a negated radius. The optional machining
		/// side is added to the tool code, and the starting point's attack is applied only after
		/// the profile is closed.
		/// </summary>
		private void DrawCurve(IContext context, List<ICurve3D> curveList, SolrozoCamDrafterConstants.Tooling tool, SolrozoCamDrafterConstants.SubTooling subTool, double offset = 0.0, List<PartChamfer> partChamfers = null, string comment = null, double toolDepth = 0.0, StartingPointSolrozo startingPoint = null, CompensationSide kerfType = CompensationSide.Auto, Nullable<SolrozoCamDrafterConstants.MachiningSide> _MachiningSide = null)
		{
			int curveIndex = 0;
			int profile = 0;
			int element = 0;
			int elementInfo = 0;
			int attackElement = 0;
			int rotation = 0;
			List<ICurve3D> reversedCurves = GetFilteredUniqueCurves(curveList);
			// When some but not all list entries are reversed, the chain is rotated so that it
			// opens on the first curve not in the reversed list. For [A,B,C,D] with A and B
			// reversed, i becomes 2 and the chain becomes [C,D,A,B] with rotation 2.
			if (reversedCurves != null && reversedCurves.Count > 0 && reversedCurves.Count < curveList.Count)
			{
				int i = 0;
				for (i = 0; i < curveList.Count; i++)
				{
					if (!reversedCurves.Exists(elt => curveList[i].Equals(elt)))
					{
						break;
					}
				}
				// If every curve matches, the scan ends with i equal to Count and the "rotated"
				// list keeps the original order. The modulo in the chamfer lookup then maps each
				// index to itself.
				if (i != 0)
				{
					List<ICurve3D> rotated = new List<ICurve3D>();
					for (int j = i; j < curveList.Count; j++)
					{
						rotated.Add(curveList[j]);
					}
					for (int k = 0; k < i; k++)
					{
						rotated.Add(curveList[k]);
					}
					curveList = rotated;
					rotation = i;
				}
			}
			bool first = true;
			foreach (ICurve3D curve in curveList)
			{
				if (first)
				{
					// The machining side's integer value is added on top of the tool code, so the
					// side is encoded in the profile's tool number.
					int toolCode = (int)tool;
					if (_MachiningSide.HasValue)
					{
						toolCode += (int)_MachiningSide.Value;
					}
					if (reversedCurves == null || !reversedCurves.Exists(x => curve.Equals(x)))
					{
						this.pDrafterModule.NewProfile(toolCode, (int)subTool, offset,
							((Point2D)curve.StartPoint).X, ((Point2D)curve.StartPoint).Y);
					}
					else
					{
						this.pDrafterModule.NewProfile(toolCode, (int)subTool, offset, ((Point2D)curve.EndPoint).X,
							((Point2D)curve.EndPoint).Y);
					}
					profile = this.pDrafterModule.GetLastCreatedProfile();
					// Auto leaves the drafter's default compensation. The other three values each
					// call their own kerf setter on the profile just created.
					if (kerfType != CompensationSide.Auto)
					{
						switch (kerfType)
						{
							case CompensationSide.Neutral:
							{
								this.pDrafterModule.SetProfileNeutralKerf(profile);
								break;
							}
							case CompensationSide.Left:
							{
								this.pDrafterModule.SetProfileLeftKerf(profile);
								break;
							}
							case CompensationSide.Right:
							{
								this.pDrafterModule.SetProfileRightKerf(profile);
								break;
							}
						}
					}
					first = false;
				}
				CurveType curveType = curve.CurveType;
				if (curveType == CurveType.Segment)
				{
					// Segments pass zero radius and zero centre, so only the target point in the
					// first coordinate pair matters.
					this.AddElement(((Point2D)curve.EndPoint).X,
						((Point2D)curve.EndPoint).Y, 0, 0, 0, comment, toolDepth);
				}
				else if (curveType == CurveType.Arc)
				{
					Arc3D arc = (Arc3D)curve;
					if (reversedCurves == null || !reversedCurves.Exists(x => curve.Equals(x)))
					{
						this.AddElement(((Point2D)arc.EndPoint).X,
							((Point2D)arc.EndPoint).Y, ((Circle3D)arc).Radius,
							((Point2D)((Circle3D)arc).Center).X, ((Point2D)((Circle3D)arc).Center).Y,
							comment, toolDepth);
					}
					else
					{
						// A reversed arc targets its start point and passes a negative radius,
						// which signals the opposite direction of travel to the drafter.
						this.AddElement(((Point2D)arc.StartPoint).X,
							((Point2D)arc.StartPoint).Y, -((Circle3D)arc).Radius,
							((Point2D)((Circle3D)arc).Center).X, ((Point2D)((Circle3D)arc).Center).Y,
							comment, toolDepth);
					}
				}
				else if (curveType == CurveType.Circle)
				{
					Circle3D circle = (Circle3D)curve;
					// For a circle, the start point is passed in the slots that arcs use for the end
					// point, and the circle's centre in the centre slots.
					this.AddElement(((Point2D)circle.StartPoint).X, ((Point2D)circle.StartPoint).Y,
						circle.Radius, ((Point2D)circle.Center).X, ((Point2D)circle.Center).Y, comment,
						toolDepth);
				}
				// The first pass fetches the profile's first element and later passes step
				// forward, so element stays paired with the curve just added.
				if (element == 0)
				{
					element = this.pDrafterModule.FirstElement(profile, ref elementInfo);
				}
				else
				{
					element = this.pDrafterModule.NextElement(profile, element, ref elementInfo);
				}
				// curveIndex counts curves in the rotated order; the rotation offset maps it back to
				// the original order that CurvesId refers to. Only the first chamfer that lists the
				// index is applied.
				if (partChamfers != null && partChamfers.Count > 0)
				{
					foreach (PartChamfer chamfer in partChamfers)
					{
						// Example: with rotation 2 of four curves, curveIndex 0 checks original
						// index 2, and curveIndex 3 checks (3+2)%4 = 1.
						if (!chamfer.CurvesId.Contains((curveIndex + rotation) % curveList.Count))
						{
							continue;
						}
						this.SetChamfer(context, chamfer, element);
						break;
					}
				}
				if (startingPoint != null)
				{
					// The curve is matched by reference, and only the first matching element is
					// kept as the attack element.
					if (attackElement == 0 && startingPoint.Curve == curve)
					{
						attackElement = element;
					}
				}
				curveIndex++;
			}
			this.pDrafterModule.EndProfile();
			if (startingPoint != null)
			{
				if (attackElement != 0)
				{
					// The part is saved before the attack is set, and neither step runs when no
					// curve matched the starting point.
					this.pDrafterModule.SaveMachinablePart(true);
					this.SetAttack(context, startingPoint, attackElement);
				}
			}
		}

		/// <summary>
		/// A non-zero toolDepth takes precedence and also carries the comment. The comment-only
		/// overload is used only when the depth is zero, and the plain overload only when both are
		/// absent.
		/// </summary>
		private void AddElement(double beg_x, double beg_y, double radius, double end_x, double end_y,
			string comment = null, double toolDepth = 0.0)
		{
			if (toolDepth != 0)
			{
				this.pDrafterModule.AddElementToolDepth(beg_x, beg_y, radius, end_x, end_y, comment, toolDepth);
				return;
			}
			if (comment != null)
			{
				this.pDrafterModule.AddElementTool(beg_x, beg_y, radius, end_x, end_y, comment);
				return;
			}
			this.pDrafterModule.AddElement(beg_x, beg_y, radius, end_x, end_y);
		}

		private void SetChamfer(IContext context, PartChamfer chamfer, int element)
		{
			ChamferInfo chamferInfo = this.GetChamferInfo(chamfer);
			this.pDrafterModule.SetChamfer(element, chamferInfo);
			// Any process other than milling gets the coping saw reference tool and raises
			// UseOffset, then returns without looking up a milling tool.
			if (chamfer.Process != PartContourProcess.Milling)
			{
				this.pDrafterModule.SetElementTool(element, SolrozoCamDrafterConstants.ToolManagements.CopingSawReference);
				UseOffset = true;
				return;
			}
			SolrozoCamDrafterRscEditor editor = new SolrozoCamDrafterRscEditor(context, this.CutMachineId);
			// The milling tool is read from the cutting machine's resources. When no tool is
			// found, the chamfer stays on the element without a tool assignment and DorrevikToExt
			// is left unchanged.
			string str = editor.GetTool(new Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.Milling(), null);
			if (!string.IsNullOrEmpty(str))
			{
				this.pDrafterModule.SetElementTool(element, str);
				DorrevikToExt = true;
			}
		}

		private ChamferInfo GetChamferInfo(PartChamfer chamfer)
		{
			// All dimensions are copied first, so each case below only overrides the type and the
			// angles that differ for its side.
			ChamferInfo chamferInfo = new ChamferInfo()
			{
				ChamferType = ChamferType.None,
				HeelHeight = chamfer.HeelHeight,
				HeelPosition = chamfer.HeelPosition,
				Radius = chamfer.Radius,
				LowerAngle = chamfer.Angle2,
				UpperAngle = chamfer.Angle,
				BearingLength = chamfer.HeelWidth
			};
			// Hollow_Round and Hollow_Square_Extrude keep ChamferType.None but still carry
			// the copied dimensions.
			switch (chamfer.Type)
			{
				case PartChamferType.Bevel:
				{
					// For near-edge bevels the angle goes to the upper side and the lower side is
					// zeroed. Far-edge bevels mirror this.
					if (chamfer.Side == PartChamferSide.NearEdge)
					{
						chamferInfo.ChamferType = ChamferType.Lato1InclinatoEspanso;
						chamferInfo.UpperAngle = chamfer.Angle;
						chamferInfo.LowerAngle = 0.0;
					}
					else
					{
						chamferInfo.ChamferType = ChamferType.Lato2InclinatoEspanso;
						chamferInfo.UpperAngle = 0.0;
						chamferInfo.LowerAngle = chamfer.Angle;
					}
					break;
				}
				case PartChamferType.ContouredBevel:
				{
					if (chamfer.Side == PartChamferSide.NearEdge)
					{
						chamferInfo.ChamferType = ChamferType.Lato1ContornatoEspanso;
						chamferInfo.UpperAngle = chamfer.Angle;
						chamferInfo.LowerAngle = 0.0;
					}
					else
					{
						chamferInfo.ChamferType = ChamferType.Lato2ContornatoEspanso;
						chamferInfo.UpperAngle = 0.0;
						chamferInfo.LowerAngle = chamfer.Angle;
					}
					break;
				}
				case PartChamferType.Bearing:
				{
					chamferInfo.ChamferType = ChamferType.BevelFissoEspanso;
					break;
				}
				case PartChamferType.Radius:
				{
					chamferInfo.ChamferType = ChamferType.PersonalizzatoEspanso;
					break;
				}
				case PartChamferType.Custom:
				{
					if (chamfer.Side == PartChamferSide.NearEdge)
					{
						chamferInfo.ChamferType = ChamferType.SpigoloBAi;
						chamferInfo.UpperAngle = chamfer.Angle;
						chamferInfo.LowerAngle = 0.0;
					}
					else
					{
						// The far-edge Custom case keeps the copied angles, with Angle as upper
						// and Angle2 as lower.
						chamferInfo.ChamferType = ChamferType.SpigoloBAe;
					}
					break;
				}
				case PartChamferType.OxyCutHeel:
				{
					if (chamfer.Side == PartChamferSide.NearEdge)
					{
						chamferInfo.ChamferType = ChamferType.SpigoloAAi;
						chamferInfo.UpperAngle = chamfer.Angle;
						chamferInfo.LowerAngle = chamfer.Angle2;
					}
					else
					{
						// On the far edge the two OxyCutHeel angles are swapped relative to the
						// near edge.
						chamferInfo.ChamferType = ChamferType.SpigoloAAe;
						chamferInfo.LowerAngle = chamfer.Angle;
						chamferInfo.UpperAngle = chamfer.Angle2;
					}
					break;
				}
				case PartChamferType.OxyCutBevel:
				// Both oxy-cut bevel types keep ChamferType.None.
				case PartChamferType.OxyCutCountersink:
				{
					break;
				}
				case PartChamferType.Rebate:
				{
					// Rebate additionally fills StartAngle and EndAngle from the two chamfer
					// angles.
					chamferInfo.ChamferType = ChamferType.DoppioArcoEspanso;
					chamferInfo.StartAngle = chamfer.Angle;
					chamferInfo.EndAngle = chamfer.Angle2;
					break;
				}
			}
			return chamferInfo;
		}

		private void SetAttack(IContext context, StartingPointSolrozo startingPoint, int element)
		{
			AttackInfo attackInfo = this.GetAttackInfo(startingPoint, startingPoint.ExtraLenghtIn);
			double position = 1.0;
			// A Position in [0,1] is used as given. Any other value makes the position come from
			// the starting point's Location, measured against the curve's ends with a 0.01
			// tolerance.
			if (startingPoint.Position >= 0.0 && startingPoint.Position <= 1.0)
			{
				position = startingPoint.Position;
			}
			else
			{
				PointF location = ((StartingPoint)startingPoint).Location;
				Point2D point = new Point2D(location.X, location.Y);
				double startDistance = ((Point2D)startingPoint.Curve.StartPoint).DistanceTo(point);
				// The scale runs backwards along the curve: a point at the start gives 1.0 and a
				// point at the end gives 0.0.
				if (startDistance < 0.01)
				{
					position = 1.0;
				}
				else
				{
					double endDistance = ((Point2D)startingPoint.Curve.EndPoint).DistanceTo(point);
					if (endDistance < 0.01)
					{
						position = 0.0;
					}
					else
					{
						// A point inside the curve turns off lead alignment and forces 45° lead
						// angles. Example: startDistance 3 and endDistance 1 give 1 - 3/4 = 0.25,
						// rounded to a 0.01 step.
						attackInfo.AlignIn = false;
						attackInfo.AlignOut = false;
						attackInfo.AngleIn = 45.0;
						attackInfo.AngleOut = 45.0;
						position = ValvoNia.Base.Tools.Math.Round(1.0 - startDistance / (startDistance + endDistance), 0.01, false);
					}
				}
			}
			this.pDrafterModule.SetAttack(element, position, attackInfo);
		}

		private AttackInfo GetAttackInfo(StartingPoint startingPoint, double extraLengthIn = 0.0)
		{
			// The lead-in type forms the tens digit and the lead-out type the units digit. Lead-in
			// type 2 with lead-out type 3 gives attack type 23.
			int attackType = (int)startingPoint.LeadIn.Type * 10 + (int)startingPoint.LeadOut.Type;
			AttackInfo attackInfo = new AttackInfo()
			{
				AttackType = (AttackType)attackType,
				AttackMode = default(AttackMode),
				LengthOrRadiusIn = startingPoint.LeadIn.Value,
				LengthOrRadiusOut = startingPoint.LeadOut.Value,
				MaterialType = default(MaterialType)
			};
			// A null Align value becomes false through GetValueOrDefault.
			attackInfo.AlignIn = (startingPoint.LeadIn != null ? startingPoint.LeadIn.Align : null).GetValueOrDefault();
			attackInfo.AlignOut = (startingPoint.LeadOut != null ? startingPoint.LeadOut.Align : null).GetValueOrDefault();
			attackInfo.ExtraLenghtIn = extraLengthIn;
			return attackInfo;
		}
	}
}
