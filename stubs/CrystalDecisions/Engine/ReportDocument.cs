// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System;
using System.Drawing.Printing;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>
    /// A report. The stand-in cannot read the report file format: loading checks that the file is there and leaves
    /// the report without tables, objects or parameters; an export writes an empty file of the asked format and
    /// printing sends no page.
    /// </summary>
    public class ReportDocument : IDisposable
    {
        public string FileName { get; private set; }

        public bool IsLoaded { get; private set; }

        public bool IsSubreport { get; protected set; }

        public string RecordSelectionFormula { get; set; } = string.Empty;

        public Database Database { get; } = new Database();

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        public Subreports Subreports { get; } = new Subreports();

        public ParameterFields ParameterFields { get; } = new ParameterFields();

        public ExportOptions ExportOptions { get; } = new ExportOptions();

        public SummaryInfo SummaryInfo { get; } = new SummaryInfo();

        public FormatEngine FormatEngine { get; } = new FormatEngine();

        public void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new EngineException("Load report failed: " + filename);
            FileName = filename;
            IsLoaded = true;
        }

        public void SetParameterValue(string name, object value)
        {
            ParameterField field = ParameterFields[name] ?? throw new EngineException("Invalid parameter field name: " + name);
            field.CurrentValues = value as ParameterValues ?? new ParameterValues();
            if (!(value is ParameterValues))
                field.CurrentValues.AddValue(value);
        }

        public void SetDatabaseLogon(string user, string password, string server, string database)
        {
            foreach (Table table in Database.Tables)
                table.ApplyLogOnInfo(new TableLogOnInfo { ConnectionInfo = new ConnectionInfo { UserID = user, Password = password, ServerName = server, DatabaseName = database } });
        }

        public void Export()
        {
            var destination = ExportOptions.DestinationOptions as DiskFileDestinationOptions;
            if (ExportOptions.ExportDestinationType != ExportDestinationType.DiskFile || destination == null)
                throw new EngineException("No export destination given.");
            File.WriteAllBytes(destination.DiskFileName, new byte[0]);
        }

        public Stream ExportToStream(ExportFormatType formatType) => new MemoryStream();

        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings, bool reformatReportPageSettings = false)
        {
        }

        public void Close()
        {
            IsLoaded = false;
        }

        public void Dispose() => Close();
    }
}
