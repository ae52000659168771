using System.Management;
using System;
using System.Collections.Generic;
namespace Jalvavel.SqlServerInstall;
/// <summary>
/// Represents sql server instance information.
/// </summary>
public partial class SqlServerInstance
{
    #region Properties
    /// <summary>
    /// Gets the instance name.
    /// </summary>
    public string InstanceName
    {
        get
        {
            return instanceName;
        }
    }
    /// <summary>
    /// Gets the sql server service name.
    /// </summary>
    public string ServiceName
    {
        get
        {
            return serviceName;
        }
    }
    /// <summary>
    /// Gets the sql server version.
    /// </summary>
    public string Version
    {
        get
        {
            return version;
        }
    }
    /// <summary>
    /// Gets the sql server edition
    /// </summary>
    public string Edition
    {
        get
        {
            return edition;
        }
    }
    #endregion
    /// <summary>
    /// Initializes a new instance of SqlServerInstance class.
    /// </summary>
    /// <param name="instanceName"> Instance name. </param>
    /// <param name="serviceName"> Sql server service name. </param>
    /// <param name="version"> Sql server version. </param>
    /// <param name="edition"> Sql server edition. </param>
    private SqlServerInstance(string instanceName, string serviceName, string version, string edition)
    {
        this.instanceName = instanceName;
        this.serviceName = serviceName;
        this.version = version;
        this.edition = edition;
    }
    /// <summary>
    /// Returns all sql server instances installed in the local machine.
    /// </summary>
    public static SqlServerInstance[] GetAllInstances()
    {
        List<SqlServerInstance> instances = new List<SqlServerInstance>();
        string wmiNamespace = GetWmiNamespace();
        // Without a namespace nothing can be queried, so an empty array is returned rather than
        // null.
        if (string.Equals(wmiNamespace, string.Empty))
        {
            return instances.ToArray();
        }
        // The pattern only matches service names that contain '$'. The default instance service,
        // MSSQLSERVER, therefore does not match this query.
        string WQLQuery = string.Format("Select * From Win32_Service Where Name Like 'MSSQL$%'");
        ManagementObjectSearcher searchProcedure = new ManagementObjectSearcher(wmiNamespace, WQLQuery);
        try
        {
            // Any WMI failure on this first query is swallowed and gives an empty array. The query
            // runs again below for the enumeration, so that second run is not covered by this
            // catch.
            if (searchProcedure.Get().Count == 0)
            {
                return instances.ToArray();
            }
        }
        catch
        {
            return instances.ToArray();
        }
        foreach (ManagementObject wmiService in searchProcedure.Get())
        {
            string servceName = wmiService["Name"].ToString();
            string instanceName = GetInstanceName(servceName);
            string version = GetWmiProperty(servceName, wmiNamespace, "Version");
            string edition = GetWmiProperty(servceName, wmiNamespace, "SkuName");
            SqlServerInstance instance = new SqlServerInstance(instanceName, servceName, version, edition);
            instances.Add(instance);
        }
        return instances.ToArray();
    }
    /// <summary>
    /// Returns instance name from a sql server service name.
    /// </summary>
    /// <param name="serviceName"> Sql server service name. </param>
    /// <returns> Instance name. </returns>
    private static string GetInstanceName(string serviceName)
    {
        if (!string.IsNullOrEmpty(serviceName))
        {
            // The default instance name is returned unchanged.
            if (string.Equals(serviceName, "MSSQLSERVER", StringComparison.OrdinalIgnoreCase))
            {
                return serviceName;
            }
            else
            {
                // Takes the text after the first '$'. For example, "MSSQL$SQLEXPRESS" gives
                // "SQLEXPRESS". With no '$', IndexOf returns -1 and the whole name comes back.
                return serviceName.Substring(serviceName.IndexOf('$') + 1, serviceName.Length - serviceName.IndexOf('$') - 1);
            }
        }
        else
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// Gets sql server instance information prop with the specified property name.
    /// </summary>
    /// <param name="serviceName"> Sql server service name to query the sql server information for. </param>
    /// <param name="wmiNamespace"> Wmi namespace. </param>
    /// <param name="propertyName"> Property name e.g. Version or Edition. </param>
    /// <returns> Property value. </returns>
    private static string GetWmiProperty(string serviceName, string wmiNamespace, string propertyName)
    {
        string propertyValue = string.Empty;
        string WQLQuery = string.Format("SELECT * FROM SqlServiceAdvancedProperty WHERE SQLServiceType = 1 AND PropertyName = '{0}' AND ServiceName = '{1}'", EscapeWqlValue(propertyName), EscapeWqlValue(serviceName));
        ManagementObjectSearcher searcher = new ManagementObjectSearcher(wmiNamespace, WQLQuery);
        using (ManagementObjectCollection.ManagementObjectEnumerator mo = searcher.Get().GetEnumerator())
        {
            // When several objects match, the last value wins. When none match, the result stays
            // an empty string.
            while (mo.MoveNext())
            {
                string value = ((ManagementObject)mo.Current)["PropertyStrValue"].ToString();
                propertyValue = value;
            }
        }
        return propertyValue;
    }
    /// <summary>
    /// Escapes a value so that it can be used inside a quoted WQL string literal.
    /// </summary>
    /// <param name="value"> Value to escape. </param>
    /// <returns> Escaped value. </returns>
    private static string EscapeWqlValue(string value)
    {
        // A null value passes through unchanged, and string.Format renders it as empty text.
        if (value == null)
        {
            return null;
        }
        // Backslashes are doubled first, so the backslash added before each quote is not doubled
        // again. For example, O'B\ becomes O\'B\\.
        return value.Replace("\\", "\\\\").Replace("'", "\\'");
    }
    #region Fields
    /// <summary>
    /// Instance name.
    /// </summary>
    private string instanceName;
    /// <summary>
    /// Sql server service name.
    /// </summary>
    private string serviceName;
    /// <summary>
    /// Sql server version.
    /// </summary>
    private string version;
    /// <summary>
    /// Sql server edition.
    /// </summary>
    private string edition;
    #endregion
}
