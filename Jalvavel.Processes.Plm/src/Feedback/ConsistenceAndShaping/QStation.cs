/*
 * Loads one workstation's record and its parameter rows by id when it is built, and sets two
 * switches from named parameters. QuarantineManual and NoQuarantine become true only when the
 * matching parameter's numeric value is above zero; otherwise they stay false. StationName and the
 * two cutting-machine flags have setters and are not filled here.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using System.Linq;
using System.Linq;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.Feedback.ConsistenceAndShaping
{
    [DebuggerDisplay("ID={this.WsID}, Name={this.StationName}, Cuts={IsCuttingMachine}, ")]
    internal class QStation
    {
        private WSPARAM_Table _wsparamtbl;
        private Ws_Table _wstbl;

        internal int WsID { get; private set; }
        internal string StationName { get; set; }
        internal bool QuarantineManual { get; private set; }
        internal bool NoQuarantine { get; private set; }
        internal bool IsBarCuttingMachine { get; set; }
        internal bool IsPlateCuttingMachine { get; set; }

        internal QStation(int wsID)
        {
            WsID = wsID;
            // The lookups run during construction, so each new instance queries both factories.
            InitRecord();
        }

        void InitRecord()
        {
            _wstbl = NormeLin.Plm.Ws.Ws_Factory.GetById(WsID);
            _wsparamtbl = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetByWsIdWithNam(WsID);

            // Only the first row with this name counts; when there is none, the switch keeps its
            // default of false.
            var workQuarantine = _wsparamtbl.Select("WPM_NAM='NTHTBLDSKEXAMPLE'").FirstOrDefault();
            if (workQuarantine != null ? workQuarantine.WPM_N.ToInt32() > 0 : false)
            {
                QuarantineManual = true;
            }
            var workNoQuarantine = _wsparamtbl.Select("WPM_NAM='NTHTBLDSKAABCDDFGHIJJKKLMNOPPQRSTUUVVWWXYZZ'").FirstOrDefault();
            if (workNoQuarantine != null ? workNoQuarantine.WPM_N.ToInt32() > 0 : false)
            {
                NoQuarantine = true;
            }
        }
    }
}
