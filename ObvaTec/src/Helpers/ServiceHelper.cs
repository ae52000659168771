/*
 * Installs and removes Windows services by running sc.exe elevated through the runas verb and
 * waiting for it to exit. Install maps the chosen account to an sc obj= option and creates an
 * auto-start service. If a description was given, it then runs sc a second time to set it. A
 * process that fails to start or exits nonzero raises InvalidOperationException, so a failed
 * create stops before the description step.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using ObvaTec.Enums;

namespace ObvaTec.Helpers;

public static class ServiceHelper
{
    public static void InstallService(string path, string serviceName, string[] args, ServiceAccount? serviceAccount = ServiceAccount.NetworkService, string? serviceDescription = null)
    {
        // Null and NetworkService both pick the network service account. LocalSystem,
        // CurrentWindowsUser and other values add no obj= option, leaving the account to sc's
        // default.
        var account = serviceAccount switch
        {
            null => "obj= \"NT AUTHORITY\\NetworkService\"",
            ServiceAccount.NetworkService => "obj= \"NT AUTHORITY\\NetworkService\"",
            ServiceAccount.LocalService => "obj= \"NT AUTHORITY\\LocalService\"",
            ServiceAccount.LocalSystem => string.Empty,
            ServiceAccount.CurrentWindowsUser => string.Empty,
            _ => string.Empty
        };

        // UseShellExecute is needed for the runas verb to request elevation. The binpath quotes
        // the executable path, appends args joined by spaces, and then escapes the whole so it
        // fits inside one quoted sc argument. The display name comes from serviceDescription and
        // is empty when that is null.
        var processInfo = new ProcessStartInfo
        {
            UseShellExecute = true,
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Hidden,
            Verb = "runas",
            FileName = "sc.exe",
            Arguments = $"create \"{EscapeArgument(serviceName)}\" binpath= \"{EscapeArgument($"\"{path}\" {string.Join(" ", args)}")}\" start= auto displayname= \"{EscapeArgument(serviceDescription)}\"" + (string.IsNullOrEmpty(account) ? string.Empty : " " + account)
        };

        using var process = System.Diagnostics.Process.Start(processInfo);

        if (process == null)
        {
            throw new InvalidOperationException("Failed to start process.");
        }

        // The exit code can be read only after the wait, and the description step needs the
        // service to exist already.
        process.WaitForExit();

        if (process.ExitCode != 0)
        {
            throw new InvalidOperationException($"Service installation failed with exit code {process.ExitCode}");
        }

        if (serviceDescription != null)
        {
            var descProcessInfo = new ProcessStartInfo
            {
                UseShellExecute = true,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Verb = "runas",
                FileName = "sc.exe",
                Arguments = $"description \"{EscapeArgument(serviceName)}\" \"{EscapeArgument(serviceDescription)}\""
            };

            using var descProcess = System.Diagnostics.Process.Start(descProcessInfo);

            if (descProcess == null)
            {
                throw new InvalidOperationException("Failed to start process.");
            }

            descProcess.WaitForExit();

            if (descProcess.ExitCode != 0)
            {
                throw new InvalidOperationException($"Service installation failed with exit code {descProcess.ExitCode}");
            }
        }
    }

    public static void UninstallService(string serviceName)
    {
        using var processInfo = System.Diagnostics.Process.Start(new ProcessStartInfo
        {
            UseShellExecute = true,
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Hidden,
            Verb = "runas",
            FileName = "sc.exe",
            Arguments = $"delete \"{EscapeArgument(serviceName)}\""
        });

        if (processInfo == null)
        {
            throw new InvalidOperationException("Failed to start process.");
        }

        processInfo.WaitForExit();

        if (processInfo.ExitCode != 0)
        {
            throw new InvalidOperationException($"Service uninstallation failed with exit code {processInfo.ExitCode}");
        }
    }

    /// <summary>
    /// Escapes a value for placement inside double quotes on the command line; null or empty input
    /// gives an empty string. Backslashes before a quote are doubled and the quote is escaped, so
    /// a\"b becomes a\\\"b. Trailing backslashes are then doubled so they cannot escape the closing
    /// quote that the caller adds.
    /// </summary>
    private static string EscapeArgument(string? value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }

        var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
        return Regex.Replace(escaped, @"(\\+)$", "$1$1");
    }
}
