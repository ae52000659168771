using System;
using ObvaTec.Enums;

namespace ObvaTec.Licensing
{
    /// <summary>
    /// Holds information about a KeyInfoValue.
    /// </summary>
    public class KeyInfo
    {
        /// <summary>
        /// Gets the key index.
        /// </summary>
        public int Index { get; init; } = -1;

        /// <summary>
        /// Gets the vendor id.
        /// </summary>
        public int VendorId { get; init; } = -1;

        /// <summary>
        /// Gets the vendor name.
        /// </summary>
        public string VendorName { get; init; } = string.Empty;

        /// <summary>
        /// Gets the key's HASP name.
        /// </summary>
        public string HaspName { get; init; } = string.Empty;

        /// <summary>
        /// Gets the key's HASP id.
        /// </summary>
        public string HaspId { get; init; } = string.Empty;

        /// <summary>
        /// Gets the key type.
        /// </summary>
        public KeyType Type { get; init; }

        /// <summary>
        /// Gets the local for the <see cref="LocalName"/>.
        /// </summary>
        public string Local { get; init; } = string.Empty;

        /// <summary>
        /// Gets the local name.
        /// </summary>
        public string LocalName { get; init; } = string.Empty;

        /// <summary>
        /// Gets if the key is local or not.
        /// </summary>
        public bool IsLocal { get; init; } = true;

        /// <summary>
        /// Gets the firmware number.
        /// </summary>
        public string Firmware { get; init; } = string.Empty;

        /// <summary>
        /// Gets the limit for the licenses count.
        /// </summary>
        public int LoginLimit { get; init; } = -1;

        /// <summary>
        /// Gets if the key is cloned or not.
        /// </summary>
        public bool Cloned { get; init; }

        /// <summary>
        /// Gets the FQDN (Full Qualified Domain Name) for cloud based key.
        /// </summary>
        public string Fqdn { get; init; } = string.Empty;

        /// <summary>
        /// Gets if the key is detachable or not.
        /// </summary>
        public bool Detachable { get; init; }

        /// <summary>
        /// Gets if the key has products or not.
        /// </summary>
        public bool HasProducts { get; init; }

        /// <summary>
        /// Gets the addresses.
        /// </summary>
        public string Addresses { get; init; } = string.Empty;

        /// <summary>
        /// Gets if the key is disabled or not.
        /// </summary>
        public bool Disabled { get; init; }

        /// <summary>
        /// Gets the key host name.
        /// </summary>
        public string HostName { get; init; } = string.Empty;

        /// <summary>
        /// Gets the version.
        /// </summary>
        public Version Version { get; init; } = new Version(0, 0, 0);

        /// <summary>
        /// Gets the os name.
        /// </summary>
        public string OsName { get; init; } = string.Empty;

        /// <summary>
        /// Gets the os version.
        /// </summary>
        public string OsVersion { get; init; } = string.Empty;

        /// <summary>
        /// Gets the os architecture.
        /// </summary>
        public string OsArchitecture { get; init; } = string.Empty;

        /// <summary>
        /// Gets the uptime.
        /// </summary>
        public long UpTime { get; init; }

        /// <summary>
        /// Gets the server runtime.
        /// </summary>
        public string ServerRuntime { get; init; } = string.Empty;

        /// <summary>
        /// Gets the session count.
        /// </summary>
        public int SessionCount { get; init; }

        /// <summary>
        /// Gets if the key is disabled or not.
        /// </summary>
        public bool KeyDisabled { get; init; }

        /// <summary>
        /// Gets if the key is locked or not.
        /// </summary>
        public bool Locked { get; init; }

        /// <summary>
        /// Gets if the key is cloud based or not.
        /// </summary>
        public bool CloudBased { get; init; }
    }

    /// <summary>
    /// Holds information about a license value.
    /// </summary>
    public class LicenseInfo
    {
        /// <summary>
        /// Gets the license index.
        /// </summary>
        public int Index { get; init; } = -1;

        /// <summary>
        /// Gets the vendor id.
        /// </summary>
        public int VendorId { get; init; } = -1;

        /// <summary>
        /// Gets the vendor name.
        /// </summary>
        public string VendorName { get; init; } = string.Empty;

        /// <summary>
        /// Gets the key's HASP name.
        /// </summary>
        public string HaspName { get; init; } = string.Empty;

        /// <summary>
        /// Gets the key's HASP id.
        /// </summary>
        public string HaspId { get; init; } = string.Empty;

        /// <summary>
        /// Gets the file id.
        /// </summary>
        public string FileId { get; init; } = string.Empty;

        /// <summary>
        /// Gets the feature id.
        /// </summary>
        public int FeatureId { get; init; } = -1;

        /// <summary>
        /// Gets the feature name.
        /// </summary>
        public string FeatureName { get; init; } = string.Empty;

        /// <summary>
        /// Gets the product id.
        /// </summary>
        public int ProductId { get; init; } = -1;

        /// <summary>
        /// Gets the product name.
        /// </summary>
        public string ProductName { get; init; } = string.Empty;

        /// <summary>
        /// Gets the license type.
        /// </summary>
        public KeyType Type { get; init; }

        /// <summary>
        /// Gets the local for the <see cref="LocalName"/>.
        /// </summary>
        public string Local { get; init; } = string.Empty;

        /// <summary>
        /// Gets the local name.
        /// </summary>
        public string LocalName { get; init; } = string.Empty;

        /// <summary>
        /// Gets if the license is local or not.
        /// </summary>
        public bool IsLocal { get; init; } = true;

        /// <summary>
        /// Gets the local net text aka serialized string.
        /// </summary>
        public string LocalNetText { get; init; } = string.Empty;

        /// <summary>
        /// Gets the counting text.
        /// </summary>
        public string CountingText { get; init; } = string.Empty;

        /// <summary>
        /// Gets the license count currently in use.
        /// </summary>
        public int LoginCount { get; init; }

        /// <summary>
        /// Gets the license count limit.
        /// </summary>
        public int LoginLimit { get; init; } = -1;

        /// <summary>
        /// Gets the license count peek.
        /// </summary>
        public int LoginPeak { get; init; }

        /// <summary>
        /// Gets if the license is detachable or not.
        /// </summary>
        public bool Detachable { get; init; }

        /// <summary>
        /// Gets the license detach count.
        /// </summary>
        public int DetachedCount { get; init; } = -1;

        /// <summary>
        /// Gets if the license is locked or not.
        /// </summary>
        public bool Locked { get; init; }

        /// <summary>
        /// Gets if the license is disabled or not.
        /// </summary>
        public bool Disabled { get; init; }

        /// <summary>
        /// Gets if the license is expired or not.
        /// </summary>
        public bool Expired { get; init; }

        /// <summary>
        /// Gets if the license is unusable or not.
        /// </summary>
        public bool Unusable { get; init; }

        /// <summary>
        /// Gets the license type.
        /// </summary>
        public LicenseType LicenseType { get; init; }

        /// <summary>
        /// Gets the total time in seconds.
        /// </summary>
        public long? TotalTime { get; init; }

        /// <summary>
        /// Gets the total time in seconds as text.
        /// </summary>
        public string TotalTimeText { get; init; }

        /// <summary>
        /// Gets the start time length.
        /// </summary>
        public long? TimeStart { get; init; }

        /// <summary>
        /// Gets the start time as text.
        /// </summary>
        public string TimeStartText { get; init; }

        /// <summary>
        /// Gets the end time as text.
        /// </summary>
        public string TimeEndText { get; init; }

        /// <summary>
        /// Gets the session count.
        /// </summary>
        public int SessionCount { get; init; }
    }
}
