/*
 * Writes a cutting program file for each nested bar for a bar-processing machine. Run checks the
 * license, sets a culture without digit grouping, loads the nest bars for the given export
 * parameters and hands each bar to GenerateCutFile. GenerateCutFile rewrites the parts' holes
 * (angled slots become two round holes, with optional nibbling), builds the tool list and asks for
 * the manual setup in a dialog. It then turns the bar's toolings into positioned Usi items and
 * writes them one per line. Profile sizes, cut settings, device lists and the file name sit in
 * fields that WriteHeader, GTMark and WriteFooter read, so those run only after GenerateCutFile
 * has filled them and emptied the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Nibbling;
using ValvoNia.Services.Cad.Extensions;
using ValvoNia.Services.Cad.Nibbling;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Interfaces.Plm.Common;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;

namespace Jalvavel.Interfaces.Plm.Geka.Export
{
	[LinkObjectInfo(24)]
	public class Export : IProjectExport, ILinkExport, ILinkObject, SOLVEVANReadOnly
	{
		/// <summary>
		/// Feature info for the custom-interface license. The constructor sets it only when Manager
		/// is initialized; CheckLicense is false while it is null.
		/// </summary>
		private FeatureInfo _sOpt;

		private ExportOptions _opt;

		/// <summary>
		/// Path of the program being written. EcrireLigne appends to it, so GenerateCutFile must
		/// set and empty it before the first line is written.
		/// </summary>
		private string _fileName = "";

		private string _exportFolderPath;

		private bool _readOnly;

		/// <summary>
		/// Counter for numbered lines. EcrireLigne increments it before use, so the first numbered
		/// line gets N10. GenerateCutFile resets it for each file.
		/// </summary>
		private int _lineNumber;

		private Profile _profile;

		private Mach _mach;

		private double _scrapLength;

		private double _profileLength;

		private double _profileWidth;

		private double _profileHeight;

		private double _profileThickness;

		private double _nestingScrapLength;

		private int _quantity;

		private string _type;

		private string _sheet;

		private string _order;

		private bool _lineNumbering;

		/// <summary>
		/// True when the nesting has no scrap on the leading edge. On GT machines WriteHeader then
		/// reports the first cut instead of the end scrap.
		/// </summary>
		private bool _firstPart = true;

		/// <summary>
		/// Divisor applied to every length written to the file: 25.4 for inch output, 1 otherwise.
		/// For example, 254 mm is written as 10.
		/// </summary>
		private double _distance = 1;

		private string _shearCode;

		private string _parameter;

		private bool _saw;

		/// <summary>
		/// Holds the nesting's FirstCut value, which WriteHeader writes as the first cut.
		/// </summary>
		private double _lastCut;

		private double _cutterThickness;

		private double _sawThickness;

		/// <summary>
		/// _cumulatedTrim is the total saw thickness removed from X positions on GT shear runs.
		/// WriteHeader adds it back to the profile dimension line.
		/// </summary>
		private double _cutsDistance; private double _cumulatedTrim;

		private double _endScrap;

		private BarNesting _nesting;

		/// <summary>
		/// One tool per distinct plane and description pair. The setup dialog and the device
		/// section of the header both use it.
		/// </summary>
		private List<Tool> _listTools;

		/// <summary>
		/// True for a tube whose rotation list holds Rot180. It switches the X and Y level codes,
		/// the tooling origin and the sign of hole coordinates.
		/// </summary>
		private bool _isTubeRot8;

		/// <summary>
		/// Level codes that WriteHeader matches against PunchingDevice.Level to sort devices into
		/// its X and Y groups. GenerateCutFile sets them from _isTubeRot8.
		/// </summary>
		private string _xCode = "XP3.1";

		private string _yCode = "YP3.3";

		/// <summary>
		/// The eight punching devices from the options, in order. A Usi's Tete value is a 1-based
		/// index into this list.
		/// </summary>
		private List<PunchingDevice> _listPunchingDevice = new List<PunchingDevice>();

		private List<double> _listXPunch = new List<double>();

		/// <summary>
		/// Per-part marking texts that WriteHeader prints on GT machines. GenerateCutFile rebuilds
		/// them for each bar.
		/// </summary>
		private List<string> _markingLines = new List<string>();

		/// <summary>
		/// One part-length comment line per distinct part, printed by WriteHeader.
		/// </summary>
		private List<string> _partLines = new List<string>();

		/// <summary>
		/// Get if the link has options.
		/// </summary>
		public bool HasOptions => true;

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name => "Geka";

		/// <summary>
		/// Gets the workstations.
		/// </summary>
		public List<WsType> Workstations => null;

		public bool CreateCAM => true;

		public bool IsMixedWSType => false;

		/// <summary>
		/// Reads the license feature only when Manager is initialized and always starts with
		/// default options, which SetOptions or DeserializeOptions can replace.
		/// </summary>
		public Export()
		{
			if (Manager.Initialized)
			{
				_sOpt = Manager.CompleteFeatureInfoList[Features.CustomInterface];
			}
			_opt = new ExportOptions();
		}

		/// <summary>
		/// Exports the part
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="exportFolderPath"></param>
		/// <param name="exportName"> </param>
		/// <param name="cuttingSheetNumber"> </param>
		/// <param name="wsNames"></param>
		/// <param name="wsDescriptions"></param>
		/// <exception cref="System.ArgumentNullException"> </exception>
		private void GenerateCutFile(NestBar_Row row, string exportFolderPath, string exportName, string cuttingSheetNumber, List<string> wsNames, List<string> wsDescriptions)
		{
			// Nothing else in this method reads SaveAfterRun.
			_opt.SaveAfterRun = true;
			if (string.IsNullOrEmpty(exportFolderPath))
				throw new ArgumentNullException("exportFolderPath");
			if (row == null)
				throw new ArgumentNullException("row");
			try
			{
				var manager = row.GetManager();
				// Inch output divides every mm value by 25.4.
				_distance = (_opt.Unite == Unit.Inch) ? 25.4 : 1;
				string tmpFolderPath = exportFolderPath;
				var cam = manager.Cam3D;
				var listParts = new List<Part>();
				// Only bar-nesting CAM data produces output. Any other CAM type, or a missing
				// first cutting, returns without writing a file.
				if (cam != null && cam.Type == Cam3DType.NestingBar)
				{
					_nesting = cam.Optimizing.Cuttings.GetFirst() as BarNesting;
					if (_nesting != null)
					{
						_mach = _opt.Machine;
						var barNestingItems = _nesting.BarNestingItems;
						Part part = null;

						List<PartHole> listHolesFinal = new List<PartHole>();
						List<PartHole> listHolesFromOblongRemoved = new List<PartHole>();
						List<PartHole> listHolesRemoved = new List<PartHole>();

						// A part can occur in several nesting items. listParts keeps each part
						// once, but the hole rewriting below runs again for each item that refers
						// to the part.
						foreach (var nestingItem in barNestingItems)
						{
							part = nestingItem.GetNestingPart().GetPart();

							if (!listParts.Contains(part))
							{
								listParts.Add(part);
							}

							// This hole list is read before the split and nibbling, so it still
							// holds the original slots. Comparing it later with the holes read
							// afterwards shows which holes were replaced.
							List<PartHole> holes = part.GetToolings().Holes;
							List<PartHole> listHolesToBeAdded = new List<PartHole>();
							List<PartHole> listOblongTobeRemoved = new List<PartHole>();
							if (holes != null && holes.Count > 0)
							{
								foreach (PartHole tooling in holes)
								{
									// Slots at an angle other than exactly 0, 90, 180 or 270 are
									// replaced by two round holes at their ends. Straight slots
									// stay for nibbling.
									if ((tooling.Angle != 0 && tooling.Angle != 90 && tooling.Angle != 180 && tooling.Angle != 270)
										&& (tooling.Geometry == PartHoleGeometry.Oblong))
									{
										listOblongTobeRemoved.Add(tooling);
										SlotToTwoHoles(tooling, listHolesToBeAdded);
									}
								}
							}

							// Removal and addition wait until the scan of the hole list has
							// finished.
							if (listOblongTobeRemoved != null && listOblongTobeRemoved.Count > 0)
							{
								foreach (PartHole holeOblongToBeRemoved in listOblongTobeRemoved)
								{
									part.RemoveTooling(holeOblongToBeRemoved);
								}
							}

							if (listHolesToBeAdded != null && listHolesToBeAdded.Count > 0)
							{
								foreach (PartHole holeToBeAdded in listHolesToBeAdded)
								{
									part.AddTooling(holeToBeAdded);
								}
							}

							if (holes != null && holes.Count > 0)
							{
								// Collects every hole as it was before the rewriting, across all
								// nesting items.
								listHolesFromOblongRemoved = listHolesFromOblongRemoved.Concat(holes).ToList();
							}
							// Auto marks are adjusted before nibbling and before the markings are
							// read for the header lines.
							part.AjustAutoMark(this._opt.AutoMarkOptions);

							if (_opt.NibblingOptions.ActivateConversion == true)
							{
								NibHoles(_opt.NibblingOptions, part);
							}

							// Collects the holes as they are after splitting and nibbling.
							if (part.GetToolings().Holes != null && part.GetToolings().Holes.Count > 0)
							{
								listHolesFinal = listHolesFinal.Concat(part.GetToolings().Holes).ToList();
							}
						}

						int partIndex = 0;
						_markingLines.Clear();
						_partLines.Clear();
						foreach (var part1 in listParts)
						{
							partIndex++;
							List<PartMarking> bradavanMarking = new List<PartMarking>();
							if (part1.GetToolings() != null && part1.GetToolings().Markings != null && part1.GetToolings().Markings.Count > 0)
							{
								bradavanMarking = part1.GetToolings().Markings;
							}

							// Only markings with text produce a "WS n : text" header line, where n
							// is the 1-based position of the part in listParts.
							foreach (PartMarking marking in bradavanMarking)
							{
								if (!String.IsNullOrEmpty(marking.Text))
								{
									_markingLines.Add(string.Format("WS {0} : {1}", partIndex, marking.Text));
								}
							}

							_partLines.Add(string.Format("% Longueur pièce {0} : {1}", partIndex, part1.GetProfileItem().Length));
						}

						if (listHolesFromOblongRemoved != null && listHolesFromOblongRemoved.Count > 0)
						{
							// Holes that existed before the rewriting but are gone after it, which
							// are the slots replaced by splitting or nibbling.
							listHolesRemoved = listHolesFromOblongRemoved.Except(listHolesFinal).ToList();
						}

						List<Tool> neededTools = new List<Tool>();
						List<Tool> neededToolsByPlane = new List<Tool>();
						List<Tool> neededToolsByAngle = new List<Tool>();
						if (listHolesRemoved != null && listHolesRemoved.Count > 0)
						{
							foreach (var slot in listHolesRemoved)
							{
								// Picks the longest nibbling tool with the same diameter, within
								// 0.0001, that still fits inside the slot. If none matches,
								// FirstOrDefault gives null and the next line throws, which is
								// passed on to Run, so no file is written.
								var listTools = _opt.NibblingOptions.Tools.Where(t => Math.Abs(t.Diameter - slot.Diameter) < 0.0001 && t.Length <= slot.Length);
								var tool = listTools.OrderByDescending(t => t.Length).FirstOrDefault();
								neededToolsByAngle.Add(new Tool(tool.Diameter, tool.Length, slot.Angle, slot.Geometry, slot.Plane));
							}
						}
						List<PartHole> filteredList = new List<PartHole>();
						if (listHolesFromOblongRemoved != null && listHolesFromOblongRemoved.Count > 0)
						{
							// Holes that kept their original form. Each one becomes a tool with
							// its own diameter, length, angle, geometry and plane.
							filteredList = listHolesFromOblongRemoved.Except(listHolesRemoved).ToList();
						}

						if (filteredList != null && filteredList.Count > 0)
						{
							foreach (var tool in filteredList)
							{
								if (tool != null)
								{
									neededToolsByPlane.Add(new Tool(tool.Diameter, tool.Length, tool.Angle, tool.Geometry, tool.Plane));
								}
							}
						}
						// Gives the same tools as putting both lists together: the angle tools
						// come first when there are any, then the plane tools.
						neededTools = neededTools.Concat(neededToolsByPlane).ToList();
						if (neededToolsByAngle != null && neededToolsByAngle.Count > 0)
						{
							neededTools = neededToolsByAngle.Concat(neededToolsByPlane).ToList();
						}

						if (neededTools != null && neededTools.Count > 0)
						{
							// How duplicates are detected depends on Tool's equality.
							neededTools = neededTools.Distinct().ToList();
						}

						// These fields are copied from the nesting and profile for WriteHeader,
						// the Usi loop and CuttingParameters, so they must be set before any line
						// is written.
						var profile = _nesting.GetStock().GetProfileItem().GetProfile();

						double flangeThickness = profile.GetFlangeThickness();

						_profileLength = _nesting.GetStock().GetProfileItem().Length;
						_scrapLength = _nesting.FirstCut;
						_lastCut = _nesting.FirstCut;
						_nestingScrapLength = _nesting.ScrapLength;
						double webThickness = profile.GetWebThickness();
						_firstPart = !_nesting.ScrapOnLeadingEdge;
						_lineNumbering = this._opt.LineNumbering;
						_profileWidth = profile.GetWidth();
						_quantity = _nesting.Quantity;
						_type = profile.GetDstvProgarlaVel().ToString();
						// The "000" format pads to three digits: sheet 7 becomes "007". The dialog
						// title and the file name both use it.
						_sheet = _nesting.GetNesting().CuttingSheet.ToString("000");
						_order = _nesting.Order.ToString("000");
						_endScrap = _nesting.EndScrap;
						_sawThickness = _nesting.SawThickness;
						_cutsDistance = _nesting.CutsDistance;
						_profileHeight = profile.GetHeight();
						_profileThickness = profile.GetThickness();
						_listPunchingDevice.Clear();
						// The dialog gets the eight devices from the options. When the user
						// confirms, the entered names are written back into those same device
						// objects.
						this._listPunchingDevice.AddRange(new List<PunchingDevice>
						{
							_opt.Device1,
							_opt.Device2,
							_opt.Device3,
							_opt.Device4,
							this._opt.Device5,
							this._opt.Device6,
							this._opt.Device7,
							this._opt.Device8
						});

						_listXPunch.Clear();
						this._listXPunch.AddRange(new List<double>
						{
							_opt.XPunch1,
							_opt.XPunch2,
							_opt.XPunch3,
							_opt.XPunch4,
							this._opt.XPunch5,
							this._opt.XPunch6,
							this._opt.XPunch7,
							this._opt.XPunch8
						});

						// Keeps the first tool for each distinct pair of plane and description, so
						// two tools that differ only in size or angle appear once.
						_listTools = neededTools.Select(t => new { t.Plane, t.Description }).Distinct().Select(t => neededTools.FirstOrDefault(tool => tool.Plane == t.Plane && tool.Description == t.Description)).ToList();
						using (FormManualSetupManager formManager = new FormManualSetupManager(_opt, _sheet + "_" + _order, _listPunchingDevice, _mach, _listTools))
						{
							formManager.Load();
							if (formManager.ShowDialog() == DialogResult.OK)
							{
								_opt.Device1.Name = formManager.Result.NameT1;
								_opt.Device2.Name = formManager.Result.NameT2;
								_opt.Device3.Name = formManager.Result.NameT3;
								_opt.Device4.Name = formManager.Result.NameT4;
								this._opt.Device5.Name = formManager.Result.NameT5;
								this._opt.Device6.Name = formManager.Result.NameT6;
								this._opt.Device7.Name = formManager.Result.NameT7;
								this._opt.Device8.Name = formManager.Result.NameT8;
								this._opt.CuttingTechno = formManager.Result.CuttingTechno;
								this._opt.ManualSetup = formManager.Result;
							}
							else
							{
								// Cancelling the dialog raises this exception, which the catch
								// at the end of this method passes on to Run.
								throw new UserCanceledOperationException();
							}
						}
						// The list is rebuilt from the options so it matches the device objects
						// the dialog just named.
						if (_listPunchingDevice != null && _listPunchingDevice.Count > 0)
						{
							_listPunchingDevice.Clear();
						}
						_listPunchingDevice.Add(_opt.Device1);
						_listPunchingDevice.Add(_opt.Device2);
						_listPunchingDevice.Add(_opt.Device3);
						_listPunchingDevice.Add(_opt.Device4);
						this._listPunchingDevice.Add(_opt.Device5);
						this._listPunchingDevice.Add(_opt.Device6);
						this._listPunchingDevice.Add(_opt.Device7);
						this._listPunchingDevice.Add(_opt.Device8);
						// CuttingTechno is recalculated from the Shear and Saw flags: Shear wins
						// when both are set, and None is used when neither is.
						_opt.CuttingTechno = _opt.Shear ? Cutting.Shear : (_opt.Saw ? Cutting.Saw : Cutting.None);

						// Saw mode comes from the manual setup result, not from the CuttingTechno
						// value set on the line above.
						_saw = (_opt.ManualSetup.CuttingTechno == Cutting.Saw);
						_opt.CuttingParameter.Saw = this._saw;
						// The cutter offset, the G code and the P code all follow saw or shear
						// mode. The GT outline lines and CuttingParameters use them.
						this._cutterThickness = this._saw ? this._opt.SawOffset : this._opt.ShearOffset;
						this._shearCode = this._saw ? this._opt.SawGCode : this._opt.ShearGCode;
						this._parameter = this._saw ? $"{_opt.SawPCode}" : $"{_opt.ShearPCode}";
						_opt.CuttingParameter = new CuttingParameters(this._saw, _cutterThickness, _shearCode, _parameter, _lastCut, _endScrap, _sawThickness, _cutsDistance, _nesting.ScrapLength, _nesting.ScrapOnLeadingEdge, this._profileLength, this._profileHeight, this._profileWidth);

						this._profile = _nesting.GetProfile();
						// GetRotationFromControl also stores SecType and RotType in the options.
						// The next line reads both, so this call must come first.
						List<RotationType> rotation = GetRotationFromControl(_profile);
						this._isTubeRot8 = _opt.SecType == SectionType.Tube && _opt.RotType.Contains(RotationType.Rot180);
						var origin = OriginType.Bottom;
						if (_isTubeRot8)
						{
							_xCode = "XP3.2";
							_yCode = "YP3.4";
							origin = OriginType.Top;
						}
						else
						{
							_xCode = "XP3.1";
							_yCode = "YP3.3";
						}

						// The quadrant is added to the nesting before NestingToolingData reads it.
						_nesting.GetNesting().AddQuadrant(_opt.Quadrant);
						var distinctToolingList = new NestingToolingData(_nesting, rotation, _opt.Quadrant, origin).NestingDistinctToolings;
						var orderedList = distinctToolingList.OrderBy(tuple => tuple.Item2).ToList();
						// With Rot270, the profile length is added to every tooling position. For
						// example, position 120 on a 6000 bar becomes 6120.
						if (_opt.RotType.Contains(RotationType.Rot270))
						{
							List<Tuple<PartTooling, double>> listTuple = new List<Tuple<PartTooling, double>>();
							foreach (Tuple<PartTooling, double> item in orderedList)
							{
								listTuple.Add(new Tuple<PartTooling, double>(item.Item1, _profileLength + item.Item2));
							}

							List<Tuple<PartTooling, double>> list = listTuple;
							orderedList = list.OrderBy((Tuple<PartTooling, double> tuple) => tuple.Item2).ToList();
						}
						var listUsi = new List<Usi>();
						foreach (var tupleTooling in orderedList)
						{
							// Only holes, markings and outlines (cuts) produce machine lines.
							// Other tooling types are dropped here.
							if (tupleTooling.Item1.ToolingType == ToolingType.Hole || tupleTooling.Item1.ToolingType == ToolingType.Marking || tupleTooling.Item1.ToolingType == ToolingType.Outline)
							{
								listUsi.Add(new Usi(tupleTooling, _opt));
							}
						}
						listUsi = listUsi.OrderBy((Usi tooling) => tooling.OriginalX).ToList();
						_cumulatedTrim = 0;
						// On GT shear runs, each outline that is not a trim cut shifts itself and
						// every later item back by the saw thickness, adding up along the bar.
						// With a thickness of 3 and cuts at 1000 and 2000, a hole at 1500 moves to
						// 1497 and the second cut moves to 1994.
						if (_mach == Mach.GT && !_saw)
						{
							foreach (Usi usi in listUsi)
							{
								usi.OriginalX -= _cumulatedTrim;
								usi.X -= _cumulatedTrim;
								if (usi.Tooling.ToolingType == ToolingType.Outline && !usi.TrimCut)
								{
									usi.OriginalX -= _sawThickness;
									usi.X -= _sawThickness;
									_cumulatedTrim += _sawThickness;
								}
							}
						}
						// Lines are written in ascending order of the X value.
						listUsi = listUsi.OrderBy((Usi tooling) => tooling.X).ToList();
						// The name comes from the sheet and order numbers, so for sheet 7 and
						// order 12 the file is 007_012_SP_Nesting.Tron, written with the
						// Windows-1252 code page.
						_fileName = Path.Combine(tmpFolderPath, _sheet + "_" + _order + "_SP_Nesting.Tron");
						// Opening without append empties or creates the file, because EcrireLigne
						// only ever appends.
						using (StreamWriter _ = new StreamWriter(_fileName, false, Encoding.GetEncoding(1252))) { }
						_lineNumber = 0;
						WriteHeader();
						double currentDist = 0;
						double cutDist = 0;
						foreach (var v in listUsi)
						{
							// Web planes use the Y coordinate. Flange planes use the negated Z
							// coordinate.
							bool horizontal = v.Tooling.Plane == PartPlane.Web || v.Tooling.Plane == PartPlane.WebReversed;
							switch (v.TupleTooling.Item1.ToolingType)
							{
								case ToolingType.Outline:
								{
									// Cuts at the very start or end of the bar produce no lines.
									if (v.OriginalX != 0.0 && v.OriginalX != _profileLength)
									{
										if (_mach == Mach.GT)
										{
											// The GT cut line uses the saw or shear codes chosen
											// above. The non-GT branch always uses the shear codes
											// from the options.
											EcrireLigne("WS " + _shearCode + " X" + v.OriginalX / _distance + " BE " + _parameter + " X" + v.X / _distance + " FIN", true, false);
											// Gives the length since the previous cut, less the
											// saw thickness for a saw cut that is not a trim.
											// Previous cut 1000, this cut 2500, saw thickness 3:
											// 2500 - 1000 - 3 = 1497.
											double xValue = v.OriginalX - cutDist - ((_saw && !v.TrimCut) ? _sawThickness : 0.0);
											EcrireLigne(string.Format("WS TP X{0} ROT", xValue / _distance), true, false);
											EcrireLigne((_saw ? "WS DIF 670 X20 FIN" : "WS DIF 100 X28 FIN"), true, false);
											cutDist = v.OriginalX;
										}
										else
										{
											EcrireLigne("WS " + this._opt.ShearGCode + " X" + v.OriginalX / _distance + " BE " + this._opt.ShearPCode + " X" + v.X / _distance + " FIN", true, false);
											// currentDist still holds the previous cut's X here,
											// so this gives the length of the part that was just
											// cut off.
											currentDist = v.X - currentDist;
											// An unloading line is written only when that length
											// lies between the first and last entries' Length,
											// which treats the list as sorted by ascending Length.
											if (_opt.Unloading != null && _opt.Unloading.Count > 0 && (currentDist >= _opt.Unloading[0].Length && currentDist <= _opt.Unloading[_opt.Unloading.Count - 1].Length))
											{
												int j;
												// Stops at the first entry longer than the part.
												// When the part equals the last Length, the last
												// entry is used.
												for (j = 0; j < _opt.Unloading.Count - 1 && _opt.Unloading[j].Length <= currentDist; j++)
												{
												}
												// With entries of 500, 1000 and 2000 and a part of
												// 800, the loop stops at j = 1, so the tool code of
												// the 1000 entry is used.
												EcrireLigne(string.Format("WS 712 EX{0} X{1}", _opt.Unloading[j].ToolCode, v.X / _distance), true, false);
											}
											currentDist = v.X;
										}
									}
									break;
								}
								case ToolingType.Hole:
								{
									double coordinate = (horizontal ? v.Y : (-v.Z));
									// Tube bars rotated by 180 degrees use the top origin, so the
									// coordinate's sign is flipped.
									coordinate = (_isTubeRot8 ? (-coordinate) : coordinate);
									if (_mach == Mach.GT)
									{
										// Tete is 1-based, so head 1 uses the first device.
										var tmpGCode = "WS " + _listPunchingDevice[v.Tete - 1].GCode;
										var tmpPCode = _listPunchingDevice[v.Tete - 1].PCode;
										// The device's PCode is split into three parts. With
										// "ABCD", the first character "A" goes on the main line,
										// the middle "BC" becomes its own "WS BC" line, and the
										// last character "D" starts the depth line. A code of two
										// or fewer characters gives an empty middle line, "WS ".
										var xCode = tmpPCode.Length > 0 ? tmpPCode.Substring(0, 1) : "";
										var yCode = "WS " + (tmpPCode.Length > 2 ? tmpPCode.Substring(1, tmpPCode.Length - 2) : "");
										var pCode = tmpPCode.Length > 0 ? tmpPCode.Substring(tmpPCode.Length - 1, 1) : "";

										var zValue = ((PartHole)v.Tooling).Depth;
										var thickness = horizontal ? webThickness : flangeThickness;
										// A depth of zero means the full thickness of the plane
										// that is punched: the web for web planes and the flange
										// otherwise.
										zValue = zValue == 0.0 ? thickness : zValue;
										EcrireLigne(string.Format("{0} X{1} {2}{3} X{4} FIN", tmpGCode, v.OriginalX / _distance, xCode, coordinate / _distance, v.X / _distance), true, false);
										EcrireLigne(string.Format("WS {0}Z{1} FIN", pCode, zValue / _distance), true, false);
										EcrireLigne(yCode ?? "", true, false);
									}
									else
									{
										EcrireLigne(string.Format("WS {0} X{1} {2}{3} {4} X{5} FIN", _listPunchingDevice[v.Tete - 1].GCode, v.OriginalX / _distance, _listPunchingDevice[v.Tete - 1].YCode, coordinate / _distance, _listPunchingDevice[v.Tete - 1].PCode, v.X / _distance), true, false);
									}
									break;
								}
								case ToolingType.Marking:
								{
									var marking = (PartMarking)v.Tooling;
									double coordinate = (horizontal ? v.Y : (-v.Z));
									if (this._mach == Mach.GT)
									{
										// Centered and reversed markings are centered across the
										// face. With a height of 200 and a character width of 10,
										// the coordinate is (200 - 10) / 2 = 95, divided by
										// _distance.
										if (marking.Type == PartMarkingType.Center || marking.Type == PartMarkingType.Reverse)
										{
											coordinate = ((horizontal ? _profileHeight : _profileWidth) - this._opt.AutoMarkOptions.Text.CharacterWidth) / 2.0 / this._distance;
										}
										GTMark(marking.Text, v.OriginalX, v.X, coordinate, horizontal ? _profileHeight : _profileWidth);
									}
									else
									{
										// ALFA machines also get the Y position and the character
										// itself. Other non-GT machines get only the wheel
										// position.
										string coord = (this._mach == Mach.ALFA) ? (" YP5.2 I" + coordinate / this._distance) : "";
										int charIndex = 0;
										double characterWidth = this._opt.AutoMarkOptions.Text.CharacterWidth;
										// Each non-space character gets its own line, shifted
										// along X by its index times the character width. Spaces
										// write nothing but still move later characters along.
										foreach (char c in marking.Text)
										{
											if (c != ' ')
											{
												string markingScript = (this._mach == Mach.ALFA) ? (" YP3.3 R" + c) : "";
												// The underscore maps to wheel position 0. Any other
												// character uses its wheel index, which is -1 when
												// the wheel has no matching character.
												string ycode = (c == '_') ? "AR0" : "AR" + GetIndex(c, this._opt.WheelItems);
												EcrireLigne("WS " + this._opt.MarkingCode + " X" + (v.OriginalX + charIndex * characterWidth) / _distance + coord + " " + ycode + " R" + this._opt.MarkingToolOffset + " X" + (v.X + charIndex * characterWidth) / _distance + markingScript + " FIN", true, false);
											}
											charIndex++;
										}
									}
									break;
								}
							}
						}
						WriteFooter();
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Writes a marking as one to three text lines across a face of the given size. Text up to
		/// NbCharMark characters goes on one line with Y held between 38 and 139. Longer text is
		/// cut into chunks of NbCharMark characters; the third chunk takes whatever is left. Line Y
		/// positions are spaced by the character height plus a gap. If the face is too small for
		/// all of them, fewer lines are written and a message box is shown.
		/// </summary>
		public void GTMark(string text, double originalX, double x, double y, double profile)
		{
			List<Tuple<string, double>> tupleLines = new List<Tuple<string, double>>();
			double characterHeight = this._opt.AutoMarkOptions.Text.CharacterHeight;
			if (text.Length <= this._opt.NbCharMark)
			{
				if (y < 38.0)
				{
					y = 38.0;
				}
				else if (y > 139.0)
				{
					y = 139.0;
				}

				this.EcrireLigne("WS " + this._opt.MarkingCode + " X" + originalX / this._distance + " Y" + y + " TEXTE " + text + " R" + this._opt.MarkingToolOffset + " X" + x / this._distance + " DIF 400 I FIN", true, false);
				return;
			}

			string firstLine = text.Substring(0, this._opt.NbCharMark);
			// The first two lines sit on either side of y, each 1 plus half a character height
			// away. With y 100 and a character height of 10, they land at 94 and 106, and a third
			// line at 106 + 10 + 2 = 118.
			double firstY = y - 1.0 - characterHeight / 2.0;
			tupleLines.Add(new Tuple<string, double>(firstLine, firstY));
			string rest = text.Substring(this._opt.NbCharMark);
			double secondY = y + 1.0 + characterHeight / 2.0;
			if (rest.Length > this._opt.NbCharMark)
			{
				tupleLines.Add(new Tuple<string, double>(rest.Substring(0, this._opt.NbCharMark), secondY));
				tupleLines.Add(new Tuple<string, double>(rest.Substring(this._opt.NbCharMark), secondY + characterHeight + 2.0));
			}
			else
			{
				tupleLines.Add(new Tuple<string, double>(rest, secondY));
			}

			// One offset, worked out from the first line only, moves every line so the first line
			// lies between 38 and 139. With y 40 and height 10, the first line is at 34, so all
			// lines move up by 4.
			double offset = 0.0;
			if (tupleLines[0].Item2 < 38.0)
			{
				offset = 38.0 - tupleLines[0].Item2;
			}
			if (tupleLines[0].Item2 > 139.0)
			{
				offset = 139.0 - tupleLines[0].Item2;
			}
			// Two lines need a face of at least 2h + 2. On a smaller face, only the first chunk is
			// written, after the warning.
			if (tupleLines.Count < 3)
			{
				if (profile < 2.0 * characterHeight + 2.0)
				{
					MessageBox.Show(string.Format("ATTENTION Texte trop long\nTotal des lignes : /{0}\nNombre de ligne : 1", this._opt.NbCharMark));
					this.EcrireLigne("WS " + this._opt.MarkingCode + " X" + originalX / this._distance + " Y" + (tupleLines[0].Item2 + offset) + " TEXTE " + tupleLines[0].Item1 + " R" + this._opt.MarkingToolOffset + " X" + x / this._distance + " DIF 400 I FIN", true, false);
				}
				else
				{
					this.EcrireLigne("WS " + this._opt.MarkingCode + " X" + originalX / this._distance + " Y" + (tupleLines[0].Item2 + offset) + " TEXTE " + tupleLines[0].Item1 + " R" + this._opt.MarkingToolOffset + " X" + x / this._distance + " DIF 400 I FIN", true, false);
					this.EcrireLigne("WS " + this._opt.MarkingCode + " X" + originalX / this._distance + " Y" + (tupleLines[1].Item2 + offset) + " TEXTE " + tupleLines[1].Item1 + " R" + this._opt.MarkingToolOffset + " X" + x / this._distance + " DIF 400 I FIN", true, false);
				}
			}
			else if (profile < 3.0 * characterHeight + 3.0)
			{
				if (profile < 2.0 * characterHeight + 2.0)
				{
					MessageBox.Show(string.Format("ATTENTION Texte trop long\nTotal des lignes : /{0}\nNombre de ligne : 2", this._opt.NbCharMark));
					this.EcrireLigne("WS " + this._opt.MarkingCode + " X" + originalX / this._distance + " Y" + y + " TEXTE " + firstLine + " R" + this._opt.MarkingToolOffset + " X" + x / this._distance + " DIF 400 I FIN", true, false);
				}
				else
				{
					MessageBox.Show(string.Format("ATTENTION Texte trop long\nTotal des lignes : /{0}\nNombre de ligne : 3", this._opt.NbCharMark));
					this.EcrireLigne("WS " + this._opt.MarkingCode + " X" + originalX / this._distance + " Y" + (tupleLines[0].Item2 + offset) + " TEXTE " + tupleLines[0].Item1 + " R" + this._opt.MarkingToolOffset + " X" + x / this._distance + " DIF 400 I FIN", true, false);
					this.EcrireLigne("WS " + this._opt.MarkingCode + " X" + originalX / this._distance + " Y" + (tupleLines[1].Item2 + offset) + " TEXTE " + tupleLines[1].Item1 + " R" + this._opt.MarkingToolOffset + " X" + x / this._distance + " DIF 400 I FIN", true, false);
				}
			}
			else
			{
				this.EcrireLigne("WS " + this._opt.MarkingCode + " X" + originalX / this._distance + " Y" + (tupleLines[0].Item2 + offset) + " TEXTE " + tupleLines[0].Item1 + " R" + this._opt.MarkingToolOffset + " X" + x / this._distance + " DIF 400 I FIN", true, false);
				this.EcrireLigne("WS " + this._opt.MarkingCode + " X" + originalX / this._distance + " Y" + (tupleLines[1].Item2 + offset) + " TEXTE " + tupleLines[1].Item1 + " R" + this._opt.MarkingToolOffset + " X" + x / this._distance + " DIF 400 I FIN", true, false);
				this.EcrireLigne("WS " + this._opt.MarkingCode + " X" + originalX / this._distance + " Y" + (tupleLines[2].Item2 + offset) + " TEXTE " + tupleLines[2].Item1 + " R" + this._opt.MarkingToolOffset + " X" + x / this._distance + " DIF 400 I FIN", true, false);
			}
		}

		/// <summary>
		/// Opens the file in append mode for each line, so _fileName must already point to the
		/// emptied file. With numbering on and num true, it adds "N" followed by ten times the
		/// running count, for example "N30 " on the third numbered line. isLastLine leaves off the
		/// line end.
		/// </summary>
		public void EcrireLigne(string line, bool num = true, bool isLastLine = false)
		{
			using (StreamWriter sw = new StreamWriter(_fileName, true, Encoding.GetEncoding(1252)))
			{
				if (_opt.LineNumbering && num)
				{
					_lineNumber++;
					line = "N" + _lineNumber * 10 + " " + line;
				}

				if (isLastLine)
				{
					sw.Write(line);
				}
				else
				{
					sw.WriteLine(line);
				}
			}
		}

		/// <summary>
		/// Needs the fields, _listTools and _listPunchingDevice that GenerateCutFile sets, and must
		/// run after the GT trim step because it writes _cumulatedTrim. Lines passed with num false
		/// are neither numbered nor counted. The closing "% " and WS lines are numbered.
		/// </summary>
		public void WriteHeader()
		{
			EcrireLigne("% Entete.", false, false);
			// The embedded line break plus WriteLine leaves a blank line after this line and the
			// next.
			EcrireLigne(string.Format("% Longueur du profil {0}\r\n", _profileLength / _distance), false, false);
			// Tubes are written as option 2. Every other section type is written as option 1.
			EcrireLigne(string.Format("% Option de profil {0}\r\n", _nesting.GetProfile().Type == SectionType.Tube ? 2 : 1), false, false);
			EcrireLigne(string.Format("% Hauteur du profil {0}", _profileHeight / _distance), false, false);
			EcrireLigne(string.Format("% Largeur du profil {0}", _profileWidth / _distance), false, false);
			EcrireLigne(string.Format("% Épaisseur du profil {0}", _profileThickness / _distance), false, false);
			EcrireLigne(string.Format("% Nombre de pièce(s) {0}", _quantity), false, false);

			foreach (string partLine in _partLines)
			{
				EcrireLigne(partLine, false, false);
			}

			string commentPrefix = _mach == Mach.GT ? "#" : "%";
			// Every machine except ALFA lists tools in four X slots and four Y slots, chosen by
			// each device's level. ALFA lists them by device position from 1 to 8.
			if (_mach != Mach.ALFA)
			{
				List<PunchingDevice> yDevices = _listPunchingDevice.Where(device => device.Level == _yCode).ToList();
				List<PunchingDevice> xDevices = _listPunchingDevice.Where(device => device.Level == _xCode).ToList();
				List<string> xLines = new List<string> { "", "", "", "" };
				List<string> yLines = new List<string> { "", "", "", "" };
				foreach (Tool tool in _listTools)
				{
					// Flange tools go to the Y level. Every other plane goes to the X level.
					string level = (tool.Plane == PartPlane.Flange || tool.Plane == PartPlane.FlangeReversed) ? _yCode : _xCode;
					List<PunchingDevice> devices = level == _yCode ? yDevices : xDevices;
					PunchingDevice device = devices.FirstOrDefault(d => d.Name == tool.Description);
					// The slot number is the device's position among the devices of that level,
					// not among all eight. A tool with no device of the same name leaves its slot
					// empty.
					int index = devices.IndexOf(device);
					if (index >= 0)
					{
						string line = string.Format("{0} {1} T{2} : {3}", commentPrefix, device.YCode, index + 1, device.Name);
						if (level == _yCode)
						{
							yLines[index] = line;
						}
						else
						{
							xLines[index] = line;
						}
					}
				}

				int xIndex = 0;
				// Slots with no matching tool still get a placeholder line, so four lines are
				// always written for each level.
				foreach (string line in xLines)
				{
					xIndex++;
					if (!string.IsNullOrEmpty(line))
					{
						EcrireLigne(line, false, false);
					}
					else
					{
						EcrireLigne(string.Format("% X T{0} :", xIndex), false, false);
					}
				}

				int yIndex = 0;
				foreach (string line in yLines)
				{
					yIndex++;
					if (!string.IsNullOrEmpty(line))
					{
						EcrireLigne(line, false, false);
					}
					else
					{
						EcrireLigne(string.Format("% Y T{0} :", yIndex), false, false);
					}
				}

				if (_mach == Mach.GT)
				{
					foreach (string markingLine in _markingLines)
					{
						EcrireLigne(markingLine, false, false);
					}
				}
			}
			else
			{
				int deviceIndex = 0;
				foreach (PunchingDevice device in _listPunchingDevice)
				{
					deviceIndex++;
					// Each device gets at most one line, plus an extra drill or punch line when
					// its name has a "/" and DRILL or PUNCH, once any tool's description matches
					// its name.
					foreach (Tool tool in _listTools)
					{
						if (tool.Description == device.Name)
						{
							if (!string.IsNullOrEmpty(device.Name))
							{
								EcrireLigne(string.Format("% {0} T{1} : {2}", device.YCode, deviceIndex, device.Name), false, false);
								if (device.Name.Contains("/"))
								{
									if (device.Name.Contains("DRILL"))
									{
										EcrireLigne(string.Format("% {0} T{1} : {2} PERCAGE", device.YCode, deviceIndex, device.Name), false, false);
									}
									else if (device.Name.Contains("PUNCH"))
									{
										EcrireLigne(string.Format("% {0} T{1} : {2} POINCONNAGE", device.YCode, deviceIndex, device.Name), false, false);
									}
								}
							}
							break;
						}
					}
				}
			}

			if (_mach != Mach.GT)
			{
				EcrireLigne("% Dimension de coupe", false, false);
			}
			// The trim removed on GT shear runs is added back to the nesting scrap length.
			EcrireLigne("# DIMENSION DU PROFIL = " + (_nestingScrapLength + _cumulatedTrim) / _distance, false, false);
			EcrireLigne(string.Format("# PIERE 1 COUPE = {0}", ((_mach != Mach.GT) ? _lastCut : (_firstPart ? _lastCut : _endScrap)) / _distance), false, false);

			var dictParts = new Dictionary<Part, int>();
			// Quantities are summed per part over all nesting items, counting each item's Guids. A
			// part found in two items with 3 and 2 guids is listed once with 5.
			foreach (var nestingItem in _nesting.BarNestingItems)
			{
				var part = nestingItem.GetNestingPart().GetPart();
				if (dictParts.ContainsKey(part))
				{
					dictParts[part] += nestingItem.Guids.Count;
					continue;
				}
				dictParts.Add(part, nestingItem.Guids.Count);
			}

			int qtyParts = dictParts.Values.Sum();

			EcrireLigne(string.Format("% Nombre total de pièces : {0}", qtyParts), false, false);
			int i = 0;
			foreach (var element in dictParts)
			{
				i++;
				EcrireLigne(string.Format("% Pièce N{0} : {1}  {2}", i, element.Key.Name, element.Value), false, false);
			}

			// ALFA and GK get two filler lines, GT gets three, and other machines get none before
			// the final "%   " line.
			if (_mach == Mach.ALFA)
			{
				EcrireLigne("% ");
				EcrireLigne("% ");
			}
			else if (_mach == Mach.GK)
			{
				EcrireLigne("% ");
				EcrireLigne("% ");
			}
			else if (_mach == Mach.GT)
			{
				EcrireLigne("% ");
				EcrireLigne("% ");
				EcrireLigne("% ");
			}
			EcrireLigne("%   ");

			// GT programs start in INI mode for a saw and LEFT mode for a shear.
			if (_mach == Mach.GT)
			{
				if (_saw)
				{
					EcrireLigne("WS INI");
				}
				else
				{
					EcrireLigne("WS LEFT ");
				}
			}
		}

		/// <summary>
		/// Writes the closing block, which is different for ALFA. The final "%" is numbered and
		/// written without a line end.
		/// </summary>
		public void WriteFooter()
		{
			if (_mach != Mach.ALFA)
			{
				EcrireLigne("WS LEFT X0");
				EcrireLigne("WS HOME DRILLING 2");
				EcrireLigne("WS YP0 X0");
				EcrireLigne("WS DIF 400");
				EcrireLigne("WS FIN DRILLING 2");
				EcrireLigne("WS NEXT");
			}
			else
			{
				EcrireLigne("WS YP0 X0");
				EcrireLigne("WS DIF 400");
				EcrireLigne("WS LEFT X0");
				EcrireLigne("WS FIN DRILLING 2");
				EcrireLigne("WS ATTENTE");
				EcrireLigne("WS ZR");
				EcrireLigne("WS NEXT");
			}
			EcrireLigne("M30");
			EcrireLigne("%", true, true);
		}

		/// <summary>
		/// Replaces a slot with two round holes of the same diameter, plane and angle, one at each
		/// end. The holes are placed half the slot length along the angle, on either side of the
		/// slot's first point, and rounded to two decimals. A slot of length 40 at 30 degrees
		/// around (100, 50) gives (117.32, 40) and (82.68, 60). Z is unchanged. The new holes are
		/// only collected here; the caller removes the slot and adds them.
		/// </summary>
		public void SlotToTwoHoles(PartHole hole, List<PartHole> holesToBeAdded)
		{
			hole.UpdateWithAllTransformations();
			hole.GetPlaneAfterAllTransformations();
			double holeRad = hole.Angle * Math.PI / 180.0;
			double holelenght = hole.Length;
			var pointList = new List<Point3D>();
			pointList.Clear();
			pointList.AddRange(hole.GetPoints());
			var xxValue = pointList[0].X;
			var yyValue = pointList[0].Y;
			var zzValue = pointList[0].Z;
			double xDec = holelenght / 2 * Math.Cos(holeRad);
			double yDec = holelenght / 2 * Math.Sin(holeRad);
			double zDec = 0;
			var xxLeft = Math.Round(xxValue + xDec, 2);
			var yyLeft = Math.Round(yyValue - yDec, 2);
			var zzLeft = Math.Round(zzValue + zDec, 2);

			PartHole holeLeft = new PartHole();
			holeLeft.Diameter = hole.Diameter;
			holeLeft.Plane = hole.Plane;
			holeLeft.Angle = hole.Angle;
			holeLeft.Geometry = PartHoleGeometry.Round;
			var pointLeft = new Point3D(xxLeft, yyLeft, zzLeft);
			holeLeft.RefPoints = new PartHoleRefPoints(hole, holeLeft.Plane, PartHoleReference.Center, pointLeft, 0);
			holesToBeAdded.Add(holeLeft);
			var xxRight = Math.Round(xxValue - xDec, 2);
			var yyRight = Math.Round(yyValue + yDec, 2);
			var zzRight = Math.Round(zzValue - zDec, 2);
			PartHole holeRight = new PartHole();
			holeRight.Diameter = hole.Diameter;
			holeRight.Plane = hole.Plane;
			holeRight.Angle = hole.Angle;
			holeRight.Geometry = PartHoleGeometry.Round;
			var pointRight = new Point3D(xxRight, yyRight, zzRight);
			holeRight.RefPoints = new PartHoleRefPoints(hole, holeRight.Plane, PartHoleReference.Center, pointRight, 0);
			holesToBeAdded.Add(holeRight);
		}

		/// <summary>
		/// Picks the rotations from the symmetry option for the profile type: the L option for
		/// tubes, the B option for flats, and none for other types. X gives Rot180 and Y gives
		/// Rot270. XY gives Rot180X on a flat and Rot90 plus Rot270 on a tube. No symmetry gives
		/// Rot0. The result and the section type are also stored in the options, which later steps
		/// read.
		/// </summary>
		public List<RotationType> GetRotationFromControl(Profile profile)
		{
			SymmetryType symType = SymmetryType.None;
			List<RotationType> list = new List<RotationType>();
			bool rot = false;
			bool rot2 = false;
			SectionType secType = profile.Type;
			if (secType == SectionType.Tube)
			{
				symType = _opt.Export.Symmetries.LProfileSymmetry;
			}
			else if (secType == SectionType.Flat)
			{
				symType = _opt.Export.Symmetries.BProfileSymmetry;
			}
			_opt.SecType = profile.Type;
			switch (symType)
			{
				case SymmetryType.X:
					rot = !rot;
					break;
				case SymmetryType.Y:
					rot2 = !rot2;
					break;
				case SymmetryType.XY:
					rot = !rot;
					rot2 = !rot2;
					break;
				case SymmetryType.None:
					break;
			}
			if (rot2 && rot)
			{
				if (profile.Type != SectionType.Tube)
				{
					list.Add(RotationType.Rot180X);
				}
				else
				{
					list.Add(RotationType.Rot90);
					list.Add(RotationType.Rot270);
				}
			}
			else if (rot2)
			{
				list.Add(RotationType.Rot270);
			}
			else if (rot)
			{
				list.Add(RotationType.Rot180);
			}
			if (list.Count == 0)
			{
				list.Add(RotationType.Rot0);
			}
			_opt.RotType = list.ToList();
			return list;
		}

		/// <summary>
		/// Returns the wheel index of the first item whose first character equals c, or -1 when no
		/// item matches.
		/// </summary>
		public int GetIndex(char c, BindingList<WheelItem> list)
		{
			foreach (WheelItem item in list)
			{
				if (item.Character[0] == c)
				{
					return item.Index;
				}
			}
			return -1;
		}

		/// <summary>
		/// Only straight holes are nibbled. Holes builds a new list on each call, so a successful
		/// nibble changes the part's toolings but not the list being enumerated.
		/// </summary>
		public static void NibHoles(NibblingOptions options, Part part)
		{
			if (options != null && part != null)
			{
				List<PartHole> holes = part.GetToolings().Holes;
				if (holes != null && holes.Count > 0)
				{
					foreach (PartHole hole in holes)
					{
						if (hole.Angle == 0.0 || hole.Angle == 90.0 || hole.Angle == 180.0 || hole.Angle == 270.0)
						{
							// A hole is replaced only when nibbling returns at least one hole.
							// Otherwise it stays as it is.
							List<PartHole> holesNibbled = NibblingHelper.TryNibble(options, hole);
							if (holesNibbled != null && holesNibbled.Count > 0)
							{
								part.RemoveTooling(hole);
								foreach (PartHole item in holesNibbled)
								{
									part.AddTooling(item);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs the export process.
		/// </summary>
		/// <param name="linkData">The link data.</param>
		/// <param name="exportThreading"></param>
		/// <param name="exportFolderPath"></param>
		/// <param name="parameters"></param>
		/// <exception cref="UserCanceledOperationException"> </exception>
		/// <exception cref="System.ArgumentNullException"> </exception>
		public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
		{
			// The license check runs outside the try, so a ProtectException reaches the caller and
			// is not logged.
			if (!CheckLicense())
				throw new ProtectException();
			try
			{
				// A copy of the app culture with no digit grouping, so a value such as 1234.5 is
				// written without a thousands separator. The finally block puts the culture back.
				var zoneInformation = (CultureInfo)Variables.Culture.Clone();
				zoneInformation.NumberFormat.NumberGroupSeparator = "";
				Thread.CurrentThread.CurrentCulture = zoneInformation;

				string exportName = linkData.Name;
				_exportFolderPath = exportFolderPath;

				#region Get the selection and last export

				if (parameters != null)
				{
					Part_Table selection = null;
					NestBar_Table nestBars = null;
					Nesting_Table nestings = null;
					DataTable wsNestBarTable = null;

					// Project parameters load parts, bars, nestings and the bar workstation table
					// by MEF and workstation IDs. Fabrication-job parameters use only the first
					// nesting ID for parts and bars. Default parameters load only a part
					// selection, so no bar file is written for them.
					if (parameters is ProjectExportParameters)
					{
						ProjectExportParameters exportParameters = (ProjectExportParameters)parameters;
						if (exportParameters.MefId > -1 && exportParameters.WsIdList?.Count > 0 && exportThreading != null)
						{
							int mefId = exportParameters.MefId;
							if (string.IsNullOrEmpty(exportFolderPath) == false && mefId > -1 && exportParameters.WsIdList?.Count > 0 && exportParameters.WsIdList[0] > -1)
							{
								selection = Part_Factory.GetPartsFromMefAndWs(mefId, exportParameters.WsIdList);
								nestBars = NestBar_Factory.GetByMefAndBradavanWs(mefId, exportParameters.WsIdList);
								nestings = Nesting_Factory.GetByMefId(mefId);
								wsNestBarTable = Ws_Factory.GetWsListForBarsByMef(mefId);
							}
						}
					}
					else if (parameters is FabricationJobExportParameters)
					{
						FabricationJobExportParameters exportParameters = (FabricationJobExportParameters)parameters;
						if (exportParameters.NestingIdList?.Count > 0 && exportParameters.NestingIdList[0] > -1 && exportThreading != null)
						{
							selection = Part_Factory.GetByNesId(exportParameters.NestingIdList[0]);
							nestBars = NestBar_Factory.GetByNesId(exportParameters.NestingIdList[0]);
							nestings = Nesting_Factory.GetByNesId(exportParameters.NestingIdList);
						}
					}
					else if (parameters is DefaultExportParameters)
					{
						DefaultExportParameters exportParameters = (DefaultExportParameters)parameters;
						if (exportParameters.SelectionId > -1 && exportThreading != null)
						{
							int slcId = exportParameters.SelectionId;
							if (string.IsNullOrEmpty(exportFolderPath) == false && slcId > -1)
							{
								selection = Part_Factory.GetBySlcId(slcId);
							}
						}
					}
					#endregion

					#region Export bars

					string cuttingSheet = null;
					List<string> wsNames = null;
					List<string> wsDescriptions = null;
					if (nestBars != null && nestBars.Count > 0)
					{
						exportThreading.ReportProgress(0);
						int progress = 0;
						int iteration = 0;

						foreach (NestBar_Row row in nestBars)
						{
							// Progress is reported before and after each bar. With four bars, it
							// goes 0, 25, 25, 50 and so on up to 100.
							progress = (int)(((float)iteration / nestBars.Count) * 100);
							exportThreading.ReportProgress(progress);

							// The cutting sheet number is looked up only while it is still null.
							// Once a nesting row with the bar's NES_ID has a non-blank NES_BON,
							// later bars reuse that number.
							if (cuttingSheet == null)
							{
								foreach (Nesting_Row nestingRow in nestings)
								{
									if (ObjectExtensions.ToInt32(nestingRow.NES_ID, 0) == ObjectExtensions.ToInt32(row.NES_ID, 0))
									{
										string sheetNumber = nestingRow.NES_BON.ToString();
										if (!string.IsNullOrWhiteSpace(sheetNumber))
										{
											cuttingSheet = sheetNumber;
										}
									}
								}
							}

							wsNames = new List<string>();
							wsDescriptions = new List<string>();
							if (wsNestBarTable != null)
							{
								// Workstation names and descriptions for this bar come from the
								// table rows with a matching BAR_ID. They stay empty when the
								// table was not loaded.
								DataRow[] wsRows = wsNestBarTable.Select("BAR_ID = " + row.BAR_ID.ToString());
								if (wsRows != null && wsRows.Length != 0)
								{
									foreach (DataRow wsRow in wsRows)
									{
										wsNames.Add(wsRow["WS_NAME"].ToString().Trim());
										wsDescriptions.Add(wsRow["WS_DESCRIPTION"].ToString().Trim());
									}
								}
							}

							// Each bar's file is generated through exportThreading.InvokMethod.
							// The dialogs in GenerateCutFile are shown from inside that call.
							exportThreading.InvokMethod(() =>
							{
								GenerateCutFile(row, exportFolderPath, exportName, cuttingSheet, wsNames, wsDescriptions);
							});

							iteration++;
							progress = (int)(((float)iteration / nestBars.Count) * 100);
							exportThreading.ReportProgress(progress);
						}
					}
					#endregion
					#region Projects

					if (selection != null && selection.Count > 0)
					{
						exportThreading.ReportProgress(0);
						int progress = 0;
						int iteration = 0;
						foreach (Part_Row row in selection)
						{
							progress = (int)(((float)iteration / selection.Count) * 100);
							exportThreading.ReportProgress(progress);

							exportThreading.InvokMethod(() => { });
							iteration++;

							Log.WriteLine(LogEventType.Information, "End export");
						}
					}
					#endregion
				}
			}
			catch (UserCanceledOperationException)
			{
				throw;
			}
			catch (Exception ex)
			{
				exportThreading?.AddLogMessage(ex);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = Variables.Culture;
			}
		}

		/// <summary>
		/// Gets the Options dialog result.
		/// </summary>
		/// <returns>DialogResult.</returns>
		public DialogResult ShowDialogOptions()
		{
			DialogResult result = DialogResult.None;
			// The options form edits _opt directly and receives the read-only flag set by
			// SetReadOnly.
			using (FormExportOptionsManager formEditManager = new FormExportOptionsManager(_opt, _readOnly))
			{
				formEditManager.Load();
				result = formEditManager.ShowDialog();
			}

			return result;
		}

		/// <summary>
		/// Sets the options.
		/// </summary>
		/// <param name="options"></param>
		/// <exception cref="System.ArgumentOutOfRangeException"> </exception>
		public void SetOptions(LinkOptions options)
		{
			// A null argument leaves the current options unchanged. Options of any other type
			// throw.
			if (options != null)
			{
				ExportOptions temp = options as ExportOptions;

				if (temp == null)
					throw new ArgumentOutOfRangeException();

				_opt = temp;
			}
		}

		/// <summary>
		/// Gets the options of the export.
		/// </summary>
		/// <returns></returns>
		public LinkOptions GetOptions()
		{
			return _opt;
		}

		/// <summary>
		/// Serialize the export options.
		/// </summary>
		/// <returns></returns>
		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(_opt);
		}

		/// <summary>
		/// Deserialize the export option.
		/// </summary>
		/// <param name="xml"></param>
		public void DeserializeOptions(string xml)
		{
			// Falls back to default options when the XML does not give an ExportOptions.
			_opt = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

			if (_opt == null)
				_opt = new ExportOptions();
		}

		/// <summary>
		/// Verifies if we the customer has the license
		/// </summary>
		/// <returns>true if customer as suscribed to license</returns>
		public bool CheckLicense()
		{
			// False whenever the constructor ran before Manager was initialized, because _sOpt is
			// then null.
			return (_sOpt != null && _sOpt.IsValid);
		}

		/// <summary>
		/// Sets the interface in read only or not
		/// Used in connection tool
		/// </summary>
		/// <param name="value">the value of the attribute</param>
		public void SetReadOnly(bool value)
		{
			_readOnly = value;
		}
	}
}
