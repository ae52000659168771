using ValvoNia.Base;
using Jalvavel.Processes.Plm;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Parameters for joining several production orders under one nesting, division and
    /// workstation; no run or undo logic is defined in this type.
    /// </summary>
    public class SapNestOdPsParams : SapBaseParams
    {
        /// <summary>
        /// The nesting field of the destination ODP. It cannot contain the bar identifier alone, it must contain a semicolumn ";" after. Otherwise, the bar identifier can be prefixed by
        /// the machine ID without a semicolumn.
        /// <example>
        ///     NICO5L14.LW.XANC.93;BAR_1234
        /// </example>
        /// </summary>
        public string Nesting { get; set; }

        /// <summary>
        /// The ODP-joined destination division.
        /// </summary>
        public string Division { get; set; }

        /// <summary>
        /// The ODP-joined destination workstation.
        /// </summary>
        public string Worksation { get; set; }

        /// <summary>
        /// The ODPs to join
        /// </summary>
        public List<string> OdPsToJoin { get; set; }

        public SapNestOdPsParams()
        {
            SourceOdp = string.Empty;
            Nesting = string.Empty;
            Division = string.Empty;
            Worksation = string.Empty;
            OdPsToJoin = new List<string>();
        }

        /// <summary>
        /// Nesting takes barIdf as given, so it must already follow the bar identifier format
        /// described above. The list is kept by reference, so later changes by the caller show up
        /// here.
        /// </summary>
        public SapNestOdPsParams(string barIdf, string division, string workstation, List<string> odPsToJoin)
        {
            SourceOdp = string.Empty;
            Nesting = barIdf;
            Division = division;
            OdPsToJoin = odPsToJoin;
            Worksation = workstation;
        }
    }
}
