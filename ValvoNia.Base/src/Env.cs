/*
 * Builds a client machine identifier string from an environment variable, whether the process is
 * interactive, and the current Windows identity. Without the variable, interactive processes get a
 * "UI::" form and others a "SRV(...)" form naming the running account. A set variable either
 * matches one fixed value or falls through to an "ENV(...)" form that also carries USERNAME.
 */
using System;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.Principal;

namespace ValvoNia.Base
{
    /// <summary>
    /// Represents environment APIs.
    /// </summary>
    [Obfuscation(Feature = "stringencryption", Exclude = true)]
    internal static class Env
    {
        /// <summary>
        /// Gets client machine identifier.
        /// </summary>
        public static string MachineID
        {
            get
            {
                // get envionment variable

                string ID = Environment.GetEnvironmentVariable("SpectrumClientID");
                // A missing variable picks the result from how the process runs; a present one is
                // checked against a single fixed value.
                if (ID == null)
                {
                    if (Environment.UserInteractive)
                    {
                        return string.Format("UI::{0}", Environment.MachineName);
                    }
                    else
                    {
                        // retrieve from windows identity
                        WindowsIdentity item = WindowsIdentity.GetCurrent();
                        if (item != null)
                        {
                            return string.Format("SRV({0}):{1}", item.Name, Environment.MachineName);
                        }
                        else
                        {
                            return string.Format("SRV(SYSTEM):{0}", Environment.MachineName);
                        }
                    }
                }
                else
                {
                    // string comparison
                    if (ID == "{44ee9dc4-d804-4400-89b2-33f72c03968f}")
                    {
                        return string.Format("{0}(WAC)", Environment.MachineName);
                    }
                }

                // Reached only when the variable is set but differs from that value, e.g. "abc",
                // user "jo", machine "PC1" gives "ENV(abc=jo):PC1".
                return string.Format("ENV({0}={1}):{2}", Environment.GetEnvironmentVariable("SpectrumClientID"), Environment.GetEnvironmentVariable("USERNAME"), Environment.MachineName);
            }
        }
    }
}
