/*
 * Holds licence details for one product: name, family, version and end date as plain strings, and
 * the number of licences as a long.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    [DebuggerDisplay("Name={ProductName}, Family={Family}, Version={Version}, EndDate={EndDate}, NumberOfLicences={NumberOfLicences}")]
    public class SolrozoLicenceInfos
    {
        public string ProductName { get; set; }
        public string Family { get; set; }
        public string Version { get; set; }
        public string EndDate { get; set; }
        public long NumberOfLicences { get; set; }
    }
}
