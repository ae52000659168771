namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Secondary mode definition
    /// Determine how a workstation will handle
    /// a job where one fo its parts has been declared as
    /// a secondary part
    /// </summary>
    public enum WorkstationSecMode
    {
        /// <summary>
        /// The process of a secondary part can be initiated through 
        /// <see cref="WorkstationJob.StartTimer_SP"/>
        /// Source : GMAO Activity
        /// </summary>
        OnDemand = 0,
        /// <summary>
        /// A process of a secondary part must not occure
        /// if this occure, it is an error
        /// </summary>
        Error = 1,
    }
}
