namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Column names of the workstation views (VALID_WS_H) that callers name through ToString().
    /// </summary>
    public enum Ws_TableField
    {
        Sw_Id,
    }
}
