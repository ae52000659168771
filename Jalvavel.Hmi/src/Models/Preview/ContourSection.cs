/*
 * Describes one step of a 2D contour outline: a start point ($N), a straight move ($G1), an arc
 * ($G2) or an end-of-path marker ($EP). Coordinates and arc fields are nullable and stay null for
 * steps that do not use them. The static factories fill in only the fields each kind needs, and
 * the debugger display turns a step back into readable text.
 */
using System.Diagnostics;

namespace Jalvavel.Hmi.Models.Preview
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class ContourSection
    {
        public string operation { get; set; }
        public double? x { get; set; }
        public double? y { get; set; }
        public double? rx { get; set; }
        public double? ry { get; set; }
        public double? thetax { get; set; }
        public int? largeArcFlag { get; set; }
        public int? sweepFlag { get; set; }

        string DebuggerDisplay
        {
            get
            {
                string op_s = string.Empty;
                string params_s = string.Empty;
                string arc_s = string.Empty;
                // Any operation other than the four listed, such as the "$<" start step of the
                // slot path, gives an empty display string.
                switch (operation)
                {
                    case "$N":
                        op_s = "$N ";
                        params_s = $@"{x}, {y}";
                        break;
                    case "$G1":
                        op_s = "$G1 TO ";
                        params_s = $@"{x}, {y}";
                        break;
                    case "$G2":
                        op_s = "$G2 TO ";
                        params_s = $@"{x}, {y}";
                        // Only rx is shown, and a null sweepFlag does not compare greater than
                        // zero, so it displays as CW; for example rx 5, sweepFlag 1, largeArcFlag
                        // 0 gives ", R5, DIRCCW-DSP0".
                        arc_s = $@", R{rx}, DIR" + (sweepFlag > 0 ? "CCW" : "CW") + $@"-DSP{largeArcFlag}";
                        break;
                    case "$EP":
                        op_s = "$EP";
                        break;

                }
                return op_s + params_s + arc_s;
            }
        }

        static public ContourSection NewBeginning(double x, double y)
        {
            return new ContourSection() { x = x, y = y, operation = "$N" };
        }

        static public ContourSection NewLine(double x, double y)
        {
            return new ContourSection() { x = x, y = y, operation = "$G1" };
        }

        static public ContourSection NewArc(double x, double y, double r, bool s, bool l)
        {
            // The arc is circular, so both radii get r and the rotation is zero; s and l become
            // the 1/0 sweep and large-arc flags.
            return new ContourSection() { x = x, y = y, rx = r, ry = r, thetax = 0.0, sweepFlag = s ? 1 : 0, largeArcFlag = l ? 1 : 0, operation = "$G2" };
        }

        static public ContourSection NewClose()
        {
            return new ContourSection() { operation = "$EP" };
        }
    }
}
