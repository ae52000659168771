using System.Globalization;
using System.Resources;

namespace Jalvavel.InterfaceService
{
    /// <summary>
    /// The service's texts (SignalR log lines, the alternate response header, the installer's messages, the parameter
    /// file's folder and extension), read by name from the assembly's "Jalvavel.InterfaceService.MessageServiceRequestAction"
    /// resources as a designer class does. The resource file did not come with the commit: the texts each their own name in
    /// words (chosen); the header, the service's name, the URL prefix and the file's folder and extension are looked up
    /// there, which fails at run time.
    /// </summary>
    internal static class MessageServiceRequestAction
    {
        private static readonly ResourceManager Resources = new ResourceManager("Jalvavel.InterfaceService.MessageServiceRequestAction", typeof(MessageServiceRequestAction).Assembly);

        private static string Get(string name) => Resources.GetString(name, CultureInfo.CurrentUICulture);

        internal static string alternate_name => Get(nameof(alternate_name));

        internal static string alternate_value => Get(nameof(alternate_value));

        // then the user, signalr_says, the message, signalr_end
        internal static string signalr_user => "User ";

        internal static string signalr_says => " says: ";

        internal static string signalr_end => ".";

        // the message follows
        internal static string signalr_command_transfer => "Command transferred: ";

        internal static string serviceinstaller_description => "Receives the PLM's message requests and hands them on to the workstations";

        internal static string serviceinstaller_displayname => "PLM interface service";

        internal static string serviceinstaller_servicename => Get(nameof(serviceinstaller_servicename));

        // the port follows
        internal static string serviceinstaller_portnumber => "Port number: ";

        internal static string serviceinstaller_add => Get(nameof(serviceinstaller_add));

        internal static string serviceinstaller_done => "Done";

        // the port follows
        internal static string serviceinstaller_signalrportnumber => "SignalR port number: ";

        internal static string config => Get(nameof(config));

        internal static string json => Get(nameof(json));
    }
}
