/*
 * Turns part holes into punch hits or cut profiles on the drafter object, rotates offcuts, and
 * builds a list of the tools a program uses. Hole drawing has a normal mode and a step mode, and
 * step mode checks the tooling grants for drilling and calibrated holes. Offcut rotation depends
 * on TryOpenOffcut, which creates the drafter when it is missing and, after a failure, retries
 * once with a reset. GetToolsOfMove counts tool codes across every profile element, then keeps
 * only the codes the resource editor can resolve.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Actcut.ActcutModelManager;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter
{
	public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
	{
		/// <summary>
		/// Changes the argument in place and returns it. A path that is a circle within 1e-06 is
		/// rebuilt as two arcs: from the start point to the point at parameter 0.5, then back to
		/// the start. Any other path is returned unchanged.
		/// </summary>
		private static Path3D FilletPath3D(Path3D encourbarc3d)
		{
			bool flag = encourbarc3d.IsCircle(1e-06);
			if (flag)
			{
				// The three points are read before Curves.Clear because they are computed from the
				// curves being removed.
				Point3D midPoint = encourbarc3d.MidPoint;
				Point3D startPoint = encourbarc3d.StartPoint;
				Point3D halfPoint = encourbarc3d.PointAt(0.5);
				encourbarc3d.Curves.Clear();
				encourbarc3d.Curves.Add(new Arc3D(midPoint, startPoint, halfPoint, 0.1));
				encourbarc3d.Curves.Add(new Arc3D(midPoint, halfPoint, startPoint, 0.1));
			}
			return encourbarc3d;
		}

		/// <summary>
		/// Hidden holes produce nothing. Punching becomes a punch at the contour MidPoint X/Y.
		/// Every other process, drilling included, is cut with the kerf geometry code and depth 0
		/// instead of the hole's own tool and depth.
		/// </summary>
		private void DrawHolesNormalMode(IContext ctx, PartHole hole)
		{
			bool flag = hole.Status == ToolingStatus.Hidden;
			if (!flag)
			{
				Path3D contour = hole.GetContour(false);
				if (hole.Process == PartHoleProcess.Punching)
				{
					this.m_DrafterObj.AddPunch(hole.ToolCode, contour.MidPoint.X, contour.MidPoint.Y, hole.Angle, hole.Depth);
				}
				else
				{
					this.AddSingleProfile(ctx, contour.Curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0.0, null, SolrozoCamDrafterConstants.KERF_GEOM_CODE, 0.0, null, JoiningStyle.Auto, null);
				}
			}
		}

		/// <summary>
		/// Punching becomes a punch hit. Any process other than drilling becomes a cut contour with
		/// the hole's own tool and depth. Drilling is drawn only when the grants allow it.
		/// </summary>
		private void DrawHolesStepMode(IContext ctx, PartHole hole, SolrozoCamDrafterToolingGrants grants)
		{
			bool flag = hole.Status == ToolingStatus.Hidden;
			if (!flag)
			{
				PartHoleProcess process = hole.Process;
				if (process == PartHoleProcess.Punching)
				{
					Path3D contour = hole.GetContour(false);
					this.m_DrafterObj.AddPunch(hole.ToolCode, contour.MidPoint.X, contour.MidPoint.Y, hole.Angle, hole.Depth);
					return;
				}
				if (process != PartHoleProcess.Drilling)
				{
					Path3D contour2 = hole.GetContour(false);
					this.AddSingleProfile(ctx, contour2.Curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0.0, null, hole.ToolCode, hole.Depth, null, JoiningStyle.Auto, null);
					return;
				}
				// If the grants do not allow drilling, a drilling hole is dropped without any
				// output.
				if (grants.DrillingEnabled)
				{
					string text = hole.ToolCode;
					Path3D path3D = FilletPath3D(hole.GetContour(false));
					bool flag2 = grants.TrueHoleEnabled;
					if (flag2)
					{
						// Calibrated holes switch to the mini kerf code only when the true-hole
						// grant is also on. Otherwise the hole's ToolCode is kept. Depth is always
						// 0 here.
						bool flag3 = hole.Quality == PartHoleQuality.Calibrate;
						if (flag3)
						{
							text = SolrozoCamDrafterConstants.KERF_MINI_CODE;
						}
					}
					this.AddSingleProfile(ctx, path3D.Curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0.0, null, text, 0.0, null, JoiningStyle.Auto, null);
				}
			}
		}

		/// <summary>
		/// The null check runs before TryOpenOffcut, so this method never creates a drafter. Any
		/// exception from rotating or saving gives false.
		/// </summary>
		private bool RotateOffcut(IContext ctx, int solrozoOffcutId, double angle)
		{
			bool result = false;
			bool flag = this.m_DrafterObj == null || !this.TryOpenOffcut(solrozoOffcutId, false);
			if (flag)
			{
				return false;
			}
			try
			{
				this.m_DrafterObj.RotatePart(angle);
				this.m_DrafterObj.SaveOffcut();
				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// On .NET Framework this attribute lets the catch receive corrupted-state exceptions, such
		/// as access violations, instead of the process ending.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false)
		{
			bool result;
			try
			{
				bool flag = initDrafter;
				if (flag)
				{
					this.Dispose();
				}
				bool flag2 = this.m_DrafterObj == null;
				if (flag2)
				{
					this.Init();
				}
				this.m_DrafterObj.OpenOffcut(solrozoOffcutId);
			}
			catch (Exception value)
			{
				Log.WriteLog(value, "ERROR", "", false);
				bool flag3 = initDrafter;
				if (flag3)
				{
					result = false;
				}
				else
				{
					// The first failure logs the error and retries once with initDrafter true. A
					// second failure returns false, so recursion goes at most two calls deep.
					result = this.TryOpenOffcut(solrozoOffcutId, true);
				}
				return result;
			}
			return true;
		}

		private Dictionary<string, ToolCounter> GetCounterByToolCode(IContext ctx)
		{
			int num = this.m_DrafterObj.FirstProfile(out int num2);
			Dictionary<string, ToolCounter> dictionary = new Dictionary<string, ToolCounter>();
			// Profile and element ids above zero are valid. Zero or below ends each walk.
			while (num > 0)
			{
				int elemType = 0;
				int num3 = this.m_DrafterObj.FirstElement(num, ref elemType);
				while (num3 > 0)
				{
					string elementTool = this.m_DrafterObj.GetElementTool(num3);
					bool flag = !string.IsNullOrEmpty(elementTool);
					if (flag)
					{
						bool isChamfer = false;
						// The chamfer kerf code is counted under the "CHANFREIN" key only when the
						// drafter reports a chamfer.
						bool flag2 = elementTool == ParametersConstants.KERF_CHANFREIN_CODE;
						if (flag2)
						{
							bool flag3 = this.m_DrafterObj.HasChamfer();
							if (flag3)
							{
								elementTool = "CHANFREIN";
								isChamfer = true;
							}
						}
						ToolCounter entityCounter;
						bool flag4 = dictionary.TryGetValue(elementTool, out entityCounter);
						if (flag4)
						{
							// An existing counter is incremented only if its element type matches,
							// or either type is 0 or 8. For example, stored type 1 against element
							// type 2 skips the element, while element type 8 is counted.
							bool flag5 = entityCounter.ElementType != elemType && elemType * entityCounter.ElementType != 0 && entityCounter.ElementType != 8 && elemType != 8;
							if (!flag5)
							{
								ToolCounter.AddCount(entityCounter, isChamfer);
							}
						}
						else
						{
							// The counter keeps the element type of the first element that has
							// this tool.
							dictionary.Add(elementTool, new ToolCounter(elemType, isChamfer));
						}
					}
					num3 = this.m_DrafterObj.NextElement(num, ref elemType);
				}
				num = this.m_DrafterObj.NextProfile(ref num2);
			}
			return dictionary;
		}

		private List<Jalvavel.Solrozo.Base.Model.RemoteTool> GetToolsOfMove(IContext ctx)
		{
			Dictionary<string, ToolCounter> counterByToolCode = this.GetCounterByToolCode(ctx);
			SolrozoCamDrafterRscEditor solrozoCamDrafterRscEditor = new SolrozoCamDrafterRscEditor(ctx, this.m_CutMachineId);
			List<Jalvavel.Solrozo.Base.Model.RemoteTool> list = new List<Jalvavel.Solrozo.Base.Model.RemoteTool>();
			foreach (KeyValuePair<string, ToolCounter> current in counterByToolCode)
			{
				// Codes the editor cannot resolve are left out. Qty is the counted number of
				// elements.
				string toolByIdentString = solrozoCamDrafterRscEditor.GetToolByIdentString(current.Key);
				bool flag = toolByIdentString != null;
				if (flag)
				{
					Jalvavel.Solrozo.Base.Model.RemoteTool item = new Jalvavel.Solrozo.Base.Model.RemoteTool
					{
						Code = current.Key,
						Libelle = toolByIdentString,
						Qty = current.Value.Counter
					};
					list.Add(item);
				}
			}
			return list;
		}
	}
}
