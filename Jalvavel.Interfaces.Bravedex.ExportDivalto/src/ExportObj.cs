/*
 * Builds a CSV export of production and time-tracking durations for a date range. It merges three
 * sources into one list of ExportObjElement: operation rows read from the database, machine runs
 * of bars and parts from a PsrCreator result, and HDX runs whose time is shared out pro rata
 * through ExportObjProRataDivision. Execute drives the whole pass and the order matters: employees
 * load first because every operator lookup reads them, and the workstation table loads before any
 * bar or part is read. After category names are swapped for accounting data and equal keys are
 * merged, elements are sorted and written, valid ones to the main file and invalid ones to a
 * "(bad)" file. Intermediate tables and lists are dumped as CSV files into a Log subfolder for
 * inspection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Plm.Psr;
using Jalvavel.Psr;
using Jalvavel.Psr.Serialization;
using MyDb = NormeLin.ConnexionManager;
using Directory = System.IO.Directory;
using Encoding = System.Text.Encoding;
using Math = System.Math;

namespace Jalvavel.Interfaces.Bravedex.ExportDivalto
{
    /// <summary>
    /// Holds the state of a single export run, so one instance should run Execute only once; every
    /// reader appends to the shared element list.
    /// </summary>
    internal class ExportObj
    {
        private readonly string exportPath;
        /// <summary>
        /// Subfolder of exportPath that receives every diagnostic file: Psr.xml, Operators,
        /// Operations, Contracts, AllDatas, Categories and AllElements.
        /// </summary>
        private readonly string exportPathLog;
        private readonly DateTime dateStart;
        private readonly DateTime dateEnd;
        /// <summary>
        /// Operation rows for the date range, or null when the query failed; read by ReadOperations
        /// and again by CreateOperatorsOnHDX.
        /// </summary>
        private DataTable dataTableOperation;
        private Employee_Table empTable;
        private Ws_Table wsTable;
        /// <summary>
        /// Accumulates every export line; GroupElements replaces its content, and the write loop in
        /// Execute changes each Duration in place.
        /// </summary>
        private List<ExportObjElement> bradavanElements = new List<ExportObjElement>();
        /// <summary>
        /// Marks a category name that must be resolved to its accounting code in
        /// CheckAllContractAndCat; names without it are left unchanged.
        /// </summary>
        public const char generalSeparator = '§';

        public ExportObj(string exportPath, DateTime dateStart, DateTime dateEnd)
        {
            this.exportPath = exportPath;
            this.exportPathLog = this.exportPath + "\\Log";
            // The Log folder is created on first use and emptied on later runs, so each run's logs
            // replace the previous ones; files that cannot be deleted are skipped silently.
            var exist = Directory.Exists(this.exportPathLog);
            if (!exist)
                Directory.CreateDirectory(this.exportPathLog);
            else
            {
                try
                {
                    DirectoryInfo dir = new DirectoryInfo(this.exportPathLog);
                    foreach (System.IO.FileInfo fileInfo in dir.EnumerateFiles())
                    {
                        try
                        {
                            fileInfo.Delete();
                        }
                        catch
                        {
                            //ignore this error
                        }
                    }
                }
                catch
                {
                    //ignore this error
                }
            }
            // The range is widened to whole days, from midnight of the start day to 23:59:59 of
            // the end day, before it is passed to PsrCreator and used in file names.
            this.dateStart = dateStart.Date.Add(new TimeSpan(0, 0, 0));
            this.dateEnd = dateEnd.Date.Add(new TimeSpan(23, 59, 59));
        }

        /// <summary>
        /// Returns false only when an output file cannot be created, after showing a message;
        /// exceptions from the loading steps, such as no employees found, propagate to the caller.
        /// </summary>
        public bool Execute()
        {
            // Must run before ReadOperations, since GetOperator filters empTable for every row.
            this.LoadOperators();
            this.ReadOperations();

            PsrCreatorResult psrResult;
            using (PsrCreator psrCreator = new PsrCreator())
            {
                // Time tracking is requested so that bars and parts carry TimeTrackingElements,
                // which ReadBar and ReadParts prefer over the global run duration.
                var psrCreatorArgs = new PsrCreatorArgs
                {
                    CpyId = CurrentCompany.ID,
                    Note2BarName = false,
                    ExportAllBars = false,
                    ExportBundles = false,
                    ExportFFCId = true,
                    ExportTimeTracking = true,
                    DateStart = dateStart,
                    DateEnd = dateEnd
                };

                psrResult = psrCreator.Run(psrCreatorArgs);
            }

            if (psrResult.PsrObject != null)
            {
                PsrSerializer serializer = new PsrSerializer();
                var temp = serializer.Serialize(psrResult.PsrObject);
                // Serialized PSR kept in the Log folder only as a diagnostic copy; nothing reads
                // it back.
                File.WriteAllText(Path.Combine(this.exportPathLog, "Psr.xml"), temp);
            }

            if (psrResult.PsrObject != null)
            {
                // Workstation table used by ReadBar and ReadParts to map a machine name to its
                // section; loaded only when there is a PSR object.
                this.wsTable = Ws_Factory.GetAll();

                // Non-HDX machines are converted directly into elements, with durations split per
                // project.
                foreach (var bar in psrResult.PsrObject.Bars)
                {
                    if (bar.MachineName != MachineName.HDX)
                        this.ReadBar(bar);
                }
                foreach (var parts in psrResult.PsrObject.Parts)
                {
                    if (parts.MachineName != MachineName.HDX)
                        this.ReadParts(parts);
                }

                //start HDX
                ExportObjProRataDivision proRataDivision = new ExportObjProRataDivision();
                foreach (var bar in psrResult.PsrObject.Bars)
                {
                    if (bar.MachineName == MachineName.HDX)
                        this.ReadBarHDX(proRataDivision, bar);
                }
                foreach (var parts in psrResult.PsrObject.Parts)
                {
                    if (parts.MachineName == MachineName.HDX)
                        this.ReadPartsHDX(proRataDivision, parts);
                }
                this.CreateOperatorsOnHDX(proRataDivision);
            }


            // Category lookup runs on the ungrouped list, and grouping follows, so merged lines
            // already carry the looked-up name and code.
            this.CheckAllContractAndCat();
            this.GroupElements();

            if (this.bradavanElements.Count > 0)
            {
                // Orders lines by calendar day only, ignoring time of day, then by operator name,
                // then by data name.
                this.bradavanElements.Sort((p1, p2) =>
                {
                    int result;
                    result = p1.OperationDate.Date.CompareTo(p2.OperationDate.Date);
                    if (result == 0)
                    {
                        result = p1.OperatorName.CompareTo(p2.OperatorName);
                        if (result == 0)
                            return p1.DataName.CompareTo(p2.DataName);
                    }
                    return result;
                });
            }

            // HashSet removes duplicate invalid lines, so each distinct rejected line appears once
            // in the bad file.
            HashSet<string> bradavanEx = new HashSet<string>();
            // The file name embeds both range bounds, so rerunning the same range overwrites the
            // same file.
            var temPath = Path.Combine(this.exportPath, $"Export_HD_Products_Start_{this.dateStart:dd-MM-yyyy HH_mm_ss}_End_{this.dateEnd:dd-MM-yyyy HH_mm_ss}.csv");
            try
            {
                using (StreamWriter sw = new StreamWriter(temPath, false))
                {
                    foreach (ExportObjElement element in this.bradavanElements)
                    {
                        // Converts seconds into an HHMM-style number: for example 9000 s rounds to
                        // 150 minutes, Hour is 2, and the stored value is 2*100 + 30 = 230.
                        // Math.Round uses banker's rounding, so 90.5 minutes becomes 90.
                        element.Duration = Math.Round(element.Duration / 60.0, 0);
                        int Hour = (int)(element.Duration / 60.0);
                        element.Duration = Hour * 100 + (int)(element.Duration - Hour * 60);
                        // Validity is checked after the HHMM conversion, so IsValid sees the
                        // converted duration.
                        if (element.IsValid())
                            sw.WriteLine(element.ToString());
                        else
                        {
                            bradavanEx.Add(element.ToString() + "  -->  " + element.GetInvalidDataDescription());
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("Impossible de créer le fichier de sortie " + temPath, "Export HD");
                return false;
            }

            if (bradavanEx.Count > 0)
            {
                // The bad file is written only when at least one element failed validation, and
                // any older bad file for the same range is deleted first.
                temPath = Path.Combine(this.exportPath, $"Export_HD_Products_Start_{this.dateStart:dd-MM-yyyy HH_mm_ss}_End_{this.dateEnd:dd-MM-yyyy HH_mm_ss}(bad).csv");
                if (File.Exists(temPath))
                    File.Delete(temPath);
                try
                {
                    using (StreamWriter sw = new StreamWriter(temPath, false))
                    {
                        foreach (var aEx in bradavanEx)
                        {
                            sw.WriteLine(aEx);
                        }
                    }

                    MessageBox.Show("Le fichier ne contient aucun chemin vide", Traduction.TradWord("Export HD"), SP_Message_Image.Checked);
                }
                catch
                {
                    MessageBox.Show("Impossible de créer le fichier de sortie " + temPath, "Export HD");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Merges elements with equal grouping keys: the first element seen for a key is kept, and
        /// the durations of later ones are added to it, so durations are summed before the HHMM
        /// conversion in Execute. The list order after this is not relied on, because Execute sorts
        /// it afterwards.
        /// </summary>
        private void GroupElements()
        {
            var temDic = new Dictionary<string, ExportObjElement>();
            foreach (var element in this.bradavanElements)
            {
                var key = element.GetGroupingKey();
                if (temDic.ContainsKey(key))
                {
                    temDic[key].Duration += element.Duration;
                }
                else
                {
                    temDic.Add(key, element);
                }
            }

            this.bradavanElements.Clear();
            this.bradavanElements.AddRange(temDic.Values);
        }

        /// <summary>
        /// Throws when no employee exists, which aborts Execute before any database or PSR work;
        /// otherwise dumps the table to Operators.csv.
        /// </summary>
        private void LoadOperators()
        {
            this.empTable = Employee_Factory.GetAll();
            if (this.empTable == null || this.empTable.Count == 0)
            {
                throw new Exception("Aucun employer trouvé");
            }

            this.SaveDataTableToCsv(this.empTable.GetTable(), "Operators", ";");
        }

        /// <summary>
        /// Writes two log files, then replaces the DataName and DataCode of category elements with
        /// the prefix, name and accounting code returned by the database. Only elements whose code
        /// is DATA_CODE_CAT and whose name contains generalSeparator take part. Every I/O or lookup
        /// error is swallowed, and elements already updated keep their changes.
        /// </summary>
        private void CheckAllContractAndCat()
        {
            string filter;

            // Distinct category names to look up; duplicates collapse, so each name is sent to the
            // database once.
            HashSet<string> bradavanPartsCode = new HashSet<string>();
            #region files

            #region all datas
            try
            {
                using (StreamWriter sw = new StreamWriter($"{exportPathLog}\\AllDatas.csv"))
                {
                    foreach (ExportObjElement element in this.bradavanElements)
                    {
                        sw.WriteLine(element.ToString());
                    }
                }
            }
            catch
            {

            }
            #endregion

            #region categories
            try
            {
                using (StringWriter sw = new StringWriter())
                {
                    foreach (ExportObjElement element in this.bradavanElements)
                    {
                        if (element.DataCode != DataEtEnum.DATA_CODE_CAT)
                            continue;

                        if (string.IsNullOrEmpty(element.DataName) || !element.DataName.Contains(generalSeparator))
                            continue;

                        bradavanPartsCode.Add(element.DataName);
                        sw.WriteLine(element.ToString());
                    }
                    File.WriteAllText($"{exportPathLog}\\Categories.csv", sw.ToString());
                }
            }
            catch
            {

            }
            #endregion
            #endregion

            // With no category to resolve, the database call is skipped and no AllElements.csv is
            // written.
            if (bradavanPartsCode.Count == 0)
                return;

            DataTable currentTable = this.GetContractAndCategory(bradavanPartsCode);
            if (currentTable == null || (currentTable.Rows.Count <= 0))
                return;
            try
            {
                using (StringWriter sw = new StringWriter())
                {
                    foreach (ExportObjElement element in this.bradavanElements)
                    {
                        if (element.DataCode != DataEtEnum.DATA_CODE_CAT)
                        {
                            sw.WriteLine("Ignored: " + element.ToString());
                            continue;
                        }

                        if (string.IsNullOrEmpty(element.DataName) || !element.DataName.Contains(generalSeparator))
                        {
                            sw.WriteLine("Ignored: " + element.ToString());
                            continue;
                        }

                        sw.WriteLine(DataEtEnum.GetHeader());

                        // Single quotes are doubled so a name containing an apostrophe still forms
                        // a valid DataTable.Select expression; for example O'Brien becomes
                        // 'O''Brien'.
                        filter = $"CategoryName = '{element.DataName.Replace("'", "''")}'";
                        sw.WriteLine("Filter: " + filter);

                        DataRow[] dataRows = currentTable.Select(filter);
                        //log
                        if (dataRows != null && dataRows.Length != 0)
                        {
                            // When several rows match a name, only the first one is used.
                            DataRow dataRow = dataRows.First();
                            if (dataRow != null)
                            {
                                element.DataName = $"{dataRow["CategoryPrefix"].ToTrim()} - {dataRow["CategoryName"].ToTrim()}";
                                element.DataCode = dataRow["CategoryAccountingCode"].ToTrim();
                            }

                            sw.WriteLine(DataEtEnum.DATA_ADD + element.ToString());
                        }
                        else
                        {
                            sw.WriteLine("Not found: " + element.ToString());
                        }

                        sw.WriteLine(DataEtEnum.GetHeader());
                    }
                    File.WriteAllText($"{exportPathLog}\\AllElements.csv", sw.ToString());
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Adds time-tracking elements for operation rows that describe HDX work without a named
        /// contract or drawing. A row qualifies only when its domaine_intervention_operation_QR is
        /// filled, its Section equals Sec1Value and GetCntOrDwgName returns empty. Its duration is
        /// then split by the proRata object into one element per returned key, using the operation
        /// start time.
        /// </summary>
        private void CreateOperatorsOnHDX(ExportObjProRataDivision op)
        {
            // Nothing to distribute when the operation query failed or was skipped.
            if (this.dataTableOperation == null)
                return;

            foreach (DataRow dr in this.dataTableOperation.Rows)
            {
                string section = dr["domaine_intervention_operation_QR"].ToTrimNullable();
                bool cntOrDwgName;
                var empName = GetCntOrDwgName(dr, out cntOrDwgName);
                if (string.IsNullOrEmpty(section)) continue;
                if (dr[DataSqlDataEtEnum.Col_Section.Get].ToString().Trim() != DataSqlDataEtEnum.Sec1Value) continue;
                if (!string.IsNullOrEmpty(empName)) continue;

                DateTime operationDate = dr[DataSqlDataEtEnum.Col_StartTime.Get].ToDateTime(true);
                double duration = 0;
                // The loop body runs at most once: it stops when the duration is not positive, and
                // otherwise after adding the shares.
                while (true)
                {
                    duration = dr[DataSqlDataEtEnum.Col_Duration.Get].ToDouble();
                    if (duration <= 0) break;
                    string empName2 = this.GetOperator(dr);
                    // Each pair gives a key and its share of the duration; the key becomes the
                    // element's DataName.
                    foreach (KeyValuePair<string, double> keyValuePair in op.GetProRata4Operator(operationDate, duration))
                    {
                        this.bradavanElements.Add(new ExportObjElement
                        {
                            Section = dr["domaine_intervention_operation_QR"].ToString().Trim(),
                            DataName = keyValuePair.Key,
                            Duration = keyValuePair.Value,
                            OperationDate = operationDate,
                            OperatorName = empName2,
                            DataCode = DataEtEnum.DATA_CODE_TIME_TRACKING
                        });
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Registers one HDX part run as a single procedure: its end date and duration, then its
        /// project, drawing and quantity. Parts without a drawing are skipped.
        /// </summary>
        private void ReadPartsHDX(ExportObjProRataDivision op, PartsProduction parts)
        {
            if (string.IsNullOrEmpty(parts.Part.Drawing))
                return;
            op.BeginProcedure(DateTime.Parse(parts.EndDate), parts.Duration);
            op.AddProject(parts.Part.Project, parts.Part.Drawing, parts.Quantity);
            op.EndProcedure();
        }

        /// <summary>
        /// Registers an HDX bar as one procedure lasting the bar's duration in seconds. Each part
        /// adds its project with part quantity multiplied by bar quantity, so a bar run 3 times
        /// with a part of quantity 2 adds 6.
        /// </summary>
        private void ReadBarHDX(ExportObjProRataDivision op, BarInfo bar)
        {
            // Only the first part's drawing decides whether the whole bar is skipped.
            if (string.IsNullOrEmpty(bar.Parts[0].Part.Drawing))
                return;

            TimeSpan timeSpan = bar.DurationTimeSpan;
            var duration = timeSpan.TotalSeconds;
            DateTime dateTime = DateTime.Parse(bar.EndDate);
            op.BeginProcedure(dateTime, duration);
            foreach (BarPartInfo part in bar.Parts)
            {
                var project = part.Part.Project;
                var dwg = part.Part.Drawing;
                var partQty = part.Quantity * bar.Quantity;
                op.AddProject(project, dwg, partQty);
            }
            op.EndProcedure();
        }

        /// <summary>
        /// Turns one non-HDX part run into elements named project-drawing. Without tracking
        /// elements a single element carries the run's duration, end date and operator. Otherwise
        /// there is one element per tracking element, each with its own duration, end date and
        /// operator. Section is the designation of the first workstation matching the machine and
        /// not excluded from time tracking, or empty.
        /// </summary>
        private void ReadParts(PartsProduction parts)
        {
            // Exact machine match here, whereas ReadBar uses LIKE; StringToRowFilter prepares the
            // name for the filter expression.
            var temMachines = wsTable.SelectFirst("Machine='" + parts.MachineName.StringToRowFilter() + "' AND ExcludeFromTimeTracking<>true");
            if (parts.TimeTrackingElements.Count == 0)
            {
                var temResult = new ExportObjElement();
                temResult.DataCode = DataEtEnum.DATA_CODE_USINAGE;
                temResult.DataName = parts.Part.Project + "-" + parts.Part.Drawing;
                temResult.Duration = parts.Duration;

                temResult.OperationDate = DateTime.Parse(parts.EndDate);
                temResult.OperatorName = this.GetOperator(null, parts.OperatorId);
                if (temMachines != null)
                    temResult.Section = temMachines.WS_DES.ToString().Trim();
                else
                    temResult.Section = "";

                this.bradavanElements.Add(temResult);
                return;
            }

            foreach (TimeTrackingElement machine in parts.TimeTrackingElements)
            {
                var temResult = new ExportObjElement();
                temResult.DataName = parts.Part.Project + "-" + parts.Part.Drawing;

                temResult.Duration = machine.Duration;
                temResult.DataCode = DataEtEnum.DATA_CODE_USINAGE;

                temResult.OperatorName = this.GetOperator(null, machine.OperatorId);

                if (temMachines != null)
                    temResult.Section = temMachines.WS_DES.ToString().Trim();
                else
                    temResult.Section = "";

                temResult.OperationDate = DateTime.Parse(machine.EndDate);

                this.bradavanElements.Add(temResult);

            }
        }

        /// <summary>
        /// Splits a bar's time across its projects in proportion to quantity. For example 600 s
        /// with project A quantity 2 and project B quantity 3 gives totalQty 5, so A gets 240 s and
        /// B gets 360 s. With tracking elements, each element's duration is split the same way and
        /// carries its own operator and end date.
        /// </summary>
        private void ReadBar(BarInfo bar)
        {
            var existMachine = this.wsTable.SelectFirst("Machine LIKE '" + bar.MachineName.StringToRowFilter() + "' AND ExcludeFromTimeTracking<>true");


            Dictionary<string, int> dicPrjQty = new Dictionary<string, int>();
            Dictionary<string, string> dicPrjDwg = new Dictionary<string, string>();
            double totalDuration = bar.DurationTimeSpan.TotalSeconds;
            // A bar with zero duration produces no elements at all.
            if (totalDuration == 0)
                return;

            double totalQty = 0;
            foreach (var part in bar.Parts)
            {
                var value = part.Part.Project;
                var qty = part.Quantity * bar.Quantity;
                if (dicPrjQty.ContainsKey(value))
                    dicPrjQty[value] += qty;
                else
                {
                    dicPrjQty.Add(value, qty);
                    // The drawing recorded for a project is the one of its first part, and later
                    // parts of the same project only add quantity.
                    dicPrjDwg.Add(value, part.Part.Drawing);
                }

                totalQty += qty;
            }

            // Guards the division by totalQty below.
            if (dicPrjQty.Count == 0 || totalQty == 0)
                return;

            if (bar.TimeTrackingElements.Count == 0)
            {
                foreach (var pair in dicPrjQty)
                {
                    var temOp = new ExportObjElement();
                    temOp.DataCode = DataEtEnum.DATA_CODE_USINAGE;
                    temOp.DataName = pair.Key + "-" + dicPrjDwg[pair.Key];
                    temOp.Duration = (totalDuration / totalQty) * pair.Value;

                    temOp.OperationDate = DateTime.Parse(bar.EndDate);
                    temOp.OperatorName = this.GetOperator(null, bar.OperatorId);

                    if (existMachine != null)
                        temOp.Section = existMachine.WS_DES.ToString().Trim();
                    else
                        temOp.Section = "";

                    this.bradavanElements.Add(temOp);
                }
            }
            else
            {
                foreach (TimeTrackingElement machine in bar.TimeTrackingElements)
                {
                    // Reuses totalDuration as the current tracking element's duration, so from
                    // here on each split uses that element's time instead of the bar total.
                    totalDuration = machine.Duration;
                    foreach (var pair in dicPrjQty)
                    {
                        var temOp = new ExportObjElement();
                        temOp.DataName = pair.Key + "-" + dicPrjDwg[pair.Key];
                        var duree = (totalDuration / totalQty) * pair.Value;
                        temOp.Duration = duree;
                        temOp.DataCode = DataEtEnum.DATA_CODE_USINAGE;

                        temOp.OperatorName = this.GetOperator(null, machine.OperatorId);

                        if (existMachine != null)
                            temOp.Section = existMachine.WS_DES.ToString().Trim();
                        else
                            temOp.Section = "";

                        temOp.OperationDate = DateTime.Parse(machine.EndDate);

                        this.bradavanElements.Add(temOp);

                    }
                }
            }
        }


        /// <summary>
        /// Converts each operation row with a non-empty section into one element named
        /// section-contract. Its date is the start time and its code is the drawing category, so
        /// rows with category names reach the lookup in CheckAllContractAndCat.
        /// </summary>
        private void ReadOperations()
        {
            this.FillOperationsData();

            if (this.dataTableOperation == null || this.dataTableOperation.Rows.Count == 0)
                return;

            foreach (DataRow dr in this.dataTableOperation.Rows)
            {
                var dqBem = false;
                if (string.IsNullOrEmpty(dr[DataSqlDataEtEnum.Col_Section.Get].ToString().Trim()))
                    continue;

                string contractName = (dr[DataSqlDataEtEnum.Col_Section.Get].ToString().Trim() + "-" +
                                       dr[DataSqlDataEtEnum.Col_lib_contrat.Get].ToString().Trim());

                ExportObjElement op = new ExportObjElement();
                op.OperatorName = this.GetOperator(dr);
                op.OperationDate = dr[DataSqlDataEtEnum.Col_StartTime.Get].ToDateTime(true);
                op.DataCode = this.GetDwgCat(dr);
                op.DataName = contractName;
                op.Section = dr[DataSqlDataEtEnum.Col_Section.Get].ToTrim();
                op.DataType = dqBem;
                op.Duration = dr[DataSqlDataEtEnum.Col_Duration.Get].ToDouble();

                this.bradavanElements.Add(op);
            }
        }

        /// <summary>
        /// Sends the category names as a table-valued parameter to a stored procedure and returns
        /// its result, also dumped to Contracts.csv. Returns null when the call fails; the caller
        /// then leaves all names unchanged.
        /// </summary>
        private DataTable GetContractAndCategory(HashSet<string> bradavanPartsCode)
        {
            DataTable dtResult;
            const string storeName = "PRIROBEX_Report_ExportHD";
            DbCommand dbCommand = MyDb.PlmMain.GetCommand(storeName);
            try
            {
                MyDb.PlmMain.AddTableParameter(dbCommand, "@tobecheck",
                    bradavanPartsCode.ToSqlDataRecordList("listWord"), "listCheck");
                SP_DataTable spTabDynamic = null;
                MyDb.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref spTabDynamic);

                //log
                this.SaveDataTableToCsv(spTabDynamic, "Contracts", ";");

                dtResult = spTabDynamic;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                dtResult = null;
            }

            return dtResult;
        }

        /// <summary>
        /// Resolves an operator display name either from a DataRow, matching the row's employee id
        /// as an integer with 0 as fallback against the registration number, or from a key matched
        /// against EMP_ID as text. The key wins when both are given. Returns empty when neither is
        /// given or no employee matches.
        /// </summary>
        private string GetOperator(DataRow dr, string key = null)
        {
            if (dr == null && string.IsNullOrEmpty(key))
                return string.Empty;

            Employee_Row rowEmp = null;

            string filter;
            if (string.IsNullOrEmpty(key))
            {
                filter = DataSqlDataEtEnum.Col_EmpRegNum.Get + "=" + dr[DataSqlDataEtEnum.Col_EmpId.Get].ToInt32(0);
                rowEmp = this.empTable.SelectFirst(filter);
            }
            else
            {
                filter = "EMP_ID" + "='" + key.Replace("'", "''") + "'";
                rowEmp = this.empTable.SelectFirst(filter);
            }

            if (rowEmp == null)
                return string.Empty;

            string resultEmpName = rowEmp["EMP_SHORT_NAME"].ToTrimNullable();
            // Without a short name the result is last name, space, first name, so it is never
            // empty here and is at least a single space when both parts are missing.
            if (string.IsNullOrEmpty(resultEmpName))
                resultEmpName = rowEmp["EMP_NAME"].ToTrimNullable() + " " + rowEmp["EMP_FIRST_NAME"].ToTrimNullable();

            if (resultEmpName != null)
                return resultEmpName;

            return string.Empty;
        }

        /// <summary>
        /// Returns the contract name, or lib_preciser when the contract is empty, and never null.
        /// The out flag is true only when the contract column supplied the value.
        /// </summary>
        private string GetCntOrDwgName(DataRow dr, out bool cntOrDwgName)
        {
            cntOrDwgName = true;
            var result = dr[DataSqlDataEtEnum.Col_Contract.Get].ToTrimNullable();
            if (string.IsNullOrEmpty(result))
            {
                cntOrDwgName = false;
                result = dr["lib_preciser"].ToTrimNullable();
            }


            if (result != null)
                return result;

            return string.Empty;
        }

        /// <summary>
        /// Reads the drawing category name, returning empty instead of null so the element's
        /// DataCode is always a string.
        /// </summary>
        private string GetDwgCat(DataRow dr)
        {
            var result = dr["NomCategory_DrawingCat"].ToTrimNullable();


            if (result != null)
                return result;

            return string.Empty;
        }


        /// <summary>
        /// Loads operations of the three listed sections, ordered by employee then start time, into
        /// dataTableOperation, and dumps them to Operations.csv. On failure the field is set to
        /// null and the error is logged, so both readers of the table do nothing.
        /// </summary>
        private void FillOperationsData()
        {
            string dStart = this.dateStart.ToString("MM/dd/yyyy");
            string dEnd = this.dateEnd.Date.AddDays(1).ToString("MM/dd/yyyy");

            // Dates are formatted MM/dd/yyyy to match the SQL date literals. The start bound is
            // inclusive and the end bound is the midnight after dateEnd, so the whole end day is
            // selected.
            string storeName = "SELECT * FROM [Data_Data_Passation] WHERE " +
                               "(debut_dte >= '" + dStart + "' AND debut_dte <'" + dEnd + "' ) " +
                               "AND Section IN ('M FAB','M MONTAGE/MANUT','M MONTAGE/EXT')" +
                               "order by emp_id, debut_dte";
            SP_DataTable spTabDynamic = null;
            DbCommand dbCommand = MyDb.PlmMain.GetCommand(storeName);
            try
            {
                MyDb.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref spTabDynamic);

                //log
                this.SaveDataTableToCsv(spTabDynamic, "Operations", ";");

                this.dataTableOperation = spTabDynamic;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                this.dataTableOperation = null;
            }
        }

        /// <summary>
        /// Dumps a table as text: a header line of column names, then one line per row with line
        /// breaks inside values replaced by ~. Values containing the separator are not quoted.
        /// Failures, including a null table, are only logged, so logging never stops the export.
        /// </summary>
        private void SaveDataTableToCsv(DataTable dtSave, string fileName, string separator = ";")
        {
            try
            {
                var sb = new StringBuilder();

                var headers = dtSave.Columns.Cast<DataColumn>().ToArray().Select(col => col.ColumnName).ToArray();
                sb.AppendLine(string.Join(separator, headers));

                foreach (DataRow dr in dtSave.Rows)
                {
                    var fields = dr.ItemArray.Select(field => field?.ToString().Replace(Environment.NewLine, "~"));
                    sb.AppendLine(string.Join(separator, fields));
                }

                File.WriteAllText(Path.Combine(this.exportPathLog, fileName + ".csv"), sb.ToString(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
    }
}
