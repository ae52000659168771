/*
 * Inputs for the translation import: the machine address to read from, the cultures to read and
 * the target WsId.
 */
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Rensaren
{
    public class TradAlrRensarenImportArgs
    {
        public string RensarenIpAddress { get; set; }
        public List<string> CulturesToImport { get; set; }
        public int WsId { get; set; } = -1;
    }
}
