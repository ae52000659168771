/*
 * Tells whether the local machine is one of its domain's controllers. It builds the machine's
 * fully qualified name in lowercase and looks for it among the lowercased names of the domain's
 * controllers. It returns false when there is no current domain or when listing the controllers
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices.ActiveDirectory;

namespace Jalvavel.SqlServerInstall.MachineInfo
{
    class MachineInfo
    {
        internal static bool GetMachineIsDomainController()
        {
            System.DirectoryServices.ActiveDirectory.Domain domain = null;

            try
            {
                // GetCurrentDomain throws when the machine is not joined to a domain, and the
                // empty catch ignores that, so domain stays null and the method returns false.
                domain = System.DirectoryServices.ActiveDirectory.Domain.GetCurrentDomain();
            }
            catch
            {

            }

            if (domain == null)
                return false;

            // For machine "SQL01" in domain "corp.local" this gives "sql01.corp.local", the same
            // form as the controller names collected below.
            string sMachineName = string.Format(@"{0}.{1}", System.Environment.MachineName, domain.ToString()).ToLower();

            List<string> DcList = new List<string>();

            string RetString = "";

            try
            {
                foreach (DomainController dc in domain.DomainControllers)
                {
                    using (dc)
                    {
                        RetString = dc.Name.ToLower();

                        DcList.Add(RetString);
                    }
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on the failure return as well as on success, so the domain object is always
                // released.
                domain.Dispose();
            }


            return DcList.Contains(sMachineName);
        }
    }
}
