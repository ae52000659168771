// Stand-in for Ani.ZoneTemplate of the CAM program's automation API (no registry serves it); only the members the project calls.
using System;
using System.Collections.Generic;

namespace Ani
{
    // A zone template: its size and the clamps put on it, each at its position from the zone's start.
    public class ZoneTemplate
    {
        public ZoneTemplate(double length, double width)
        {
            Length = length;
            Width = width;
        }

        public double Length { get; }

        public double Width { get; }

        public List<Tuple<clampTemplate, double>> Clamps { get; } = new List<Tuple<clampTemplate, double>>();

        public void AddClampTemplate(clampTemplate clamp, double position)
        {
            Clamps.Add(Tuple.Create(clamp, position));
        }
    }
}
