/*
 * Chooses how one part hole is machined. FindHoleTooling first picks a slot process from the
 * hole's own process, quality and depth, and falls back to the per-part WsParamGetter setting when
 * none of those decide it. It then hands the hole to drilling, tapping, thread milling, helical
 * milling, knockout or true-hole handling. Results come back two ways: a list of generated hole
 * parts from the drilling, tapping and helical paths, and in-place changes to the hole's process,
 * quality, tool code and status. The ToolExists overloads may already turn the hole into a true
 * hole or mark it not found before ProcessTrueholeAndStdTooling applies its own true-hole rules.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using NormeLin.Plm;
using NormeLin.Plm.WSPARAM;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Met
{
	public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {
		/// <summary>
		/// Determina la migliore lavorazione da associare al foro del dpr in base a utensili e parametri di ws
		/// </summary>
		/// <param name="forceRaster">Indica se bisogna forzare la raster in base ad eventuali dati dei pezzi delle permission (come maxRoundHoleDepth e trueHole)</param>
		private List<PartHole> FindHoleTooling(int idPart, string partCategory, PartHole hole, ref SolrozoCamDrafterToolingGrants drafterGrants, double sheetMaxThickness, bool forceRaster, DprGenerationMethod? dprGenerationMethod = null)
		{
			// Stays empty unless GenerateDPRForHole or HelicalProfile runs; every other branch
			// reports only by changing the hole itself.
			List<PartHole> drillingParts = new List<PartHole>();

			SlotProcess slotProcess = SlotProcess.Nessuno;
			bool trueHoleExclusive = false;
			PartHoleProperties holeProperties = new PartHoleProperties(hole);

			// Knockout is decided first, and each later check runs only while the process is still
			// Nessuno, so a burning hole or an unprocessed hole with depth never reaches the
			// true-hole checks.
			if(hole.Process == PartHoleProcess.BurningHole)
			{
				slotProcess = SlotProcess.Knockout;
			}
			else if (hole.Process == PartHoleProcess.NONE && holeProperties.Depth > 0)
			{
				slotProcess = SlotProcess.Knockout;
			}

			// A HighDefinition true hole always ends here as TrueHoleExclusive or
			// TrueHoleAndPunch, so the check below only sees true holes of other qualities.
			if(slotProcess == SlotProcess.Nessuno && hole.Process == PartHoleProcess.TrueHole && hole.Quality == PartHoleQuality.HighDefinition)
			{
				if (drafterGrants.TrueHoleEnabled && IsTrueHoleExclusiveAllowed(idPart, partCategory))
				{
					trueHoleExclusive = true;
					slotProcess = SlotProcess.TrueHoleExclusive;
				}
				else
				{
					slotProcess = SlotProcess.TrueHoleAndPunch;
				}
			}

			// The final true argument to IsTrueHoleAllowed is the same flag
			// ProcessTrueholeAndStdTooling passes; ToolExists passes false instead.
			if(slotProcess == SlotProcess.Nessuno && hole.Process == PartHoleProcess.TrueHole && drafterGrants.TrueHoleEnabled && WsParamGetter.IsTrueHoleAllowed(idPart, partCategory, holeProperties, sheetMaxThickness, true))
			{
				trueHoleExclusive = true;
				slotProcess = SlotProcess.TrueHoleExclusive;
			}

			// Only holes that none of the rules above classified use the part-level slot process
			// from WsParamGetter.
			if (slotProcess == SlotProcess.Nessuno)
				slotProcess = WsParamGetter.GetSlotProcess(idPart);

			switch (slotProcess)
			{
				case SlotProcess.Nessuno:
					{
						hole.Status = ToolingStatus.SearchedButNotFound;
						break;
					}
				case SlotProcess.TrueHoleAndPunch:
				case SlotProcess.TrueHoleExclusive:
					{
						// trueHoleExclusive is true only when one of the exclusive checks above
						// passed; for TrueHoleAndPunch it stays false, so
						// ProcessTrueholeAndStdTooling runs its own grant and WsParamGetter
						// checks.
						this.ProcessTrueholeAndStdTooling(idPart, partCategory, hole, drafterGrants, sheetMaxThickness, holeProperties, trueHoleExclusive);
						break;
					}
				case SlotProcess.Knockout:
					{
						// Overwrites the diameter derived by the PartHoleProperties constructor,
						// so the knockout works on the hole's own diameter.
						holeProperties.Diameter = hole.Diameter;
						ProcessKnockout(idPart, partCategory, hole, holeProperties, forceRaster, sheetMaxThickness, dprGenerationMethod);
						break;
					}
				case SlotProcess.MillingAndTrueHole:
					{
						// The int overload with 0 passes no tool-code list, and geometry is
						// converted with true here, unlike the false used in the
						// ThreadMillingComplex branches.
						if (drafterGrants.DrillingEnabled && ToolExists(idPart, partCategory, hole, ValvoNia.Base.Enums.ToolType.Tip, hole.Depth, drafterGrants.TrueHoleEnabled, 0, false, sheetMaxThickness))
						{
							List<ICurve3D> cycle = GeometryConversion(idPart, hole, true);
							drillingParts = this.GenerateDPRForHole(idPart, partCategory, hole, PartHoleProcess.Drilled, ref drafterGrants, sheetMaxThickness, cycle);
						}
						else
						{
							ProcessTrueholeAndStdTooling(idPart, partCategory, hole, drafterGrants, sheetMaxThickness, holeProperties, trueHoleExclusive);
						}
						break;
					}
				case SlotProcess.TapChipping:
					{
						// Code 57 is sent as a one-item list; if ToolExists fails, it may already
						// have set the process to TrueHole or the status to not found before the
						// fallback runs.
						if (ToolExists(idPart, partCategory, hole, ValvoNia.Base.Enums.ToolType.TapChipping, hole.Depth, drafterGrants.TrueHoleEnabled, 57, false, sheetMaxThickness))
						{
							List<ICurve3D> cycle = GeometryConversion(idPart, hole, true);
							drillingParts = this.GenerateDPRForHole(idPart, partCategory, hole, PartHoleProcess.TapChipping, ref drafterGrants, sheetMaxThickness, cycle);
						}
						else
						{
							ProcessTrueholeAndStdTooling(idPart, partCategory, hole, drafterGrants, sheetMaxThickness, holeProperties, trueHoleExclusive);
						}
						break;
					}
				case SlotProcess.ThreadMillingTool:
					{
						// A tap tool found by description with code 53 is only recorded on the
						// hole as ThreadMilling; no hole parts are generated, so the returned list
						// stays empty.
						GenericTool gt = GetToolWithDescription(idPart, partCategory, hole, ValvoNia.Base.Enums.ToolType.TapChipping, holeProperties, 53, false, true, sheetMaxThickness, false, false, true);
						if (gt != null)
						{
							hole.ToolCode = gt.Description;
							hole.Process = PartHoleProcess.ThreadMilling;
						}
						else
						{
							ProcessTrueholeAndStdTooling(idPart, partCategory, hole, drafterGrants, sheetMaxThickness, holeProperties, trueHoleExclusive);
						}

						break;
					}
				case SlotProcess.ThreadMillingComplex:
					{
						// The nibble setting chooses a sub-process; only Nessuno continues to the
						// helical milling below, while every other value returns from inside the
						// inner switch.
						var thrdProcess = WsParamGetter.GetSlotProcessNibble(idPart);
						List<ICurve3D> cycle;
						switch (thrdProcess)
						{
							case SlotProcessNibble.TappingOvale:
								{
									// Either tip code 32 or 33 is accepted; ToolExists tries them
									// in this order and stops at the first one present.
									List<int> toolIds = new List<int>()
									{
										32,
										33
									};
									if (drafterGrants.DrillingEnabled && ToolExists(idPart, partCategory, hole, ValvoNia.Base.Enums.ToolType.Tip, hole.Depth, 
										drafterGrants.TrueHoleEnabled, toolIds, true, sheetMaxThickness))
									{
										cycle = GeometryConversion(idPart, hole, false);
										drillingParts = GenerateDPRForHole(idPart, partCategory, hole, PartHoleProcess.Drilled, ref drafterGrants, sheetMaxThickness, cycle);
									}
									else
										ProcessTrueholeAndStdTooling(idPart, partCategory, hole, drafterGrants, sheetMaxThickness, holeProperties, trueHoleExclusive);
									// Returns here so the helical milling code after the inner
									// switch is skipped.
									return drillingParts;
								}
							case SlotProcessNibble.MillingAndTap:
								{
									if (ToolExists(idPart, partCategory, hole, ValvoNia.Base.Enums.ToolType.TapChipping, hole.Depth, drafterGrants.TrueHoleEnabled, 57, true, sheetMaxThickness))
									{
										cycle = GeometryConversion(idPart, hole, false);
										drillingParts = GenerateDPRForHole(idPart, partCategory, hole, PartHoleProcess.TapChipping, ref drafterGrants, sheetMaxThickness, cycle);
									}
									else
										ProcessTrueholeAndStdTooling(idPart, partCategory, hole, drafterGrants, sheetMaxThickness, holeProperties, trueHoleExclusive);
									return drillingParts;
								}
							case SlotProcessNibble.Nessuno:
								{
									// This break leaves only the inner switch, so execution goes
									// on to the helical tool search below.
									break;
								}
							// Unhandled nibble values return an empty list and leave the hole
							// unchanged.
							default:
								{
									return drillingParts;
								}
						}

						// Same code 53 search as ThreadMillingTool, but with the two boolean
						// arguments after it swapped and the result used for a helical path
						// instead.
						GenericTool gtn = GetToolWithDescription(idPart, partCategory, hole, ValvoNia.Base.Enums.ToolType.TapChipping, holeProperties, 53, true, false, sheetMaxThickness, false, false, true);
						if (gtn != null)
						{
							hole.ToolCode = gtn.Description;
							hole.Process = PartHoleProcess.TapChipping;
							List<Point3D> points = GeometryConversion(idPart, partCategory, hole, holeProperties.Length, gtn);
							// The tool width and the points converted for this tool give the
							// helical profile that becomes the returned hole parts.
							drillingParts = HelicalProfile(gtn.Width, hole, points);
						}
						else
							ProcessTrueholeAndStdTooling(idPart, partCategory, hole, drafterGrants, sheetMaxThickness, holeProperties, trueHoleExclusive);

						break;
					}
				default:
					{
						break;
					}
			}

			return drillingParts;
		}

		/// <summary>
		/// Sets the hole to a true hole of Normal or HighDefinition quality, or marks it not found
		/// when drilling is not granted; trueHoleAllowed skips the grant and WsParamGetter checks.
		/// </summary>
		private void ProcessTrueholeAndStdTooling(int idPart, string partCategory, PartHole hole, SolrozoCamDrafterToolingGrants drafterGrants, 
			double sheetMaxThickness, PartHoleProperties holeProperties, bool trueHoleAllowed)
		{
			// Without the drilling grant only the status changes; the process and quality left by
			// earlier steps stay as they are.
			if(!drafterGrants.DrillingEnabled)
				hole.Status = ToolingStatus.SearchedButNotFound;
			else if(!trueHoleAllowed && (!drafterGrants.TrueHoleEnabled || !WsParamGetter.IsTrueHoleAllowed(idPart, partCategory, holeProperties, sheetMaxThickness, true)))
			{
				// Reached when the caller gave no exclusive permission and either the true-hole
				// grant or the WsParamGetter check fails.
				hole.Quality = PartHoleQuality.Normal;
				hole.Process = PartHoleProcess.TrueHole;
			}
			else
			{
				// Reached when trueHoleAllowed is true, or when both the grant and the
				// WsParamGetter check pass.
				hole.Quality = PartHoleQuality.HighDefinition;
				hole.Process = PartHoleProcess.TrueHole;
			} 
		}

		/// <summary>
		/// Searches for a tip by diameter only when the hole has no depth or checkDepth is false;
		/// in any other case it returns false without searching. A found tool's description becomes
		/// the hole's tool code.
		/// </summary>
		private bool DrillingToolExists(int idPart, string partCategory, PartHole hole, bool checkDepth, double sheetMaxThickness)
		{
			GenericTool tl = null;
			if(hole.Depth == 0 || !checkDepth)
			{
				tl = WsParamGetter.GetTool(idPart, partCategory, ValvoNia.Base.Enums.ToolType.Tip, hole.Diameter, null, null, false, 0, 0, null, false, sheetMaxThickness);
				if(tl != null)
				{
					hole.ToolCode = tl.Description;
				}
			}
			
			return tl != null;
		}

		/// <summary>
		/// Returns false only when a tip or tap search at zero depth finds nothing. In that case
		/// the hole is either made a true hole or marked not found and logged, depending on its
		/// diameter. For other tool types or a nonzero depth it returns true without searching.
		/// </summary>
		private bool ToolExists(int idPart, string partCategory, PartHole hole, ValvoNia.Base.Enums.ToolType toolType, double drillDepth, bool trueHoleAllowed, List<int> toolCodesIds = null, bool strictRun = false, double sheetMaxThickness = 0)
		{
			// Presence comes either from the coded search below or from a tool whose thickness
			// range is set.
			bool toolPresentance = false; // SI calcola a partire da sia da ricerca di utensili con codici sia da tutti gli altri
			bool toolExists = true;

			if (toolType == ValvoNia.Base.Enums.ToolType.Tip || toolType == ValvoNia.Base.Enums.ToolType.TapChipping)
			{
				// A nonzero depth skips every check and leaves toolExists true.
				if (drillDepth == 0)
				{
					DrillDepthSearchResult searchResult = DrillDepthSearchResult.SearchAllowed;
					// Only tap tools pass through the depth and thickness check, and only the
					// first code in the list is used for it; tips always start as SearchAllowed.
					if (toolType == ValvoNia.Base.Enums.ToolType.TapChipping)
						searchResult = CanSearchPunchForLargeHoleByDepth(idPart, partCategory, hole, sheetMaxThickness, toolCodesIds.First(), strictRun);

					if (searchResult == DrillDepthSearchResult.SearchAllowed)
					{
						// With no code list the loop is skipped, toolPresentance stays false and
						// the fallback below runs.
						if (toolCodesIds != null)
						{
							foreach (int toolCodeId in toolCodesIds)
							{
								toolPresentance = WsParamGetter.IsToolPresent(idPart, partCategory, toolType, hole.Diameter, null, strictRun, 0, toolCodeId, sheetMaxThickness);
								if (toolPresentance)
									break;
							}
						}
					}
					else if (searchResult == DrillDepthSearchResult.ToolPresentWithThicknessRange)
					{
						// A tool with a thickness range counts as present without the coded
						// search.
						toolPresentance = true;
					}

					if (!toolPresentance)
					{
						// Despite its name this holds the minimum checkable diameter; the
						// precision widens it, so with a minimum of 3 and a precision of 0.1 a
						// 2.95 hole passes and a 2.8 hole is marked not found.
						double drafterPrecision = WsParamGetter.GetCheckingToolsMinDiameter(idPart);
						if (hole.Diameter >= drafterPrecision - WsParamGetter.GetDrafterPrecision(idPart, partCategory))
						{
							// Upgrades quality only when true holes are permitted, a thickness is
							// known and the hole is not already HighDefinition.
							if (trueHoleAllowed && sheetMaxThickness != 0 && hole.Quality != PartHoleQuality.HighDefinition)
							{
								if (WsParamGetter.IsTrueHoleAllowed(idPart, partCategory, new PartHoleProperties(hole), sheetMaxThickness, false))
									hole.Quality = PartHoleQuality.HighDefinition;
							}

							// The process becomes TrueHole even when the quality upgrade above did
							// not happen.
							hole.Process = PartHoleProcess.TrueHole;
						}
						else
						{
							hole.Status = ToolingStatus.SearchedButNotFound;
							OnLog(LogEventType.Warning, "Diametro foro troppo piccolo - impossibile trovare utensile adeguato", "");
						}
						// The caller sees false in both cases and then runs its own fallback,
						// which may change quality again.
						toolExists = false;
					}
					else
					{
						// Re-reads the tool by the same codes only to copy its description into
						// the hole's tool code.
						GenericTool gt = WsParamGetter.GetToolWithCodes(idPart, partCategory, toolType, hole.Diameter, null, null, strictRun, toolCodesIds);
						hole.ToolCode = gt.Description;
					}
				}
			}
			return toolExists;
		}

		/// <summary>
		/// Decides whether a tap search may go ahead for this diameter and thickness. A tool with
		/// both thickness limits set wins outright; otherwise the diameter must reach thickness
		/// times the punching coefficient.
		/// </summary>
		private DrillDepthSearchResult CanSearchPunchForLargeHoleByDepth(int idPart, string partCategory, PartHole hole, double thickness, int toolCodeId, bool strictRun)
		{
			// A zero thickness means no usable sheet thickness, so the search is refused.
			if(thickness != 0)
			{
				GenericTool gt = WsParamGetter.GetTool(idPart, partCategory, ValvoNia.Base.Enums.ToolType.TapChipping, hole.Diameter, null, null, strictRun, toolCodeId, 0, null, false, thickness);
				if (gt != null)
				{
					// Both EMin and EMax must be nonzero; a single set limit falls through to the
					// diameter rule.
					if (gt.EMin != 0 && gt.EMax != 0)
						return DrillDepthSearchResult.ToolPresentWithThicknessRange;
					else if(hole.Diameter >= thickness * WsParamGetter.GetPunchingCoefficient(idPart))
						return DrillDepthSearchResult.SearchAllowed;
					return DrillDepthSearchResult.SearchNotAllowed;

				}
				else if(hole.Diameter >= thickness * WsParamGetter.GetPunchingCoefficient(idPart))
					return DrillDepthSearchResult.SearchAllowed;
				// Same rule as when a tool lacks a full range: with thickness 2 and coefficient
				// 1.5 the limit is 3, so a 4 hole is allowed and a 2.5 hole is not.
				return DrillDepthSearchResult.SearchNotAllowed;
			}
			else
				//Non è stato possibile calcolare uno spessore ideale
				return DrillDepthSearchResult.SearchNotAllowed;
		}

		private enum DrillDepthSearchResult
		{
			/// <summary>
			/// Returned when the found tap tool has both thickness limits set; ToolExists then
			/// treats it as present without checking the codes.
			/// </summary>
			ToolPresentWithThicknessRange,
			/// <summary>
			/// Indica che non sono riuscito a recuperare info dello spessore ideale (lastra sbobinata non abilitata)
			/// </summary>
			SearchNotAllowed,
			/// <summary>
			/// E' permessa la ricerca per questo utensile controllando la sua geometria
			/// </summary>
			SearchAllowed
		}

		/// <summary>
		/// Wraps a single tool code into a list for the list overload; 0 means no code, which
		/// passes null.
		/// </summary>
		private bool ToolExists(int idPart, string partCategory, PartHole hole, ValvoNia.Base.Enums.ToolType toolType, double drillDepth, bool trueHoleAllowed, int toolCodesId = 0, bool strictRun = false, double sheetMaxThickness = 0)
		{
			List<int> toolCodesIds = null;
			if (toolCodesId != 0)
				toolCodesIds = new List<int>() { toolCodesId };

			return ToolExists(idPart, partCategory, hole, toolType, drillDepth, trueHoleAllowed, toolCodesIds, strictRun, sheetMaxThickness);
		}
    }
}
