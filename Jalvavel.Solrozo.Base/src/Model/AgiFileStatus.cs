namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Energumere la synchronicite Agi Fichier/Metafiles
    /// </summary>
    public enum AgiFileStatus
    {
        /// <summary>
        /// Le status dépend (probablement) du résultat de la methode readVers
        /// </summary>
        Undefined = -1,
        OK,
        Older,
        Newer,
        // The statuses 053's plate nesting manager (FormPlateNestingManager) gives a material's AGI file (modified, queued for
        // generation, in error or of the queue type in error, generated with execution errors, in or out of sync with its
        // files, waiting for the automatic explosion or its check); values of their own (chosen).
        Modified = 180,
        Queued = 181,
        Error = 182,
        ERROR_QUEUE_TYPE = 183,
        OkWithExecutionError = 184,
        File_In_Sync = 185,
        File_Out_Of_Sync = 186,
        WaitingAutoExplosion = 187,
        WaitingExplosionCheck = 188
    }
}
