/*
 * Exports production feedback rows to a spreadsheet file, either XLSX or CSV, behind a license
 * check. Run reads the rows that come after options.LastProcessedFeedbackId for the current
 * company and maps each DataRow into an Fb2Info. It then sorts them by start date, adds synthetic
 * "BARRA" rows for idle gaps on each machine, and writes one sheet row per entry under a header
 * line. The options object is state shared by every member: SetOptions and DeserializeOptions
 * replace it, the options dialog receives it, and Run reads its format, separator and cursor and
 * then advances the cursor. CheckLicense relies on softProtect, which the constructor sets only
 * when Manager is initialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Tools;
using NormeLin.Base.Link;
using Jalvavel.Interfaces.Feedback.Seldelio.Fb2;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using SmartXLS;
using System.IO;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using System.Data;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb2.Excel
{
    [LinkObjectInfo(1)]
    public class Export : IFeedbackDataExport
    {
        /// <summary>
        /// Feature entry consulted by CheckLicense; it stays null if Manager was not initialized at
        /// construction.
        /// </summary>
        private FeatureInfo softProtect;
        private string exportFolderPath;
        /// <summary>
        /// Handed to the options dialog; only SetReadOnly changes it.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Run reads Format, CSVSeparator and LastProcessedFeedbackId from this instance and writes
        /// the last one back after a successful file write.
        /// </summary>
        private ExportOptions options;

        public bool HasOptions { get { return true; } }

        public string Name
        {
            get { return "Seldelio export XLS Feedback 2.0"; }
        }

        /// <summary>
        /// Besides every "Barra" row, the "Peça" rows from these workstations take part in the
        /// per-machine gap pass in Run. Other part rows are still exported, but they never get a
        /// gap row and never count as the previous run on a machine.
        /// </summary>
        private List<string> otherFeedbackWorkstations = new List<string>() { "Reset", "Drilling", "Standby", "MECA1-VIS" };


        public Export()
        {
            // Without an initialized Manager, softProtect is never set, so the license checks need
            // the manager ready before this object is built.
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.CustomInterface];
            options = new ExportOptions();
        }

        /// <summary>
        /// Whole values keep the plain ToString form, so 42.0 becomes "42". Any value with a
        /// fractional part, including negatives such as -0.5 where % 1 gives -0.5, goes to
        /// ConversionFunctions.DoubleToString with 2 and "." as arguments.
        /// </summary>
        private string GetMeasureString(double fieldValue)
        {
            var measure = fieldValue.ToString();
            if (fieldValue % 1 != 0)
                measure = ConversionFunctions.DoubleToString(fieldValue, 2, ".");
            return measure;
        }

        /// <summary>
        /// The license is checked first, and a failure throws ProtectException. The form receives
        /// this export's own options instance and the read-only flag, and it is disposed once
        /// ShowDialog returns.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense()) throw new ProtectException();
            var dialogResult = DialogResult.None;
            using (var form = new FormExportOptionsManager(options, readOnly))
            {
                form.Load();
                dialogResult = form.ShowDialog();
            }
            return dialogResult;
        }

        /// <summary>
        /// A null argument keeps the current options. Any type other than ExportOptions throws
        /// ArgumentOutOfRangeException. When Param.UniteDefaut is set, Param.Unite overrides the
        /// unit stored in the options.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var op = options as ExportOptions;
                if (op == null)
                    throw new ArgumentOutOfRangeException();
                this.options = op;
                if (Param.UniteDefaut)
                    this.options.Unit = Param.Unite;
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// A null result, or one that is not an ExportOptions, is replaced by a fresh
        /// ExportOptions, so options is not null afterwards. The unit override works as in
        /// SetOptions.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null)
                options = new ExportOptions();
            if (Param.UniteDefaut)
                options.Unit = Param.Unite;
        }

        public bool CheckLicense()
        {
            return softProtect.CheckFeedbackDataExportLicense();
        }

        /// <summary>
        /// Row 0 holds the header from Fb2Header's first line, and data rows start at row 1. When
        /// the query returns no rows, no file is written and the cursor stays where it is.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense()) throw new ProtectException();
            this.exportFolderPath = exportFolderPath;

            WorkBook workbook = new WorkBook();
            int currentRow = 0;
            int currentColumn = 0;
            Fb2Header header = new Fb2Header();
            for (int i = 0; i < header.HeaderLines[0].Items.Count; i++)
            {
                workbook.setText(currentRow, i, header.HeaderLines[0].Items[i]);
            }

            // The last row of this table supplies the next cursor value taken below.
            var dtFeedbacks = FeedbackFbkCsl_Factory.GetForFb2Export(CurrentCompany.ID, options.LastProcessedFeedbackId);

            if (dtFeedbacks != null && dtFeedbacks.Rows.Count > 0)
            {
                // The last row's NFBKCSL is kept here; the cursor advances to it only after the
                // file is written, so a failed run exports these rows again next time.
                var lastFeedbackId = dtFeedbacks.Rows[dtFeedbacks.Rows.Count - 1]["NFBKCSL"].ToInt32(0);

                Fb2Info fb2Info = null;
                List<Fb2Info> fb2InfoOrdered = new List<Fb2Info>();
                // Gap rows are keyed by their insert index in the sorted list. Each i is visited
                // once, so Add never meets a duplicate key.
                Dictionary<int,Fb2Info> fb2InfoToBeInserted = new Dictionary<int, Fb2Info>();

                List<Fb2Info> bradavanFb2Info = new List<Fb2Info>();
                foreach (DataRow dr in dtFeedbacks.Rows)
                {

                    Fb2Info info = new Fb2Info();

                    // BarOrPart drives the mappings below. "Barra" rows get zero for the per-part
                    // timings, and a few fields are filled only for "Peça" rows.
                    info.BarOrPart = Convert.ToString(dr["NREPETITIONCOUNTER"]).Trim();
                    info.FabricationJob = Convert.ToString(dr["FABRICACAO"]).Trim();

                    // BarNumber becomes "order/position", so ORDEM 120 and POSICAO 3 give "120/3".
                    // If either value is blank, IDENT is used instead.
                    var order = Convert.ToString(dr["ORDEM"]).Trim();
                    var position = Convert.ToString(dr["POSICAO"]).Trim();
                    if (!string.IsNullOrWhiteSpace(order) && !string.IsNullOrWhiteSpace(position))
                        info.BarNumber = string.Format("{0}/{1}", order, position);
                    else
                        info.BarNumber = dr["IDENT"].ToString().Trim();
                    info.Contract = Convert.ToString(dr["CONTRATO"]).Trim();
                    info.OrderNumber = Convert.ToString(dr["REFPAI"]).Trim();
                    info.PartName = Convert.ToString(dr["REFERENCIA"]).Trim();
                    info.PartQuantity = dr["QTDE"].ToInt32(0);
                    info.ProfileDescription = Convert.ToString(dr["PERFIL"]).Trim();
                    info.PartLength = dr["C"].ToDouble(0);
                    info.PartWidth = dr["L"].ToDouble(0);
                    info.Machine = Convert.ToString(dr["WORKSTATION"]).Trim();
                    DateTime finishedDate;
                    // An empty or unparsable DTHEURFIN leaves FinishedDate unset. The writer below
                    // prints a date only when it is later than DateTime.MinValue.
                    if (DateTime.TryParse(Convert.ToString(dr["DTHEURFIN"]).Trim(), out finishedDate))
                        info.FinishedDate = finishedDate;
                    info.DrillingTime = ((info.BarOrPart != "Barra") ? dr["CALC_BF"].ToDouble(0) : 0);
                    info.CuttingTime = ((info.BarOrPart != "Barra") ? dr["CALC_BSERRA_MANUAL"].ToDouble(0) : 0);
                    info.ScribingTime = ((info.BarOrPart != "Barra") ? dr["CALC_RASCUNAR_BSERRA"].ToDouble(0) : 0);
                    info.TotalTime = dr["CALC_TOTAL_TEMPO"].ToDouble(0);
                    info.TimeNP0 = ((info.BarOrPart == "Peça") ? dr["TEMPO_PRODUTIVO"].ToDouble(0) : 0);
                    info.Alarm = ((info.BarOrPart != "Barra") ? dr["MT2_ALARME"].ToDouble(0) : 0);
                    info.Standby = ((info.BarOrPart != "Barra") ? dr["MT6_STANDBY"].ToDouble(0) : 0);
                    info.Setup = ((info.BarOrPart != "Barra") ? dr["MT16_SETUP"].ToDouble(0) : 0);
                    info.StopWithMessage = ((info.BarOrPart != "Barra") ? dr["MT7_STOPCMSG"].ToDouble(0) : 0);
                    info.OperatorName = Convert.ToString(dr["OPERADOR"]).Trim();
                    info.SurfacePreparationTime = Convert.ToString(dr["TEMPO_LIMPEZA"]).Trim();
                    DateTime startDate;
                    if (DateTime.TryParse(Convert.ToString(dr["DTHEURDEB"]).Trim(), out startDate))
                        info.StartDate = startDate;
                    var bundleId = Convert.ToString(dr["NSERIE_REP"]).Trim();
                    // BundleID needs all three parts, for example "120/3/7". If any part is blank
                    // it is empty; unlike BarNumber, it has no fallback.
                    if (!string.IsNullOrWhiteSpace(order) && !string.IsNullOrWhiteSpace(position) && !string.IsNullOrWhiteSpace(bundleId))
                        info.BundleID = string.Format("{0}/{1}/{2}", order, position, bundleId);
                    else
                        info.BundleID = string.Empty;

                    info.ReadyToStart = ((info.BarOrPart != "Barra") ? dr["TEMPO_ESPERAORDEM"].ToDouble(0) : 0);
                    info.AuxiliariesNotConnected = ((info.BarOrPart != "Barra") ? dr["CALC_TEMPO_MT3"].ToDouble(0) : 0);
                    info.UnloadingTime = ((info.BarOrPart != "Barra") ? dr["CALC_TEMPO_DESCARGA"].ToDouble(0) : 0);
                    // Wait42 is the one timing that "Barra" rows still fill, and they take the
                    // whole CALC_TOTAL_TEMPO.
                    info.Wait42 = ((info.BarOrPart != "Barra") ? dr["CALC_TEMPO_MT21"].ToDouble(0) : dr["CALC_TOTAL_TEMPO"].ToDouble(0));
                    info.MarkingTime = ((info.BarOrPart != "Barra") ? dr["CALC_MARCACAO"].ToDouble(0) : 0);
                    info.TotalProductiveTime = ((info.BarOrPart != "Barra") ? dr["TE_ACUMULO"].ToDouble(0) : 0);
                    info.TotalNonProductiveTime = ((info.BarOrPart != "Barra") ? dr["CALC_TNP0"].ToDouble(0) : 0);
                    info.RMT14 = ((info.BarOrPart == "Peça") ? dr["TEMPO_TRP"].ToDouble(0) : 0);
                    info.RMT15 = ((info.BarOrPart == "Peça") ? dr["CALC_TRETRABALHO"].ToDouble(0) : 0);
                    info.RMT20 = ((info.BarOrPart == "Peça") ? dr["CALC_TEMPO_QD"].ToDouble(0) : 0);
                    info.RMT13 = ((info.BarOrPart == "Peça") ? dr["CALC_RESIDUO"].ToDouble(0) : 0);

                    // Remnant falls back in this order: CALC_RETALHO_TRATADO when it is not
                    // DBNull, then a non-null, non-zero NLASTBAR, then IDIMPORT_SOLUTION read with
                    // 0 as the default.
                    if (dr["CALC_RETALHO_TRATADO"] != DBNull.Value)
                        info.Remnant = dr["CALC_RETALHO_TRATADO"].ToDouble(0);
                    else if (dr["NLASTBAR"] != DBNull.Value && dr["NLASTBAR"].ToDouble(0) != 0)
                        info.Remnant = dr["NLASTBAR"].ToDouble(0);
                    else
                        info.Remnant = dr["IDIMPORT_SOLUTION"].ToDouble(0);

                    bradavanFb2Info.Add(info);
                }

                // OrderBy is stable, so rows with equal StartDate keep their query order. The gap
                // pass and its insert indices refer to this sorted list.
                bradavanFb2Info = bradavanFb2Info.OrderBy(key => key.StartDate).ToList();

                fb2Info = null;
                fb2InfoOrdered = new List<Fb2Info>();

                for (int i = 0; i < bradavanFb2Info.Count; i++)
                {
                    // Only "Barra" rows and "Peça" rows on the listed workstations are matched to
                    // a previous row. Every other row stays in the list untouched.
                    if (!(otherFeedbackWorkstations.Contains(bradavanFb2Info[i].Machine) && bradavanFb2Info[i].BarOrPart == "Peça") && bradavanFb2Info[i].BarOrPart != "Barra")
                        continue;

                    // This finds the latest matched row on the same machine. Because rows are
                    // added in start-date order, that row is the previous run there.
                    fb2Info = fb2InfoOrdered.LastOrDefault(fb2 => fb2.Machine == bradavanFb2Info[i].Machine);

                    if (fb2Info != null)
                        if(fb2Info.BarOrPart == "Peça" || fb2Info.BarOrPart == "Barra")
                        {
                            // The gap row spans from the previous row's finish to this row's
                            // start. For example, 10:00:00 to 10:02:30 gives a TotalTime of 150
                            // seconds, and the value is negative if the two runs overlap. Its
                            // other fields are left unset and are printed as they are.
                            Fb2Info fb2InBetween = new Fb2Info();
                            // The upper-case label sets these rows apart from source "Barra" rows
                            // in the exported BarOrPart column.
                            fb2InBetween.BarOrPart = "BARRA";
                            fb2InBetween.Machine = fb2Info.Machine;
                            fb2InBetween.StartDate = fb2Info.FinishedDate;
                            fb2InBetween.FinishedDate = bradavanFb2Info[i].StartDate;
                            fb2InBetween.TotalTime = fb2InBetween.FinishedDate.Subtract(fb2InBetween.StartDate).TotalSeconds;

                            // Key i + 1 places the gap row directly after the current row in the
                            // sorted list.
                            fb2InfoToBeInserted.Add(i + 1, fb2InBetween);
                        }
                    fb2InfoOrdered.Add(bradavanFb2Info[i]);
                }

                // When the keys come out in the ascending order they were added, Reverse inserts
                // from the highest index down. Each insert then shifts only rows after it. For
                // example, with keys 2 and 4, inserting at 4 first leaves index 2 still pointing
                // where it should.
                foreach (var item in fb2InfoToBeInserted.Keys.Reverse())
                {
                    bradavanFb2Info.Insert(item, fb2InfoToBeInserted[item]);
                }

                // Each entry becomes one sheet row, starting at row 1. The column order here must
                // match the header line written in row 0.
                foreach (Fb2Info info in bradavanFb2Info)
                {
                    currentRow++;
                    currentColumn = 0;
                    workbook.setText(currentRow, currentColumn++, info.FabricationJob);
                    workbook.setText(currentRow, currentColumn++, info.BarNumber);
                    workbook.setText(currentRow, currentColumn++, info.Contract);
                    workbook.setText(currentRow, currentColumn++, info.OrderNumber);
                    workbook.setText(currentRow, currentColumn++, info.PartName);
                    workbook.setText(currentRow, currentColumn++, info.PartQuantity.ToString());
                    workbook.setText(currentRow, currentColumn++, info.ProfileDescription);
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.PartLength));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.PartWidth));
                    workbook.setText(currentRow, currentColumn++, info.Machine);
                    // A date is split into a dd/MM/yyyy cell and an HH:mm:ss cell. An unset date
                    // still writes two empty cells, so the later columns stay aligned.
                    if (info.FinishedDate > DateTime.MinValue)
                    {
                        workbook.setText(currentRow, currentColumn++, info.FinishedDate.Date.ToString("dd/MM/yyyy"));
                        workbook.setText(currentRow, currentColumn++, info.FinishedDate.ToString("HH:mm:ss"));
                    }
                    else
                    {
                        workbook.setText(currentRow, currentColumn++, string.Empty);
                        workbook.setText(currentRow, currentColumn++, string.Empty);
                    }
                    
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.DrillingTime));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.CuttingTime));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.ScribingTime));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.TotalTime));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.TimeNP0));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.Alarm));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.Standby));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.Setup));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.StopWithMessage));
                    workbook.setText(currentRow, currentColumn++, info.OperatorName);
                    workbook.setText(currentRow, currentColumn++, info.SurfacePreparationTime);
                    if (info.StartDate > DateTime.MinValue)
                    {
                        workbook.setText(currentRow, currentColumn++, info.StartDate.Date.ToString("dd/MM/yyyy"));
                        workbook.setText(currentRow, currentColumn++, info.StartDate.ToString("HH:mm:ss"));
                    }
                    else
                    {
                        workbook.setText(currentRow, currentColumn++, string.Empty);
                        workbook.setText(currentRow, currentColumn++, string.Empty);
                    }
                    workbook.setText(currentRow, currentColumn++, info.BundleID);
                    workbook.setText(currentRow, currentColumn++, info.BarOrPart);
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.ReadyToStart));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.AuxiliariesNotConnected));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.UnloadingTime));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.Wait42));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.MarkingTime));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.TotalProductiveTime));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.TotalNonProductiveTime));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.RMT14));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.RMT15));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.RMT20));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.RMT13));
                    workbook.setText(currentRow, currentColumn++, GetMeasureString(info.Remnant));
                }

                // The file name carries only the current date, so every run on the same day
                // targets the same name. The extension is added per format below.
                var path = Path.Combine(exportFolderPath, string.Format("{0}{1}", "EXPORTACAO-FBK", DateTime.Now.ToString("yyyyMMdd")));

                // Any format other than CSV falls through to the XLSX branch.
                switch (options.Format)
                {
                    case InterfaceFileFormat.XLSX:
                    default:
                        path = Path.ChangeExtension(path, ".xlsx");
                        workbook.writeXLSX(path);
                        break;
                    case InterfaceFileFormat.CSV:
                        path = Path.ChangeExtension(path, ".csv");
                        // char.Parse throws a FormatException unless CSVSeparator is exactly one
                        // character, and it throws ArgumentNullException on null.
                        workbook.WriteCSV(path, char.Parse(options.CSVSeparator), false);
                        break;
                }
                options.LastProcessedFeedbackId = lastFeedbackId;

                
            }
        }

        /// <summary>
        /// This only affects later ShowDialogOptions calls.
        /// </summary>
        public void SetReadOnly(bool value) {
            readOnly = value;
        }

    }
}
