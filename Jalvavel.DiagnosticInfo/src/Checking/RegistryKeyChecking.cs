/*
 * Registers three permission checks, one for each of two machine-hive keys and one user-hive key,
 * each doing a write-and-read-back round trip on its key. Each item calls RegistryExist, which
 * folds any failure into false, and turns a false result into a CheckingException.
 */
using Microsoft.Win32;
using System;

namespace Jalvavel.DiagnosticInfo.Checking
{
    public sealed class RegistryKeyChecking : CategoryCheckingBase
    {
        private enum RegistrySection
        {
            LocalMachine,

            CurrentUser
        } // end enum

        /// <summary>
        /// Name of the temporary string value that every check writes and then deletes again.
        /// </summary>
        private const string DATAKEY = "PermissionCheck";

        // The keys named in the items' titles, below HKLM or HKCU.
        private const string RDBASE = @"Software\Cydarel";
        private const string RDBASEPLATTFORM = @"Software\Wow6432Node\Cydarel";

        public RegistryKeyChecking()
        {
            // An item signals failure only by throwing CheckingException; returning normally
            // counts as a pass.
            this.AddCheckingItem(new CheckingItem("HKLM/Software/Cydarel (Lese)", () =>
            {
                if (!RegistryExist(RegistrySection.LocalMachine, RDBASE))
                    throw new CheckingException();
            })); // end AddCheckingItem

            this.AddCheckingItem(new CheckingItem(@"HKLM/Software/Wow6432Node/Cydarel (Lese)", () =>
            {
                if (!RegistryExist(RegistrySection.LocalMachine, RDBASEPLATTFORM))
                    throw new CheckingException();
            })); // end AddCheckingItem

            this.AddCheckingItem(new CheckingItem("HKCU/Software/Cydarel (Lese / Schreiben)", () =>
            {
                if (!RegistryExist(RegistrySection.CurrentUser, RDBASE))
                    throw new CheckingException();
            })); // end AddCheckingItem
        } // end constructor

        public override string CategoryName { get { return "Zugriffsrechte"; } } // end CategoryName

        /// <summary>
        /// Returns true only when a fresh value can be written to the key, flushed, read back
        /// unchanged and removed; any exception along the way, including a null register from an
        /// unmatched section, yields false.
        /// </summary>
        private static bool RegistryExist(RegistrySection rs, string reg)
        {
            // A new GUID on each call keeps a value left over from an earlier run from producing a
            // false match.
            var guid = Guid.NewGuid();
            string checkValue = guid.ToString();
            String strtest = null;

            try
            {
                RegistryKey register = null;
                switch (rs)
                {
                    case RegistrySection.LocalMachine:
                        register = Registry.LocalMachine;
                        break;

                    case RegistrySection.CurrentUser:
                        register = Registry.CurrentUser;
                        break;
                } // end case

                // Opened writable, so the check fails without write rights; a key created below
                // stays in place, since only the value is deleted later.
                RegistryKey rkSub = register.OpenSubKey(reg, true);

                try
                {
                    if (rkSub == null)
                        rkSub = register.CreateSubKey(reg, RegistryKeyPermissionCheck.ReadWriteSubTree);

                    if (rkSub == null)
                        throw new InvalidOperationException();

                    try
                    {
                        rkSub.SetValue(DATAKEY, checkValue, RegistryValueKind.String);

                        rkSub.Flush();

                        // If the value cannot be read, GetValue returns null and ToString throws,
                        // which lands in the outer catch as false.
                        strtest = rkSub.GetValue(DATAKEY, null).ToString();
                    } // end try
                    finally
                    {
                        // Runs before the key is closed; passing false suppresses an error when
                        // the write never happened.
                        rkSub.DeleteValue(DATAKEY, false);
                    } // end finally
                } // end try
                finally
                {
                    if (rkSub != null)
                        rkSub.Close();
                } // end finally

                // Compared only after the key is closed, so cleanup has already run even when the
                // read-back differs.
                if (checkValue != strtest)
                    throw new InvalidOperationException();

                return true;
            } // end try
            catch
            {
                return false;
            } // end catch
        } // end RegistryExist
    } // end class
} // end namespace
