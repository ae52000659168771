/*
 * Converts INI part files into DPR drawings by driving a COM drafting document, and rotates
 * existing DPR parts. ConvertIniToDpr creates the document and then handles the INI files one by
 * one: it opens each file, cleans it, applies the updaters filed under its name through
 * FixDprFile, saves it as DPR and deletes same-named DPR files one folder above the output folder.
 * FixDprFile routes each updater, by machining kind and then by tool type, to helpers that punch
 * tools at listed points, retool matching contours, add lead-ins or chamfers, or run macro files.
 * All helpers work through _drafterApp and share _contours, which FixDprFile resets for each file;
 * DisposeDrafter must release both before a new document is created.
 */
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Directory = System.IO.Directory;

namespace Jalvavel.Solrozo.V37
{
	internal class Drafter : DrafterApplication
	{
		/// <summary>
		/// Live COM document that every helper calls through; it must be created by
		/// ConvertIniToDpr, RotatePart or CheckAndEndInstance before any Fix method runs, and it is
		/// null again after DisposeDrafter.
		/// </summary>
		private global::Drafter.Document _drafterApp;
		/// <summary>
		/// Contours to be sequenced at the end of FixDprFile. It is created only when an updater of
		/// the current file has a nonzero OrderNumber; while it is null, FixContourTools records
		/// nothing.
		/// </summary>
		private global::Drafter.Contours _contours;
		public override string ExeName { get { return "ARsc34Auto.exe"; } }
		public override ActcutVersion Version { get { return ActcutVersion.Actcut37; } }
		/// <summary>
		/// Releases the contour collection first, then closes the application and releases the
		/// document. Errors are logged and not rethrown, and the finally block clears both fields
		/// whatever happened, so callers can create a new document straight after.
		/// </summary>
		private void DisposeDrafter()
		{
			try
			{
				if (_contours != null)
					Marshal.FinalReleaseComObject(_contours);
				if (_drafterApp != null)
				{
					// Close must come before the final release, because the wrapper cannot be used
					// once FinalReleaseComObject has run.
					_drafterApp.Application.Close();
					Marshal.FinalReleaseComObject(_drafterApp);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "DisposeDrafter");
			}
			finally
			{
				_drafterApp = null;
				_contours = null;
				// Forcing a collection and waiting for finalizers frees the COM wrappers that the
				// helpers' local points and tool objects left unreferenced now, rather than at a
				// later collection.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}
		/// <summary>
		/// Returns true when the file name has no updater list, or when every updater ran without
		/// an exception. It returns false after logging any exception, and ConvertIniToDpr then
		/// skips saving that file.
		/// </summary>
		private bool FixDprFile(string iniFileName, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater, GenericToolList toolList = null)
		{
			// Cleared so that contours recorded for the previous file are never sequenced into
			// this one.
			_contours = null;
			if (!dprFileUpdater.TryGetValue(iniFileName, out List<IDrafterDprFileUpdater> Updaters))
				return true;
			try
			{
				List<KeyValuePair<string, string>> macros = new List<KeyValuePair<string, string>>();
				// Example: updaters with OrderNumber 0 and 3 create the collection; if all are 0
				// it stays null and nothing is sequenced.
				if (Updaters.Exists(fix => fix.OrderNumber != 0))
					_contours = (global::Drafter.Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("4A95B5C5-B96D-42B7-B8B4-91C9A148D931")));//new Contours();
				// The list holds interface values, but each one is cast to DrafterDprFileUpdater;
				// any other implementation raises InvalidCastException, which the catch below
				// turns into false.
				foreach (DrafterDprFileUpdater dprFix in Updaters)
				{
					// Every branch ends with continue, so one updater triggers at most one action
					// path, chosen by Usinage and then by tool type.
					switch (dprFix.Usinage)
					{
						case Usinage.Chanfrein:
							// Chamfer macros run at once; when a workstation name is given, the
							// file is looked up in that workstation's resources first.
							if (!string.IsNullOrEmpty(dprFix.MillChamfer))
								DrafterRunSPMacro(dprFix.MillChamfer, dprFix.WsName);
							if (!string.IsNullOrEmpty(dprFix.CutChamfer))
								DrafterRunSPMacro(dprFix.CutChamfer, dprFix.WsName);
							if (dprFix.CheckPartTags)
							{
								// The part-tag macro is queued only when both chamfer macro names
								// are empty (their concatenation is empty). It runs after the
								// loop, once all other updaters for the file have been applied.
								if (string.IsNullOrEmpty(dprFix.MillChamfer + dprFix.CutChamfer) && !string.IsNullOrEmpty(dprFix.PartTagAuto))
									macros.Add(new KeyValuePair<string, string>(dprFix.PartTagAuto, dprFix.WsName));
							}
							continue;
						case Usinage.Aucun:
							FixCutHoleTool(dprFix);
							continue;
						// A cut with a macro name sets the optional part comment first, so the
						// value is in place when the macro runs; the lead-in path is used only
						// without a macro and with a nonzero Length, and otherwise nothing
						// happens.
						case Usinage.Coupe:
							if (!string.IsNullOrEmpty(dprFix.RunSpBasic))
							{
								if (!string.IsNullOrEmpty(dprFix.PartComment))
									FixPartComment(dprFix.PartComment);
								DrafterRunTechnoSPMacro(dprFix.RunSpBasic);
								continue;
							}
							if (dprFix.Length != 0)
							{
								FixAmorcage(dprFix);
								continue;
							}
							continue;
						default:
							// Updaters that carry a material do nothing here; ConvertIniToDpr
							// applies the material before the file is opened.
							if (!string.IsNullOrEmpty(dprFix.PartMaterial))
								continue;
							// Tool types not listed below fall through to the trailing continue
							// and change nothing.
							switch (dprFix.Tool.Type)
							{
								case ToolType.Punching:
									FixPunchTools(dprFix);
									continue;
								case ToolType.Milling:
									FixMillingTools(dprFix);
									continue;
								case ToolType.Tapping:
									// Exact equality with HMilling is required here; a tool whose
									// properties combine HMilling with other flags goes to
									// FixTools.
									if (dprFix.Tool.Properties == ToolProperty.HMilling)
										FixHMillingTools(dprFix, toolList);
									else
										FixTools(dprFix);
									continue;
								case ToolType.CutHole:// CutHole cas d'un usinage brut
									// Reaching cut-hole handling through the tool type requires an
									// inline contour; the Aucun case above calls it
									// unconditionally.
									if (!dprFix.IsContourInline)
										continue;
									FixCutHoleTool(dprFix);
									continue;
								case ToolType.CombinedPunch:
								case ToolType.CombinedMill:
									FixCombinedTool(dprFix, toolList);
									continue;
							}
							continue;
					}
				}
				// Queued part-tag macros run in the order their updaters appeared.
				foreach (KeyValuePair<string, string> macro in macros)
					DrafterRunSPMacro(macro.Key, macro.Value);
				// Sequencing needs both the collection and at least one recorded contour.
				if (_contours != null && _contours.Count > 0)
					_drafterApp.SequenceProfile(_contours);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "FixDprFile");
				return false;
			}
			return true;
		}
		/// <summary>
		/// Resolves the macro path. With a workstation name, the file in that workstation's
		/// resource folder is used if it exists; otherwise it falls back to the Drafter folder
		/// under AppPath, which is not checked for existence. Example: wsName "A" with no file of
		/// that name in A's folder runs the copy under AppPath.
		/// </summary>
		private void DrafterRunSPMacro(string basicFileName, string wsName)
		{
			string macroFile = "";
			if (!string.IsNullOrEmpty(wsName))
			{
				macroFile = Path.Combine(SolrozoPathHelper.GetWsResourcesPath(wsName), basicFileName);
				if (!File.Exists(macroFile))
					macroFile = "";
			}
			if (macroFile == "")
				macroFile = Path.Combine(AppPath, "Drafter", basicFileName);
			DrafterRunMacro(macroFile);
		}
		/// <summary>
		/// Passes the name through unchanged, with no folder lookup, so the caller supplies the
		/// full macro path.
		/// </summary>
		private void DrafterRunTechnoSPMacro(string basicFileName)
		{
			DrafterRunMacro(basicFileName);
		}
		private void DrafterRunMacro(string basicFileName)
		{
			_drafterApp.Application.RunMacro(basicFileName);
		}
		/// <summary>
		/// Builds a late-bound property read through the C# runtime binder, like reading a member
		/// on a dynamic value, so member names can come from the string table. A missing member
		/// throws RuntimeBinderException, and a new call site is built on every call.
		/// </summary>
		private static dynamic GetDynamicMember(object target, string memberName)
		{
			CallSite<Func<CallSite, object, object>> site = CallSite<Func<CallSite, object, object>>.Create(
				Binder.GetMember(CSharpBinderFlags.None, memberName, typeof(Drafter), new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
			return site.Target(site, target);
		}
		/// <summary>
		/// Does nothing without points, an editor instance for the workstation, or a tool class.
		/// Otherwise it gathers the points, optionally captures and removes an existing chamfer,
		/// adds a pre-hole when HoleDepth is 0, punches the main tool at all points and then
		/// redraws the chamfer.
		/// </summary>
		private void FixHMillingTools(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
		{
			if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0) return;
			var _rscEditorApp = ActcutManager.GetRscEditorInstance(dprFix.WsName);
			if (_rscEditorApp != null)
			{
				var drafterTool = _rscEditorApp.GetToolClass(dprFix.Tool);
				if (drafterTool != null)
				{
					ActCut.ObjectCollection objects = (ActCut.ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("FCC016DA-68A3-4855-BF9C-1DBB12F23930")));//new ObjectCollection();
					foreach (double[,] point in dprFix.ListPoints)
					{
						ActCut.point point1 = (ActCut.point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("591E0450-FED6-43C7-9781-16EE12766B27")));
						// Each point is a two-row column: row 0 holds X and row 1 holds Y.
						point1.X = point[0, 0];
						point1.Y = point[1, 0];
						ActCut.point holePoint = point1;
						objects.Add(holePoint);
					}
					ChamferSpec preTrouANextChanfrein = null;
					// The chamfer is captured before punching because FixChamferTool deletes the
					// contour it reads; ExecuteChamfer redraws it after the main tool.
					if (!string.IsNullOrEmpty(dprFix.MillChamfer))
						preTrouANextChanfrein = FixChamferTool(dprFix);
					if (dprFix.HoleDepth == 0)
					{
						double diameter = 0;
						// The editor returns the pre-hole kind and writes the pre-hole diameter
						// into the out argument.
						switch ((Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType)_rscEditorApp.GetTypePreTrou(drafterTool, out diameter))//ANS_PreTrou
						{
							case Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.CutBefore:// PreTrou = true
								CreatePreHoles(diameter, objects);
								break;
							case Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Drill:// PreTrou = false
								// Verrifier si dans rep tooling il y a un outils qui correspond au diamtre dans nom
								if (toolList != null && toolList.Count > 0)
								{
									// The first tapping tool matching the pre-hole diameter is
									// used. With no list, or no match, no pre-hole is punched and
									// the main tool still is.
									List<GenericTool> genericTools = toolList.Find(ToolType.Tapping, diameter, ToolProperty.None, false);
									if (genericTools != null && genericTools.Count > 0)
									{
										// Choisir le premier de la liste
										var preTrou = (global::Drafter.ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("140FD72F-3AFD-4605-B386-C624A8552C20")));//new ToolType();
										preTrou.IdentString = genericTools[0].Description;
										// The depth written here is always 0, since this branch
										// runs only when HoleDepth is 0.
										preTrou.VarState1 = dprFix.HoleDepth;
										var toolPreTrou = preTrou;
										_drafterApp.Punch(objects, toolPreTrou, false);
									}
								}
								break;
						}
					}
					global::Drafter.ToolType toolAUsiner = (global::Drafter.ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("140FD72F-3AFD-4605-B386-C624A8552C20")));//new ToolType();
					toolAUsiner.IdentString = dprFix.Tool.Description;
					toolAUsiner.VarState1 = dprFix.HoleDepth;
					var toolFraise = toolAUsiner;
					_drafterApp.Punch(objects, toolFraise, false);
					if (!string.IsNullOrEmpty(dprFix.MillChamfer))
					{
						if (preTrouANextChanfrein != null)
							ExecuteChamfer(preTrouANextChanfrein);
					}
				}
			}
		}
		/// <summary>
		/// Punches the slave tool and then the main tool at the same point collection, each with
		/// its own description and depth; the order matters because the slave is machined first.
		/// </summary>
		private void FixFlareTools(DrafterDprFileUpdater dprFix, DrafterDprFileUpdater dprFixSlaveTool)
		{
			if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0) return;
			var rscEditorApp = ActcutManager.GetRscEditorInstance(dprFix.WsName);
			if (rscEditorApp != null)
			{
				var drafterTool = rscEditorApp.GetToolClass(dprFix.Tool);
				if (drafterTool != null)
				{
					ActCut.ObjectCollection objects = (ActCut.ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("E119DA63-9587-4791-8B46-C41E211D92F7")));//new ObjectCollection();
					foreach (double[,] point in dprFix.ListPoints)
					{
						ActCut.point point1 = (ActCut.point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("1FBA36DF-2CF3-4D3E-8755-BE7464938F74")));
						point1.X = point[0, 0];
						point1.Y = point[1, 0];
						ActCut.point holePoint = point1;
						objects.Add(holePoint);
					}
					global::Drafter.ToolType toolAUsiner = (global::Drafter.ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("1449AE1E-80D3-4533-8123-4DD2E83560C3")));
					toolAUsiner.IdentString = dprFixSlaveTool.Tool.Description;
					toolAUsiner.VarState1 = dprFixSlaveTool.HoleDepth;
					var toolFraise = toolAUsiner;
					_drafterApp.Punch(objects, toolFraise, false);
					global::Drafter.ToolType mainTool = (global::Drafter.ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("1449AE1E-80D3-4533-8123-4DD2E83560C3")));
					mainTool.IdentString = dprFix.Tool.Description;
					mainTool.VarState1 = dprFix.HoleDepth;
					toolFraise = mainTool;
					_drafterApp.Punch(objects, toolFraise, false);
				}
			}
		}
		/// <summary>
		/// For each point, draws a circle with radius diameter / 2 (a diameter of 8 gives radius
		/// 4), sets tooling number 22 and kerf -1, and assigns the pre-hole tool named in the
		/// string table. The view is refreshed after each circle.
		/// </summary>
		private void CreatePreHoles(double diameter, ActCut.ObjectCollection points)
		{
			for (int index = 0; index < points.Count; index++)
			{
				ActCut.point center = points[index];
				global::Drafter.IContour contour = _drafterApp.CircleCenterRadius(center, diameter / 2, false);
				global::Drafter.ToolingType tooling = contour.Tooling;
				tooling.Number = 22;
				tooling.Kerf = -1;
				contour.Tooling = tooling;
				_drafterApp.View.Refresh();
				global::Drafter.ToolType preHoleTool = (global::Drafter.ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.GetString(27042))));
				preHoleTool.IdentString = StringTable.GetString(27015);
				_drafterApp.SetProfileTool(contour, preHoleTool);
			}
		}
		/// <summary>
		/// Reads the combined tool and its slave through late-bound members. The slave's ident is
		/// matched by description in toolList; with an empty ident or no tool list, nothing
		/// happens. An HMilling slave is machined as its own updater; a combined mill whose
		/// description holds the marker becomes a flare or plain punch; a combined punch is punched
		/// directly.
		/// </summary>
		private void FixCombinedTool(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
		{
			if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0) return;
			var rscEditorApp = ActcutManager.GetRscEditorInstance(dprFix.WsName);
			if (rscEditorApp != null)
			{
				var drafterTool = rscEditorApp.GetToolClass(dprFix.Tool);
				if (drafterTool != null && GetDynamicMember(drafterTool, StringTable.GetString(26988)) != null)
				{
					ARsc34.Tool tool = GetDynamicMember(drafterTool, StringTable.GetString(26988));
					if (tool.SlaveTool != null)
					{
						object slaveTool = tool.SlaveTool;
						string slaveIdent = GetDynamicMember(slaveTool, StringTable.GetString(26983));
						if (!string.IsNullOrEmpty(slaveIdent) && toolList != null)
						{
							GenericTool slaveGenericTool = toolList.Find(genericTool => genericTool.Description == slaveIdent);
							if (slaveGenericTool != null && slaveGenericTool.Properties.HasFlag(ToolProperty.HMilling))
							{
								// The derived updater takes the slave's diameter and tool but
								// keeps the original points, depth and workstation.
								DrafterDprFileUpdater hMillingFix = new DrafterDprFileUpdater(slaveGenericTool.Diameter, 0, dprFix.ListPoints, slaveGenericTool, dprFix.HoleDepth, dprFix.WsName, null, false);
								FixHMillingTools(hMillingFix, toolList);
							}
							else if (slaveGenericTool != null && dprFix.Tool.Type == ToolType.CombinedMill && dprFix.Tool.Description.Contains(StringTable.GetString(26971)))
							{
								string diameterText = dprFix.Tool.Description;
								// Skips one character past the start of the first marker and then
								// cuts at the second marker, leaving the text that is parsed as a
								// number below.
								diameterText = diameterText.Substring(diameterText.IndexOf(StringTable.GetString(26971)) + 1);
								diameterText = diameterText.Left(diameterText.IndexOf(StringTable.GetString(26973)));
								// A positive number leads to the flare path, a number of zero or
								// less does nothing, and text that does not parse falls back to a
								// plain punch.
								if (double.TryParse(diameterText, out _))
								{
									if (ObjectExtensions.ToDouble(diameterText, 0d) > 0)
									{
										DrafterDprFileUpdater slaveFix = new DrafterDprFileUpdater(slaveGenericTool.Diameter, 0, dprFix.ListPoints, slaveGenericTool, dprFix.HoleDepth, dprFix.WsName, null, false);
										FixFlareTools(dprFix, slaveFix);
									}
								}
								else
								{
									FixTools(dprFix);
								}
							}
							else if (dprFix.Tool.Type == ToolType.CombinedPunch)
							{
								FixTools(dprFix);
							}
						}
						ARsc34.Tool slaveToolClass = GetDynamicMember(slaveTool, StringTable.GetString(26988));
					}
				}
			}
		}
		/// <summary>
		/// Scans contours whose tooling number ends in 2 or 7 (for example 2, 7, 12 or 22). In each
		/// it counts circle elements with a class-2 tool and chamfer type 1, 3 or 11 whose centre
		/// lies within 0.001 of a listed point. The first contour whose count reaches the point
		/// count is copied into a ChamferSpec and deleted; if none qualifies, null is returned.
		/// </summary>
		private ChamferSpec FixChamferTool(DrafterDprFileUpdater i)
		{
			ChamferSpec chamfer = null;
			global::Drafter.Contours contours = _drafterApp.GetContours();
			for (int num = 0; num < contours.Count; num++)
			{
				global::Drafter.IContour contour = contours[num];
				global::Drafter.ToolingType tooling = contour.Tooling;
				if (tooling.Number % 10 != 2 && tooling.Number % 10 != 7)
					continue;
				global::Drafter.Elements elements = _drafterApp.GetElements(contour);
				int nbTrou = 0;
				for (int j = 0; j < elements.Count; j++)
				{
					global::Drafter.IElement element = elements[j];
					if (element.Tool.Class != 2)
						continue;
					// Elements without a chamfer yield -1 and are skipped.
					int chamferType = Convert.ToInt32(element.Chamfer?.Value ?? -1);
					if (chamferType == -1)
						continue;
					if (chamferType != 1 && chamferType != 3 && chamferType != 11)
						continue;
					if (element.ElementType == 1 && element.Radius != 0)
					{
						if (i.ListPoints.Exists(point => Math.Abs(point[0, 0] - element.Center.X) < 0.001 && Math.Abs(point[1, 0] - element.Center.Y) < 0.001))
							nbTrou++;
					}
				}
				// Example: three listed points with only two matching circles means the contour is
				// skipped and the scan goes on.
				if (nbTrou < i.ListPoints.Count)
					continue;
				// The spec is taken from the contour's first element, whatever element matched.
				// The radius comes from the updater's tool diameter (a diameter of 10 gives 5),
				// not from the element.
				global::Drafter.IElement firstElement = elements[0];
				chamfer = new ChamferSpec
				{
					X = firstElement.Center.X,
					Y = firstElement.Center.Y,
					Radius = i.Tool.Diameter / 2,
					IdentString = firstElement.Tool.IdentString
				};
				chamfer.Type = firstElement.Chamfer.Value;
				chamfer.Angle = firstElement.Chamfer.UpperAngle;
				chamfer.HeelHeight = firstElement.Chamfer.HeelHeigth;
				chamfer.HeelPosition = firstElement.Chamfer.HeelPosition;
				// Deletion goes through a one-item temporary collection, which is emptied
				// afterwards.
				var contoursToDelete = (global::Drafter.Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.GetString(26709))));//new Contours();
				contoursToDelete.Add(contour);
				_drafterApp.DeleteProfile(contoursToDelete);
				contoursToDelete.RemoveAll();
				return chamfer;
			}
			return chamfer;
		}
		/// <summary>
		/// Redraws a circle at the saved centre and radius with tooling 22 and kerf 2. It then
		/// writes the chamfer parameters, chamfers each element between its first two vertices with
		/// the saved tool, and inverts the contour.
		/// </summary>
		private void ExecuteChamfer(ChamferSpec chamfer)
		{
			_drafterApp.SetInteriorExterior();
			ActCut.point center = (ActCut.point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.GetString(26506))));
			center.X = chamfer.X;
			center.Y = chamfer.Y;
			global::Drafter.IContour contour = _drafterApp.CircleCenterRadius(center, chamfer.Radius, false);
			global::Drafter.ToolingType tooling = contour.Tooling;
			tooling.Number = 22;
			tooling.Kerf = 2;
			contour.Tooling = tooling;
			_drafterApp.View.Refresh();
			global::Drafter.Elements elements = _drafterApp.GetElements(contour);
			int chamferType = Convert.ToInt32(chamfer.Type);
			// Types 11 and 12 are written as 10 and 11; for example "11" becomes "10" and "3"
			// stays "3". A type that is not numeric makes Convert.ToInt32 throw.
			if (chamferType == 11 || chamferType == 12)
				chamfer.Type = (chamferType - 1).ToString();
			_drafterApp.Resource.GetGlobalParam(10676).Value = chamfer.Type;//Type
			_drafterApp.Resource.GetGlobalParam(10677).Value = chamfer.Angle;//Angle
			_drafterApp.Resource.GetGlobalParam(10679).Value = chamfer.HeelHeight;//Heelheight
			_drafterApp.Resource.GetGlobalParam(10680).Value = chamfer.HeelPosition;//Heelpos
			global::Drafter.ToolType chamferTool = (global::Drafter.ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.GetString(26607))));
			chamferTool.IdentString = chamfer.IdentString;
			for (int j = 0; j < elements.Count; j++)
			{
				global::Drafter.IElement element = elements[j];
				global::Drafter.Vertexs vertexs = _drafterApp.GetVertexs(element);
				// Elements with fewer than two vertices have no span to chamfer and are skipped.
				if (vertexs.Count < 2)
					continue;
				_drafterApp.Chamfer(vertexs[0], vertexs[1], false);
				_drafterApp.SetElementTool(element, chamferTool);
			}
			var contoursToInvert = (global::Drafter.Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.GetString(26564))));//new Contours();
			contoursToInvert.Add(contour);
			_drafterApp.Invers(contoursToInvert);
		}
		private void FixMillingTools(DrafterDprFileUpdater dprFix)
		{
			// Milling retools existing contours with tooling code 2; the updater's inline flag
			// decides whether code-22 contours also qualify.
			FixContourTools(dprFix, 2, dprFix.IsContourInline);
		}
		/// <summary>
		/// Finds the first qualifying contour whose circles of radius HoleDiameter / 2 sit on the
		/// listed points, with at least as many matches as there are points. It assigns the tool,
		/// adjusts the tooling, optionally adds a lead-in and records the contour for sequencing,
		/// then stops.
		/// </summary>
		private void FixContourTools(DrafterDprFileUpdater dprFix, int solrozoToolCode, bool checkInline)
		{
			global::Drafter.Contours contours = _drafterApp.GetContours();
			for (int i = 0; i < contours.Count; i++)
			{
				global::Drafter.IContour contour = contours[i];
				global::Drafter.Elements elements = null;
				global::Drafter.ToolingType tooling = contour.Tooling;
				// Example: with checkInline false and code 2, a contour numbered 22 is skipped;
				// with checkInline true, both 22 and 2 are accepted.
				if ((!checkInline || tooling.Number != 22) && tooling.Number != solrozoToolCode)
					continue;
				elements = _drafterApp.GetElements(contour);
				bool geoCtp = false;
				int nbTrou = 0;
				for (int j = 0; j < elements.Count; j++)
				{
					global::Drafter.IElement element = elements[j];
					var tool = element.Tool;
					// Example: HoleDiameter 10 and radius -5.0004 give |5.0004 - 5| = 0.0004,
					// below 0.001, so the element matches and its negative radius sets geoCtp.
					if (element.ElementType == 1 && Math.Abs(Math.Abs(element.Radius) - (dprFix.HoleDiameter / 2)) < 0.001)
					{
						if (dprFix.ListPoints.Exists(point => Math.Abs(point[0, 0] - element.Center.X) < 0.001 && Math.Abs(point[1, 0] - element.Center.Y) < 0.001))
						{
							geoCtp |= element.Radius < 0;
							nbTrou++;
						}
					}
				}
				if (nbTrou >= dprFix.ListPoints.Count)
				{
					var toolAUsiner = (global::Drafter.ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("DED6E514-7AD1-4968-8932-5F7B6AE8B51E")));//new ToolType();
					toolAUsiner.IdentString = dprFix.Tool.Description;
					toolAUsiner.VarState1 = dprFix.HoleDepth;
					var toolFraise = toolAUsiner;
					// An inline updater turns a code-2 contour into 22. Only otherwise does a
					// matched negative radius set kerf 2 instead.
					if (dprFix.IsContourInline && tooling.Number == 2)
					{
						tooling.Number = 22;
						contour.Tooling = tooling;
					}
					else if (geoCtp)
					{
						tooling.Kerf = 2;
						contour.Tooling = tooling;
					}
					_drafterApp.SetProfileTool(contour, toolFraise);

					if (dprFix.Amorcage != null)
					{
						// The lead-in goes on the contour's first element, not on a matched
						// circle.
						var elementAmorcage = elements[0];
						_drafterApp.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
						_drafterApp.PutAttack(elementAmorcage);
					}

					// The contour is recorded only when an ordering collection exists and this
					// updater's OrderNumber is positive.
					if (_contours != null && dprFix.OrderNumber > 0)
						_contours.Add(contour);
					break;
				}
			}
		}
		/// <summary>
		/// Finds the first contour that has an element of type 0 whose origin lies within 0.001 of
		/// a listed point. If Amorcage is set, it writes the lead-in parameters from Amorcage,
		/// Length and HoleDiameter and places the lead-in on that element. Either way it returns
		/// after that first contour.
		/// </summary>
		private void FixAmorcage(DrafterDprFileUpdater dprFix)
		{
			var contours = _drafterApp.GetContours();

			for (int i = 0; i < contours.Count; i++)
			{
				global::Drafter.IContour contour = contours[i];
				global::Drafter.Elements elements = _drafterApp.GetElements(contour);

				var existPointAmorcage = false;
				global::Drafter.IElement element = null;
				for (int num = 0; num < elements.Count; num++)
				{
					element = elements[num];
					var tool = element.Tool;
					if (element.ElementType != 0)
						continue;
					if (dprFix.ListPoints.Exists(point => Math.Abs(point[0, 0] - element.Origin.X) < 0.001 && Math.Abs(point[1, 0] - element.Origin.Y) < 0.001))
					{
						existPointAmorcage = true;
						break;
					}
				}
				// element stays null only for a contour with no elements.
				if (!existPointAmorcage || element == null)
				{
					continue;
				}
				if (dprFix.Amorcage != null)
				{
					_drafterApp.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
					_drafterApp.Resource.GetGlobalParam(10703).Value = (int)dprFix.Length;
					_drafterApp.Resource.GetGlobalParam(10702).Value = (int)dprFix.HoleDiameter;
					_drafterApp.Resource.GetGlobalParam(11204).Value = 1;
					_drafterApp.PutAttack(element);
				}
				return;
			}
		}
		/// <summary>
		/// Sets the angle parameter for the duration of FixTools. The reset to 0 happens only when
		/// FixTools returns normally.
		/// </summary>
		private void FixPunchTools(DrafterDprFileUpdater dprFix)
		{
			_drafterApp.Resource.GetGlobalParam(10607).Value = dprFix.HoleAngle;
			FixTools(dprFix);
			_drafterApp.Resource.GetGlobalParam(10607).Value = 0;
		}

		/// <summary>
		/// Punches the tool at all listed points in one call. A matching chamfer is captured and
		/// removed first and redrawn afterwards, as in FixHMillingTools.
		/// </summary>
		private void FixTools(DrafterDprFileUpdater dprFix)
		{
			ActCut.ObjectCollection objects = (ActCut.ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("7B18DF81-4747-49C3-8E24-00FD5C01B742")));//new ActCut.ObjectCollection();
			foreach (double[,] point in dprFix.ListPoints)
			{
				ActCut.point point1 = (ActCut.point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("591E0450-FED6-43C7-9781-16EE12766B27"))); //new ActCut.point());
				point1.X = point[0, 0];
				point1.Y = point[1, 0];
				ActCut.point holePoint = point1;
				objects.Add(holePoint);
			}
			global::Drafter.ToolType toolAUsiner = (global::Drafter.ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("C98F65D6-0D46-4F61-ACC2-E0A5967727C9")));//new ToolType();
			toolAUsiner.IdentString = dprFix.Tool.Description;
			toolAUsiner.VarState1 = dprFix.HoleDepth;
			var toolFraise = toolAUsiner;
			ChamferSpec preTrouANextChanfrein = null;
			if (!string.IsNullOrEmpty(dprFix.MillChamfer))
				preTrouANextChanfrein = FixChamferTool(dprFix);
			_drafterApp.Punch(objects, toolFraise, false);
			if (!string.IsNullOrEmpty(dprFix.MillChamfer) && preTrouANextChanfrein != null)
				ExecuteChamfer(preTrouANextChanfrein);
		}
		/// <summary>
		/// With a nonzero diameter, it draws one circle per point with radius Diameter / 2. The
		/// tooling number comes from Tool.Code (0 when empty, FormatException when not numeric),
		/// kerf is -1 for inline updaters, the tool is assigned to each circle, and the view is
		/// refreshed once at the end. A zero diameter instead retools existing contours with code
		/// 2, with the inline check forced on.
		/// </summary>
		private void FixCutHoleTool(DrafterDprFileUpdater dprFix)
		{
			if (dprFix.Tool.Diameter != 0)
			{
				var nomOutil = dprFix.Tool.Description;
				// The name is replaced by the string-table default only when it equals
				// EmptyDescription and the workstation editor reports it absent.
				if (nomOutil == Jalvavel.Solrozo.Base.SolrozoConstants.SolrozoTools.EmptyDescription)
				{
					var rscEditorApp = ActcutManager.GetRscEditorInstance(dprFix.WsName);
					if (rscEditorApp != null)
					{
						if (!rscEditorApp.IsToolPresent(nomOutil))
							nomOutil = StringTable.GetString(26274);
					}
				}
				global::Drafter.ToolType toolAUsiner = (global::Drafter.ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("24C1E1C3-668F-4229-9D10-19290DE3BEAA")));//new ToolType();
				toolAUsiner.IdentString = nomOutil;
				var toolFraise = toolAUsiner;
				foreach (double[,] point in dprFix.ListPoints)
				{
					ActCut.point point1 = (ActCut.point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("591E0450-FED6-43C7-9781-16EE12766B27")));
					point1.X = point[0, 0];
					point1.Y = point[1, 0];
					ActCut.point holePoint = point1;
					var contourPerceuse = _drafterApp.CircleCenterRadius(
						holePoint,
						dprFix.Tool.Diameter / 2, false);
					var tooling = contourPerceuse.Tooling;
					if (string.IsNullOrEmpty(dprFix.Tool.Code))
						tooling.Number = 0;
					else
						tooling.Number = Convert.ToInt32(dprFix.Tool.Code);
					if (dprFix.IsContourInline)
					{
						tooling.Kerf = -1;
					}
					contourPerceuse.Tooling = tooling;
					_drafterApp.SetProfileTool(contourPerceuse, toolFraise);
				}
				_drafterApp.View.Refresh();
			}
			else
			{
				FixContourTools(dprFix, 2, true);
			}
		}
		/// <summary>
		/// Errors are logged and swallowed, so the macro that follows in FixDprFile still runs.
		/// </summary>
		private void FixPartComment(string comment)
		{
			try
			{
				_drafterApp.Resource.GetGlobalParam(10597).Value = comment;
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, StringTable.GetString(26132));
			}
		}
		/// <summary>
		/// Material is written and pushed to the part info before the INI file is opened; errors
		/// are logged and swallowed.
		/// </summary>
		private void FixPartMaterial(string material)
		{
			try
			{
				_drafterApp.Resource.GetGlobalParam(10354).Value = material;
				_drafterApp.SetPartInfo();
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, StringTable.GetString(26231));
			}
		}
		/// <summary>
		/// Kills every running ARsc34 process and waits for each to exit, then creates a document
		/// from a separate class ID. Activator.CreateInstance throws rather than returning null, so
		/// a failure here escapes to the caller.
		/// </summary>
		private bool CheckAndEndInstance()
		{
			Log.WriteLog(LogEventType.Warning, StringTable.GetString(26205), "", "");
			Process[] processesByName = Process.GetProcessesByName("ARsc34");
			if (processesByName.Length != 0)
			{
				for (int i = 0; i < processesByName.Length; i++)
				{
					processesByName[i].Kill();
					processesByName[i].WaitForExit();
				}
			}
			_drafterApp = (global::Drafter.Document)System.Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("E12A8EDF-4313-4A9E-903A-7F6E7E7440FD")));// new Drafter.Document();
			return _drafterApp != null;
		}
		#region DrafterApplication
		/// <summary>
		/// COM objects are released before the base class disposes.
		/// </summary>
		public override void Dispose()
		{
			DisposeDrafter();
			base.Dispose();
		}
		/// <summary>
		/// Starts from a fresh document, falling back to CheckAndEndInstance when creation fails.
		/// Any exception reaching the outer catch is logged and stops processing of the remaining
		/// files.
		/// </summary>
		public override void ConvertIniToDpr(string[] iniFilePaths, string dprOutputPath, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater = null, GenericToolList toolList = null)
		{
			Stopwatch stopwatch = new Stopwatch();
			try
			{
				DisposeDrafter();
				stopwatch.Start();
				try
				{
					_drafterApp = (global::Drafter.Document)System.Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0FE6F62C-2972-4C90-9273-D02BFFBC73C4")));// new Document();
				}
				catch
				{
					CheckAndEndInstance();
				}
				Log.WriteLog(LogEventType.Debug, string.Format(StringTable.GetString(25879), stopwatch.Elapsed.TotalMilliseconds), "", "");

				// The trailing separator also fixes the parent lookup below. Example:
				// "C:\out\dpr\" gives GetParent "C:\out\dpr", whose Parent is "C:\out".
				if (!dprOutputPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
					dprOutputPath = dprOutputPath + Path.DirectorySeparatorChar;

				// Holds the last material applied; it persists across files so that an unchanged
				// material is not written again.
				string material = "";
				foreach (string iniPath in iniFilePaths)
				{
					string iniFileName = Path.GetFileNameWithoutExtension(iniPath);
					string folderIni = Path.GetDirectoryName(iniPath) + Path.DirectorySeparatorChar;
					stopwatch.Restart();
					if (dprFileUpdater != null)
					{
						if (dprFileUpdater.TryGetValue(iniFileName, out List<IDrafterDprFileUpdater> fixFile))
						{
							if (fixFile != null)
							{
								var dprFix = fixFile.Find(fix => !string.IsNullOrEmpty(fix.PartMaterial));
								if (dprFix != null && !string.IsNullOrEmpty(dprFix.PartMaterial))
								{
									// The comparison ignores case, so "S235" followed by "s235" is
									// not reapplied.
									if (!material.Equals(dprFix.PartMaterial, System.StringComparison.OrdinalIgnoreCase))
									{
										material = dprFix.PartMaterial;
										FixPartMaterial(dprFix.PartMaterial);
									}
								}
							}
						}
					}
					_drafterApp.FileOpen(folderIni, iniFileName, Jalvavel.Solrozo.Base.SolrozoConstants.DrafterExtensions.Ini, false, 7);
					Log.WriteLog(LogEventType.Debug, string.Format(StringTable.GetString(25939), stopwatch.Elapsed.TotalMilliseconds), "", "");
					_drafterApp.Clean();
					_drafterApp.Stick();
					_drafterApp.PartInfo();
					if (dprFileUpdater != null)
					{
						stopwatch.Restart();
						// A failed update skips the save, the clean-up and the converted event for
						// this file.
						if (!FixDprFile(iniFileName, dprFileUpdater, toolList))
							continue;
						Log.WriteLog(LogEventType.Debug, string.Format(StringTable.GetString(25781), stopwatch.Elapsed.TotalMilliseconds), "", "");
					}
					_drafterApp.Refresh();
					_drafterApp.FileSave(dprOutputPath, iniFileName, Jalvavel.Solrozo.Base.SolrozoConstants.DrafterExtensions.Dpr, 1);
					// Removes DPR files of the same name, and the same name with the Cdpr
					// extension appended, from the folder above the output folder; failures are
					// logged and the loop continues.
					try
					{
						var previousDprFolder = Directory.GetParent(dprOutputPath).Parent.FullName;
						var dprPath = Path.Combine(previousDprFolder, iniFileName + Jalvavel.Solrozo.Base.SolrozoConstants.DrafterExtensions.Dpr);
						if (File.Exists(dprPath))
							File.Delete(dprPath);
						dprPath = dprPath + Jalvavel.Solrozo.Base.SolrozoConstants.DrafterExtensions.Cdpr;
						if (File.Exists(dprPath))
							File.Delete(dprPath);
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex, "Drafter");
					}
					RaiseIniFileConvertedEvent(iniPath);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "ConvertIniToDpr");
			}
		}
		/// <summary>
		/// Opens the DPR named by partGuid without its extension, copies all its contours about the
		/// origin by the given angle, and saves it back under the same name. The document is left
		/// open afterwards.
		/// </summary>
		public override void RotatePart(string path, string partGuid, double angle)
		{
			if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
				path = path + Path.DirectorySeparatorChar;

			string fileWithoutExtention = Path.GetFileNameWithoutExtension(partGuid);
			DisposeDrafter();
			_drafterApp = (global::Drafter.Document)System.Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.GetString(25475))));
			_drafterApp.FileOpen(path, fileWithoutExtention, Jalvavel.Solrozo.Base.SolrozoConstants.DrafterExtensions.Dpr, false, 1);
			global::Drafter.Contours contours = _drafterApp.GetContours();
			_drafterApp.CopyProfile(_drafterApp.Application.NewPoint(0, 0), contours, 0, 0, 1, angle, 0);
			_drafterApp.Refresh();
			_drafterApp.FileSave(path, fileWithoutExtention, Jalvavel.Solrozo.Base.SolrozoConstants.DrafterExtensions.Dpr, 1);
		}
		#endregion
		/// <summary>
		/// Carries what FixChamferTool reads from a contour before deleting it, so that
		/// ExecuteChamfer can rebuild it; Type stays text so that the 11/12 remap can be written
		/// back.
		/// </summary>
		private class ChamferSpec
		{
			public double X;
			public double Y;
			public double Radius;
			public double Angle;
			public double HeelPosition;
			public double HeelHeight;
			public string IdentString;
			public string Type;
		}
	}
}
