/*
 * Wraps an SMPRemoteCom MainStatusInfo client for one machine, identified by address, port and
 * timeout. The constructor checks the address and stores all three settings. Connect passes those
 * settings to the client, and GetAlarmCodes returns the same client's AlarmCodes object.
 */
using RestSharp;
using Jalvavel.Hmi.CyvoVio.Model;
using Jalvavel.Hmi.Gateway.Api.Model;
using SMPRemoteCom;
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Jalvavel.Hmi.CyvoVio
{
    public class CutliteSMPHelper
    {
        private const int DEFAULT_PORT = 1234;
        /// <summary>
        /// The timeout is in seconds and is passed unchanged to the client's Connect call.
        /// </summary>
        private const int DEFAULT_TIMEOUT_SECONDS = 100;
        private const string username = "user1";
        private const string password = "<password>";
        private MainStatusInfo SMPMachineClient;
        private readonly string _ipAddress;
        private readonly int _ipPort;
        private readonly int _timeout;

        public string IpAddress => _ipAddress;
        public int IpPort => _ipPort;
        public int Timeout => _timeout;

        public CutliteSMPHelper(string netAddress, int port = DEFAULT_PORT, int timeoutInSeconds = DEFAULT_TIMEOUT_SECONDS)
        {
            // A null, empty or whitespace-only address is rejected here. Port and timeout are
            // stored without any range check.
            if (string.IsNullOrWhiteSpace(netAddress)) throw new ArgumentException($"{nameof(netAddress)} can not be null empty or white space", $"{nameof(netAddress)}");

            SMPMachineClient = new MainStatusInfo();
            _ipPort = port;
            _timeout = timeoutInSeconds;
            _ipAddress = netAddress;
        }

        public bool Connect()
        {
            // Returns the client's own success flag.
            return SMPMachineClient.Connect(IpAddress, IpPort, Timeout);
        }

        public MachineStatusInfoDTO GetMachineStatusInfo()
        {
            return null;
        }

        public object GetAlarmCodes()
        {
            return SMPMachineClient.AlarmCodes;
        }
    }
}
