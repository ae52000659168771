/*
 * Turns bar nesting results into one text program file per nested bar. Run groups the incoming
 * process ids by entity type and passes the bar ids to ProcessBar. ProcessBar loads each bar with
 * its sub-bars and calls ProcessNestBar for every row. ProcessNestBar adds name markings, collects
 * and sorts the toolings, and asks the user for tool names in a modal dialog. It then empties the
 * output file, writes a header with Write2DFileStructure, appends tooling lines with WriteToFile
 * and copies the file to the target folder. The per-bar state lives in instance fields that
 * ProcessNestBar fills before the writing helpers read them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Production;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using NestingType = ValvoNia.Base.Enums.NestingType;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
	public class Export : ILinkPostPro
	{
		private ExportOptions _options;

		private bool _readOnly;

		/// <summary>
		/// Set by Run. ProcessBar reads it to decide whether to reload the bar table, and
		/// ProcessNestBar uses it as the destination of the final copy.
		/// </summary>
		private string _exportFolderPath;

		private DataTable _barTable;

		private IExportThreadingManager _threadingManager;

		private string _exportedFileName;

		private string _cuttingSheet;

		private string _order;

		private string _file2D;

		private BarNesting _nestingItem;

		/// <summary>
		/// Total piece count per part on the current nesting, built by GetPartRepartition and
		/// written as the P lines of the header.
		/// </summary>
		private Dictionary<Part, int> _repartition;

		private Profile _profile;

		private double _nestLength;

		private double _profileHeight;

		private double _profileWidth;

		private string _material;

		private bool _hasViolent;

		private List<PunchingDevice> _devices;

		/// <summary>
		/// The name of the program file, built as _file2D plus ".ban". The file is written under
		/// the options ExportPath and then copied under the same name.
		/// </summary>
		private string _2dFileName;

		private int _currentProcessId;

		public bool HasOptions => true;

		public string Name
		{
			get
			{
				return "Impex Siemens - Ex";
			}
		}

		public Export()
		{
			_options = new ExportOptions();
		}

		/// <summary>
		/// The bar table is rebuilt only when an export folder is set; otherwise the previously
		/// loaded table is reused. Row i of the table is paired with processingList[i] through
		/// index. Any exception is logged through the threading manager and stops the remaining
		/// bars of this list.
		/// </summary>
		public void ProcessBar(List<int> processingList)
		{
			try
			{
				if (!string.IsNullOrEmpty(this._exportFolderPath))
				{
					this._barTable = NestBar_Factory.GetBarIdsFromProcessIds(processingList, NestingType.Bar);
				}
				int index = 0;
				foreach (DataRow row in this._barTable.Rows)
				{
					// The Id column is read as text, trimmed and parsed. The update level is set
					// to Plm before Load so it applies to that load.
					using (var barManager = new Cam3DNestBarTableManager(NestBar_Factory.GetBarAndSubbarsById(Convert.ToInt32(row["Id"].ToString().Trim()))))
					{
						barManager.Context.Level = Cam3DUpdateLevel.Plm;
						barManager.Load();
						foreach (Cam3DNestBarRowManager row2 in barManager.Rows)
						{
							// Every sub-bar row of one table row gets the same process id.
							_currentProcessId = processingList[index];
							ProcessNestBar(row2, _exportFolderPath);
						}
					}
					index++;
				}
			}
			catch (Exception ex)
			{
				this._threadingManager.AddLogMessage(ex);
			}
		}

		/// <summary>
		/// The PcsId of each input value is collected, and Processing_Factory groups the ids by
		/// production entity type. Only Bar groups are supported. Any other type throws, even if
		/// earlier bar groups were already exported. The method returns true whenever nothing
		/// throws.
		/// </summary>
		public bool Run(string exportFolderPath, InputValuesList valuesList, int empId, object context)
		{
			this._exportFolderPath = exportFolderPath;
			List<int> list = new List<int>();
			foreach (InputValues item in valuesList)
			{
				list.Add(item.PcsId);
			}
			foreach (KeyValuePair<ProductionEntityType, List<int>> typesForPcsIdList in Processing_Factory.GetTypesForPcsIdList(list))
			{
				switch (typesForPcsIdList.Key)
				{
				case ProductionEntityType.Bar:
					ProcessBar(typesForPcsIdList.Value);
					break;
				default:
					throw new Exception();
				}
			}
			return true;
		}

		/// <summary>
		/// The argument checks throw before the try block. After that, any exception, including the
		/// user cancelling the dialog, ends this bar without a file or an error, and ProcessBar
		/// goes on to the next row.
		/// </summary>
		private void ProcessNestBar(Cam3DNestBarRowManager barRowManager, string getPath)
		{
			string item = null;
			double num = default(double);
			this._options.SaveAfterRun = true;
			if (string.IsNullOrEmpty(getPath))
			{
				throw new ArgumentNullException("Chemin d'export null");
			}
			if (barRowManager == null)
			{
				throw new ArgumentNullException("La barre nestée est nulle");
			}
			try
			{
				this._exportedFileName = this._options.ExportPath;
				Cam3D cam3D = barRowManager.Cam3D;
				// Only a bar-type Cam3D whose first cutting is a BarNesting produces output. Other
				// rows are passed over.
				if (cam3D != null && cam3D.Type == Cam3DType.Bar)
				{
					this._nestingItem = cam3D.Optimizing.Cuttings.GetFirst() as BarNesting;
					if (this._nestingItem != null)
					{
						this._options.Arasage = this._nestingItem.EndScrap;
						foreach (BarNestingItem barNestingItem in this._nestingItem.BarNestingItems)
						{
							Part part = barNestingItem.GetNestingPart().GetPart();
							PartToolings toolings = part.GetToolings();
							// A part with no markings gets a Top marking with its name at half its
							// length: a length of 1200 gives X = 600, Y = Z = 0. A zero-length
							// part gets no marking. Markings added here appear in the tooling list
							// collected below.
							if (!(toolings?.Markings?.Count > 0))
							{
								item = part.Name;
								num = part.GetProfileItem().Length;
								PartMarking partMarking = new PartMarking();
								partMarking.Text = item;
								partMarking.Type = PartMarkingType.Top;
								partMarking.Point.X = num / 2.0;
								partMarking.Point.Y = 0.0;
								partMarking.Point.Z = 0.0;
								if (partMarking.Point.X > 0.0)
								{
									part.AddTooling(partMarking);
								}
							}
						}
						this._nestingItem.GetNesting().AddQuadrant(QuadrantType.Right);
						OriginType offset = OriginType.XOriginTopSideEndScrap;
						this._profile = this._nestingItem.GetProfile();
						// The tooling data takes the rotations from GetRotationFromControl, the
						// configured quadrant and the end-scrap origin. Its distinct toolings are
						// sorted by their double value.
						List<Tuple<PartTooling, double>> list = (from tuple in new NestingToolingData(this._nestingItem, GetRotationFromControl(this._profile), this._options.Quadrant, offset).NestingDistinctToolings
							orderby tuple.Item2
							select tuple).ToList();
						// _profile is replaced here by the stock profile, which the header and the
						// hole offsets then use.
						this._profile = this._nestingItem.GetStock().GetProfileItem().GetProfile();
						this._nestLength = this._nestingItem.GetStock().GetProfileItem().Length;
						this._profileHeight = this._profile.GetHeight();
						this._cuttingSheet = this._nestingItem.GetNesting().CuttingSheet.ToString();
						this._order = this._nestingItem.Order.ToString();
						// For example, cutting sheet 12 and order 3 give "12_3", and the program
						// file "12_3.ban".
						this._file2D = this._cuttingSheet + "_" + this._order;
						this._material = this._nestingItem.GetStock().GetMaterial().Name;
						this._profileWidth = this._profile.GetWidth();
						this._2dFileName = this._file2D + ".ban";
						this._devices = new List<PunchingDevice>
						{
							this._options.Device1,
							this._options.Device2,
							this._options.Device3,
							this._options.Device4,
							this._options.Device5,
							this._options.Device6
						};
						this._repartition = GetPartRepartition(this._nestingItem);
						List<Tuple<PartTooling, double>> source = list;
						// Holes are grouped by diameter and plane, and the first hole of each
						// group goes to the dialog. Three 8 mm holes, two on top and one on the
						// side, give two entries.
						Func<Tuple<PartTooling, double>, bool> predicate = ((Tuple<PartTooling, double> tuple) => tuple.Item1.ToolingType == ToolingType.PartHole);
						Func<Tuple<PartTooling, double>, PartHole> selector = ((Tuple<PartTooling, double> tuple) => (PartHole)tuple.Item1);
						List<PartHole> source2 = source.Where(predicate).Select(selector).ToList();
						Func<PartHole, (double, PartPlane)> keySelector = ((PartHole hole) => (hole.Diameter, hole.Plane));
						Func<IGrouping<(double Diameter, PartPlane Plane), PartHole>, PartHole> selector2 = ((IGrouping<(double Diameter, PartPlane Plane), PartHole> group) => group.First());
						List<PartHole> devices = source2.GroupBy(keySelector).Select(selector2).ToList();
						FormManualSetupManager formManualSetupManager = new FormManualSetupManager(devices, this._options, this._file2D);
						try
						{
							formManualSetupManager.Load();
							// Any result other than OK throws, so nothing is written for this bar.
							// The dialog's tool names, Pass2 and the setup are stored in the
							// shared options, so the header and ResetTools see them.
							if (formManualSetupManager.ShowDialog() != DialogResult.OK)
							{
								throw new UserCanceledOperationException();
							}
							this._options.Device1.Name = formManualSetupManager.Result.NameT1;
							this._options.Device1.Name2 = formManualSetupManager.Result.NameT12;
							this._options.Device2.Name = formManualSetupManager.Result.NameT2;
							this._options.Device2.Name2 = formManualSetupManager.Result.NameT22;
							this._options.Device3.Name = formManualSetupManager.Result.NameT3;
							this._options.Device3.Name2 = formManualSetupManager.Result.NameT32;
							this._options.Device4.Name = formManualSetupManager.Result.NameT4;
							this._options.Device4.Name2 = formManualSetupManager.Result.NameT42;
							this._options.Device5.Name = formManualSetupManager.Result.NameT5;
							this._options.Device5.Name2 = formManualSetupManager.Result.NameT52;
							this._options.Device6.Name = formManualSetupManager.Result.NameT6;
							this._options.Device6.Name2 = formManualSetupManager.Result.NameT62;
							this._options.Pass2 = formManualSetupManager.Result.Pass2;
							this._options.ManualSetup = formManualSetupManager.Result;
						}
						finally
						{
							System.IDisposable disposable = formManualSetupManager;
							if (disposable != null)
							{
								disposable.Dispose();
							}
						}
						// Opening with append set to false and writing nothing creates or empties
						// the file. Every later WriteToFile call then appends to a fresh file in
						// code page 1250.
						using (StreamWriter streamWriter = new StreamWriter(Path.Combine(this._options.ExportPath, this._2dFileName), append: false, Encoding.GetEncoding(1250)))
						{
						}
						Write2DFileStructure();
						List<JalnoRa> list2 = new List<JalnoRa>();
						foreach (Tuple<PartTooling, double> item2 in list)
						{
							list2.Add(new JalnoRa(item2, this._options));
						}
						List<JalnoRa> source3 = list2;
						Func<JalnoRa, double> keySelector2 = ((JalnoRa tooling) => tooling.X);
						// The toolings are re-sorted by X, so the lines follow increasing position
						// along the bar within each pass.
						list2 = source3.OrderBy(keySelector2).ToList();

						if (list2 != null && list2.Count > 0)
						{
							// Pass numbers run from 1 to num2. "PLUS" is written once, just before
							// pass 2. Each pass writes only toolings whose Passe equals the pass
							// number. With Pass2 off, toolings marked for pass 2 are never
							// written.
							int num2 = (this._options.Pass2 ? 2 : 1);
							bool flag = true;
							int num3 = 1;
							while (true)
							{
								if (num3 == 2 && flag)
								{
									WriteToFile("PLUS", new object[0]);
									flag = false;
								}

								foreach (JalnoRa item3 in list2)
								{
									if (item3.Passe != num3)
									{
										continue;
									}

									switch (item3.TupleTooling.Item1.ToolingType)
									{
										case ToolingType.PartCut:
											{
												// The interpolation formats X under the current
												// culture before WriteToFile's invariant formatting
												// runs. The interpolated text is used as the format
												// string with no arguments.
												WriteToFile($"[+{item3.X}", new object[0]);
												WriteToFile("CALLCOUPE", new object[0]);
												break;
											}
										case ToolingType.PartMarking:
											{
												// The marking text is cut at the first "-MT" or
												// "-G": "A12-MT3" gives "A12" and the line "CALLDIA
												// 30A12 0 23 63 1".
												string text = ((PartMarking)item3.TupleTooling.Item1).Text.Split(new string[2]
												{
													"-MT",
													"-G"
												}, StringSplitOptions.None)[0];
												WriteToFile($"[+{item3.X}", new object[0]);
												WriteToFile("CALLDIA 30{0} 0 23 63 1", new object[] { text });
												break;
											}
										case ToolingType.PartHole:
											{
												PartHole partHole = (PartHole)item3.TupleTooling.Item1;
												// Holes whose Tete is -1 produce no lines.
												if (item3.Tete == -1)
												{
													break;
												}
												// Top holes use Y. Other planes measure from the far
												// side: a width of 80 and Z of 20 give 60. Each hole
												// writes a position line and an M-function line,
												// which is empty when MFunction is null.
												double num5 = ((partHole.Plane == PartPlane.Top) ? item3.Y : (this._profileWidth - item3.Z));
												WriteToFile($"{item3.X}T{item3.Tool.YCode}X{num5}", new object[0]);
												string mFunction = item3.Tool.MFunction;
												if (mFunction == null)
												{
													mFunction = "";
												}
												WriteToFile(mFunction, new object[0]);

												break;
											}
									}
								}

								num3++;
								if (num3 <= num2)
								{
									continue;
								}
								break;
							}
						}

						WriteToFile("FFF", new object[0]);
						WriteToFile("EOF", new object[0]);
						// ResetTools runs after the trailer is written. The finished file is then
						// copied to the export folder, overwriting any file of the same name.
						ResetTools();
						string sourceFileName = Path.Combine(this._options.ExportPath, this._2dFileName);
						string text2 = Path.Combine(getPath, this._2dFileName);
						File.Copy(sourceFileName, text2, overwrite: true);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the header in a fixed order. First come the profile name, material, stock length
		/// and nesting quantity. Then come twelve tool lines: the first names of devices 1 to 6,
		/// then their second names. The end scrap, the middle marker, one P line per part and a
		/// blank line follow. Because WriteToFile applies string.Format, "{{" comes out as a single
		/// "{".
		/// </summary>
		private void Write2DFileStructure()
		{
			WriteToFile("T{0}      000  +002ETROIT", new object[] { this._profile.Name });
			WriteToFile("{0}      +002", new object[] { this._material });
			WriteToFile(string.Format("D{0} +003", this._nestLength), new object[0]);
			WriteToFile(string.Format("{0}", this._nestingItem.Quantity), new object[0]);
			WriteToFile("{{LIGNEINIT 01 T01 +0001" + this._options.Device1.Name, new object[0]);
			WriteToFile("{{LIGNEINIT 02 T02 +0001" + this._options.Device2.Name, new object[0]);
			WriteToFile("{{LIGNEINIT 03 T03 +0001" + this._options.Device3.Name, new object[0]);
			WriteToFile("{{LIGNEINIT 04 T04 +0001" + this._options.Device4.Name, new object[0]);
			WriteToFile("{{LIGNEINIT 05 T05 +0001" + this._options.Device5.Name, new object[0]);
			WriteToFile("{{LIGNEINIT 06 T06 +0001" + this._options.Device6.Name, new object[0]);
			WriteToFile("{{LIGNEINIT 01 T01 +0002" + this._options.Device1.Name2, new object[0]);
			WriteToFile("{{LIGNEINIT 02 T02 +0002" + this._options.Device2.Name2, new object[0]);
			WriteToFile("{{LIGNEINIT 03 T03 +0002" + this._options.Device3.Name2, new object[0]);
			WriteToFile("{{LIGNEINIT 04 T04 +0002" + this._options.Device4.Name2, new object[0]);
			WriteToFile("{{LIGNEINIT 05 T05 +0002" + this._options.Device5.Name2, new object[0]);
			WriteToFile("{{LIGNEINIT 06 T06 +0002" + this._options.Device6.Name2, new object[0]);
			WriteToFile(string.Format("Z{0}", this._nestingItem.EndScrap), new object[0]);
			WriteToFile("{{MILIEU 000", new object[0]);
			foreach (KeyValuePair<Part, int> item in this._repartition)
			{
				// For example, part B7 with 4 pieces gives "PB7 +004  0", and a count of 12 gives
				// "+0012".
				WriteToFile("P{0} +00{1}  0", new object[] { item.Key.Name, item.Value });
			}
			WriteToFile("", new object[0]);
		}

		/// <summary>
		/// Adds the Guids count of each nesting item to its part's total. Two items of the same
		/// part with 2 and 3 guids give 5.
		/// </summary>
		private Dictionary<Part, int> GetPartRepartition(BarNesting barNesting)
		{
			Dictionary<Part, int> repartition = new Dictionary<Part, int>();
			foreach (BarNestingItem barNestingItem in barNesting.BarNestingItems)
			{
				Part part = barNestingItem.GetNestingPart().GetPart();
				if (repartition.ContainsKey(part))
				{
					repartition[part] = repartition[part] + barNestingItem.Guids.Count;
				}
				else
				{
					repartition.Add(part, barNestingItem.Guids.Count);
				}
			}
			return repartition;
		}

		/// <summary>
		/// Each call opens the file, appends one line and closes it again, so lines keep their call
		/// order. The text passes through string.Format with the invariant culture, so literal
		/// braces must be doubled.
		/// </summary>
		private void WriteToFile(string format, params object[] args)
		{
			using (StreamWriter streamWriter = new StreamWriter(Path.Combine(this._options.ExportPath, this._2dFileName), append: true, Encoding.GetEncoding(1250)))
			{
				string line = string.Format(CultureInfo.InvariantCulture, format, args);
				streamWriter.WriteLine(line);
			}
		}

		/// <summary>
		/// Maps the configured L-profile symmetry to rotations: X gives RotX, Y gives RotXY, Both
		/// gives RotY and RotXY, and anything else gives an empty list. The profile argument does
		/// not change the result.
		/// </summary>
		public List<RotationType> GetRotationFromControl(Profile profile)
		{
			SymmetryType lProfileSymmetry = SymmetryType.None;
			bool flag = false;
			bool flag2 = false;
			List<RotationType> list = new List<RotationType>();
			lProfileSymmetry = this._options.Export.Symmetries.LProfileSymmetry;
			switch (lProfileSymmetry)
			{
			case SymmetryType.X:
				flag = true;
				break;
			case SymmetryType.Y:
				flag2 = true;
				break;
			case SymmetryType.Both:
				flag = true;
				flag2 = true;
				break;
			}
			bool num = flag2 && flag;
			if (num)
			{
				list.Add(RotationType.RotY);
				list.Add(RotationType.RotXY);
				return list;
			}
			if (flag2)
			{
				list.Add(RotationType.RotXY);
				return list;
			}
			if (flag)
			{
				list.Add(RotationType.RotX);
				return list;
			}
			return list;
		}

		/// <summary>
		/// With Pass2 on, each device whose Name2 is not "000" takes Name2 as its Name. Every Name2
		/// is then set back to "000". For example, Name "T5" and Name2 "T9" become Name "T9" and
		/// Name2 "000".
		/// </summary>
		public void ResetTools()
		{
			this._options.Device1.Name = ((this._options.Device1.Name2 == "000" || !this._options.Pass2) ? this._options.Device1.Name : this._options.Device1.Name2);
			this._options.Device2.Name = ((this._options.Device2.Name2 == "000" || !this._options.Pass2) ? this._options.Device2.Name : this._options.Device2.Name2);
			this._options.Device3.Name = ((this._options.Device3.Name2 == "000" || !this._options.Pass2) ? this._options.Device3.Name : this._options.Device3.Name2);
			this._options.Device4.Name = ((this._options.Device4.Name2 == "000" || !this._options.Pass2) ? this._options.Device4.Name : this._options.Device4.Name2);
			this._options.Device5.Name = ((this._options.Device5.Name2 == "000" || !this._options.Pass2) ? this._options.Device5.Name : this._options.Device5.Name2);
			this._options.Device6.Name = ((this._options.Device6.Name2 == "000" || !this._options.Pass2) ? this._options.Device6.Name : this._options.Device6.Name2);
			this._options.Device1.Name2 = "000";
			this._options.Device2.Name2 = "000";
			this._options.Device3.Name2 = "000";
			this._options.Device4.Name2 = "000";
			this._options.Device5.Name2 = "000";
			this._options.Device6.Name2 = "000";
		}

		/// <summary>
		/// CheckLicense in this class returns true, so the form always opens. It gets the current
		/// options and the read-only flag, and its result is passed back to the caller.
		/// </summary>
		public DialogResult ShowDialogOptions()
		{
			if (!CheckLicense())
			{
				throw new ProtectException();
			}
			DialogResult result = DialogResult.None;
			FormExportOptionsManager formExportOptionsManager = new FormExportOptionsManager(this._options, this._readOnly);
			try
			{
				formExportOptionsManager.Load();
				result = formExportOptionsManager.ShowDialog();
			}
			finally
			{
				System.IDisposable disposable = formExportOptionsManager;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// A null argument keeps the current options. Options of any type other than ExportOptions
		/// throw.
		/// </summary>
		public void SetOptions(LinkOptions options)
		{
			if (options != null)
			{
				ExportOptions exportOptions = options as ExportOptions;
				if (exportOptions == null)
				{
					throw new ArgumentOutOfRangeException();
				}
				this._options = exportOptions;
			}
		}

		public LinkOptions GetOptions()
		{
			return this._options;
		}

		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(this._options);
		}

		/// <summary>
		/// When the XML does not yield an ExportOptions, default options are used instead, so
		/// _options is never left null.
		/// </summary>
		public void DeserializeOptions(string xml)
		{
			this._options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
			if (this._options == null)
			{
				this._options = new ExportOptions();
			}
		}

		public bool CheckLicense()
		{
			return true;
		}

		public void SetReadOnly(bool value)
		{
			this._readOnly = value;
		}
	}
}
