using System;

namespace NormeLin.Base.Lock_Licence
{
    /// <summary>
    /// The name that the lock dialog (143 FormLockLicenceManager) puts before the lock columns it binds to
    /// (Modification, Name, Features, Steps of the table that Lock_Licence_Factory.GetLockLicenceForModule reads).
    /// No part holds it and its value (the lock query and its table name are hidden strings) did not come with the commit.
    /// </summary>
    public static class Lock_Licence
    {
        public static string nameLock => throw new NotImplementedException("Lock_Licence.nameLock: its value did not come with the commit");
    }
}
