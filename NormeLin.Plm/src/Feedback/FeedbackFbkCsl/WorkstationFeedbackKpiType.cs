namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    /// <summary>
    /// The numbers 0 and 1 identify the KPI and must stay stable.
    /// </summary>
    public enum WorkstationFeedbackKpiType
    {
        /// <summary>
        /// Taux de charge
        /// </summary>
        KPI_CHU_RATE = 0,

        /// <summary>
        /// Ratio Tonnage / heure
        /// </summary>
        KPI_WEIGHT_PER_HOUR = 1,

        // The remnant KPI that GetWorkstationKpi reads (another version); value chosen.
        REMNANT = 2,

        // The quality KPI of another version whose gauge colours 141's WorkstationFeedbackKpiFactory swaps (a higher value is worse).
        qualifitem = 3, // chosen

        // The efficiency KPI of another version, named by the WPL_NAM of its workstation parameter, that 053's workstations feedback screen shows with a second weight-per-hour gauge; value chosen.
        EFFICIENCY = 4,
    }
}
