/*
 * Gathers the settings for a run and renders them as newline-separated "key:value" lines, one per
 * option. Defaults come from the property initializers, and the log level is taken from the global
 * options when an instance is created. ToParamString reads the properties only when called, so set
 * them first. The report type chooses between report options and CNC connection options.
 */
using System;
using System.IO;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using static ValvoNia.Base.Variables;
using CoreLogLevel = ValvoNia.Base.Enums.LogLevel;

namespace Jalvavel.Processes.Plm.Minosse
{
    internal class ParamListFileValues
    {
        public string Program { get; set; }
        public string Processor { get; set; }
        public string MemoryImage { get; set; }
        public string ToolManagement { get; set; }
        public string Report { get; set; }
        public DDDReportType ReportType { get; set; } = DDDReportType.GeminiXml;
        public bool ShowProgress { get; set; } = false;
        public int BufferSize { get; set; } = 500;
        /// <summary>
        /// Runs once per instance at construction, so a later change to the global level does not
        /// reach existing instances.
        /// </summary>
        public DDDLogLevel LogLevel { get; set; } = ConvertLogLevel(LocalSettings.GlobalOptions.LogLevel);
        public string CncHost { get; set; }
        public string ConnectionTimeout { get; set; }
        public bool ToolIniMode { get; set; } = true;

        public string MinosseFolder { get; set; }

        /// <summary>
        /// Any core level not listed below falls through to Info.
        /// </summary>
        private static DDDLogLevel ConvertLogLevel(CoreLogLevel level)
        {
            switch (level)
            {
                // This tree has one level for errors and warnings (Error and Warning both name Normal): the errors-only
                // level is Minimum.
                case CoreLogLevel.Minimum:
                    return DDDLogLevel.Severe;
                case CoreLogLevel.Warning:
                    return DDDLogLevel.Warning;
                case CoreLogLevel.Debug:
                    return DDDLogLevel.Fine;
                default:
                    return DDDLogLevel.Info;
            }
        }

        public string ToParamString()
        {
            string result = string.Empty;

            // The program line is skipped when Program is null, empty or whitespace. Every path is
            // written with Unix separators.
            if (!string.IsNullOrWhiteSpace(Program))
                result += $"p:\"{StringFunctions.ToUnixDirectorySeparatorChar(Program)}{Environment.NewLine}";

            result += $"d:\"{StringFunctions.ToUnixDirectorySeparatorChar(Processor)}{Environment.NewLine}";
            // Without MemoryImage, the code falls back to RAM.ini inside Processor. Path.Combine
            // throws if Processor is null.
            result += $"i:\"{StringFunctions.ToUnixDirectorySeparatorChar(MemoryImage??Path.Combine(Processor, "RAM.ini"))}" + Environment.NewLine;

            // Outside INI mode, the g line names ToolManagement or TOOL.INI in Processor. In INI
            // mode it is written only with a report and names psr.ini in MinosseFolder.
            if(!ToolIniMode)
                result += $"g:\"{StringFunctions.ToUnixDirectorySeparatorChar(ToolManagement??Path.Combine(Processor, "TOOL.INI"))}" + Environment.NewLine;

            // ReportType None writes the host and timeout lines instead of the report options.
            if (ReportType != DDDReportType.None)
            {
                if(ToolIniMode)
                    result += $"g:\"{StringFunctions.ToUnixDirectorySeparatorChar(Path.Combine(MinosseFolder, "psr.ini"))}" + Environment.NewLine;
                result += $"a:\"{StringFunctions.ToUnixDirectorySeparatorChar(this.Report)}" + Environment.NewLine;
                result += $"f:{ReportType.GetDescription().ToLower()}" + Environment.NewLine;
                result += $"m:{(this.ShowProgress ? bool.TrueString : bool.FalseString).ToLower()}" + Environment.NewLine;
                result += $"s:{this.BufferSize.ToString()}" + Environment.NewLine;
            }
            else
            {
                result += $"h:{this.CncHost}" + Environment.NewLine;
                result += $"t:{this.ConnectionTimeout}" + Environment.NewLine;
            }

            // None leaves out the l line. Otherwise the enum name is lowercased, e.g. Fine gives
            // "l:fine".
            if(LogLevel != DDDLogLevel.None)
                result += $"l:{LogLevel.ToString().ToLower()}" + Environment.NewLine;

            return result;
        }
    }
}
