/*
 * Tekla connection states. NotConnected is zero and the default.
 */
namespace ValvoNia.Cad.Tekla
{
    public enum TeklaConnectionStatus
    {
        NotConnected,
        Connected,
        ConnectionFailed,
        NoApiManager,
    }
}
