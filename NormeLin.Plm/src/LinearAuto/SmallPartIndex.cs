namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Enumerant utilise pour acceder aux indices des pieces les plus petites dans le nesting 
    /// </summary>
    public enum SmallPartIndex
    {
        /// <summary>
        /// Indice minimal du perimetre de coupe dans une barre
        /// </summary>
        MinBarIndex = 0,
        /// <summary>
        /// Indice maximal du perimetre de coupe dans une barre
        /// </summary>
        MaxBarIndex = 1,
        // Other-version member that LinearNestingBarAuto names; own value (chosen).
        FirstBarIndex = 2,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        NOTOP = 3,
    }
}
