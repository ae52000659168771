namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Add is the zero default.
    /// </summary>
    public enum Verrou
    {
        Add = 0,
        ReadOnly = 1,
        Abort = 2,
        AddWithoutDelete = 3,
        /// <summary>The lock was refused (lock table unreadable, or the user cancelled or aborted).</summary>
        ErrorLocked = 4,
        /// <summary>The lock was placed (or retyped for the user's own session).</summary>
        LockOk = 5,
        /// <summary>Another user holds the record; a read-only visualization lock was placed instead.</summary>
        LockVisualisationOk = 6,
        // Other-version result that Jalvavel.Processes.Plm's FeedbackProcess (082) tests its service lock for; own value (chosen).
        LockedWithLinkToDeleteFirst = 7,
        // The names Jalvavel.Forms.Data's FormStandardManager (143) uses: no lock asked yet and nothing blocking (the zero
        // default), and a record that another user holds, only viewed (the result AddVerrou gives for it).
        No = Add,
        Modifiable = Add,
        BloqueEnEcriture = LockVisualisationOk,
        // The name Jalvavel.Forms.Base's FormHolidaysManager (112) gives the read-only lock.
        READONLY = ReadOnly,
        // Other-version member: the consult-only lock that Jalvavel.Forms.Base's bundle stock screen (112) tests for; 053's
        // FormScribingCompanyOptionsManager names it beside ReadOnly, so it is its own; own value (chosen).
        Consulter = 8,
        // Other-version member: the lock level under which Jalvavel.Forms.Base's assembly-category screen (112) refuses to
        // remove prefix rows; own value (chosen).
        Suppression = 9,
        // Other-version member: a delete asked from the menu, during which Jalvavel.Forms.Base's standard-lengths screen
        // (112) leaves the Delete key to it; own value (chosen).
        MENU_CALL_DELETE = 10,
        // Other-version member: the unlocked mode under which Jalvavel.Forms.Plm's welder-approvals screen (053) turns off
        // adding, editing and deleting; own value (chosen).
        Deverrouiller = 11,
        // The names 117's stock import (Bit IxveNia) tests AddVerrou's answer for: the lock is held elsewhere (another run
        // is under way), so none was placed. Its service run goes on only when the answer is another, and its inventory
        // run stops on it.
        VERROUILLE = ErrorLocked,
        VerrouObtenu = ErrorLocked,
        // Other-version member that 053's FormScribingCompanyOptionsManager names beside its other lock states (no lock state known); own value (chosen).
        Undefined = 12
    }
}
