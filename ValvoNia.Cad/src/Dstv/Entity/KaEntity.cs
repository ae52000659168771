/*
 * Holds six numbers, X1, Y1, X2, Y2, Ang and R, which Read takes from a space-separated line and
 * WriteTo writes back as one line in the same order. Read fills the fields by position. WriteTo
 * formats each value through the FloatFormat and DigitNumber of the Dstv given to the constructor,
 * so that object must be set before writing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace ValvoNia.Cad.Dstv.Entity
{
    [DebuggerDisplay("X1={this.X1}, Y1={this.Y1}, X2={this.X2}, Y2={this.Y2}, Ang={this.Ang}, R={this.R}")]
    public class KaEntity
    {
        /// <summary>
        /// Used only by WriteTo for number formatting; if it is null, WriteTo throws a
        /// NullReferenceException.
        /// </summary>
        private Dstv dstv;

        private double x1 = 0;
        private double y1 = 0;
        private double x2 = 0;
        private double y2 = 0;
        private double ang = 0;
        private double r = 0;

        public double X1
        {
            get { return x1; }
            set { x1 = value; }
        }

        public double Y1
        {
            get { return y1; }
            set { y1 = value; }
        }

        public double X2
        {
            get { return x2; }
            set { x2 = value; }
        }

        public double Y2
        {
            get { return y2; }
            set { y2 = value; }
        }

        public double Ang
        {
            get { return ang; }
            set { ang = value; }
        }

        public double R
        {
            get { return r; }
            set { r = value; }
        }        

        public KaEntity(Dstv dstv)
        {
            this.dstv = dstv;
        }

        /// <summary>
        /// Splits on the space character only and drops empty entries, so a run of spaces counts as
        /// one separator while tabs stay inside a token. Fields are filled by position: "0 0 100
        /// 50" sets X1, Y1, X2 and Y2 and leaves Ang and R as they were. A token that fails to
        /// parse sets its field to 0, and tokens past the sixth are ignored.
        /// </summary>
        public void Read(string buffer)
        {
            string[] sp = buffer.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
            if (sp.Length != 0)
            {
                double.TryParse(sp[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x1);
            }
            if (sp.Length > 1)
            {
                double.TryParse(sp[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y1);
            }
            if (sp.Length > 2)
            {
                double.TryParse(sp[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x2);
            }
            if (sp.Length > 3)
            {
                double.TryParse(sp[3], NumberStyles.Float, CultureInfo.InvariantCulture, out y2);
            }
            if (sp.Length > 4)
            {
                double.TryParse(sp[4], NumberStyles.Float, CultureInfo.InvariantCulture, out ang);
            }
            if (sp.Length > 5)
            {
                double.TryParse(sp[5], NumberStyles.Float, CultureInfo.InvariantCulture, out r);
            }
        }

        /// <summary>
        /// Always writes exactly one line, whatever the values: two leading spaces, then the six
        /// values separated by single spaces, each passed through Round with DigitNumber and
        /// formatted with FloatFormat.
        /// </summary>
        public void WriteTo(StreamWriter writer)
        {
            List<Tuple<string, object>> items = new List<Tuple<string, object>>();

            items.Add(new Tuple<string, object>("{0}", new string(' ', 2)));
            items.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(x1, dstv.DigitNumber)));
            items.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
            items.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(y1, dstv.DigitNumber)));
            items.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
            items.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(x2, dstv.DigitNumber)));
            items.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
            items.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(y2, dstv.DigitNumber)));
            items.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
            items.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(ang, dstv.DigitNumber)));
            items.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
            items.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(r, dstv.DigitNumber)));

            StringBuilder valueString = new StringBuilder();
            foreach (var item in items)
            {
                // The invariant culture keeps '.' as the decimal separator, so Read's invariant
                // parsing can read the line back.
                valueString.AppendFormat(CultureInfo.InvariantCulture, item.Item1, item.Item2);
            }
            writer.WriteLine(valueString.ToString());
        }
    }
}
