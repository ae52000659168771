/*
 * Defines the shared base for the SQL Server version items: the types named in the OptionsItem
 * attributes each supply names, supported OS architectures, a prerequisite list and a setup-file
 * version check, while this class holds the SqlServerVersion value, display text, cloning, the
 * shared prerequisite factories and the common configuration keys. Each prerequisite pairs a
 * display name with a delegate that is not run when the prerequisite is built; when it runs, it
 * queries the machine and returns an ItemValue array with a pass flag and optional text. Clone
 * maps the stored Version back through ItemFactory to get a new instance of the matching version
 * type.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Windows.Forms;

using Jalvavel.SqlServerInstall.Controllers;
using Jalvavel.SqlServerInstall.SqlServerVersionItem;

namespace Jalvavel.SqlServerInstall
{
    [OptionsItem(typeof(SqlServer2012))]
    [OptionsItem(typeof(SqlServer2014))]
    [OptionsItem(typeof(SqlServer2016))]
    [OptionsItem(typeof(SqlServer2017))]
    [OptionsItem(typeof(SqlServer2019))]
    [OptionsItem(typeof(SqlServer2022))]
    public abstract class SqlServerVersionBase : IOptionsItem<SqlServerVersion>, ICloneable
    {
        /// <summary>
        /// Controls that display objects through ToString show the version's Name, such as "SQL
        /// Server 2012".
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        public virtual object Clone()
        {
            // Scans every SqlServerVersion value for the one equal to Version and asks ItemFactory
            // for a new instance of it; when nothing matches, the loop ends and null is returned
            // instead of an exception being thrown.
            SqlServerVersion[] versions = SqlServerVersionHelper.GetAllValues();
            for (int i = 0; i < versions.Length; i++)
            {
                if (versions[i] == this.Version)
                    return ItemFactory.CreateVersion(versions[i]);
            }

            return null;
        }

        /// <summary>
        /// Explicit interface implementation, so Version is exposed as the option's Value only when
        /// the object is used through IOptionsItem&lt;SqlServerVersion&gt;.
        /// </summary>
        SqlServerVersion IOptionsItem<SqlServerVersion>.Value => this.Version;

        public abstract string DirectoryName { get; }
        public abstract string Name { get; }
        public abstract string ConfigFileSectionName { get; }
        public abstract string DefaultInstanceName { get; }

        public abstract bool ManagementStudioIncluded { get; }

        /// <summary>
        /// Set once by the constructor and read-only afterwards; each derived class passes its own
        /// enum value.
        /// </summary>
        public SqlServerVersion Version { get; }

        public SqlServerVersionBase(SqlServerVersion version)
        {
            this.Version = version;
        }

        /// <summary>
        /// Returns the architectures this version can be installed for on the given OS; the derived
        /// classes return an empty list when the OS is not supported.
        /// </summary>
        public abstract List<OSVersionInfo.SoftwareArchitecture> CheckOSVersion(OSVersionInfo.OSVersion version);

        public abstract List<SqlServerPrerequisite> GetPrerequisites();

        /// <summary>
        /// Passes on a workstation or on a server that is not a domain controller; a domain
        /// controller or an unknown system fails with a message that the machine cannot be a
        /// domain controller.
        /// </summary>
        public static SqlServerPrerequisite GetMachineDomainControllerPrequisit()
        {
            return new SqlServerPrerequisite(Resources.Strings.DomainController, delegate ()
            {
                // The OS is queried each time the delegate runs, not when the prerequisite is
                // created.
                OSVersionInfo.OSVersion v = OSVersionInfo.OSVersionInfo.GetOSVersion();
                FormPrerequisites.ItemValue[] result;

                if (v.ProductType == OSVersionInfo.OSProductType.Workstation || v.ProductType == OSVersionInfo.OSProductType.Server)
                    result = new FormPrerequisites.ItemValue[] { new FormPrerequisites.ItemValue(true) };
                else
                    result = new FormPrerequisites.ItemValue[] { new FormPrerequisites.ItemValue(false, Resources.Strings.ThisMachineCanNotBeDomainController) };

                return result;
            });
        }

        public static SqlServerPrerequisite GetFrameworkVersionPrequisit(FrameworkVersion version, int? servicePack = null)
        {
            // The display name is computed immediately from the framework version and optional
            // service pack, while the installation check is deferred to the delegate.
            string name = FormPrerequisites.GetString(version, servicePack);
            PrerequisitChecking method = delegate ()
            {
                FormPrerequisites.ItemValue[] result;

                if (FrameworkVersionHelper.IsIstalled(version))
                {
                    // The pass flag depends only on whether the framework is installed;
                    // servicePack only decides whether the text adds the detected number, e.g. V35
                    // with servicePack 1 and detected service pack 1 gives the Installed text
                    // followed by " (" + SP text + "1)".
                    bool b = servicePack != null;
                    int num = FrameworkVersionHelper.GetSevicePack(version);
                    result = new FormPrerequisites.ItemValue[] { new FormPrerequisites.ItemValue(true, string.Concat(Resources.Strings.Installed, ((b) ? " (" + Resources.Strings.SP + num + ")" : ""))) };
                }
                else
                {
                    result = new FormPrerequisites.ItemValue[] { new FormPrerequisites.ItemValue(false, Resources.Strings.NotInstalled) };
                }

                return result;
            };
            return new SqlServerPrerequisite(name, method);
        }

        public static SqlServerPrerequisite GetPowershell2Prequisit()
        {
            PrerequisitChecking method = delegate ()
            {
                OSVersionInfo.OSVersion ver = OSVersionInfo.OSVersionInfo.GetOSVersion();
                FormPrerequisites.ItemValue[] result;

                // Passes on any OS whose WindowsName orders before Windows8, or on an X64
                // architecture; Windows 8 or later with any other architecture fails with the X86
                // message, which relies on the enum's declaration order.
                if (ver.Name < OSVersionInfo.WindowsName.Windows8 || ver.Architecture == OSVersionInfo.SoftwareArchitecture.X64)
                    result = new FormPrerequisites.ItemValue[] { new FormPrerequisites.ItemValue(true) };
                else
                    result = new FormPrerequisites.ItemValue[] { new FormPrerequisites.ItemValue(false, Resources.Strings.X86IsNotSupported) };

                return result;
            };

            return new SqlServerPrerequisite("Windows PowerShell 2.0", method);
        }

        public abstract bool CheckSetupFileVersion(Version version);

        /// <summary>
        /// Adds the keys that the configuration file of every version holds: the install action
        /// and the instance, which is the version's default instance when no name is given.
        /// </summary>
        public virtual void AddingFileKeys(SqlServerConfigFile.ConfigFile configFile, string instanceName = null)
        {
            // A null or empty name falls back to the version's default, e.g. "MSSQL11" for SQL
            // Server 2012.
            if (string.IsNullOrEmpty(instanceName))
                instanceName = this.DefaultInstanceName;

            configFile.AddStringKey("ACTION", "Install");
            configFile.AddStringKey("INSTANCENAME", instanceName);
            // INSTANCEID is always written with the same value as INSTANCENAME.
            configFile.AddStringKey("INSTANCEID", instanceName);
        }
    }
}
