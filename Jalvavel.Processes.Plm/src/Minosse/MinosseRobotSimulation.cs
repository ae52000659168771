/*
 * Runs the Minosse checker on an FNC program built either from one part's 3D tooling or from a
 * cutting nesting, and, when the checker's output allows it, launches or refreshes a robot
 * simulator. The constructor picks 3dRobot.exe or SmartRob.exe by RobotNozomi, adopts a matching
 * running instance when there is one, and prepares the Process, its arguments and its ini path.
 * Each StartRobotSimulation overload builds the FNC, clears work files with DeleteFiles before and
 * after, calls StartMinosse, then StartRobot3D. StartRobot3D either writes the ini and starts the
 * process or posts reload messages to the running one.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Part;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using BarBlock = Jalvavel.Fnc.BarBlock;
using Jalvavel.Processes.Plm.Melbevan;
using Jalvavel.Processes.Plm.Minosse.FncConvert;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;

namespace Jalvavel.Processes.Plm.Minosse
{
	public class MinosseRobotSimulation : MinosseProgram
	{
		/// <summary>
		/// Declared new, so it hides a same-named member inherited from MinosseProgram.
		/// StartRobot3D posts the literals 1025 and 1029, the Activate and ReloadPrg values, to an
		/// instance that is already running.
		/// </summary>
		public new enum NozomiMessage : uint
		{
			Activate = 1025u,
			Close = 1026u,
			Location = 1027u,
			Size = 1028u,
			ReloadPrg = 1029u
		}

		public const string robot3DProgramName = "3dRobot.exe";

		public const string robot3DIniFileName = "3drobot.ini";

		public const string robotSmartROBProgramName = "SmartRob.exe";

		public const string robotSmartROBIniFileName = "SmartRob.ini";

		/// <summary>
		/// GetRoboArgFilePath uses the same name as a literal for the file in MinosseFolder that
		/// SmartRob receives as its argument.
		/// </summary>
		public const string canonicFileName = "SelbeRelPLM.CAN";

		private SimulationMode simulationMode;

		/// <summary>
		/// Either a running instance adopted in the constructor or a new Process built there;
		/// StartRobot3D reuses this one object for every start.
		/// </summary>
		private Process robotNozomiProcess;

		/// <summary>
		/// Set after this object has called Start once; together with HasExited it decides between
		/// relaunching and messaging in the Nozomi branch.
		/// </summary>
		private bool robotNozomiStarted;

		/// <summary>
		/// Maps the simulation mode to the number handed to the checker: Part gives 1 and Bar gives
		/// 2. Any other mode throws when the property is read.
		/// </summary>
		protected override int? NozomiMode
		{
			get
			{
				if (simulationMode == SimulationMode.Part)
				{
					return 1;
				}
				if (simulationMode == SimulationMode.Bar)
				{
					return 2;
				}
				throw new InvalidOperationException("simulationMode");
			}
		}

		protected override string DebugFileName => "LastestNozomiTest.FNC";

		/// <summary>
		/// A fresh dictionary is built on each read, requiring at least version 5.3.5 of the
		/// Minosse program.
		/// </summary>
		protected override Dictionary<MinosseProgramType, Version> MinVersion
		{
			get
			{
				return new Dictionary<MinosseProgramType, Version>
				{
					{
						MinosseProgramType.Minosse,
						new Version(5, 3, 5)
					}
				};
			}
		}

		private string robot3DFolder = string.Empty;

		private string robot3dProgramPath = string.Empty;

		private string robot3dIniFilePath = string.Empty;

		/// <summary>
		/// Throws FileNotFoundException when the chosen executable is missing from robot3dFolder,
		/// so a built object always holds an existing program path. The ini path and command line
		/// depend on the same RobotNozomi choice as the executable.
		/// </summary>
		public MinosseRobotSimulation(string minosseFolder, string robot3dFolder, MachineType? machineType = default(MachineType?), IApplicationProcess bgwProcess = null, SimulationMode mode = SimulationMode.Part)
			: base(minosseFolder, MinosseMode.RobotSimulation, machineType, bgwProcess)
		{
			simulationMode = mode;
			Melbevan.MelbevanProgram.CheckFolder(robot3dFolder, "3dRobot.exe");
			robot3DFolder = robot3dFolder;
			string fileName;
			if (RobotNozomi)
			{
				fileName = "3dRobot.exe";
			}
			else
			{
				fileName = "SmartRob.exe";
			}
			string text = Path.Combine(robot3DFolder, fileName);
			if (!File.Exists(text))
			{
				throw new FileNotFoundException(text);
			}
			robot3dProgramPath = text;
			if (RobotNozomi)
			{
				// Every process whose name equals MinosseHelper.ProcessName is checked; when
				// several match, the last one listed is kept.
				Process[] processes = Process.GetProcesses();
				for (int i = 0; i < processes.Length; i++)
				{
					Process process = processes[i];
					if (process.ProcessName == MinosseHelper.ProcessName)
					{
						robotNozomiProcess = process;
					}
				}
			}
			string arguments2 = null;
			if (RobotNozomi)
			{
				// The Nozomi simulator is pointed at the checker folder and at the debug program
				// in the temp directory. The paths are quoted, and a trailing backslash of the
				// folder is doubled so that it does not escape the closing quote.
				arguments2 = "/DirLavoro \"" + minosseFolder + (minosseFolder.EndsWith(@"\") ? @"\" : "") + "\" /File \"" + Path.Combine(Variables.TempDirectory, DebugFileName) + "\"";
				robot3dIniFilePath = Path.Combine(robot3DFolder, "3drobot.ini");
			}
			else
			{
				// SmartRob gets only the quoted path of the canonic-file copy in MinosseFolder,
				// which StartRobot3D refreshes before each start.
				arguments2 = "\"" + GetRoboArgFilePath() + "\"";
				robot3dIniFilePath = Path.Combine(robot3DFolder, "SmartRob.ini");
			}
			// FileName is filled only on a Process built here, and StartRobot3D checks it to know
			// whether it may call Start on an adopted instance.
			if (robotNozomiProcess == null)
			{
				robotNozomiProcess = new Process
				{
					StartInfo = 
					{
						FileName = robot3dProgramPath,
						Arguments = arguments2
					}
				};
				MinosseHelper.SetProtectVariableToProcess(robotNozomiProcess);
			}
		}

		/// <summary>
		/// Throws ArgumentNullException on a null row. Parts that CanUseForPart rejects still go
		/// through the checker, but with an empty CFnc. Accepted ones load the Cam3D at tooling
		/// level, take the process type and FNC from the first project part, then release the row's
		/// manager. If the checker writes no log, nothing else happens.
		/// </summary>
		public void StartRobotSimulation(Part_Row partRow)
			{
				if (partRow == null) throw new ArgumentNullException();
				bool isT;
				BarBlock.ProcessType processType = BarBlock.ProcessType.Oxycutting;
				CFnc fncFile;
				if (CanUseForPart(partRow.PCE_ID.ToInt32(-1), out isT)) {
					var cam3D = ((NormeLin.Plm.Cam3DRowManager)partRow.GetManager(false)).GetCam3D(NormeLin.Cam3DUpdateLevel.Tooling);
					processType = GetProcessType(cam3D.ProjectStructure.Parts.GetFirst());
					fncFile = GetFncFile(cam3D, processType);
					partRow.DisposeManager();
				} else
				{
					fncFile = new CFnc();
				}
				// The returned definition identifies the part when the log is read below.
				var cutPartDef = SetFncPartName(fncFile);
				DeleteFiles();
				try
				{
					StartMinosse(fncFile);
					if (File.Exists(LogFilePath))
					{
						var logFile = new MinosseLogFile(cutPartDef, processType);
						logFile.Read(LogFilePath);
						if (!logFile.HaveErrors(MinosseHelper.LogFileProcessKeyword, MinosseHelper.LogFileSection))
						{
							StartRobot3D(processType);
						} else
						{
							var strErrors = string.Empty;
							var logRows = logFile[MinosseHelper.LogFileProcessKeyword, MinosseHelper.LogFileSection];
							// Each error row becomes one text line; for example code 12 with
							// message X gives "Line: 12 X" followed by a newline.
							for (int i = 0; i < logRows.Length; i++)
							{
								var error = logRows[i];
								strErrors += string.Format("Line: {0} {1}", error.Code, error.Message) + Environment.NewLine;
							}
							throw new SimulationMinosseException(strErrors);
						}
					}
				}
				finally
				{
					// Runs even when the checker fails or the error exception is thrown, so work
					// files do not outlive a call.
					DeleteFiles();
				}
			}

		/// <summary>
		/// The nesting is wrapped in a one-element array and converted with a fresh
		/// MacroLeadCutContext. Here the log only has to exist and its contents are not read. The
		/// simulator starts with the first bar's SepCut process, and a first bar without SepCut
		/// starts nothing.
		/// </summary>
		public void StartRobotSimulation(OptimizeCutting optimizeCutting)
		{
			var fnc = MinosseNestingMacroChecking.GetFncFile(new OptimizeCutting[] {
				optimizeCutting
			}, new MacroLeadCutContext());
			DeleteFiles();
			try
			{
				StartMinosse(fnc);
				if (File.Exists(LogFilePath)) {
					if (fnc.Bars[0].Head.SepCut.HasValue)
					{
						StartRobot3D(fnc.Bars[0].Head.SepCut.Value);
					}
				}
			}
			finally
			{
				DeleteFiles();
			}
		}

		private string GetRoboArgFilePath()
		{
			return Path.Combine(MinosseFolder, "SelbeRelPLM.CAN");
		}

		/// <summary>
		/// Maps the separation-cut process onto the bar process type. Only Oxycutting and Plasma
		/// are accepted; anything else throws ArgumentOutOfRangeException.
		/// </summary>
		protected void StartRobot3D(BarBlock.SepProcessType process)
		{
			switch (process)
			{
				case BarBlock.SepProcessType.Oxycutting:
					StartRobot3D(BarBlock.ProcessType.Oxycutting);
					break;
				case BarBlock.SepProcessType.Plasma:
					StartRobot3D(BarBlock.ProcessType.Plasma);
					break;
				default:
					throw new ArgumentOutOfRangeException("process");
			}
		}

		/// <summary>
		/// In the Nozomi branch the process type is unused. The ini is pointed at MinosseFolder and
		/// the program is started when it was built here and has not run yet or has exited.
		/// Otherwise the running window gets Activate and ReloadPrg messages, and either way it is
		/// brought to the foreground. For SmartRob, nothing starts unless the checker produced the
		/// canonic file.
		/// </summary>
		protected void StartRobot3D(BarBlock.ProcessType process)
		{
			if (RobotNozomi)
			{
				if (!string.IsNullOrEmpty(robotNozomiProcess.StartInfo.FileName) && (!robotNozomiStarted || robotNozomiProcess.HasExited))
				{
					var iniFile = new IniFile();
					iniFile.Open(robot3dIniFilePath);
					iniFile.SetString("LAVORO", "DIRECTORY", MinosseFolder);
					iniFile.Save();
					robotNozomiProcess.Start();
					robotNozomiStarted = true;
				}
				else
				{
					MessageHelper.PostMessage(robotNozomiProcess, 1025u);
					MessageHelper.PostMessage(robotNozomiProcess, 1029u);
				}
				WinApi.SetForegroundWindow(robotNozomiProcess.MainWindowHandle);
				return;
			}
			var strProcess = string.Empty;
			switch (process)
			{
				case BarBlock.ProcessType.Oxycutting:
					strProcess = "OXITAGLIO";
					break;
				case BarBlock.ProcessType.Plasma:
					strProcess = "PLASMA";
					break;
				default:
					throw new ArgumentOutOfRangeException("process");
			}
			if (File.Exists(CanonicFilePath))
			{
				// Overwrites the argument file given to SmartRob in the constructor, so each start
				// sees the newest checker output.
				File.Copy(CanonicFilePath, GetRoboArgFilePath(), true);
				var iniFile2 = new IniFile();
				iniFile2.Open(robot3dIniFilePath);
				iniFile2.SetString("Simulazione", "Percorso", MinosseFolder);
				iniFile2.SetString("Simulazione", "Processo", strProcess);
				iniFile2.Save();
				robotNozomiProcess.Start();
			}
		}

		/// <summary>
		/// Asks Part_Factory for three flags and accepts a part when isT is set, or when neither of
		/// the other two is. For example, isT false with the first flag true gives false, while all
		/// three false gives true.
		/// </summary>
		public static bool CanUseForPart(int pceId, out bool isT)
		{
			var isT2 = default(bool);
			var isG3 = default(bool);
			Part_Factory.GetInfoForRobotSimulation(pceId, out isT2, out isG3, out isT);
			return (isT || !(isT2 || isG3)) ? true : false;
		}

		/// <summary>
		/// Throws ArgumentNullException on null. Rows are selected by the primary WS_ID, with an OR
		/// clause on WS_ID_SEC attached through If depending on that value being null or DBNull.
		/// Returns true as soon as any selected row is K5_TYPE or CESOIA3D_AWD_TYPE, and false when
		/// no row is selected or none has those types.
		/// </summary>
		public static bool CanUseForNesting(OptimizeCutting optimizeCutting)
		{
			if (optimizeCutting == null)
			{
				throw new ArgumentNullException();
			}
			var wsRows = optimizeCutting.OptimizeCuttingViewTable.WsTable.Select(string.Format("WSP_ID = {0}{1}", optimizeCutting.WS_ID, string.Format(" OR WSP_ID = {0}", optimizeCutting.WS_ID_SEC).If(!optimizeCutting.WS_ID_SEC.IsNullOrDbNull())));
			if ((wsRows != null) && (wsRows.Length != 0))
			{
				var array = wsRows;
				for (int i = 0; i < array.Length; i++)
				{
					// CESOIA_TYPE is passed as the default for the conversion.
					var wsType = array[i].WS_TYP.ToEnumType(WsType.CESOIA_TYPE);
					switch (wsType)
					{
						case WsType.K5_TYPE:
							return true;
						default:
							{
								if (wsType == WsType.CESOIA3D_AWD_TYPE)
								{
									// This break leaves only the switch and reaches the return
									// true below; every other type continues with the next row.
									break;
								}
								continue;
							}
					}
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Scans the part's macros whose Type equals the enum default, folding the HD variants into
		/// Oxycutting and Plasma. The first mapped process fixes the choice. A macro with the other
		/// process resets the choice to Unknown and ends the scan, and Unknown is then handled as
		/// Oxycutting.
		/// </summary>
		private static BarBlock.ProcessType GetProcessType(ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
		{
			var processType = BarBlock.ProcessType.Oxycutting;
			var macroType = PartMacroProcess.Unknown;
			if (part.GetToolings() != null && part.GetToolings().Macros != null)
			{
				foreach (var macro in part.GetToolings().Macros)
				{
					if (macro.Type == default(ValvoNia.Cad.Cam3D.PartMacroType))
					{
						var macroProcess2 = PartMacroProcess.Unknown;
						switch (macro.Process)
						{
							case PartMacroProcess.Oxycutting:
							case PartMacroProcess.OxycuttingHD:
								macroProcess2 = PartMacroProcess.Oxycutting;
								break;
							case PartMacroProcess.Plasma:
							case PartMacroProcess.PlasmaHD:
								macroProcess2 = PartMacroProcess.Plasma;
								break;
						}
						if (macroProcess2 != 0)
						{
							if (macroType == PartMacroProcess.Unknown)
							{
								macroType = macroProcess2;
							}
							if (macroType != macroProcess2)
							{
								macroType = PartMacroProcess.Unknown;
								break;
							}
						}
					}
				}
			}
			if (macroType == PartMacroProcess.Unknown)
			{
				macroType = PartMacroProcess.Oxycutting;
			}
			// The process found in the macros is used when its Param switch is on, otherwise the
			// other process when that one is enabled, and with neither on the method throws.
			// Example: one Plasma and one OxyHD macro count as mixed and become Oxycutting; with
			// MacroOxy off and MacroPlasma on, the result is Plasma.
			if (macroType == PartMacroProcess.Oxycutting)
			{
				if (Param.MacroOxy)
				{
					processType = BarBlock.ProcessType.Oxycutting;
				}
				else
				{
					if (!Param.MacroPlasma)
					{
						throw new InvalidOperationException("Oxy & Plasma non abilitati");
					}
					processType = BarBlock.ProcessType.Plasma;
				}
			}
			else
			{
				if (macroType != PartMacroProcess.Plasma)
				{
					throw new InvalidOperationException();
				}
				if (Param.MacroPlasma)
				{
					processType = BarBlock.ProcessType.Plasma;
				}
				else
				{
					if (!Param.MacroOxy)
					{
						throw new InvalidOperationException("Oxy & Plasma non abilitati");
					}
					processType = BarBlock.ProcessType.Oxycutting;
				}
			}
			return processType;
		}

		/// <summary>
		/// Builds a one-part, one-bar FNC from the first Cam3D part. It returns an empty CFnc when
		/// there is nothing to cut: a pipe needs a lead cut, and any other section needs a
		/// default-type macro or a lead cut.
		/// </summary>
		private static CFnc GetFncFile(ValvoNia.Cad.Cam3D.Cam3D cam3D, BarBlock.ProcessType process)
		{
			var fnc = new CFnc();
			var part = cam3D.ProjectStructure.Parts.GetFirst();
			var toolings = part.GetToolings();
			var hasMacro = false;
			if (toolings != null && toolings.Macros != null && toolings.Macros.Count > 0)
			{
				using (var enumerator = toolings.Macros.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						if (enumerator.Current.Type == default(ValvoNia.Cad.Cam3D.PartMacroType))
						{
							hasMacro = true;
							break;
						}
					}
				}
			}
			var hasLeadCut = toolings != null && toolings.Leadcuts != null && toolings.Leadcuts.Count > 0;
			var isTube = part.GetProfile().Type == SectionType.Pipe;
			if (isTube ? !hasLeadCut : (!hasMacro && !hasLeadCut))
			{
				return new CFnc();
			}
			var convertOptions = default(ConvertFncBlocks);
			
			if (!isTube)
			{
				// Non-pipe sections also convert their macros; pipes use the default options.
				convertOptions = ConvertFncBlocks.Macro;
			}
			var fncPart = FncConverter.ToFnc(part, convertOptions);
			
			var profile = FncConverter.ToFnc(cam3D.BaseData.Profiles.GetFirst(), null);
			// Profile, material and part get fixed names so the bar and the part block below can
			// refer to them.
			profile.P = "PRF01";
			fnc.Profiles.Add(profile);
			var material = new MatEntity();
			material.M = "MAT01";
			fnc.Materials.Add(material);
			fncPart.Head.Profil = profile.P;
			fncPart.Head.Unite = FncUnit.Millimeter;
			fncPart.Head.Quantity = 1;
			fncPart.Head.Mark = "PAR00001";
			fncPart.Head.Material = material.M;
			fncPart.Head.Contract = "SP-FNC";
			fncPart.Head.Drawing = "SP-FNC";
			if (profile.CP == "TUB1RT")
			{
				fncPart.Head.Sa = profile.SA;
				fncPart.Head.Ta = profile.TA;
			}
			fnc.Parts.Add(fncPart);
			var fncBar = new BarEntity();
			fncBar.Head.Unit = fncPart.Head.Unite;
			fncBar.Head.ProfileCategory = profile.CP;
			fncBar.Head.NestingType = BarBlock.NestingType.Standard;
			fncBar.Head.Profile = profile.P;
			// The bar length equals the part length Lp, so the bar holds exactly this one part.
			fncBar.Head.Length = fncPart.Head.Lp;
			fncBar.Head.Process = process;
			if (profile.CP == "TUB1RC")
			{
				fncBar.Head.Uposition = BarBlock.UpositionType.Left;
			}
			fncBar.Head.Quantity = 1;
			fncBar.Head.Name = fncPart.Head.Mark;
			fncBar.Head.Material = fncPart.Head.Material;
			if (profile.CP == "TUB1RT")
			{
				fncBar.Head.Sa = profile.SA;
				fncBar.Head.Ta = profile.TA;
			}
			DbDataReader con = null;
			var fields = new List<int>();
			var fields2 = new List<int>();
			fields.Add(5);
			fields2.Add(239);
			// Only the first workstation row returned decides the carriage; with no rows, Mot is
			// not set here.
			con = Ws_Factory.GetByType(fields, CurrentCompany.ID, fields2);
			using (con)
			{
			if (con.HasRows)
			{
				con.Read();
				// BARRA DI FIANCO
				WSPARAM_Table paramByWscId = WSPARAM_Factory.GetByWsIdAndWplNam(con["WSC_ID"].ToInt32(0), "ROBOT_CARICAZERO");
				// A missing parameter, or more than one parameter row, leaves nMot at 0 and so
				// Single.
				int nMot = 0;
				if (paramByWscId != null && paramByWscId.Count == 1)
				{
					nMot = paramByWscId[0].WPM_N.ToInt32(0);
				}
				fncBar.Head.Mot = BarBlock.CarriageType.Single;
				// WPM_N of 1 gives Left and 2 gives Right, while 0 or values above 2 keep Single.
				// Example: WPM_N 2 becomes nMot 1 after the decrement, hence Right.
				if (nMot > 0)
				{
					nMot--;
					if (nMot != 0)
					{
						if (nMot == 1)
						{
							fncBar.Head.Mot = BarBlock.CarriageType.Right;
						}
					}
					else
					{
						fncBar.Head.Mot = BarBlock.CarriageType.Left;
					}
				}
			}
			}
			fnc.Bars.Add(fncBar);
			// The part block links the bar to the part through the same drawing, contract and mark
			// values.
			var fncPartBlock = new BarBlock.PartBlock();
			fncPartBlock.DrawingName = fncPart.Head.Drawing;
			fncPartBlock.ProjectName = fncPart.Head.Contract;
			fncPartBlock.PartName = fncPart.Head.Mark;
			fncPartBlock.Quantity = 1;
			fncBar.PartCollection.Add(fncPartBlock);
			return fnc;
		}
	}
}
