/*
 * A list of gap settings tagged with a TechnoType, with lookup by material and thickness and a
 * helper that rounds every thickness to six decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class GenericTechnoParamsList : List<GenericTechnoParams>
    {
        public SolrozoConstants.TechnoType TechnoType { get; set; }

        public GenericTechnoParams this[string materialCode, double thickness]
        {
            get
            {
                // Returns the first exact match or null. Rounding thicknesses first lets a stored
                // 1.0000004 be found as 1.
                return this.FirstOrDefault(gtp => gtp.MaterialCode == materialCode && gtp.Thickness == thickness);
            }
        }

        public void RoundThickness()
        {
            foreach (var gtp in this)
                gtp.Thickness = Math.Round(gtp.Thickness, 6);
        }
    }
}
