/*
 * Holds five settable values added on top of the base message command arguments: a position, a
 * prefix, an IP address string and two integers, each starting at 0 or an empty string until
 * assigned.
 */
using NormeLin.Plm;

namespace Jalvavel.Processes.Plm.CncMessageCommand
{
	public class CncSetPPCParamsProcessArgs : CncBaseMessageCommandProcessArgs
	{
        private int _secPos = 0;
        public int SecPos { get { return _secPos; } set { _secPos = value; } }
        private string _prefixPack = "";
        public string PrefixPack { get { return _prefixPack; } set { _prefixPack = value; } }
        private string _ipAddress = "";
        public string IpAddress { get { return _ipAddress;  } set { _ipAddress = value;} }
        private int _numDB = 0;
        public int NumDB { get { return _numDB; } set { _numDB = value; } }
        private int _wsType = 0;
        public int WsType { get { return _wsType; } set { _wsType = value; } }
    }
}
