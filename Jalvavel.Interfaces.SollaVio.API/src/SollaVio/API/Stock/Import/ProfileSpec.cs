/*
 * Describes one profile-and-material pairing for stock import, with names, minimum length, shape
 * and dimensions; equality and hashing use only PrfId and MatId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Jalvavel.Interfaces.SollaVio.API.Resp;
using static System.Math;
using fsDimensionsWithMetric = Jalvavel.Interfaces.SollaVio.API.Resp.fsDimensionsWithMetric;

namespace Jalvavel.Interfaces.SollaVio.API.Stock.Import {
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    class ProfileSpec : IEquatable<ProfileSpec>
    {

        public int PrfId { get; set; }


        public int MatId { get; set; }

        public string PrfName { get; set; } //profile name

        public string MatName { get; set; } //material name

        public double MinLen { get; set; } //min deliverable length for this profile+material combi

        public string FSShape { get; set; }

        public fsDimensionsWithMetric FSDimensions { get; set; }
        public Dictionary<string, int> MatEqu;

        /// <summary>
        /// Names, length, shape and dimensions are ignored, so specs with the same two ids count as
        /// one.
        /// </summary>
        public bool Equals(ProfileSpec other) => PrfId==other.PrfId && MatId==other.MatId;

        /// <summary>
        /// The multiplier keeps swapped ids apart: (1,2) gives 397^2 = 399, while (2,1) gives 794^1
        /// = 795. Unchecked lets large ids wrap.
        /// </summary>
        public override int GetHashCode() => unchecked((PrfId * 397) ^ MatId);

        string DebuggerDisplay => $"{PrfName}\t{MatName} len >= {MinLen} mm";

        internal ProfileSpec(int prfId, string prfNam, int matId, string matNam, double minLen) {PrfId=prfId;MatId=matId; MatName = matNam; MinLen = minLen; PrfName = prfNam;}
    }

}
