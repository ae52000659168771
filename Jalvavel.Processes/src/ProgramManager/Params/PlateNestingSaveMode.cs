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
        BackupOrRestoreNestByNest,

        // Other-version members that BackupToSteelProcess (156) reads: the .met files sent only, saved with a steel
        // export, saved with a project export (values chosen).
        SendOnly,
        OnExportSteel,
        OnExportProject,

        // Other-version members that the backup-to-steel screen (143) sets: the checked nests only, every plate
        // nesting (values chosen).
        SelectedOnly,
        AllPlateNesting
    }
}
