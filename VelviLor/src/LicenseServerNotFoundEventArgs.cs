using System;
using System.Collections.Generic;

namespace VelviLor
{
    /// <summary>
    /// Represent the event args to be used to inform the user ask for the right license server to use
    /// </summary>
    public class LicenseServerNotFoundEventArgs : EventArgs
    {
        List<string> _origServerList;
        string _selectedServer;

        /// <summary>
        /// if true, the process will be canceled instead of trying other setup alternatives - works only if AbortWhenCanceled = false
        /// </summary>
        public bool Cancel { get; set; } = false;

        /// <summary>
        /// Full list of servers (hostnames) currently known
        /// </summary>
        public string[] ServerList { get; }

        /// <summary>
        /// Text indicating which host has been selected from the list. (empty if nothing selected)
        /// </summary>
        public string SelectedServer
        {
            // Throws if a null was assigned; starts out as an empty string.
            get { return _selectedServer.Trim(); }
            // A null value throws here, because Trim is called before storing.
            set { _selectedServer = value.Trim(); }
        }

        /// <summary>
        /// Delay when it should close automatically. Default is 0 (no auto close)
        /// </summary>
        public int AutoCloseDelay { get; }

        /// <summary>
        /// If reason is due to no network being available (internet off), the ServerList will contains no server and Reason will be  ReadFailureReason.NoNetwork.
        /// If reason is that the server is unreachable (i.e, no connectivity even on the LAN), the ServerList will contains all servers beside the "no network".
        /// This also means if reason is Unreachable but the list is empty, it means the user selected the "no network" in place of the requested server.
        /// </summary>
        public ReadFailureReason Reason { get; }

        /// <summary>
        /// Changes the caller's list in place: with includeNoNet, "no net" is taken out and put
        /// back at the front, so it is always first.
        /// </summary>
        public LicenseServerNotFoundEventArgs(List<string> ServerList, bool includeNoNet, int autoCloseDelay = 0, ReadFailureReason reason = ReadFailureReason.Unreachable)
        {
            AutoCloseDelay = autoCloseDelay;
            Reason = reason;

            // Only the first "no net" is removed, so if the list held it twice, one copy stays
            // behind and is not moved.
            if (includeNoNet)
                ServerList.Remove("no net");

            // put no net first
            if (includeNoNet && !ServerList.Contains("no net"))
                ServerList.Insert(0, "no net");

            _origServerList = ServerList;
            // ServerList is a copy, so later changes to the caller's list do not show here.
            this.ServerList = new string[ServerList.Count];
            for (int i = 0; i < ServerList.Count; ++i)
                this.ServerList[i] = ServerList[i];

            _selectedServer = "";
        }
    }
}
