using System;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    /// <summary>
    /// Pwpn helper strucure to parse
    /// project/drawing/assembly/part/wpn to avoid too much duplication code
    /// </summary>
    class PartWorkPackageNumber
    {
        internal String Project { get; set; }
        internal String Drawing { get; set; }
        internal String Assembly { get; set; }
        internal String Part { get; set; }
        internal String Wpn { get; set; }
        internal PartWorkPackageNumber()
        {
            // All parts start as empty strings rather than null, so callers can compare or
            // concatenate them without null checks.
            Project = Drawing = Assembly = Part = Wpn = String.Empty;
        }
    }
}
