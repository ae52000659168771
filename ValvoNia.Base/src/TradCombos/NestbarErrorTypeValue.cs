namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Kind of a problem found when checking a cutting job (NormeLin.Plm CheckError): one about a piece,
    /// or an error of the whole job. Written from its callers (OptimizeCutting.Validate, Jalvavel.Processes.Plm
    /// CheckNesting); the values are chosen.
    /// </summary>
    public enum NestbarErrorTypeValue
    {
        Error = 0,
        PIECE = 1,
    }
}
