using System;

namespace QuavoRio.ExportCAM3D
{
    public partial class ExportLogFile
    {
        // The marks ExportCAM3D puts around the lines it adds to the progress window's log; no piece holds them (chosen:
        // an indent before a step or an error, and the line's end).
        internal const string LogIx = "   ";
        internal const string ErrorIx = "   ";
        internal static readonly string NewLineIx = Environment.NewLine;
    }
}
