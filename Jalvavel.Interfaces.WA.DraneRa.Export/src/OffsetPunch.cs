/*
 * Serializable holder of three independent doubles, Punching, Tool and Offset, each defaulting to
 * zero, with no validation or link enforced between them.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable()]
    public class OffsetPunch
    {
        double punching;

        public double Punching
        {
            get { return punching; }
            set { punching = value; }
        }

        double tool;

        public double Tool
        {
            get { return tool; }
            set { tool = value; }
        }

        double offset;

        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }
    }
}
