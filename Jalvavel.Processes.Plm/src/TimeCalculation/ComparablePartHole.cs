/*
 * Wraps a part hole's geometry, process, first option type and diameter into a value ordered by
 * those four keys in that order. Holes that match on all four keys compare as zero.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.Processes.Plm.TimeCalculation
{
    internal class ComparablePartHole : IComparable<ComparablePartHole>
    {
        public PartHoleGeometry Geometry { get; private set; }
        public PartHoleProcess Process { get; private set; }
        public PartHoleOptionType OptionType { get; private set; }
        public double Diameter { get; private set; }

        public ComparablePartHole(PartHole ph)
        {
            Geometry = ph.Geometry;
            Process = ph.Process;
            // A hole with no options gets Through, so it compares equal to a hole whose first
            // option is Through.
            OptionType = ph.Options.Count > 0 ? ph.Options[0].Type : PartHoleOptionType.Through;
            Diameter = ph.Diameter;
        }

        public int CompareTo(ComparablePartHole other)
        {
            // Each later key only breaks ties left by the earlier ones. For example, two holes
            // with the same geometry and process but different option types are ordered by option
            // type, and their diameters are never compared.
            int result = Geometry.CompareTo(other.Geometry);
            if (result == 0)
                result = Process.CompareTo(other.Process);
            if (result == 0)
                result = OptionType.CompareTo(other.OptionType);
            if (result == 0)
                result = Diameter.CompareTo(other.Diameter);
            return result;
        }
    }
}
