namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Zero means no priority mode, so an unset field falls back to None.
    /// </summary>
    public enum ProdPriorityMode
    {
        None = 0,
        Project = 1,
        Drawing = 2,
        /// <summary>Another version's member that Project_Base_Row names; it takes its own value.</summary>
        Mef_Order = 3,
        /// <summary>Another version's mode under which Project_Factory also loads DEV_PRIORITY; own value.</summary>
        yodirect = 4,
        /// <summary>Another version's mode (Fabjob_Factory orders the machines by their optimisation order under it); own value, chosen.</summary>
        Optimization = 5,
        /// <summary>Another version's mode (Fabjob_Factory orders the machines by the group priority order under it); own value, chosen.</summary>
        GroupPriority = 6,
        // Other-version members that NormeLin.Plm (Nestdet_Factory) names; own values (chosen).
        BurnAndTime = 7,
        Destoking = 8,
        Laser = 9,
        // Other-version member that NormeLin.Plm's MefBuilderView names; own value (chosen).
        BY_LINE_AND_COLUMN_PLM = 10,
        // Other-version member that 145 TimeTrackingRepository names; own value (chosen).
        Chrono = 11,
        // Other-version member: the automatic priority mode under which 053's nesting column builder (SetDataGridViewParam) hides the nature column; own value (chosen).
        Auto = 12,
        // Other-version member: the mode under which 053's project screen shows the project priority but does not let it be edited; own value (chosen).
        ReadOnly = 13,
        // Other-version member: the line-sequence mode under which 085's feedback screen's bar grid (FormFeedbackManager.GridInit) has no priority column; own value (chosen).
        LineSequence = 14
    }
}
