using Jalvavel.SqlServerInstall.Controllers;
using System;
namespace Jalvavel.SqlServerInstall;
/// <summary>
/// Represents sql server prequisites.
/// </summary>
public class SqlServerPrerequisite
{
    /// <summary>
    /// Gets a string describes the prerequisite.
    /// </summary>
    public string Label
    {
        get
        {
            return label;
        }
    }
    #region Fields
    /// <summary>
    /// Prequisite label.
    /// </summary>
    private string label = string.Empty;
    /// <summary>
    /// Prerequisite checking delegate.
    /// </summary>
    private PrerequisitChecking checking;
    #endregion
    /// <summary>
    /// Initializes an instance of SqlServerPrerequisite class.
    /// </summary>
    /// <param name="label"> Label describes the prerequisite. </param>
    /// <param name="checking"> The method to be called when checking the prequisite to see if it meets specific conditions. </param>
    public SqlServerPrerequisite(string label, PrerequisitChecking checking)
    {
        // The delegate is validated first, so when both arguments are invalid the error names
        // checking.
        if (checking == null)
        {
            throw new ArgumentNullException("checking");
        }
        // An empty label is rejected as well as a null one, and both are reported as
        // ArgumentNullException.
        if (!string.IsNullOrEmpty(label))
        {
            this.label = label;
            this.checking = checking;
        }
        else
        {
            throw new ArgumentNullException("label");
        }
    }
    /// <summary>
    /// Checks the prerequisite.
    /// </summary>
    public SqlServerPrerequisiteState Check()
    {
        // The result is not cached. Each call runs the delegate again, and any exception it throws
        // reaches the caller.
        return checking();
    }
}
