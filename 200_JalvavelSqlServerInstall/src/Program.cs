using DevComponents.DotNetBar;
using System;
using System.Text;
using System.Windows.Forms;

namespace Jalvavel.SqlServerInstall;

/// <summary>
/// Represents application class of Sql server installation wizard.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Handles unhanled exception at the application level.
    /// </summary>
    /// <param name="sender"> Object that represents event sender. </param>
    /// <param name="e"> Exception object. </param>
    private static void UnhandledExceptionOccurred(object sender, UnhandledExceptionEventArgs e)
    {
        Exception exception = e.ExceptionObject as Exception;
        StringBuilder message = new StringBuilder();
        // Application.ProductName is read from the assembly attributes of the running program.
        message.AppendLine("An unhandled error has occurred in " + Application.ProductName + ":");
        message.AppendLine("Error message:");
        message.AppendLine(exception.Message);
        // Only the first level of inner exception is reported. Deeper inner exceptions are left
        // out of the message.
        if (exception.InnerException != null)
        {
            message.AppendLine("Inner exception");
            message.AppendLine(exception.InnerException.Message);
        }
        message.AppendLine("Stack trace:");
        message.AppendLine(exception.StackTrace);
        // Showing the box does not mark the error as handled, because the event arguments offer no
        // such option.
        MessageBoxEx.Show(message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }
}
