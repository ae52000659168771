/*
 * Wraps one installed Windows Installer product, identified by its product code, and reads its
 * details from msi.dll on demand. Each property getter passes the stored code and a property name
 * from PropName to MSI.GetProperty, so every read is a fresh native query with nothing cached. A
 * read fails with an MSIException whenever MsiGetProductInfo returns non-zero. Enumerate is the
 * entry point that yields one wrapper per product code found in the machine, per-user unmanaged
 * and per-user managed contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Base.MSI
{
    public class InstalledProduct
    {
        /// <summary>
        /// Assigned only by the constructor and never changed, so every property of one instance
        /// queries the same product.
        /// </summary>
        string _GUID;
        public string Guid { get { return _GUID; } }
        /// <summary>
        /// Each string is the literal property name handed to MsiGetProductInfo and is spelled the
        /// same as its field. A misspelled value here would surface only as an MSIException when
        /// the matching getter runs.
        /// </summary>
        static class PropName
        {
            public static readonly string InstalledProductName = "InstalledProductName";
            public static readonly string VersionString = "VersionString";
            public static readonly string HelpLink = "HelpLink";
            public static readonly string HelpTelephone = "HelpTelephone";
            public static readonly string InstallLocation = "InstallLocation";
            public static readonly string InstallSource = "InstallSource";
            public static readonly string InstallDate = "InstallDate";
            public static readonly string Publisher = "Publisher";
            public static readonly string LocalPackage = "LocalPackage";
            public static readonly string URLInfoAbout = "URLInfoAbout";
            public static readonly string URLUpdateInfo = "URLUpdateInfo";
            public static readonly string VersionMinor = "VersionMinor";
            public static readonly string VersionMajor = "VersionMajor";
            public static readonly string ProductID = "ProductID";
            public static readonly string RegCompany = "RegCompany";
            public static readonly string RegOwner = "RegOwner";
            public static readonly string Uninstallable = "Uninstallable";
            public static readonly string State = "State";
            public static readonly string PatchType = "PatchType";
            public static readonly string LUAEnabled = "LUAEnabled";
            public static readonly string DisplayName = "DisplayName";
            public static readonly string MoreInfoURL = "MoreInfoURL";
            public static readonly string LastUsedSource = "LastUsedSource";
            public static readonly string LastUsedType = "LastUsedType";
            public static readonly string MediaPackagePath = "MediaPackagePath";
            public static readonly string DiskPrompt = "DiskPrompt";
        }

        /// <summary>
        /// As with every getter below, each access makes two native calls: one to learn the length
        /// and one to fill the buffer. Reading the same property twice therefore costs twice, and
        /// the value can differ if the product changes in between.
        /// </summary>
        public string InstalledProductName
        {
            get { return MSI.GetProperty(_GUID, PropName.InstalledProductName); }
        }

        public string VersionString
        {
            get { return MSI.GetProperty(_GUID, PropName.VersionString); }
        }

        public string HelpLink
        {
            get { return MSI.GetProperty(_GUID, PropName.HelpLink); }

        }

        public string HelpTelephone
        {
            get { return MSI.GetProperty(_GUID, PropName.HelpTelephone); }
        }

        public string InstallLocation
        {
            get
            {
                // MSI.GetProperty returns a string with trailing NULs trimmed, or throws; it does
                // not return a failure value.
                string instLocation = MSI.GetProperty(_GUID, PropName.InstallLocation);
                if (instLocation == null) return instLocation;
                if (instLocation.Contains("file:///"))
                    return instLocation.Replace("file:///", string.Empty);
                return instLocation;
            }
        }

        public string InstallSource
        {
            get { return MSI.GetProperty(_GUID, PropName.InstallSource); }
        }

        /// <summary>
        /// Returned exactly as the installer reports it; no date parsing is done here.
        /// </summary>
        public string InstallDate
        {
            get { return MSI.GetProperty(_GUID, PropName.InstallDate); }
        }

        public string Publisher
        {
            get { return MSI.GetProperty(_GUID, PropName.Publisher); }
        }

        public string LocalPackage
        {
            get { return MSI.GetProperty(_GUID, PropName.LocalPackage); }
        }

        public string URLInfoAbout
        {
            get { return MSI.GetProperty(_GUID, PropName.URLInfoAbout); }
        }

        public string URLUpdateInfo
        {
            get { return MSI.GetProperty(_GUID, PropName.URLUpdateInfo); }
        }

        public string VersionMinor
        {
            get { return MSI.GetProperty(_GUID, PropName.VersionMinor); }
        }

        public string VersionMajor
        {
            get { return MSI.GetProperty(_GUID, PropName.VersionMajor); }
        }

        public string ProductID
        {
            get { return MSI.GetProperty(_GUID, PropName.ProductID); }
        }

        public string RegCompany
        {
            get { return MSI.GetProperty(_GUID, PropName.RegCompany); }
        }

        public string RegOwner
        {
            get { return MSI.GetProperty(_GUID, PropName.RegOwner); }
        }

        public string Uninstallable
        {
            get { return MSI.GetProperty(_GUID, PropName.Uninstallable); }
        }

        public string State
        {
            get { return MSI.GetProperty(_GUID, PropName.State); }
        }

        public string PatchType
        {
            get { return MSI.GetProperty(_GUID, PropName.PatchType); }
        }

        public string LUAEnabled
        {
            get { return MSI.GetProperty(_GUID, PropName.LUAEnabled); }
        }

        public string DisplayName
        {
            get { return MSI.GetProperty(_GUID, PropName.DisplayName); }
        }

        public string MoreInfoURL
        {
            get { return MSI.GetProperty(_GUID, PropName.MoreInfoURL); }
        }

        public string LastUsedSource
        {
            get { return MSI.GetProperty(_GUID, PropName.LastUsedSource); }
        }

        public string LastUsedType
        {
            get { return MSI.GetProperty(_GUID, PropName.LastUsedType); }
        }

        public string MediaPackagePath
        {
            get { return MSI.GetProperty(_GUID, PropName.MediaPackagePath); }
        }

        public string DiskPrompt
        {
            get { return MSI.GetProperty(_GUID, PropName.DiskPrompt); }
        }

        /// <summary>
        /// The code is stored without validation. A malformed or unknown code shows up only later,
        /// as an MSIException from the first property read.
        /// </summary>
        public InstalledProduct(string GUID)
        {
            _GUID = GUID;
        }

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Because this is an iterator, MSI.EnumerateGUIDs runs when enumeration starts rather than
        /// when Enumerate is called. Each new enumeration re-queries the product list. Constructing
        /// a wrapper reads no properties, so enumerating stays cheap until a property is accessed.
        /// </summary>
        public static IEnumerable<InstalledProduct> Enumerate()
        {
            List<string> guids = MSI.EnumerateGUIDs();
            foreach (string guid in guids)
            {
                yield return new InstalledProduct(guid);
            }
        }
    }
}
