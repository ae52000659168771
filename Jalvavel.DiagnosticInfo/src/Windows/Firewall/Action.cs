namespace Jalvavel.DiagnosticInfo.Windows.Firewall
{
    /// <summary>
    /// What the firewall does with matching traffic; the values match NET_FW_ACTION_.
    /// </summary>
    public enum Action
    {
        Block = 0,
        Allow = 1,
    }
}
