using System;

namespace Jalvavel.Processes.ProgramManager.Params
{
    /// <summary>
    /// Option to save DstFile directly on the WinNest/Plans folder
    /// </summary>
    [Serializable]
    public enum PlateNestingSaveMode
    {
        /// <summary>
        /// No file saving
        /// </summary>
        None,

        /// <summary>
        /// Keep SolrozoCam schema and WinNest schema
        /// </summary>
        All,
        
        /// <summary>
        /// Remove SolrozoCam schema in case machine manage plate
        /// </summary>
        Partial,

        /// <summary>
        /// Unlike Partial, which removes the SolrozoCam schema, this value keeps only the SolrozoCam
        /// schema.
        /// </summary>
        SolrozoCamOnly,

        // Other-version member: the mode MaintenancePlanProcess (082) backs the .met files up with, nest by nest; a value of its own.
        BackupOrRestoreNestByNest
    }
}
