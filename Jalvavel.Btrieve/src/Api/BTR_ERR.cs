namespace Jalvavel.Btrieve
{
    /// <summary>
    /// Status codes returned by BTRCALL.
    /// </summary>
    public enum BTR_ERR
    {
        NoError = 0
    }
}
