/*
 * Draws part holes on the drafter held in the field up, either as one punch at the contour centre
 * or as contour curves handed to vo, and turns circular drill contours into two arcs first. It
 * also opens an offcut, retrying once after disposing and reinitialising, and rotates and saves an
 * opened offcut. Lastly, it tallies the tool of each profile's first element and keeps those tools
 * that the resource editor can name, each with its count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.DorviLia.Wrapper.Drafter;
using Jalvavel.DorviLia.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;

namespace Jalvavel.DorviLia.Wrapper.V401.R1.Drafter
{
	public partial class DorviLiaDrafter : IDorviLiaDrafter, IDorviLiaBaseCommon
	{
		/// <summary>
		/// Changes the given path in place and returns that same instance. A path that is not a
		/// circle within 1E-06 comes back unchanged. A circle is rebuilt as two arcs that meet at
		/// the start point and at the point at parameter 0.5.
		/// </summary>
		private static Path3D SplitCircleIntoArcs(Path3D path)
		{
			bool flag = path.IsCircle(1E-06);
			if (flag)
			{
				// All three points are read before Clear, because afterwards the path no longer
				// holds the circle's curves.
				Point3D midPoint = path.MidPoint;
				Point3D startPoint = path.StartPoint;
				Point3D p = path.PointAt(0.5);
				path.Curves.Clear();
				path.Curves.Add(new Arc3D(midPoint, startPoint, p, 0.1));
				path.Curves.Add(new Arc3D(midPoint, p, startPoint, 0.1));
			}
			return path;
		}

		private void DrawPunchHole(IContext context, PartHole hole)
		{
			// Holes with status NotCreated draw nothing.
			bool flag = hole.Status != ToolingStatus.NotCreated;
			if (flag)
			{
				Path3D contour = hole.GetContour(false);
				bool flag2 = hole.Process == PartHoleProcess.Punching;
				if (flag2)
				{
					// Only the X and Y of the contour's MidPoint are used, so the punch sits at
					// the contour centre with the hole's angle and depth.
					this.up.AddPunch(hole.ToolCode, contour.MidPoint.X, contour.MidPoint.Y, hole.Angle, hole.Depth);
				}
				else
				{
					// Any process other than Punching draws the full contour with a fixed tool
					// string and depth 0.
					this.vo(context, contour.Curves, DorviLiaDrafterConstants.Tooling.Punching, DorviLiaDrafterConstants.SubTooling.Contour, 0.0, null, global::bu.xn(24604), 0.0, null, DorviLiaDrafter.bg.Auto, default(DorviLiaDrafterConstants.MachiningSide?));
				}
			}
		}

		private void DrawDrillHole(IContext context, PartHole hole, DorviLiaDrafterToolingGrants toolGrant)
		{
			bool flag = hole.Status != ToolingStatus.NotCreated;
			if (flag)
			{
				PartHoleProcess process = hole.Process;
				// The checks run in order: PunchingAndDrilling gives a single punch, and any other
				// process except Drilling gives the contour with the hole's own tool code and
				// depth. Only Drilling reaches the grant checks.
				bool flag5 = process == PartHoleProcess.PunchingAndDrilling;
				if (flag5)
				{
					Path3D contour = hole.GetContour(false);
					this.up.AddPunch(hole.ToolCode, contour.MidPoint.X, contour.MidPoint.Y, hole.Angle, hole.Depth);
					return;
				}
				bool flag6 = process != PartHoleProcess.Drilling;
				if (flag6)
				{
					Path3D contour3 = hole.GetContour(false);
					this.vo(context, contour3.Curves, DorviLiaDrafterConstants.Tooling.Punching, DorviLiaDrafterConstants.SubTooling.Contour, 0.0, null, hole.ToolCode, hole.Depth, null, DorviLiaDrafter.bg.Auto, default(DorviLiaDrafterConstants.MachiningSide?));
					return;
				}
				// When drilling is not granted, a drilling hole draws nothing.
				bool flag2 = !toolGrant.DrillingEnabled;
				if (flag2)
				{
					return;
				}
				string toolCode = hole.ToolCode;
				Path3D path3D = SplitCircleIntoArcs(hole.GetContour(false));
				// The true-hole tool replaces the hole's tool code only when the grant allows it
				// and the hole quality is IfDrillingToobig.
				bool flag4 = toolGrant.TrueHoleEnabled && hole.Quality == PartHoleQuality.IfDrillingToobig;
				if (flag4)
				{
					toolCode = global::bu.xn(24991);
				}
				this.vo(context, path3D.Curves, DorviLiaDrafterConstants.Tooling.Punching, DorviLiaDrafterConstants.SubTooling.Contour, 0.0, null, toolCode, 0.0, null, DorviLiaDrafter.bg.Auto, default(DorviLiaDrafterConstants.MachiningSide?));
			}
		}

		private bool RotateOffcut(IContext context, int solrozoOffcutId, double rotationAngle)
		{
			bool flag = this.up == null;
			// When up is null this returns false straight away, without letting TryOpenOffcut
			// initialise the drafter.
			bool flag2 = flag || !this.TryOpenOffcut(solrozoOffcutId, false);
			if (flag2)
			{
				return false;
			}
			bool result;
			try
			{
				this.up.RotatePart(rotationAngle);
				this.up.SaveOffcut();
				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The attribute lets the catch handle corrupted-state exceptions as well. A first failure
		/// is logged, then the call repeats once with initDrafter true, so at most two attempts are
		/// made.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false)
		{
			try
			{
				if (initDrafter)
				{
					this.Dispose();
				}
				bool flag2 = this.up == null;
				if (flag2)
				{
					this.Init();
				}
				this.up.OpenOffcut(solrozoOffcutId);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, global::bu.xn(24898), "", false);
				if (initDrafter)
				{
					return false;
				}
				return this.TryOpenOffcut(solrozoOffcutId, true);
			}
			return true;
		}

		private Dictionary<string, DorviLiaDrafter.bh> CountProfileTools(IContext context)
		{
			int elementType = 0;
			string text = null;
			int profileCursor;
			int thisProfile = this.up.FirstProfile(out profileCursor);
			Dictionary<string, DorviLiaDrafter.bh> dictionary = new Dictionary<string, DorviLiaDrafter.bh>();
			// Profiles are walked with a cursor until FirstProfile or NextProfile returns zero or
			// less. elementType is passed by ref and carries over from one profile to the next.
			for (; thisProfile > 0; thisProfile = this.up.NextProfile(ref profileCursor))
			{
				int element = this.up.FirstElement(thisProfile, ref elementType);
				if (element <= 0)
				{
					continue;
				}
				text = this.up.GetElementTool(element);
				bool flag2 = string.IsNullOrEmpty(text);
				if (flag2)
				{
					continue;
				}
				bool flag = false;
				bool flag3 = text == global::bu.xn(24834) && this.up.HasChamfer();
				if (flag3)
				{
					text = global::bu.xn(25314);
					flag = true;
				}
				DorviLiaDrafter.bh usage;
				bool flag4 = !dictionary.TryGetValue(text, out usage);
				if (flag4)
				{
					dictionary.Add(text, new DorviLiaDrafter.bh(elementType, flag));
				}
				else
				{
					// An existing entry is counted again unless the two element types differ, both
					// are non-zero and neither is 8. For example, stored 3 and new 5 is skipped,
					// while stored 3 and new 0 is counted.
					bool flag5 = usage.ElementType != elementType && elementType * usage.ElementType != 0 && usage.ElementType != 8 && elementType != 8;
					if (!flag5)
					{
						DorviLiaDrafter.bh.AddCount(usage, flag);
					}
				}
			}
			return dictionary;
		}

		private List<RemoteTool> GetRemoteTools(IContext context)
		{
			Dictionary<string, DorviLiaDrafter.bh> nums = this.CountProfileTools(context);
			DorviLiaDrafterRscEditor rscEditor = new DorviLiaDrafterRscEditor(context, this.uo);
			List<RemoteTool> result = new List<RemoteTool>();
			foreach (KeyValuePair<string, DorviLiaDrafter.bh> j in nums)
			{
				string toolByIdentString = rscEditor.GetToolByIdentString(j.Key);
				// Tools the editor cannot resolve are dropped, so the list can hold fewer entries
				// than the dictionary.
				if (toolByIdentString != null)
				{
					RemoteTool item = new RemoteTool
					{
						Code = j.Key,
						Libelle = toolByIdentString,
						Qty = j.Value.Counter
					};
					result.Add(item);
				}
			}
			return result;
		}
	}
}
