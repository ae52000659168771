namespace Jalvavel.Hmi
{
    // Written here: the type did not come with the commit. HmiHelper adds its value to the gateway's base port 4000;
    // Prod = 0 (the gateway on port 4000) is chosen. PRODUCTION is the name 082 (another version) uses for it.
    /// <summary>
    /// Stage of the machine's gateway service that a helper talks to.
    /// </summary>
    public enum HmiServiceLifecycleStage
    {
        Prod = 0,
        PRODUCTION = Prod,
    }
}
