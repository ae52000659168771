namespace Jalvavel.DiagnosticInfo.Windows.Firewall
{
    /// <summary>
    /// The direction of traffic a rule filters; the values match NET_FW_RULE_DIRECTION_.
    /// </summary>
    public enum RuleDirection
    {
        In = 1,
        Out = 2,
    }
}
