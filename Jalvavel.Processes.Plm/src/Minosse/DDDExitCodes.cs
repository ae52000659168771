/*
 * Builds, once in the static constructor, a shared lookup from integer exit codes to fixed message
 * texts.
 */
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Minosse
{
    internal static class DDDExitCodes
    {
        internal static Dictionary<int, string> Messages;

        static DDDExitCodes()
        {
            // Add throws on a duplicate key, so each code may be listed only once here.
            Messages = new Dictionary<int, string>();
            // Codes are added in no numeric order, which dictionary lookup does not depend on.
            Messages.Add(701, "Output file yet exists");
            Messages.Add(603, "Report type restricted");
            Messages.Add(504, "Cannot produce report");
            Messages.Add(503, "Cannot produce script");
            Messages.Add(500, "No report");
            Messages.Add(602, "ToolRegistrationNotAllowed");
            Messages.Add(601, "Cannot take code resource for ToolId");
            Messages.Add(801, "Cannot open XLM file");
            Messages.Add(501, "NCScript Sintax Error");
            Messages.Add(502, "Cannot open Script file");
            Messages.Add(604, "TooDataError");
        }
    }
}
