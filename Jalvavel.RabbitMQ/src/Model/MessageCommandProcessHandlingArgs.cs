/*
 * Carries arguments for a process-handling command: numeric ids, library and ini names, an index
 * with a total, a batch Guid and a code page; no message type is set here.
 */
using System;

namespace Jalvavel.RabbitMQ.Model
{
    public class MessageCommandProcessHandlingArgs : MessageCommandArgs
    {
        public int PcsId { get; set; }
        public int BarPcsId { get; set; }
        public string CamBar { get; set; }
        public string DllPpc { get; set; }
        public string DllCom { get; set; }
        public string IniPpc { get; set; }
        public string IniCom { get; set; }
        public int Index { get; set; }

        public int Total { get; set; }

        public Guid GuidBatch { get; set; }

        public ValvoNia.Base.Enums.CodePage CodePage { get; set; }
    }
}
