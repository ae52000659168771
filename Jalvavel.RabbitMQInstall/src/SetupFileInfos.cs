/*
 * Holds one installer entry: file name, display name, arguments, and an optional product name and
 * version. The version classes match Name and compare Version when checking setup files.
 */
using System;

namespace Jalvavel.RabbitMQInstall
{
    public class SetupFileInfos
    {
        public string Name { get; internal set; }
        public string Arguments { get; internal set; }
        public string DisplayName { get; internal set; }
        public string ProductName { get; internal set; }
        public Version Version { get; internal set; }

        public SetupFileInfos(string fileName, string displayName, string arguments, string productName = null, Version version = null)
        {
            this.Name = fileName;
            // A null or empty display name falls back to the file name.
            this.DisplayName = string.IsNullOrEmpty(displayName) ? fileName : displayName;
            this.Arguments = arguments;
            this.ProductName = productName;
            this.Version = version;
        }
    }
}
