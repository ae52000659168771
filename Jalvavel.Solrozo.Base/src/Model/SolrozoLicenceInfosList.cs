/*
 * Is itself the list of per-product licence entries, since it inherits from List, and adds header
 * fields about the dongle, reseller, customer, licence type and installation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    [DebuggerDisplay("DongleId={DongleId}, Range={Range}, LicenceStatus={LicenceStatus}, Reseller={Reseller}, Customer={Customer}, LicenseType={LicenseType}")]
    public class SolrozoLicenceInfosList : List<SolrozoLicenceInfos>
    {
        public string DongleId { get; set; }
        public string Range { get; set; }
        public string LicenceStatus { get; set; }
        public string Reseller { get; set; }
        public string Customer { get; set; }
        public string LicenseType { get; set; }
        public string RenewalType { get; set; }
        public string InstallationType { get; set; }
        public string UsedForPC { get; set; }
        public string ProductName { get; set; }
        public string ExeVersion { get; set; }
        /// <summary>
        /// Not initialized here, so ErrorList stays null until assigned; Succeed likewise starts as
        /// false.
        /// </summary>
        public List<string> ErrorList { get; set; }
        public bool Succeed { get; set; }
    }
}
