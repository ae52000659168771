using DevComponents.DotNetBar;
using Jalvavel.SqlServerInstall.SqlServerConfigFile;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Jalvavel.SqlServerInstall;

/// <summary>
/// Represents application class of Sql server installation wizard.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Installs a sql server: checks the machine and its system, chooses the newest version that
    /// fits it, checks that version's prerequisites, writes the configuration file, then gets the
    /// installation bits and runs their setup with it. A failing step ends in the error handler.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionOccurred;

        // Machine and OS check.
        if (MachineInfo.MachineInfo.GetMachineIsDomainController())
        {
            throw new NotSupportedException(Resources.Strings.ThisMachineCanNotBeDomainController);
        }
        OSVersionInfo.OSVersion os = OSVersionInfo.OSVersionInfo.GetOSVersion();

        // Version choice: the newest version that can be installed on this system.
        SqlServerVersionBase version = null;
        foreach (SqlServerVersion value in SqlServerVersionHelper.GetAllValues())
        {
            SqlServerVersionBase item = ItemFactory.CreateVersion(value);
            if (item.CheckOSVersion(os).Count > 0)
            {
                version = item;
            }
        }
        if (version == null)
        {
            throw new NotSupportedException("No SQL Server version can be installed on " + os + ".");
        }

        // Prerequisites.
        foreach (SqlServerPrerequisite prerequisite in version.GetPrerequisites())
        {
            foreach (FormPrerequisites.ItemValue value in prerequisite.Check().Items)
            {
                if (!value.Ok)
                {
                    throw new NotSupportedException(prerequisite.Label + ": " + value.Text);
                }
            }
        }

        // Configuration file.
        string configFileName = Path.Combine(Path.GetTempPath(), "ConfigurationFile.ini");
        ConfigFile configFile = new ConfigFile("[" + version.ConfigFileSectionName + "]");
        version.AddingFileKeys(configFile);
        configFile.Save(configFileName);

        // Install: the version's bits, then their setup with the configuration file.
        string workingDirectory = Path.Combine(Path.GetTempPath(), "SqlServerInstall");
        new SqlServerDownloader(version, workingDirectory).Donwload(DownloadSourceType.Http);
        string setupFileName = Path.Combine(workingDirectory, version.DirectoryName, "setup.exe");
        FileVersionInfo setupVersion = FileVersionInfo.GetVersionInfo(setupFileName);
        if (!version.CheckSetupFileVersion(new Version(setupVersion.FileMajorPart, setupVersion.FileMinorPart, setupVersion.FileBuildPart, setupVersion.FilePrivatePart)))
        {
            throw new InvalidDataException(setupFileName + " is not the setup of " + version.Name + ".");
        }
        using (Process setup = Process.Start(setupFileName, "/ConfigurationFile=\"" + configFileName + "\""))
        {
            setup.WaitForExit();
            if (setup.ExitCode != 0)
            {
                throw new InvalidOperationException(version.Name + " setup ended with exit code " + setup.ExitCode + ".");
            }
        }
    }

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
