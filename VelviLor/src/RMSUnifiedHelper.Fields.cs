namespace VelviLor
{
    public partial class RMSUnifiedHelper
    {
        /// <summary>
        /// The scope of the server information query: the license server the context contacts.
        /// </summary>
        private static readonly string serverScopeJSON = new VelviLor.RMS.Scopes.ServerInfo.sentinelScope().Serialize();
    }
}
