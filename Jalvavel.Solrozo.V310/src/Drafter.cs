/*
 * Converts a batch of .ini part files into .dpr drawings through one shared COM Document, applies
 * per-file fixes along the way, and rotates parts saved as .drw files. ConvertIniToDpr creates the
 * document, writes a changed part material, then opens and prepares each file. It then calls
 * FixDprFile, which sends each fix by Usinage and tool type to the Fix* methods, and saves the
 * result. Those methods either punch tools at the fix points or find existing contours whose holes
 * sit on those points and retool them. _drafter must be set before any Fix method runs, and
 * DisposeDrafter releases it together with the contour list built for sequencing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using ActCut;
using Drafter;
using static Jalvavel.Solrozo.Base.SolrozoConstants;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using DrafterToolType = Drafter.ToolType;
using ToolType = ValvoNia.Base.Enums.ToolType;
using ToolingType = Drafter.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Directory = System.IO.Directory;

namespace Jalvavel.Solrozo.V310
{
	/// <summary>
	/// Application class to work with Drafter
	/// </summary>
	class Drafter : DrafterApplication
	{
		#region Fields

		/// <summary>
		/// COM document used by every method. ConvertIniToDpr, RotatePart and
		/// CheckAndCloseDrafterApp create it, and DisposeDrafter releases and nulls it, so any Fix
		/// call made outside a conversion depends on it still being live.
		/// </summary>
		private Document _drafter;
		/// <summary>
		/// Reset at the start of each FixDprFile and created only when some fix carries a nonzero
		/// OrderNumber. FixContourTools appends the contours it retools for fixes with OrderNumber
		/// &gt; 0, and FixDprFile hands the list to SequenceProfile after all fixes have run.
		/// </summary>
		private Contours _contoursHaveThreadTaping;

		#endregion

		#region Properties

		/// <summary>
		/// Executable name
		/// </summary>
		public override string ExeName
		{
			get
			{
				// CheckAndCloseDrafterApp kills processes by this same name without the .exe
				// extension.
				return "V3_1_0.exe";
			}
		}

		/// <summary>
		/// Actcut version
		/// </summary>
		public override ActcutVersion Version
		{
			get
			{
				return ActcutVersion.Actcut310;
			}
		}

		#endregion

		#region Private functions	

		/// <summary>
		/// Fully release all drafter components
		/// </summary>
		private void DisposeDrafter()
		{
			// The contour collection is released before the document, and the document's
			// application is closed while its wrapper is still usable. Any failure is logged and
			// not rethrown.
			try
			{
				if (_contoursHaveThreadTaping != null)
				{
					System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_contoursHaveThreadTaping);
				}

				if (_drafter != null)
				{
					_drafter.Application.Close();
					System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_drafter);
				}

			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "Drafter.DisposeDrafter", "", false);
			}
			finally
			{
				// The fields are nulled even when a release throws, so a repeated DisposeDrafter
				// skips them. The forced collection and the wait for pending finalizers let any
				// remaining COM wrappers be finalized at this point rather than later.
				_drafter = null;
				_contoursHaveThreadTaping = null;
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}

		/// <summary>
		/// Apply fix to Dpr files
		/// </summary>
		/// <param name="iniFileName"></param>
		/// <param name="dprFileUpdater"></param>
		/// <param name="toolList"></param>
		private bool FixDprFile(string iniFileName, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater, GenericToolList toolList = null)
		{

			// Cleared first so that contours collected for the previous file are never sequenced
			// again.
			_contoursHaveThreadTaping = null;

			// The key is the file name without extension. A file with no entry counts as success
			// and is still saved by ConvertIniToDpr.
			if (!dprFileUpdater.TryGetValue(iniFileName, out var fixes))
			{
				return true;
			}

			try
			{
				// PartTagAuto macros are only queued here and run after every other fix of this
				// file, in the order they were added, each with its own workstation name.
				List<KeyValuePair<string,string>> listSpMacroOrder = new List<KeyValuePair<string,string>>(); 
				// Without any ordered fix the collection stays null, and FixContourTools then
				// collects nothing.
				if (fixes.Exists(fix => fix.OrderNumber != 0)) 
				{ 
					_contoursHaveThreadTaping = (Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("07B8D996-FB50-4C97-B442-54F1ACB8B3CA"))); 
				}

				// The explicit element type makes foreach cast each IDrafterDprFileUpdater to
				// DrafterDprFileUpdater; an item of another type throws, and the catch below turns
				// that into a false result.
				foreach (DrafterDprFileUpdater fix in fixes)
				{
					switch (fix.Usinage)
					{
						// With Aucun, FixCutHoleTool runs whatever the tool type is.
						case Usinage.Aucun:

							FixCutHoleTool(fix);

							break;
						// When a RunSpBasic macro is given, the part comment is written first and
						// the macro path is used as-is. Otherwise the lead-in fix runs, but only
						// for a nonzero Length.
						case Usinage.Coupe:
							if (!string.IsNullOrEmpty(fix.RunSpBasic))
							{
								if (!string.IsNullOrEmpty(fix.PartComment))
								{
									FixPartComment(fix.PartComment);
								}

								DrafterRunTechnoSPMacro(fix.RunSpBasic);
							}
							else
							{
								if (fix.Length == 0)
								{
									break;
								}

								FixAmorcage(fix);
							}

							break;
						// The mill chamfer macro runs before the cut chamfer macro, each resolved
						// through the workstation resources or the Macros folder.
						case Usinage.Chanfrein:
							if (!string.IsNullOrEmpty(fix.MillChamfer))
							{
								DrafterRunSPMacro(fix.MillChamfer, fix.WsName);
							}

							if (!string.IsNullOrEmpty(fix.CutChamfer))
							{
								DrafterRunSPMacro(fix.CutChamfer, fix.WsName);
							}

							if (fix.CheckPartTags)
							{
								// The concatenation is empty only when both strings are null or
								// empty, because concatenating nulls in C# yields an empty string,
								// so the tag macro is queued only when neither chamfer macro ran.
								if (string.IsNullOrEmpty(fix.MillChamfer + fix.CutChamfer) &&
								    !string.IsNullOrEmpty(fix.PartTagAuto))
								{
									listSpMacroOrder.Add(new KeyValuePair<string, string>(fix.PartTagAuto, fix.WsName));
								}
							}
							break;
						// Fixes that carry a PartMaterial do nothing here, since ConvertIniToDpr
						// writes the material before the file is opened. Tool types not listed,
						// and CutHole fixes that are not inline, are left untouched.
						default:
							if (string.IsNullOrEmpty(fix.PartMaterial))
							{
								switch (fix.Tool.Type)
								{
									case ToolType.Punching:
										FixPunchTools(fix);
										break;
									case ToolType.Milling:
										FixMillingTools(fix);
										break;
									case ToolType.Tapping:
										// Here the properties must equal Horizontal exactly,
										// unlike the HasFlag test used for slave tools in
										// FixCombinedTool; every other tapping fix is punched at
										// its points by FixTools.
										if (fix.Tool.Properties == ToolProperty.Horizontal)
										{
											FixHMillingTools(fix, toolList);
										}
										else
										{
											FixTools(fix);
										}
										break;
									case ToolType.CutHole:
										if (fix.IsContourInline)
										{
											FixCutHoleTool(fix);
										}
										break;
									case ToolType.CombinedPunch:
									case ToolType.CombinedMill:
										{
											FixCombinedTool(fix, toolList);
										}
										break;
								}
							}
							break;
					}
				}

				//Launch all ordered SP Macro for tape in threads
				foreach (var keyValue in listSpMacroOrder)
				{
					DrafterRunSPMacro(keyValue.Key, keyValue.Value);
				}

				// Sequencing happens only after every fix has assigned its tools, so it covers all
				// the contours collected for this file.
				if (_contoursHaveThreadTaping != null && _contoursHaveThreadTaping.Count > 0)
				{
					_drafter.SequenceProfile(_contoursHaveThreadTaping);
				}		
			}
			catch (Exception ex)
			{
				// Any exception abandons the remaining fixes of this file. It is logged and
				// reported, and the false result makes ConvertIniToDpr skip saving the file.
				Log.WriteLog(ex,"Drafter.FixDprFile","",false);
				RaiseSolrozoMessageEvent(string.Format( "Fix Dpr File exception: {0}" , ex));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs a Drafter macro, taken from the workstation resources when present
		/// </summary>
		/// <param name="basicFileName"></param>
		/// <param name="wsName"></param>
		private void DrafterRunSPMacro(string basicFileName, string wsName)
		{
			// A macro found in the workstation resources folder wins. With no workstation name, or
			// no such file there, the path falls back to AppPath\Macros\basicFileName, which is
			// passed on without checking that it exists.
			string fullPath =  "";
			if (!string.IsNullOrEmpty(wsName))
			{
				fullPath = Path.Combine(SolrozoPathHelper.GetWsResourcesPath(wsName), basicFileName);
				if(!File.Exists(fullPath))
				{
					fullPath = "";
				}
			}

			if (fullPath == "")
			{
				fullPath = Path.Combine(this.AppPath, "Macros", basicFileName);
			}

			DrafterRunMacro(fullPath);
		}

		/// <summary>
		/// Runs a Drafter macro given by its full path
		/// </summary>
		/// <param name="basicFileName"></param>
		private void DrafterRunTechnoSPMacro(string basicFileName)
		{
			// No lookup is done here: the caller's string goes to RunMacro exactly as given.
			string fullPath = basicFileName;

			DrafterRunMacro(fullPath);
		}

		/// <summary>
		/// Runs a Drafter macro
		/// </summary>
		/// <param name="basicFileName"></param>
		private void DrafterRunMacro(string basicFileName)
		{
			// Every macro run goes through the application of the current document, so _drafter
			// must already be open.
			_drafter.Application.RunMacro(basicFileName);
		}

		/// <summary>
		/// Apply fixes to all files to be fixed
		/// </summary>
		/// <param name="dprFix">Fix to apply</param>
		/// <param name="toolList">Available tools</param>
		private void FixHMillingTools(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
		{

			// Nothing happens without points, without a resource editor for the workstation, or
			// without a tool class for the tool.
			if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0)
			{
				return;
			}

			IRscEditorApplication iRscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);
			if (iRscEditor != null) 
			{
				dynamic toolClass = iRscEditor.GetToolClass(dprFix.Tool);
				if (toolClass != null)
				{
					ObjectCollection objectCollection = (ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("79504A78-74FA-4A86-9E64-FDF321D05850")));

					// Each entry of ListPoints is a column array: X comes from [0,0] and Y from
					// [1,0]. For example, {{12.5},{40}} gives the point 12.5, 40.
					foreach (double[,] coords in dprFix.ListPoints)
					{
						point point2 = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("EA459E33-C8BD-4A96-8986-1AECC6E0C1BB")));
						point2.X = coords[0, 0];
						point2.Y = coords[1, 0];
						point point3 = point2;

						objectCollection.Add(point3);
					}

					DrafterToolType drafterTool;
					ChamferParams chamferInfo = null;
					// The chamfer must be read before punching, because GetChamferInfo deletes the
					// contour it reads from and CreateChamfer rebuilds it after the tool is
					// placed.
					if (!string.IsNullOrEmpty(dprFix.MillChamfer))
					{
						chamferInfo = GetChamferInfo(dprFix);
					}

					// A pre-hole is only considered when HoleDepth is 0. CutBefore draws pre-drill
					// circles at the points. Drill punches the first tapping tool of matching
					// diameter from toolList at the same points, and nothing is punched when the
					// list is empty or holds no match.
					if (dprFix.HoleDepth == 0)
					{
						double holeDiameter = 0;
						// holeDiameter is an output of GetTypePreTrou. It is the pre-drill diameter,
						// and it is also the tapping diameter looked up in the tool list.
						var preTroue = (MacroHMill.PreTrouType)iRscEditor.GetTypePreTrou(toolClass, out holeDiameter);

						if (preTroue == MacroHMill.PreTrouType.CutBefore)
						{
							CreatePreDrillHoles(holeDiameter, objectCollection);
						}
						else if (preTroue == MacroHMill.PreTrouType.Drill)
						{
							if (toolList != null && toolList.Count > 0)
							{
								var prodtools = toolList.Find(ToolType.Tapping, holeDiameter);
								if (prodtools != null && prodtools.Count > 0)
								{
									dynamic solrozoToolType = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("F5E449BB-FF15-4877-B2E5-1793E0A68F71")));
									solrozoToolType.IdentString = prodtools[0].Description;
									solrozoToolType.VarState1 = dprFix.HoleDepth;
									drafterTool = solrozoToolType;
									_drafter.Punch(objectCollection, drafterTool, false);
								}
							}
						}
					}

					// The main tool is punched at all points whether or not a pre-hole was
					// created.
					dynamic solrozoToolType2 = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("F5E449BB-FF15-4877-B2E5-1793E0A68F71")));
					solrozoToolType2.IdentString = dprFix.Tool.Description;
					solrozoToolType2.VarState1 = dprFix.HoleDepth;
					drafterTool = solrozoToolType2;
					_drafter.Punch(objectCollection, drafterTool, false);

					// The chamfer is rebuilt only when a matching contour was found and removed
					// earlier.
					if (!string.IsNullOrEmpty(dprFix.MillChamfer))
					{
						if (chamferInfo != null)
						{
							CreateChamfer(chamferInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Punch the flare points with the slave tool and then with the master tool
		/// </summary>
		/// <param name="dprFix">Drafter Fix to apply</param>
		/// <param name="dprFixSlaveTool">Slave tool drafter fix</param>
		private void FixFlareTools(DrafterDprFileUpdater dprFix, DrafterDprFileUpdater dprFixSlaveTool)
		{
			// The same points get two punches: first the slave tool with the slave fix's depth,
			// then the master tool with its own depth. The tool class is only checked for
			// existence.
			if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0)
			{
				return;
			}

			var iRscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);
			if (iRscEditor != null)
			{
				dynamic toolClass = iRscEditor.GetToolClass(dprFix.Tool);
				if (toolClass != null)
				{
					ObjectCollection objectCollection = (ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("6F2C789C-16ED-493B-995F-C17C84399202")));
					foreach (double[,] coords in dprFix.ListPoints)
					{
						point point2 = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("BE4F7531-9A2D-4FA4-A804-3E3C3A3B3C5C")));
						point2.X = coords[0, 0];
						point2.Y = coords[1, 0];
						point point3 = point2;
						objectCollection.Add(point3);
					}

					DrafterToolType drafterTool;
					dynamic solrozoToolType2 = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("BA17ED38-CFA7-46AC-8909-FC39EC57AB75")));
					solrozoToolType2.IdentString = dprFixSlaveTool.Tool.Description;
					solrozoToolType2.VarState1 = dprFixSlaveTool.HoleDepth;
					drafterTool = solrozoToolType2;
					_drafter.Punch(objectCollection, drafterTool);

					dynamic solrozoToolType3 = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("BA17ED38-CFA7-46AC-8909-FC39EC57AB75")));
					solrozoToolType3.IdentString = dprFix.Tool.Description;
					solrozoToolType3.VarState1 = dprFix.HoleDepth;
					drafterTool = solrozoToolType3;
					_drafter.Punch(objectCollection, drafterTool);

				}
			}
		}

		/// <summary>
		/// Create the pre drill holes at the given points
		/// </summary>
		/// <param name="diameter">Pre drill hole diameter</param>
		/// <param name="points">Hole centers</param>
		private void CreatePreDrillHoles(double diameter, ObjectCollection points)
		{
			// Each point gets its own circle of half the given diameter; a diameter of 5 gives
			// radius 2.5. The circle gets tooling number 22 and kerf -1 and is assigned the
			// PreDrillTool ident. The caller reuses the same point collection for punching
			// afterwards.
			for (int index = 0; index < points.Count; index++)
			{
				point center = points[index];

				IContour contour = _drafter.CircleCenterRadius(center, diameter / 2, false);
				ToolingType tooling = contour.Tooling;
				tooling.Number = 22;
				tooling.Kerf = -1;
				contour.Tooling = tooling;
				_drafter.View.Refresh();

				DrafterToolType preDrillTool = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("F5E449BB-FF15-4877-B2E5-1793E0A68F71")));
				preDrillTool.IdentString = "PreDrillTool";
				_drafter.SetProfileTool(contour, preDrillTool);
			}
		}

		/// <summary>
		/// Apply the combined tool fixes (master and slave tools)
		/// </summary>
		/// <param name="dprFix">Fix to apply</param>
		/// <param name="toolList">Available tools</param>
		private void FixCombinedTool(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
		{
			if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0)
			{
				return;
			}

			IRscEditorApplication iRscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);
			if (iRscEditor == null)
			{
				return;
			}

			dynamic toolClass = iRscEditor.GetToolClass(dprFix.Tool);
			// The master tool needs a slave tool whose ident matches a description in toolList;
			// without an ident, a tool list or a match, nothing is placed except through the
			// CombinedPunch branch.
			if (toolClass != null && toolClass.Tool != null)
			{
				ARsc34.Tool masterTool = toolClass.Tool;
				if (masterTool.SlaveTool != null)
				{
					dynamic slaveTool = masterTool.SlaveTool;
					string slaveIdent = slaveTool.IdentString;

					if (!string.IsNullOrEmpty(slaveIdent) && toolList != null)
					{
						GenericTool slaveGenericTool = toolList.Find(tool => tool.Description == slaveIdent);

						// A horizontal slave is milled through FixHMillingTools with its own
						// diameter and the master's points, depth and workstation, and the master
						// tool itself is not placed in this branch.
						if (slaveGenericTool != null && slaveGenericTool.Properties.HasFlag(ToolProperty.Horizontal))
						{
							var slaveFix = new DrafterDprFileUpdater(slaveGenericTool.Diameter, 0, dprFix.ListPoints, slaveGenericTool, dprFix.HoleDepth, dprFix.WsName, null, false);
							FixHMillingTools(slaveFix, toolList);
						}
						else if (slaveGenericTool != null && dprFix.Tool.Type == ToolType.CombinedMill && dprFix.Tool.Description.Contains("("))
						{
							// The flare value is the text between the parentheses of the tool
							// description. For "T (1.5)" the remainder after Substring is "1.5)"
							// and the index passed to Left is 3.
							string flareValue = dprFix.Tool.Description;
							flareValue = flareValue.Substring(flareValue.IndexOf("(") + 1);
							flareValue = flareValue.Left(flareValue.IndexOf(")"));

							if (double.TryParse(flareValue, out _))
							{
								if (flareValue.ToDouble(0) > 0)
								{
									var slaveFix = new DrafterDprFileUpdater(slaveGenericTool.Diameter, 0, dprFix.ListPoints, slaveGenericTool, dprFix.HoleDepth, dprFix.WsName, null, false);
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
							// A combined punch without a horizontal slave is punched as a plain
							// master tool.
							FixTools(dprFix);
						}
					}
				}
			}
		}

		/// <summary>
		/// Read the chamfer of the contour holding all the holes of the fix and remove that contour
		/// </summary>
		/// <param name="dprFix">Fix to apply</param>
		/// <returns>The chamfer parameters, or null when no contour matches</returns>
		private ChamferParams GetChamferInfo(DrafterDprFileUpdater dprFix)
		{
			// The search covers only contours whose tooling number ends in 2 or 7, such as 2, 22,
			// 7 or 17. In each one it counts circle elements with tool class 2, chamfer type 1, 3
			// or 11, a nonzero radius and a center within 0.001 of a fix point. The first contour
			// whose count reaches the number of points is used.
			ChamferParams chamferInfo = null;
			Contours listContours = ((IDocument)_drafter).GetContours();

			for (int index = 0; index < listContours.Count; index++)
			{
				IContour contour = listContours[index];
				ToolingType tooling = contour.Tooling;

				if (tooling.Number % 10 != 2 && tooling.Number % 10 != 7)
				{
					continue;
				}

				Elements listElements = ((IDocument)_drafter).GetElements(contour);
				int chamferedHoles = 0;

				for (int iElement = 0; iElement < listElements.Count; iElement++)
				{
					IElement element = listElements[iElement];

					if (element.Tool.Class != 2)
					{
						continue;
					}

					// An element without a chamfer yields -1, which the type check right after
					// rejects.
					int chamferType = Convert.ToInt32(element.Chamfer?.Value ?? -1);
					if (chamferType != 1 && chamferType != 3 && chamferType != 11)
					{
						continue;
					}

					if (element.ElementType == 1 && element.Radius != 0 &&
					    dprFix.ListPoints.Exists(point =>
						    Math.Abs(point[0, 0] - element.Center.X) < 0.001 &&
						    Math.Abs(point[1, 0] - element.Center.Y) < 0.001))
					{
						chamferedHoles++;
					}
				}

				// Extra matching holes do not disqualify a contour; only too few of them do.
				if (chamferedHoles < dprFix.ListPoints.Count)
				{
					continue;
				}

				// The chamfer settings come from the contour's first element, which need not be
				// one of the counted holes. The radius comes from the fix tool diameter rather
				// than from the element.
				IElement firstElement = listElements[0];
				chamferInfo = new ChamferParams
				{
					X = firstElement.Center.X,
					Y = firstElement.Center.Y,
					Radius = dprFix.Tool.Diameter / 2,
					IdentString = firstElement.Tool.IdentString,
					Type = firstElement.Chamfer.Value,
					Angle = firstElement.Chamfer.UpperAngle,
					HeelHeight = firstElement.Chamfer.HeelHeigth,
					HeelPosition = firstElement.Chamfer.HeelPosition
				};

				// A one-item collection is built so that only this contour is deleted, and it is
				// emptied once the deletion is done.
				Contours contoursToDelete = (Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("07B8D996-FB50-4C97-B442-54F1ACB8B3CA")));
				contoursToDelete.Add(contour);
				_drafter.DeleteProfile(contoursToDelete);
				contoursToDelete.RemoveAll();
				break;
			}

			return chamferInfo;
		}

		/// <summary>
		/// Create the chamfer contour described by the chamfer parameters
		/// </summary>
		/// <param name="chamferInfo">Chamfer parameters</param>
		private void CreateChamfer(ChamferParams chamferInfo)
		{
			// A new circle is drawn at the stored center with the tool radius, tooling number 22
			// and kerf 2. The chamfer settings are then written to global parameters, and each
			// element with at least two vertices is chamfered and given the stored tool. Finally
			// the contour is passed to Invers.
			_drafter.SetInteriorExterior();

			point center = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("EA459E30-C8BD-4A96-8986-1AECC6E0C1BB")));
			center.X = chamferInfo.X;
			center.Y = chamferInfo.Y;

			IContour contour = _drafter.CircleCenterRadius(center, chamferInfo.Radius, false);
			ToolingType tooling = contour.Tooling;
			tooling.Number = 22;
			tooling.Kerf = 2;
			contour.Tooling = tooling;
			_drafter.View.Refresh();

			Elements listElements = ((IDocument)_drafter).GetElements(contour);

			int chamferType = Convert.ToInt32(chamferInfo.Type);
			// Types 11 and 12 are lowered by one before being written, so "11" becomes "10". This
			// rewrites the stored Type in place.
			if (chamferType == 11 || chamferType == 12)
			{
				chamferInfo.Type = (chamferType - 1).ToString();
			}

			_drafter.Resource.GetGlobalParam(10676).Value = chamferInfo.Type;
			_drafter.Resource.GetGlobalParam(10677).Value = chamferInfo.Angle;
			_drafter.Resource.GetGlobalParam(10679).Value = chamferInfo.HeelHeight;
			_drafter.Resource.GetGlobalParam(10680).Value = chamferInfo.HeelPosition;

			DrafterToolType drafterTool = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("F5E449BD-FF15-4877-B2E5-1793E0A68F71")));
			drafterTool.IdentString = chamferInfo.IdentString;

			for (int i = 0; i < listElements.Count; i++)
			{
				IElement element = listElements[i];
				Vertexs vertexs = ((IDocument)_drafter).GetVertexs(element);

				if (vertexs.Count < 2)
				{
					continue;
				}

				_drafter.Chamfer(vertexs[0], vertexs[1], false);
				_drafter.SetElementTool(element, drafterTool);
			}

			Contours contours = (Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("11CB52D5-E660-41B4-8F1C-692E785DCD64")));
			contours.Add(contour);
			_drafter.Invers(contours);
		}

		/// <summary>
		/// Apply fixes to all files to be fixed
		/// </summary>
		/// <param name="dprFix">Fix to apply</param>
		private void FixPunchTools(DrafterDprFileUpdater dprFix)
		{
			// The hole angle is written to global parameter 10607 only for the duration of this
			// punch and then set back to 0.
			_drafter.Resource.GetGlobalParam(10607).Value = dprFix.HoleAngle;
			FixTools(dprFix);
			_drafter.Resource.GetGlobalParam(10607).Value = 0;
		}

		/// <summary>
		/// Apply fixes to all files to be fixed
		/// </summary>
		/// <param name="dprFix">Fix to apply</param>
		private void FixTools(DrafterDprFileUpdater dprFix)
		{
			// The points are collected, the tool gets its ident and depth, and any chamfer contour
			// is read and removed before the punch. The chamfer is recreated afterwards with the
			// same rules as in FixHMillingTools.
			ObjectCollection objectCollection = (ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("7061EACD-3322-414F-A128-4A0455BF143A")));

			foreach (double[,] coords in dprFix.ListPoints)
			{
				point point2 = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("EA459E30-C8BD-4A96-8986-1AECC6E0C1BB")));
				point2.X = coords[0, 0];
				point2.Y = coords[1, 0];
				point point3 = point2;
				objectCollection.Add(point3);
			}

			DrafterToolType drafterTool;
			DrafterToolType solrozoToolType = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("124240DE-9571-4F77-9837-89E5A6D56C29")));
			solrozoToolType.IdentString = dprFix.Tool.Description;
			solrozoToolType.VarState1 = dprFix.HoleDepth;
			drafterTool = solrozoToolType;
			ChamferParams chamferInfo = null;

			if (!string.IsNullOrEmpty(dprFix.MillChamfer))
			{
				chamferInfo = GetChamferInfo(dprFix);
			}

			_drafter.Punch(objectCollection, drafterTool);

			if (!string.IsNullOrEmpty(dprFix.MillChamfer))
			{
				if (chamferInfo != null)
				{
					CreateChamfer(chamferInfo);
				}
			}
		}

		/// <summary>
		/// A zero tool diameter retools existing contours with code 2 (and 22) through
		/// FixContourTools. Otherwise a new circle of the tool diameter is drawn at each point,
		/// given a tooling number from Tool.Code and assigned the tool.
		/// </summary>
		private void FixCutHoleTool(DrafterDprFileUpdater dprFix)
		{
			RaiseSolrozoMessageEvent("CutHole affectation");

			if (dprFix.Tool.Diameter == 0)
			{
				FixContourTools(dprFix, 2, true);
				RaiseSolrozoMessageEvent("CutHole End");
				return;
			}

			RaiseSolrozoMessageEvent(string.Format("CutHole diameter {0} tool {1}", dprFix.HoleDiameter, dprFix.Tool.Description));
			string TOOL_REFERENCE = dprFix.Tool.Description;

			// With an empty description, the resource editor is asked whether that ident exists,
			// and the fixed fallback ident replaces it only when the editor reports it missing.
			if (TOOL_REFERENCE == "")
			{
				RaiseSolrozoMessageEvent("... Description is empty ...");

				IRscEditorApplication iRscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);
				if (iRscEditor != null)
				{
					if (!iRscEditor.IsToolPresent(TOOL_REFERENCE))
					{
						RaiseSolrozoMessageEvent("Solrozo Fix Tool (" +  TOOL_REFERENCE + ") Not Found");
						TOOL_REFERENCE = "OutilSolrozo#CoupeCircula31";
					}
				}
			}

			DrafterToolType drafterTool;
			DrafterToolType solrozoToolType = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("91BF4607-EECB-428A-AB4C-8DB01D3F8DC2")));
			solrozoToolType.IdentString = TOOL_REFERENCE;
			drafterTool = solrozoToolType;
			RaiseSolrozoMessageEvent("Cut Hole Tool -> ");
			RaiseSolrozoMessageEvent("List Points count : " + dprFix.ListPoints?.Count);
			foreach (double[,] elt in dprFix.ListPoints)
			{
				RaiseSolrozoMessageEvent(string.Format("Subprogram Macro Params X:{0}  Y:{1}" , elt[0, 0], elt[1, 0]));
				// A point that cannot be created is reported and skipped, so the remaining points
				// are still processed.
				point point2 = null;
				try
				{
					point pt = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("94ECC064-7F9C-498B-ABB6-FA5C1EAF790D")));
					pt.X = elt[0, 0];
					pt.Y = elt[1, 0];
					point2 = pt;
				} 
				catch (Exception failed)
				{
					RaiseSolrozoMessageEvent(string.Format(
						"Create Point X:{0} Y:{1} {2}",  elt[0,0], elt[1,0], failed.Message));
				}
				
				if (point2 != null)
				{
					RaiseSolrozoMessageEvent(string.Format("Object Collection Point {0}_{1} diameter {2}", point2.X, point2.Y, (dprFix.Tool.Diameter / 2)));
					IContour contour = _drafter.CircleCenterRadius(point2, dprFix.Tool.Diameter / 2, false);
					ToolingType tooling = contour.Tooling;

					// An empty code gives tooling number 0. A code that is not an integer makes
					// Convert.ToInt32 throw, which ends the whole fix run in FixDprFile.
					if (string.IsNullOrEmpty(dprFix.Tool.Code))
					{
						tooling.Number = 0;
					}
					else 
					{
						tooling.Number = Convert.ToInt32(dprFix.Tool.Code);
					}

					// Inline fixes get kerf -1; other circles keep the kerf the new contour came
					// with.
					if (dprFix.IsContourInline)
					{
						tooling.Kerf = -1;
					}

					contour.Tooling = tooling;
					RaiseSolrozoMessageEvent(string.Format("ToolIdentString:{0} Punch X:{1} Y:{2} ToolingNumber:{3} Tooling Kerf:{4}", drafterTool.IdentString, point2.X, point2.Y, tooling.Number, tooling.Kerf));
					
					_drafter.SetProfileTool(contour, drafterTool);
				}
			}
			RaiseSolrozoMessageEvent("CutHole Redraw View");
			// The view is refreshed once, after all circles have been drawn.
			_drafter.View.Refresh();
			RaiseSolrozoMessageEvent("CutHole End");		
		}

		private void FixMillingTools(DrafterDprFileUpdater dprFix)
		{
			// Looks for contours with tooling number 2; inline fixes also accept 22.
			FixContourTools(dprFix, 2, dprFix.IsContourInline);
		}

		/// <summary>
		/// Fix drafter tools in contours
		/// </summary>
		/// <param name="dprFix"></param>
		/// <param name="solrozoToolCode"></param>
		/// <param name="checkInline">Also accept contours tooled for the inline process</param>
		private void FixContourTools(DrafterDprFileUpdater dprFix, int solrozoToolCode, bool checkInline)
		{
			RaiseSolrozoMessageEvent("FixContourTools tool holes start");
			
			// For each accepted contour, the method counts the circle elements whose absolute
			// radius equals HoleDiameter/2 and whose center lies on a fix point, both within
			// 0.001. With HoleDiameter 8, an element of radius -4.0005 matches and marks
			// hasNegativeRadius.
			Contours listContours = ((IDocument) _drafter).GetContours();

			RaiseSolrozoMessageEvent(string.Format("FixContourTools contours count = {0}", listContours.Count));

			IContour contour;

			for (int index = 0; index < listContours.Count; ++index)
			{
				contour = listContours[index];

				ToolingType tooling = contour.Tooling;

				// A contour is accepted when its tooling number matches solrozoToolCode, or, when
				// checkInline is set, when it is 22.
				if (tooling.Number != solrozoToolCode && !(checkInline && tooling.Number == 22))
				{
					continue;
				}

				Elements listElements = _drafter.GetElements(contour);

				int foundHoles = 0;
				bool hasNegativeRadius = false;

				for (int iElement = 0; iElement < listElements.Count; ++iElement)
				{
					IElement element = listElements[iElement];

					if (element.ElementType != 1)
					{
						continue;
					}

					if (!(Math.Abs(Math.Abs(element.Radius) - dprFix.HoleDiameter / 2) < 0.001))
					{
						continue;
					}

					if (dprFix.ListPoints.Exists(point =>
						    Math.Abs(point[0, 0] - element.Center.X) < 0.001 &&
						    Math.Abs(point[1, 0] - element.Center.Y) < 0.001))
					{
						hasNegativeRadius |= element.Radius < 0;
						foundHoles++;
					}
				}

				// With an empty point list, foundHoles 0 is not below 0, so the first accepted
				// contour is retooled; a null list throws at the Exists call.
				if (foundHoles < dprFix.ListPoints.Count)
				{
					continue;
				}

				DrafterToolType drafterTool;
				DrafterToolType solrozoToolType = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("C401FAE4-3EE5-4873-964D-6EFB9A6636C1")));
				solrozoToolType.IdentString = dprFix.Tool.Description;
				solrozoToolType.VarState1 = dprFix.HoleDepth;
				drafterTool = solrozoToolType;

				// An inline fix turns a code-2 contour into 22. Otherwise a contour holding any
				// negative-radius hole gets kerf 2, and only one of these two changes is applied.
				if (dprFix.IsContourInline && tooling.Number == 2)
				{
					tooling.Number = 22;
					contour.Tooling = tooling;
				}
				else if (hasNegativeRadius)
				{
					tooling.Kerf = 2;
					contour.Tooling = tooling;
				}

				RaiseSolrozoMessageEvent("FixContourTools SetProfileTool");

				_drafter.SetProfileTool(contour, drafterTool);

				// When a lead-in type is given, it is written to global parameter 10709 before
				// PutAttack is called on the contour's first element.
				if (dprFix.Amorcage != null)
				{
					IElement firstElement = listElements[0];
					_drafter.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
					_drafter.PutAttack(firstElement);
				}

				if (_contoursHaveThreadTaping != null && dprFix.OrderNumber > 0)
				{
					_contoursHaveThreadTaping.Add(contour);
				}

				// Only the first matching contour is changed, and returning here also skips the
				// end message.
				return;
			}

			RaiseSolrozoMessageEvent("FixContourTools tool holes end");
		}

		/// <summary>
		/// Apply fixes to all files to be fixed
		/// </summary>
		/// <param name="dprFix">Fix to apply</param>
		private void FixAmorcage(DrafterDprFileUpdater dprFix)
		{
			// The method looks for the first contour holding a type-0 element whose origin lies
			// within 0.001 of a fix point. Only that contour is handled, and the loop stops there
			// even when Amorcage is null and nothing is written.
			Contours listContour = _drafter.GetContours();
			IContour iContour;

			for (int index = 0; index < listContour.Count; ++index)
			{
				iContour = listContour[index];
				Elements listElement = _drafter.GetElements(iContour);
				IElement iElement = null;
				var foundVal = false;
				for (int index2 = 0; index2 < listElement.Count; ++index2)
				{
					if (listElement[index2].ElementType != 0)
					{
						continue;
					}

					// iElement keeps the last type-0 element examined even when it does not match,
					// so foundVal is what confirms a match.
					iElement = listElement[index2];

					var isValid = dprFix.ListPoints.Exists(point =>
						Math.Abs(point[0, 0] - iElement.Origin.X) < 0.001 &&
						Math.Abs(point[1, 0] - iElement.Origin.Y) < 0.001);

					if (!isValid) continue;

					foundVal = true;
					break;
				}

				if (foundVal && iElement != null)
				{
					if (dprFix.Amorcage != null)
					{
						_drafter.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
						// The int casts drop any fraction of Length and HoleDiameter; for example,
						// 3.7 would be written as 3.
						_drafter.Resource.GetGlobalParam(10703).Value = (int)dprFix.Length;
						_drafter.Resource.GetGlobalParam(10702).Value = (int)dprFix.HoleDiameter;
						_drafter.Resource.GetGlobalParam(11204).Value = 1;
						_drafter.PutAttack(iElement);
					}

					break;
				}
			}
		}

		private void FixPartComment(string comment)
		{
			try
			{
				// A failure is logged and swallowed, so the macro that follows still runs.
				_drafter.Resource.GetGlobalParam(10597).Value = comment;
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "Drafter.FixPartComment", "", false);
			}
		}

		private void FixPartMaterial(string material)
		{
			try
			{
				// The material is written to global parameter 10354 and then applied with
				// SetPartInfo. Errors are logged and the conversion goes on.
				_drafter.Resource.GetGlobalParam(10354).Value = material;
				_drafter.SetPartInfo();
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "Drafter.FixPartMaterial", "", false);
			}
		}

		/// <summary>
		/// Close drafter applications
		/// </summary>
		private bool CheckAndCloseDrafterApp()
		{
			// Every process with the executable's name is killed and awaited before a new document
			// is created, using a different class id than ConvertIniToDpr. If that creation
			// throws, the exception reaches the caller's outer catch.
			Process[] processesByName = Process.GetProcessesByName("V3_1_0");

			for (int index = 0; index < processesByName.Length; ++index)
			{
				processesByName[index].Kill();
				processesByName[index].WaitForExit();
			}

			_drafter = (Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("B416013E-F49F-486C-88F7-E2A4C0EB6AC2")));

			return _drafter != null;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Dispose all member
		/// </summary>
		public override void Dispose()
		{
			// The COM objects are released before the base class disposes.
			DisposeDrafter();
			base.Dispose();
		}


		/// <summary>
		/// Convert Inis to Dpr
		/// </summary>
		/// <param name="iniFilePaths"></param>
		/// <param name="dprOutputPath"></param>
		/// <param name="dprFileUpdater"></param>
		/// <param name="toolList"></param>
		public override void ConvertIniToDpr(string[] iniFilePaths, string dprOutputPath, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater = null, GenericToolList toolList = null)
		{
			// previousMaterial lives across the whole batch, so a material is written only when it
			// changes between files. The stopwatch only times the document creation for the
			// failure log.
			int j = 0;
			string previousMaterial = string.Empty;
			Stopwatch stopWatch = new Stopwatch();
			try
			{
				// Any document left from an earlier call, for example from RotatePart, is released
				// before a new one is made.
				DisposeDrafter();
				stopWatch.Start();
				try
				{
					_drafter = (Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("b3e03eda-da73-43e4-b617-1b166eb4d1c8")));
				}
				catch
				{
					Log.WriteLog(LogEventType.Fatal, string.Format("Drafter.ConvertIniToDpr : Failed to instantiate Drafter in {0}ms", stopWatch.Elapsed.TotalMilliseconds), "", "");
					CheckAndCloseDrafterApp();
				}
				// The trailing separator matters below: with it, Directory.GetParent returns the
				// output folder itself, and Parent is the folder above it.
				if (!dprOutputPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					dprOutputPath = dprOutputPath + Path.DirectorySeparatorChar.ToString();
				}

				while (j < iniFilePaths.Length)
				{
					stopWatch.Restart();
					
					var fullPath = iniFilePaths[j];
					// The directory keeps its trailing separator for FileOpen, and the bare name
					// is both the file name and the key into dprFileUpdater.
					var iniFilePath = Path.GetDirectoryName(fullPath) + Path.DirectorySeparatorChar;
					var tmp = Path.GetFileNameWithoutExtension(fullPath);
					
					if (dprFileUpdater != null)
					{
						// Only the first fix with a material counts, and the comparison ignores
						// case, so "Steel" after "STEEL" is not written again.
						if (dprFileUpdater.TryGetValue(tmp,out var fixes))
						{
							if(fixes != null)
							{
								// Checking if there's a new material to fix
								var fix = fixes.Find(item => !string.IsNullOrEmpty(item.PartMaterial));
								if (fix != null)
								{
									if (!string.IsNullOrEmpty(fix.PartMaterial))
									{
										if (!previousMaterial.Equals(fix.PartMaterial, StringComparison.OrdinalIgnoreCase))
										{
											previousMaterial = fix.PartMaterial;
											FixPartMaterial(fix.PartMaterial);
										}
									}
								}
							}
						}
							
					}

					// Each file is opened, cleaned, stuck and given its part info before any fix
					// is applied.
					_drafter.FileOpen(iniFilePath, tmp, ".ini", false, 7);
					_drafter.Clean();
					_drafter.Stick();
					_drafter.PartInfo();
					if (dprFileUpdater != null)
					{
						// A failed fix skips the save and the converted event for this file only;
						// the loop moves on to the next file.
						if (!FixDprFile(tmp, dprFileUpdater, toolList))
						{
							j++;
							continue;
						}
					}

					_drafter.Refresh();
					_drafter.FileSave(dprOutputPath, tmp, ".dpr", 1);

					try
					{
						// Delete unecessary files
						var filePathToDelete = Directory.GetParent(dprOutputPath).Parent.FullName;
						filePathToDelete = Path.Combine(filePathToDelete, tmp + ".dpr");
						if (File.Exists(filePathToDelete))
						{
							File.Delete(filePathToDelete);
						}

						filePathToDelete = filePathToDelete + ".bak";
						if (File.Exists(filePathToDelete))
						{
							File.Delete(filePathToDelete);
						}
					}
					catch(Exception ex) {
						// A failed deletion is only reported and logged; the file still counts as
						// converted.
						RaiseSolrozoMessageEvent(string.Format("Drafter.ConvertIniToDpr : Failed trying to delete old dpr {0}", ex));
						Log.WriteLog(ex, "Drafter.ConvertIniToDpr", "", false);
					}

					// Raised only for files that were saved.
					RaiseIniFileConvertedEvent(fullPath);
					j++;
				}
			}
			catch (Exception ex)
			{
				// Any other exception ends the whole batch. Later files are not converted, and the
				// caller does not see the exception.
				Log.WriteLog(ex, "Drafter.ConvertIniToDpr", "", false);
				RaiseSolrozoMessageEvent(string.Format( "Drafter.ConvertIniToDpr : Exception {0}", ex));
			}
		}

		/// <summary>
		/// Manage the drafter part rotation
		/// </summary>
		/// <param name="path">Directory of the part drawing</param>
		/// <param name="partGuid">Part drawing file name</param>
		/// <param name="angle">Rotation angle</param>
		public override void RotatePart(String path, String partGuid, double angle)
		{
			// The trailing separator is added and partGuid loses its extension, so "abc.drw" opens
			// and saves as abc with a .drw extension. All contours are given to CopyProfile with
			// the origin point and the angle, and the result is saved over the same file.
			Contours profiles;
			var filePath = path;
			if (!filePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				filePath = filePath + Path.DirectorySeparatorChar.ToString();
			}

			var drwFileName = Path.GetFileNameWithoutExtension(partGuid);

			// A new document is created on each call, after the previous one is released.
			DisposeDrafter();
			_drafter = (Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("b3e03eda-da73-43e4-b617-1b166eb4d1c8")));
			_drafter.FileOpen(filePath, drwFileName, ".drw", false, 1);
			profiles = ((IDocument)_drafter).GetContours();
			_drafter.CopyProfile(_drafter.Application.NewPoint(0, 0), profiles, 0, 0, 1, angle, 0);
			_drafter.Refresh();
			_drafter.FileSave(filePath, drwFileName, ".drw", 1);
		}


		#endregion

		#region Nested types

		/// <summary>
		/// Chamfer parameters read from a drafter element
		/// </summary>
		private class ChamferParams
		{
			/// <summary>
			/// X and Y are the center of the first element of the removed contour, and Radius is
			/// half the fix tool diameter. CreateChamfer redraws the circle from these values.
			/// </summary>
			public double X;
			public double Y;
			public double Radius;
			public double Angle;
			public double HeelPosition;
			public double HeelHeight;
			public string IdentString;
			/// <summary>
			/// The chamfer type is kept as text, and CreateChamfer may rewrite 11 as 10 and 12 as
			/// 11 before writing it to the global parameter.
			/// </summary>
			public string Type;
		}

		#endregion
	}
}
