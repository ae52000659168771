/*
 * Connection options whose URL setter also works out the operating mode, host and port from the
 * URL scheme. OpMode, IPAddress and IPPort are read-only and change only when URL is assigned.
 */
namespace Jalvavel.Interfaces.SollaVio.API
{
    using Jalvavel.Processes.Api.Model.Link;
    using System;

    [Serializable]
    public abstract class FsApiBaseOptions : LinkOptions
    {
        private string url = string.Empty;
        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                try
                {
                    var uri = new Uri(url);
                    // nameof(OpMode.HTTP) gives "HTTP", which is compared with the upper-cased
                    // scheme, and HTTPS maps to the same mode.
                    switch (uri.Scheme.ToUpper())
                    {
                        case nameof(OpMode.HTTP):
                        case "HTTPS":
                            opMode = OpMode.HTTP;
                            break;
                        case nameof(OpMode.TCP):
                            opMode = OpMode.TCP;
                            ipAddress = uri.Host;
                            // Uri.Port is -1 for schemes without a known default, so an omitted
                            // port falls back to 9154.
                            ipPort = uri.Port > 0 ? uri.Port : 9154;
                            break;
                        case "DIR":
                            opMode = OpMode.Direct;
                            ipAddress = uri.Host;
                            ipPort = uri.Port > 0 ? uri.Port : 3306;
                            break;
                        default:
                            opMode = OpMode.Unknown;
                            break;
                    }
                }
                catch
                {
                    // An empty or null URL makes Uri throw, which selects Direct, while any other
                    // unparsable text selects Unknown. IPAddress and IPPort keep their earlier
                    // values in the HTTP, Unknown and failure cases.
                    opMode = string.IsNullOrWhiteSpace(url) ? OpMode.Direct : OpMode.Unknown;
                }
            }
        }

        private string userName = string.Empty;
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        private string password = string.Empty;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        private OpMode opMode = OpMode.Unknown;
        public OpMode OpMode { get { return opMode; } }

        private string ipAddress = string.Empty;
        public string IPAddress { get { return ipAddress; } }

        private int ipPort = 9154;
        public int IPPort { get { return ipPort; } }

        protected FsApiBaseOptions() : base()
        {
            
        }
    }
}
