using System.Management;

namespace Jalvavel.SqlServerInstall;

/// <summary>
/// The WMI namespace of the sql server instances.
/// </summary>
public partial class SqlServerInstance
{
    /// <summary>
    /// Returns the newest sql server management namespace of the local machine, or an empty string
    /// when there is none.
    /// </summary>
    private static string GetWmiNamespace()
    {
        string result = string.Empty;
        int newest = -1;
        try
        {
            ManagementClass namespaces = new ManagementClass(new ManagementScope(@"root\Microsoft\SqlServer"), new ManagementPath("__NAMESPACE"), null);
            foreach (ManagementObject ns in namespaces.GetInstances())
            {
                // ComputerManagement (2005), ComputerManagement10 ... ComputerManagement16: the
                // highest number is the newest.
                string name = ns["Name"].ToString();
                if (!name.StartsWith("ComputerManagement"))
                {
                    continue;
                }
                int number;
                int.TryParse(name.Substring("ComputerManagement".Length), out number);
                if (number > newest)
                {
                    newest = number;
                    result = @"root\Microsoft\SqlServer\" + name;
                }
            }
        }
        catch (ManagementException)
        {
        }
        return result;
    }
}
