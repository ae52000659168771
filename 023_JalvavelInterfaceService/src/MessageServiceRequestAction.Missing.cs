using System.Globalization;
using System.Resources;

namespace Jalvavel.InterfaceService
{
    /// <summary>
    /// The service's texts (SignalR log lines, the alternate response header, the installer's messages, the parameter
    /// file's folder and extension), read by name from the assembly's "Jalvavel.InterfaceService.MessageServiceRequestAction"
    /// resources as a designer class does. The resource file did not come with the commit, so a lookup fails at run time.
    /// </summary>
    internal static class MessageServiceRequestAction
    {
        private static readonly ResourceManager Resources = new ResourceManager("Jalvavel.InterfaceService.MessageServiceRequestAction", typeof(MessageServiceRequestAction).Assembly);

        private static string Get(string name) => Resources.GetString(name, CultureInfo.CurrentUICulture);

        internal static string alternate_name => Get(nameof(alternate_name));

        internal static string alternate_value => Get(nameof(alternate_value));

        internal static string signalr_user => Get(nameof(signalr_user));

        internal static string signalr_says => Get(nameof(signalr_says));

        internal static string signalr_end => Get(nameof(signalr_end));

        internal static string signalr_command_transfer => Get(nameof(signalr_command_transfer));

        internal static string serviceinstaller_description => Get(nameof(serviceinstaller_description));

        internal static string serviceinstaller_displayname => Get(nameof(serviceinstaller_displayname));

        internal static string serviceinstaller_servicename => Get(nameof(serviceinstaller_servicename));

        internal static string serviceinstaller_portnumber => Get(nameof(serviceinstaller_portnumber));

        internal static string serviceinstaller_add => Get(nameof(serviceinstaller_add));

        internal static string serviceinstaller_done => Get(nameof(serviceinstaller_done));

        internal static string serviceinstaller_signalrportnumber => Get(nameof(serviceinstaller_signalrportnumber));

        internal static string config => Get(nameof(config));

        internal static string json => Get(nameof(json));
    }
}
