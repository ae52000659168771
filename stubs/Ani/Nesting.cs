// Stand-in for Ani.Nesting of the CAM program's automation API (no registry serves it); only the members the project calls.
using System;
using System.Collections.Generic;

namespace Ani
{
    // A nesting of a document: it keeps the zones put on it, each at its position.
    public class Nesting : INesting
    {
        public Nesting(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public List<Tuple<ZoneTemplate, double>> Zones { get; } = new List<Tuple<ZoneTemplate, double>>();

        public void AddZone(ZoneTemplate zoneTemplate, double position, bool redraw)
        {
            Zones.Add(Tuple.Create(zoneTemplate, position));
        }
    }
}
