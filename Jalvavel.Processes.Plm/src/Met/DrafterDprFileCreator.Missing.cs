namespace Jalvavel.Processes.Plm.Met
{
    /// <summary>
    /// The processing status of a nesting row (NESTDET.NED_STA) that DrafterDprFileCreator reads and resets; no part declares it.
    /// 0 is the unprocessed status, as the other readers of NED_STA test it; the processed value is chosen.
    /// </summary>
    public enum NestdetStatus
    {
        NotTraited = 0,
        Traited = 1,
    }
}
