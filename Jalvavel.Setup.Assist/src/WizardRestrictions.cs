using System;

namespace Jalvavel.Setup.Assist
{
    /// <summary>
    /// The restrictions that Program passes to the wizard from its command-line switches.
    /// </summary>
    [Flags]
    public enum WizardRestrictions
    {
        None = 0,

        /// <summary>
        /// -NODBCREATE: the database chooser offers no new database (the wizard reads it as
        /// DatabaseMustPreExist).
        /// </summary>
        NoDbCreate = 1,

        DatabaseMustPreExist = NoDbCreate,

        /// <summary>
        /// -NOBASEDIRCHECK: the check-path page shows "not applicable" (bit 0x2 in UpdateCheckPathPage).
        /// </summary>
        NoBaseDirCheck = 2
    }
}
