/*
 * Wraps a part hole in the keys used to sort it: geometry, process, the type of its first option
 * and its diameter. CompareTo orders holes by these keys in that order, and each later key is
 * compared only when all earlier ones are equal.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System;

namespace Jalvavel.Processes.Plm.TimeCalculation.Bar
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
            // Only the first option counts, and a hole with no options is keyed as None.
            OptionType = ph.Options.Count > 0 ? ph.Options[0].Type : PartHoleOptionType.None;
            Diameter = ph.Diameter;
        }

        public int CompareTo(ComparablePartHole other) 
        {
            // Precondition: other is not null, since its members are read at once.
            int comparison = Geometry.CompareTo(other.Geometry);
            if (comparison == 0)
            {
                var myProcess = Process;

                comparison = myProcess.CompareTo(other.Process);
                if (comparison == 0)
                {
                    comparison = OptionType.CompareTo(other.OptionType);
                    if (comparison == 0)
                    {
                        // The diameter comparison is exact, so 10.0 and 10.0000001 count as
                        // different holes.
                        comparison = Diameter.CompareTo(other.Diameter);
                    }
                }
            }
            return comparison;
        }
    }
}
