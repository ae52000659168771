/*
 * Drives drafting for one part identified by actionCode. The first doAction opens the part, saves
 * its geometry, calls back the caller, prepares bevels, stores the part's Length and Width and
 * builds the remote tool list. The second doAction runs the auto-tooling formula for the part
 * against the cut machine's entity. AddPartMarking keeps only marking-plane entries and sends each
 * one, split into lines if needed, to addPartMarking, which writes macro text or font text.
 * AddContour adds one tooling call per contour, with that contour's chamfers, tool code and
 * optional starting point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.SolrozoConstants.IniFile;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry2D;
using Wpm.Implement.Manager;
using Actcut.ResourceManager;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Jalvavel.DorviLia.Wrapper.Drafter;
using Actcut.ResourceModel;
using Wpm.Schema.Kernel;
using Jalvavel.DorviLia.Wrapper.Interface;

namespace Jalvavel.DorviLia.Wrapper.V411.R1.Drafter
{
	public partial class DorviLiaDrafter : IDorviLiaDrafter
	{
		/// <summary>
		/// Returns false, with remoteTools left null, when vz is null or the part cannot be opened.
		/// On success it returns true with the built tool list.
		/// </summary>
		private bool doAction(IContext context, int actionCode, Action<int> onExitGeometry, out List<RemoteTool> remoteTools)
		{
			remoteTools = null;
			bool flag = this.vz == null;
			// The || short-circuits, so TryOpenMachinablePart is never called when vz is null.
			bool flag2 = flag || !this.TryOpenMachinablePart(actionCode, false);
			bool result;
			if (flag2)
			{
				result = false;
			}
			else
			{
				Log.WriteLog(LogEventType.Information, string.Format(bx.yx(22778), actionCode), "", "");
				this.vz.SaveGeometry();
				// The callback gets the same actionCode. It runs after SaveGeometry and before
				// PrepBevel.
				onExitGeometry(actionCode);
				Log.WriteLog(LogEventType.Information, string.Format(bx.yx(22743), actionCode), "", "");
				this.vz.PrepBevel();
				// If reading part info throws, the error is only logged and execution carries on
				// to building remote tools. Length and Width then keep their earlier values.
				try
				{
					DrafterPartInfo partInfo = this.vz.GetPartInfo();
					this.Length = partInfo.Length;
					this.Width = partInfo.Width;
				}
				catch (Exception ex)
				{
					Log.WriteLog(ex, bx.yx(22682), "", false);
				}
				remoteTools = this.buildRemoteTools(context);
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Unlike the overload above, this one does no null check on vz or on the cut machine
		/// returned.
		/// </summary>
		private void doAction(IContext context, int actionCode)
		{
			ICutMachine cutMachine = MachineManager.Create().GetCutMachine(context, actionCode);
			IEntity partEntity = context.EntityManager.GetEntity(actionCode, bx.yx(23016));
			ActcutManagerFormula.ExecuteAutoToolingFormula(context, this.vz, partEntity, cutMachine.MachineEntity);
		}
		private void AddPartMarking(IContext context, List<PartMarking> partMarkings)
		{
			bool flag = partMarkings != null && partMarkings.Count > 0;
			if (flag)
			{
				// flag2 is the electromarking choice passed on for every marking. flag3 makes the
				// techno style lookup run only once, at the first Aggrappo marking. Markings
				// handled before that one get false.
				bool flag2 = false;
				bool flag3 = false;
				foreach (PartMarking partContour in partMarkings)
				{
					bool flag4 = partContour.Plane == PartPlane.Marking;
					if (flag4)
					{
						bool flag5 = !flag3 && partContour.Process == PartMarkingProcess.Aggrappo;
						if (flag5)
						{
							TechnoStyleList technoStyleList = new DorviLiaDrafterRscEditor(context, this.vy).GetTechnoStyleList();
							bool flag6 = technoStyleList != null && ((List<TechnoStyle>)technoStyleList).Count > 0;
							if (flag6)
							{
								bool flag7 = ((List<TechnoStyle>)technoStyleList).Find(item => item.Name.Equals(bx.yx(23891), StringComparison.InvariantCultureIgnoreCase)) != null;
								if (flag7)
								{
									flag2 = true;
								}
							}
							flag3 = true;
						}
						// Empty text skips the multi-line check and is added as a single marking.
						bool flag8 = partContour.Text.Length > 0;
						if (flag8)
						{
							bool flag9 = partContour.Text.Contains(bx.yx(22966));
							if (flag9)
							{
								// The replacement changes the original marking's Text before it is
								// split with the argument 5.
								partContour.Text = partContour.Text.Replace(bx.yx(22966), Environment.NewLine);
								foreach (PartMarking splitedPartMarking in partContour.GetSplitedMultiLineMarking(5).ToList<PartMarking>())
								{
									this.addPartMarking(splitedPartMarking, partContour.Type, partContour.Process, flag2);
								}
								// continue stops the unsplit marking from also being added below.
								continue;
							}
						}
						this.addPartMarking(partContour, partContour.Type, partContour.Process, flag2);
					}
				}
			}
		}
		/// <summary>
		/// Stamping ignores processType and isElectromarking and writes macro text. Every other
		/// style writes font text with a computed fontType.
		/// </summary>
		private void addPartMarking(PartMarking partMarking, MarkingStyleProcess stampingStlye, PartMarkingProcess processType, bool isElectromarking)
		{
			bool flag = stampingStlye == MarkingStyleProcess.Stamping;
			if (flag)
			{
				this.vz.AddMacroText(partMarking.Text, partMarking.Height, partMarking.Point.X, partMarking.Point.Y, partMarking.Angle);
			}
			else
			{
				int fontType = 0;
				bool flag2 = processType == PartMarkingProcess.Aggrappo && isElectromarking;
				if (flag2)
				{
					Mark3DProcessQuality processQuality = partMarking.ProcessQuality;
					// Default uses processType's numeric value, the two Puntinatura qualities give
					// 5 and 6, and any other quality leaves fontType at 0.
					switch (processQuality)
					{
						case Mark3DProcessQuality.Default:
							fontType = (int)processType;
							break;
						case Mark3DProcessQuality.PuntinaturaSopra:
							fontType = 5;
							break;
						case Mark3DProcessQuality.PuntinaturaSotto:
							fontType = 6;
							break;
					}
				}
				else if (processType == PartMarkingProcess.Microciseli)
				{
					fontType = 7;
				}
				else
				{
					fontType = (int)processType;
				}
				this.vz.AddFontText(partMarking.Text, fontType, partMarking.Height, partMarking.Point.X, partMarking.Point.Y, partMarking.Angle);
			}
		}
		/// <summary>
		/// Returns false only for a null or empty contour list. Otherwise it returns true after
		/// handling every contour.
		/// </summary>
		private bool AddContour(IContext context, List<ValvoNia.Cad.Cam3D.Toolings.PartContour> partContours, List<ValvoNia.Cad.Cam3D.Toolings.PartChamfer> partChamfers, List<StartingPoint> starterPoints)
		{
			bool flag = partContours == null || partContours.Count == 0;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				List<PartChamfer> selectedChamfers = null;
				foreach (ValvoNia.Cad.Cam3D.Toolings.PartContour currentContour in partContours)
				{
					DorviLiaDrafter.bm contourScope = new DorviLiaDrafter.bm();
					contourScope.partContour = currentContour;
					// The chamfer list is selected again for each contour with that contour's
					// scope predicate. It stays null when partChamfers is null or empty.
					bool flag2 = partChamfers != null && partChamfers.Count > 0;
					if (flag2)
					{
						selectedChamfers = partChamfers.FindAll(new Predicate<PartChamfer>(contourScope.yd));
					}
					DorviLiaDrafterConstants.SubTooling subTooling = DorviLiaDrafterConstants.SubTooling.ExternalContour;
					bool flag3 = contourScope.partContour.Process == PartContourProcess.Notching;
					if (flag3)
					{
						subTooling = DorviLiaDrafterConstants.SubTooling.Notch;
					}
					StartingPointSolrozo solrozoSp = null;
					DorviLiaDrafterConstants.MachiningSide? forcedMachiningSide = default;
					bool flag4 = starterPoints != null && starterPoints.Count > 0;
					if (flag4)
					{
						// A side is forced only when a specific starting point is found. A
						// non-Interno contour gets Interior and an Interno contour gets External.
						solrozoSp = this.getSpecificPoint(contourScope.partContour, starterPoints, contourScope.partContour.Type);
						bool flag5 = solrozoSp != null;
						if (flag5)
						{
							bool flag6 = contourScope.partContour.Type != PartContourType.Interno;
							if (flag6)
							{
								forcedMachiningSide = DorviLiaDrafterConstants.MachiningSide.Interior;
							}
							else
							{
								forcedMachiningSide = DorviLiaDrafterConstants.MachiningSide.External;
							}
						}
					}
					// Forato drilling contours use a fixed tool code and no chamfers. Both
					// branches pass Tooling.DRILLING.
					bool flag7 = contourScope.partContour.Type == PartContourType.Forato && contourScope.partContour.Process == PartContourProcess.Drilling;
					if (flag7)
					{
						this.addDrawingTooling(context, contourScope.partContour.Contour.Curves, DorviLiaDrafterConstants.Tooling.DRILLING, subTooling, 0.0, null, bx.yx(23170), 0.0, solrozoSp, DorviLiaDrafter.bj.Auto, forcedMachiningSide);
					}
					else
					{
						// A null ToolCode falls back to a fixed default code.
						string toolCode = contourScope.partContour.ToolCode ?? bx.yx(23154);
						this.addDrawingTooling(context, contourScope.partContour.Contour.Curves, DorviLiaDrafterConstants.Tooling.DRILLING, subTooling, 0.0, selectedChamfers, toolCode, 0.0, solrozoSp, DorviLiaDrafter.bj.Auto, forcedMachiningSide);
					}
				}
				result = true;
			}
			return result;
		}
	}
}
