/*
 * Estimates per-bar machining times by handing nested bars to an external command-line process and
 * reading back the time log it writes. The constructor locates the robot executable, reuses a
 * running MinosseCmd process or prepares a new one, and builds its command line. GetLogTimeFile
 * seeds a result entry for every bar, starts the process if the constructor prepared it, converts
 * the bars to an FNC file, and runs it through StartMinosse. It then parses the log into times
 * keyed by bar id and always cleans up files and any process it started. The static GetFncFile
 * separately groups bars by program number into one FNC document each.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.LinearNesting;
using NestingType = Jalvavel.Fnc.BarBlock.NestingType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Plm;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Fnc;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.Lut;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Minosse.FncConvert;
using Jalvavel.Processes.Plm.Melbevan;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using ValvoNia.Base.Ini;
using Jalvavel.Fnc.Parameters;

namespace Jalvavel.Processes.Plm.Minosse
{
    public class MinosseTimeCalculator : MinosseProgram
    {
        /// <summary>
        /// Shared between the constructor, which finds or creates it, and GetLogTimeFile, which
        /// starts, kills and closes it only when it did the starting itself.
        /// </summary>
        Process minosseProcess = null;

        protected override string DebugFileName
        {
            get
            {
                return "Time.txt";
            }
        }

        /// <summary>
        /// Rebuilt on every get, so callers never share or mutate one dictionary instance.
        /// </summary>
        protected override Dictionary<MinosseProgramType, Version> MinVersion
        {
            get
            {
                return new Dictionary<MinosseProgramType, Version>
                {
                    {MinosseProgramType.Minosse,new Version(5,2,7) }
                };
            }
        }
        string robot3dFolderPath = string.Empty;
        string robotExePath = string.Empty;
        string commonDataIniPath = string.Empty;

        public MinosseTimeCalculator(string minosseFolder, string robot3dFolder, MachineType machineType, IApplicationProcess bgwProcess = null) : base(minosseFolder, MinosseMode.TimeCalulator, machineType, bgwProcess)
        {
            // Validates the Robot3D folder before any path is built from it.
            MelbevanProgram.CheckFolder(robot3dFolder, "Robot3D");
            #region Robot3D
            string robotFile=null;
            robot3dFolderPath = robot3dFolder;
            robotFile = Path.Combine(robot3dFolderPath, "RobotNestCmd.exe");
            // The Nozomi variant replaces the default executable name, and whichever name is
            // chosen must exist or construction fails.
            if (RobotNozomi)
            {
                robotFile = Path.Combine(robot3dFolderPath, "RobotNestMacCmd.exe");
            }
            if (File.Exists(robotFile) == false)
            {
                throw new FileNotFoundException(robotFile);
            }
            robotExePath = robotFile;
            #endregion
            #region Minosse
            if (RobotNozomi)
            {
                // When several processes are named MinosseCmd, the loop keeps the last one found.
                Process[] processes = Process.GetProcesses();
                for (int i = 0; i < processes.Length; i++)
                {
                    Process process2 = processes[i];
                    if (process2.ProcessName == "MinosseCmd")
                    {
                        minosseProcess = process2;
                    }
                }
            }
            string argument = null;
            // Only the Nozomi variant is supported; any other machine makes the constructor throw.
            // For a folder of C:\M\ the machine argument becomes /machine:"C:\M\\".
            if (RobotNozomi)
            {
                // A closing quote right after a backslash would be read as a literal quote, so a
                // trailing backslash of the folder is doubled inside the quotes.
                argument = "/undialog /nologo /machine:\"" + minosseFolder + (minosseFolder.EndsWith(@"\") ? @"\" : "") + "\"";
                argument += @" /filter:""" + Path.Combine(Variables.TempDirectory, @"N.filter") + @"""";
                // GetLogTimeFile writes the machine folder into this INI file before starting the
                // process.
                commonDataIniPath = Path.Combine(robot3dFolderPath, @"HS-Solutions Software\Minosse PC SOFT\Minosse 5\COMMON DATA.ini");
            }
            else
            {
                throw new NotSupportedException();
            }
            // A new process object is only prepared when no running MinosseCmd was found. It is
            // configured here but not started until GetLogTimeFile.
            if (minosseProcess == null)
            {
                minosseProcess = new Process();
                minosseProcess.StartInfo.FileName = robotExePath;
                minosseProcess.StartInfo.Arguments = argument;
                MinosseHelper.SetProtectVariableToProcess(minosseProcess);
            }
            #endregion
        }

        /// <summary>
        /// Returns the total time (TT) for each bar, keyed by its BAR_ID. A bar the log does not
        /// mention keeps a null value.
        /// </summary>
        public Dictionary<int, double?> GetLogTimeFile(OptimizeCutting[] optimizeCuttingList)
        {
            Dictionary<int, double?> ret = new Dictionary<int, double?>();
            bool startedHere = false;
            if (RobotNozomi)
            {
                // Only a process object built by the constructor has a file name set. In that case
                // the INI's LastPath is pointed at the machine folder, and the process is started
                // and then given a fixed minute before work begins.
                if (string.IsNullOrEmpty(minosseProcess.StartInfo.FileName) == false)
                {
                    IniFile iniFile = new IniFile();
                    iniFile.Open(commonDataIniPath);
                    iniFile.SetString("Machines", "LastPath", MinosseFolder);
                    iniFile.Save();
                    minosseProcess.Start();
                    startedHere = true;
                    Thread.Sleep(60000);
                }
            }

            // Clears leftover files first, so a log from an earlier run cannot be read as this
            // run's result.
            DeleteFiles();
            #region
            OptimizeCutting[] allBar = optimizeCuttingList;
            ret = new Dictionary<int, double?>();
            for (int i = 0; i < allBar.Length; i++)
            {
                var bar = allBar[i];
                // Every bar is seeded with null up front, and a non-numeric BAR_ID becomes key 0.
                // Two bars with the same id make Add throw before any processing starts.
                ret.Add(((NormeLin.Plm.NestBar.NestBar_Base_Row)bar.NestBarRow).BAR_ID.ToInt32(0), null);
            }
            #endregion
            CFnc fncFile = MinosseNestingMacroChecking.GetFncFile(optimizeCuttingList, new MacroLeadCutContext());
            try
            {
                StartMinosse(fncFile);
                if (RobotNozomi)
                {
                    // Each parsed line whose bar name is an integer sets that id's TT. A line
                    // without a TT key gives 0, and an id that was not seeded is added as a new
                    // entry. For example, "12 TT=35.5 TC=20" sets ret[12] to 35.5.
                    string[] lines = File.ReadAllLines(TimeLogFilePath);
                    for(int i=0;i<lines.Length;i++)
                    {
                        TimeLogLine res = TimeLogLine.ReadLine(lines[i]);
                        if(res!=null)
                        {
                            int id = -1;
                            if (int.TryParse(res.BarName,out id))
                            {
                                ret[id] = res[TimeLogValue.TT];
                            }
                        }
                    }
                }
                else
                {
                    // In this branch the log is read as an FNC file, and each bar found in it gets
                    // a time of 0 rather than a measured value.
                    CFnc f = new CFnc(TimeLogFilePath);
                    try
                    {
                        f.Read();
                    }
                    finally
                    {
                        f.CloseFile();
                    }
                    if (f != null)
                    {
                        if (f.Bars != null)
                        {
                            foreach (var bar in f.Bars)
                            {
                                int id = 0;
                                if (int.TryParse(bar.Head.Name, out id))
                                {
                                    ret[id] = 0;
                                }
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                // The error is logged before being rethrown; the finally block still cleans up.
                DoLog(ex, "- Errore calcolo tempi.", "", false);
                throw ex;
            }
            finally
            {
                // Cleanup runs whether or not the calculation succeeded. Only a process started in
                // this call is killed, so a MinosseCmd that was already running is left alone.
                DeleteFiles();
                if (startedHere)
                {
                    try
                    {
                        if (minosseProcess.HasExited == false)
                        {
                            minosseProcess.Kill();
                            minosseProcess.WaitForExit();
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    minosseProcess.Close();
                }
            }
        }

        /// <summary>
        /// Builds one CFnc per program number (WS_ID). It includes only rows whose HaveT() is None
        /// and whose WS_ID parses to a positive number; a missing or unparsable id becomes -1 and
        /// is skipped.
        /// </summary>
        public static Dictionary<int, CFnc> GetFncFile(OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            Dictionary<int, CFnc> fncFile = new Dictionary<int, CFnc>();
            foreach (OptimizeCutting item in optimizeCuttingViewTable.OptimizeCuttingList)
            {
                if (item.HaveT() == PartBarState.None)
                {
                    int progNum = ((OptimizeCuttingViewRow)item).WS_ID.ToInt32(-1);
                    if (progNum > 0)
                    {
                        CFnc fncFileContent = new CFnc();
                        // Bars that share a program number accumulate into the same CFnc.
                        if (fncFile.ContainsKey(progNum))
                        {
                            fncFileContent = fncFile[progNum];
                        }
                        else
                        {
                            fncFileContent = new CFnc();
                            fncFile.Add(progNum, fncFileContent);
                        }
                        PrfEntity prf = FncConverter.ToFnc(item.Cam3dProfile);
                        // The profile is renamed through the document's LUT and added only once
                        // per name; materials below follow the same rule.
                        prf.P = fncFileContent.Lut.ProfileLut.GetFncName(prf.P);
                        if (fncFileContent.ContainProfile(prf.P) == false)
                        {
                            fncFileContent.Profiles.Add(prf);
                        }
                        MatEntity mat = FncConverter.ToFnc(item.Cam3dMaterial);
                        mat.M = fncFileContent.Lut.MaterialLut.GetFncName(mat.M);
                        if (fncFileContent.ContainMaterial(mat.M) == false)
                        {
                            fncFileContent.Materials.Add(mat);
                        }
                        BarEntity bar = new BarEntity();
                        bar.Head.ProfileCategory = prf.CP;
                        bar.Head.Profile = prf.P;
                        bar.Head.Quantity = ((OptimizeCuttingViewRow)item).BAR_QTY.ToInt32(0);
                        var barTec = item.BAR_TEC.ToEnumType<LinearNestingTec>();
                        // Only Rotation_ONLY maps to a tec mode, and None sets None explicitly.
                        // Any other value leaves Head.Tec at whatever BarEntity starts with.
                        if(barTec!=LinearNestingTec.None)
                        {
                            if (barTec == LinearNestingTec.Rotation_ONLY)
                            {
                                bar.Head.Tec = TecMode.RotationOnly;
                            }
                        }
                        else
                        {
                            bar.Head.Tec = TecMode.None;
                        }
                        bar.Head.Sc = item.BAR_SC.ToDouble(0);
                        bar.Head.Sl = item.BAR_SL.ToDouble(0);
                        bar.Head.Sp = item.BAR_SP.ToDouble(0);
                        bar.Head.Srs = item.BAR_SRS.ToDouble(0);
                        bar.Head.Length = item.BarLength;
                        bar.Head.Material = mat.M;
                        // The bar name is the LUT name for BAR_ID, so the FNC bar names come from
                        // that table rather than from the raw id.
                        bar.Head.Name = fncFileContent.Lut.BarLut.GetFncName(((NormeLin.Plm.NestBar.NestBar_Base_Row)item.NestBarRow).BAR_ID.ToString());
                        bar.Head.NestingType = NestingType.DirectMacro;
                        bar.Head.Unit = FncUnit.Millimeter;
                        string partName;
                        // Tubes are given a negative U position; other categories keep the
                        // default.
                        if (prf.CP == FncConst.ProfileCategoryTube)
                        {
                            bar.Head.Uposition = UpositionType.Negativo;
                        }

                        fncFileContent.Bars.Add(bar);
                        foreach (OptimizeCuttingItem childItem in item.ChildRows)
                        {
                            var cam3d = ((Cam3DRowManager)childItem.GetManager()).GetCam3D(NormeLin.Cam3DUpdateLevel.Production1Full);
                            var cam3dPart = cam3d.ProjectStructure.Parts.GetFirst();
                            cam3d.BaseData.Profiles.GetFirst();
                            // Parts are keyed by the pair of COM_NAM and PCE_NAM through the part
                            // LUT, so the same piece in several bars maps to one part entry.
                            partName = fncFileContent.Lut.PartLut.GetFncName(new PartNameKey(childItem.COM_NAM.ToString(), childItem.PCE_NAM.ToString()));
                            int qtaPart = childItem.BAR_QTY.ToInt32(0);

                            PartEntity part = fncFileContent.GetPart(partName);
                            if (part == null)
                            {
                                // A part is created once with quantity 0 and then summed across
                                // bars. For example, child quantities of 2 and 3 give
                                // Head.Quantity 5, plus one PartBlock of 2 and one of 3.
                                part = FncConverter.ToFnc(cam3dPart, ConvertFncBlocks.NoGeometry);
                                part.Head.Mark = partName;
                                part.Head.Unite = FncUnit.Millimeter;
                                part.Head.Contract = FncConst.EmptyField;
                                part.Head.Drawing = FncConst.EmptyField;
                                part.Head.Profil = prf.P;
                                part.Head.ProfilCode = prf.CP;
                                part.Head.Material = mat.M;
                                part.Head.Quantity = 0;
                                // Only angle profiles copy the SA and TA values onto the part
                                // head.
                                if (prf.CP == FncConst.ProfileCategoryAngle)
                                {
                                    part.Head.Sa = prf.SA;
                                    part.Head.Ta = prf.TA;
                                }
                                fncFileContent.Parts.Add(part);
                            }
                            part.Head.Quantity += qtaPart;
                            PartBlock p = new PartBlock();
                            p.DrawingName = part.Head.Drawing;
                            p.ProjectName = part.Head.Contract;
                            p.PartName = partName;
                            p.Quantity = qtaPart;
                            bar.PartCollection.Add(p);
                            // Releases each child's manager after its Cam3D data has been read.
                            childItem.DisposeManager();
                        }
                    }
                }
            }

            return fncFile;
        }

        /// <summary>
        /// Holds one parsed log line: a bar name followed by space-separated KEY=value pairs.
        /// </summary>
        private class TimeLogLine
        {
            Dictionary<TimeLogValue, double> data = new Dictionary<TimeLogValue, double>();
            public string BarName { get; private set; }
            public double this[TimeLogValue type]
            { 
                get
                {
                    // A key absent from the line reads as 0, so a missing time cannot be told
                    // apart from a zero time.
                    if(data.ContainsKey(type))
                    {
                        return data[type];
                    }
                    return 0;
                }
                set
                {
                    data[type]=value;
                }
            }
            private TimeLogLine() { }
            public static TimeLogLine ReadLine(string line)
            {
                TimeLogLine item = new TimeLogLine();
                // Splitting on single spaces means repeated spaces yield empty tokens, which fail
                // the two-part check and are skipped. Unknown keys and values that do not parse
                // are ignored in the same way.
                string[] values = line.Split(new char[] { ' ' });
                if (values.Length>1)
                {
                    item.BarName = values[0].Trim();
                    for (int i = 1; i < values.Length; i++)
                    {
                        string[] keyValue = values[i].Split(new char[] { '=' });
                        if (keyValue.Length == 2)
                        {
                            TimeLogValue t;
                            if (Enum.TryParse<TimeLogValue>(keyValue[0],out t))
                            {
                                double value=0;
                                // Values are parsed with the number format of Variables.Culture,
                                // so the log's decimal separator must match that culture.
                                if(double.TryParse(keyValue[1], NumberStyles.Float, Variables.Culture.NumberFormat, out value))
                                {
                                    item[t] = value;
                                }
                            }
                        }                        
                    }                    
                    return item;
                }
                // A line with fewer than two tokens, such as a blank line or a bare name, yields
                // null and is skipped by the caller.
                return null;
            }
        }
        /// <summary>
        /// The member names must match the log's keys exactly, since TryParse is called without
        /// ignoring case.
        /// </summary>
        private enum TimeLogValue
        {
            TT,
            TC,
            TM
        }
    }
}
