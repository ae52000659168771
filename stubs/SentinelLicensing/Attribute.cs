// Stand-in for SentinelLicensing (Sentinel RMS Unified API for .NET): the attributes an application
// context is created with; they are kept here and handed to the native library with the context.
using System.Collections.Generic;

namespace com.fenrotia.licensing
{
    public class Attribute
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public Attribute SetAttribute(string key, string value)
        {
            Values[key] = value;
            return this;
        }

        public Attribute SetContactServer(string serverName, int port)
        {
            Values["contact_server"] = serverName;
            Values["contact_server_port"] = port.ToString();
            return this;
        }
    }
}
