using System.Linq;
using System.Net;
using System.Net.Sockets;
using ValvoNia.UI;

namespace Jalvavel.Setup.Assist
{
    public partial class FormSetupAssistMain : SpOffice2007Form
    {
        /// <summary>
        /// The product's built-in SQL login, which ValidateServer creates when the stored credentials
        /// are the default ones (its log names it "win2000").
        /// </summary>
        private static string DefaultUserId => "win2000";

        /// <summary>
        /// The fixed password of the built-in login. Its value is in no part of the tree; no password is
        /// made up, so the default stays empty until the product's own is put here.
        /// </summary>
        private static string DefaultPassword => string.Empty;

        /// <summary>
        /// The first IPv4 address of this machine, registered with its unique computer id; empty when
        /// the machine has none.
        /// </summary>
        private static string GetLocalIpAddress()
        {
            IPAddress address = Dns.GetHostEntry(Dns.GetHostName()).AddressList
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            return address?.ToString() ?? string.Empty;
        }
    }
}
