namespace ValvoNia.Base.Enums
{
    using System;

    /// <summary>
    /// Type de calcul des temps des fabdetails
    /// </summary>
    public enum TimeCalcMod
    {
        /// <summary>
        /// Tjrs recalculer les temps
        /// </summary>
        Always = 0,
        /// <summary>
        /// Calculer les temps machines pour les pièces et les barres
        /// </summary>
        Parts = 1,
        /// <summary>
        /// Calculer les temps machines pour les contours de laser
        /// </summary>
        Nestings = 2,
        /// <summary>
        /// Ne pas calculer les temps
        /// </summary>
        Disabled = 3,
        // Other-version member: times from the workstation's spreadsheet only (082's TimeCalculationProcess); own value (chosen).
        Xls = 4
    }
}
