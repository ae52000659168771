// Stand-in for SMPRemoteCom.MainStatusInfo of the SMPRemoteCom library (not served by any registry): the client of a
// Cutlite machine's status. There is no machine here, so Connect answers that no connection was made.
namespace SMPRemoteCom
{
    public class MainStatusInfo
    {
        public AlarmCodes AlarmCodes { get; private set; }

        public bool Connect(string ipAddress, int port, int timeoutInSeconds)
        {
            return false;
        }
    }
}
