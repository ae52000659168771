/*
 * Report formats, each carrying a DescriptionAttribute text; None's text is "(none)", the others
 * name an xml, pdf or xlsx variant.
 */
using System.ComponentModel;

namespace Jalvavel.Processes.Plm.Minosse
{ 
    public enum DDDReportType
    {
        [Description("gtimer-xml")]
        GTimerXml,
        [Description("gemini-xml")]
        GeminiXml,
        [Description("gemini-pdf")]
        GeminiPdf,
        [Description("gemini-xlsx")]
        GeminiXlsx,
        [Description("(none)")]
        None
    }
}
