/*
 * Serializable pair of an integer CnwCode and a string WsName, each a plain get/set property over
 * its own private field, with both values shown in the debugger display.
 */
using System;
using System.Diagnostics;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;

namespace Jalvavel.Interfaces.GarraNix.FeedbackExport
{
    [Serializable]
    [DebuggerDisplay("CnwCode={this.CnwCode}, WsName={this.WsName}")]
    public class CnwInfo
    {
        int cnwCode;
        string wsName;

        public int CnwCode
        {
            get { return cnwCode; }
            set { cnwCode = value; }
        }
        public string WsName
        {
            get { return wsName; }
            set { wsName = value; }
        }
    }
}
