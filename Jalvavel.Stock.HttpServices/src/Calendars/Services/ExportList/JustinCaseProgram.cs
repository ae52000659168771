/*
 * Writes an export spreadsheet for one job and returns an HTML report built from a template. Run
 * fixes the date, wraps all given paths into a single group, and writes the file into the working
 * directory. The robot code picks the generation method. Any unsupported or null robot throws
 * before the HTML is built. The template placeholders are then filled from the group and a
 * timestamp taken at the start.
 */
using Axe.Sp.Xlsx.Components;
using System.Runtime.Versioning;
using Axe.Sp.Xlsx.JobScheduling.Dto;
using Axe.Sp.Xlsx.JobScheduling.Components;
using Axe.Sp.Xlsx.Components.Lib;
using Jalvavel.Stock.HttpServices.Calendars.Dto;
using Jalvavel.Stock.HttpServices.Jobs.Dto;
using System.Text;
using GarteVia.Core.Dates;
using Axe.Sp.Xlsx.JobScheduling.Enums;
using StockSqlData = Jalvavel.Stock.SqlData;
using Jalvavel.Stock.Jobs.Services;
namespace Jalvavel.Stock.HttpServices.Calendars.Services.ExportList;
[SupportedOSPlatform("windows")]
static class JustinCaseProgram {
    /// <summary>
    /// RUn the job
    /// </summary>
    /// <param name="jobId">Id</param>
    /// <param name="date">Date</param>
    /// <param name="path">Path</param>
    /// <param name="paths">Paths</param>
    /// <param name="htmlTemplateContents">Html template</param>
    /// <param name="workingDirectory">Working directory</param>
    /// <param name="filterExtensions">Extensions</param>
    /// <returns>Result</returns>
    public static string Run(int jobId, DateOnly? date, string? path, StockSqlData.Robot? robot, List<string>? paths, string? htmlTemplateContents, string workingDirectory, List<string>? filterExtensions) {
        // Setup
        var now = BackendDateTime.Now;
        // The preview flag is read before the default date is filled in, so it records whether the
        // caller passed a date.
        bool isPreview = !date.HasValue;
        date ??= BackendDateTime.Now.ToDateOnly();

        // Parse paths
        List<ExportListGroup> groups = [new() {
            // There is only one group. Each path becomes a <line> element, and Quantity is 0 when
            // paths is null.
            GroupNumber = 1,
            IsPreview = isPreview,
            Date = date.Value,
            Paths = $"{paths?.Select(p => $"<line>{p}</line>").ToStr()}",
            Quantity = paths?.Count ?? 0,
        }];

        // Build each file
        string fileName = $"Exportar-{jobId}-{date.Value.Day:D2}-{date.Value.Month:D2}-{date.Value.Year:D4}.xlsx";
        // The day and month in the file name are padded to two digits and the year to four, so day
        // 5 appears as "05".
        var joined = Path.Combine(workingDirectory, fileName);
        ExportProgram exportProgram;
        switch (robot?.Code) {
            case MetraExportList.RobotCode:
                exportProgram = new ExportProgram(workingDirectory);
                exportProgram.GenerateFile(joined, paths!, date.Value);
                break;
            case TechnionExportList.RobotCode:
                exportProgram = new ExportProgram(workingDirectory);
                // This robot also gets a text file whose path is the spreadsheet path with ".xlsx"
                // replaced by ".txt".
                exportProgram.GenerateExcelFile(joined, joined.Replace(".xlsx", ".txt"), paths!, date.Value);
                break;
            // A null robot also lands here and is reported as "null".
            default: throw new Exception($"Not supported export list robot {robot?.Code ?? "null"}");
        }
        StringBuilder sb = new();
        // In preview the CSS display value is "initial", otherwise "none". The title and timestamp
        // share the same captured time.
        sb.Append(htmlTemplateContents)
            .Replace("{FILE_VERSION}", $"{CalendarsService.APP_VERSION}")
            .Replace("{IS_PREVIEW_AS_CSS_DISPLAY}", isPreview ? "initial" : "none")
            .Replace("{EXPORT_LIST_GROUPS}", $"{groups.Select(g => g.GetHtml()).ToStr()}")
            .Replace("{TIMESTAMP}", $"{now}")
            .Replace("{I18N:TITLE}", $"Exportar {now}");
        return sb.ToString();
    }
}
