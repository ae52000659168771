/*
 * Exports feedback data for a date interval as CSV files, one for each range the interval is split
 * into. Execute fetches all rows for the whole interval once and splits the interval into ranges.
 * For each range it filters the fetched rows by their JJOUR day value, turns them into a workbook
 * through LanrinixDataExport, and saves it under a name that does not overwrite an existing file.
 * The saved paths are returned, and the end date is reported back as the latest successful export
 * date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using SmartXLS;

namespace Jalvavel.Interfaces.Lanrinix.Base
{
    class LanrinixJobExport
    {
        /// <summary>
        /// Paths are returned in the order the ranges are processed. The out date is assigned only
        /// after the loop ends, so if fetching or saving throws, the method exits before setting
        /// it.
        /// </summary>
        public string[] Execute(string exportFolderPath, DateTime initialDate,
           DateTime endDate, out DateTime latestSuccessfulExportDate,
           bool forceFileGeneration = false)
        {
            SP_DataTable dataTable = default;
            List<string> outputFilePaths = new List<string>();

            Log.WriteLog(LogEventType.Info, $"Lanrinix Export started");

            dataTable = RetrieveDataFromDatabase(initialDate, endDate);

            // Takes the day of the row with the smallest week value. With no rows it falls back to
            // DateTime.MinValue, so the comparison below keeps initialDate.
            DateTime earliestDate = dataTable.Rows.Count > 0 ?
                dataTable.AsEnumerable().OrderBy(row => (int)row["week"]).Select(row => Helper.IntToDate((int)row["JJOUR"])).FirstOrDefault() :
                DateTime.MinValue;

            // Ranges start at the later of the two dates, so time before the first row's day is
            // skipped when that day falls after initialDate.
            var ranges = Helper.FromIntervalToDateTimeEveryWeek(earliestDate > initialDate ? earliestDate : initialDate, endDate);

            foreach (var range in ranges)
            {
                var filteredWorkbook = GetFilteredWorkBookFromExportData(dataTable, range[0], range[1]);

                // A range is skipped only when no workbook came back and file generation is not
                // forced.
                if (filteredWorkbook == null && !forceFileGeneration) continue;

                var path = SaveWorkBook(filteredWorkbook, range[1], exportFolderPath);
                outputFilePaths.Add(path);

                Log.WriteLog(LogEventType.Info, $"Workbook {path} successfully saved ({range[0]:dd/MM/yyyy} to {range[1]:dd/MM/yyyy}) - week n°{WeekNumber.GetWeekNumber(range[0])}");
            }

            latestSuccessfulExportDate = endDate;

            Log.WriteLog(LogEventType.Info, $"Lanrinix Export finished");

            return outputFilePaths.ToArray();
        }

        private SP_DataTable RetrieveDataFromDatabase(DateTime startDate, DateTime endDate)
        {
            var initialDateInt = Helper.DateFromDateTimeToInt(startDate);
            var endDateInt = Helper.DateFromDateTimeToInt(endDate);
            return FeedbackFbkCsl_Factory.GetLanrinixFeedbackExport(initialDateInt, endDateInt);
        }

        private string SaveWorkBook(WorkBook workbook, DateTime endDate, string pathString)
        {
            string outputPath = default;
            // The file name is built from the range's end date, and its extension is then replaced
            // with .csv, whatever the helper returned.
            string path = Path.Combine(pathString, Helper.GetFeedbackFileName(endDate));

            path = Path.ChangeExtension(path, ".csv");
            outputPath = RenameFileIfItAlreadyExists(path);
            // The sheet is renamed before the write, and the CSV uses a comma as separator.
            workbook.setSheetName(workbook.Sheet, "Feuil1");
            workbook.writeCSV(outputPath, ',', false, false);

            return outputPath;
        }

        /// <summary>
        /// Returns the path unchanged when no file exists there. Otherwise it tries "name (1).ext",
        /// "name (2).ext" and so on, and returns the first free one. For example, with report.csv
        /// and report (1).csv present, it returns report (2).csv.
        /// </summary>
        private string RenameFileIfItAlreadyExists(string path)
        {
            string extension = default;
            int count = default;
            string baseDirectory = default;
            string newfileName = default;
            string fileName = default;
            string newPath;

            if (File.Exists(path))
            {
                fileName = Path.GetFileNameWithoutExtension(path);
                baseDirectory = Path.GetDirectoryName(path);
                extension = Path.GetExtension(path);
                count = 1;
                newfileName = $"{fileName} ({count}){extension}";
                newPath = Path.Combine(baseDirectory, newfileName);
                while (File.Exists(newPath))
                {
                    ++count;
                    newfileName = $"{fileName} ({count}){extension}";
                    newPath = Path.Combine(baseDirectory, newfileName);
                }
                return newPath;
            }

            return path;
        }
        private WorkBook LoadExportDataIntoWorkBook(SP_DataTable dataTable)
        {
            LanrinixDataExport exportData = new LanrinixDataExport(dataTable);
            return LanrinixDataExport.toWorkBook(exportData);
        }
        private WorkBook GetFilteredWorkBookFromExportData(SP_DataTable table, DateTime startDate, DateTime endDate)
        {
            // Clone copies only the schema, and Clear guarantees the copy starts with no rows.
            SP_DataTable filteredDataTable = (SP_DataTable)table.Clone();
            filteredDataTable.Clear();

            // Both bounds are inclusive and compared in the integer day form from
            // Helper.DateFromDateTimeToInt. ImportRow copies each row, so the source table stays
            // unchanged for the next range.
            foreach (SP_DataRow row in table.AsEnumerable().Where(row => row.Field<int>("JJOUR") >= Helper.DateFromDateTimeToInt(startDate) &&
                                                           row.Field<int>("JJOUR") <= Helper.DateFromDateTimeToInt(endDate)))
                filteredDataTable.ImportRow(row);

            // An empty filtered table still yields a workbook that holds only the header row.
            return LoadExportDataIntoWorkBook(filteredDataTable);
        }
    }
}
