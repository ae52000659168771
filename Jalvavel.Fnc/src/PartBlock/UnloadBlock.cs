/*
 * Reads M, X and Y from a space-separated line. M starts at -1 and X and Y at NaN, and those
 * values mark fields no token has set. X and Y are parsed with the invariant culture. When
 * fraction is true, the parsed number is replaced by a GetPiedPouce result divided by 25.4.
 */
using System;
using System.Globalization;

namespace Jalvavel.Fnc.PartBlock
{
    public partial class UnloadBlock : PartBlockBase, IPartBlock
    {
        private int _M = -1;
        private double _X = double.NaN;
        private double _Y = double.NaN;

        public int M { get => _M; set => _M = value; }

        public double X { get => _X; set => _X = value; }

        public double Y { get => _Y; set => _Y = value; }

        public void Read(string buffer)
        {
            Read(buffer, false);
        }

        public void Read(string buffer, bool fraction)
        {
            string[] lines = buffer.Split(' ');

            for (int i = 0; i < lines.Length; i++)
            {
                string sub = lines[i];
                // Tokens of fewer than three characters are skipped, so every key needs at least
                // two characters after it to be read.
                if (sub.Length <= 2)
                {
                    continue;
                }

                if (sub.Substring(0, 1) == "M")
                {
                    // A tail that does not parse as an integer leaves M unchanged instead of
                    // resetting it.
                    int mValue = -1;
                    if (int.TryParse(sub.Substring(1), out mValue))
                    {
                        M = mValue;
                    }
                    continue;
                }

                if (sub.Substring(0, 1) == "X")
                {
                    if (sub.Length > 2)
                    {
                        double xValue = double.NaN;
                        // TryParse sets its out value to 0 on failure, so the NaN reset keeps a
                        // bad token from reading as zero. Thousands separators are accepted, so
                        // X1,250.5 gives 1250.5.
                        if (!double.TryParse(sub.Substring(1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out xValue))
                        {
                            xValue = double.NaN;
                        }
                        // With fraction set, the parsed value is discarded. GetPiedPouce receives
                        // the token from its third character on, and its result divided by 25.4
                        // becomes X.
                        if (fraction)
                        {
                            xValue = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(sub.Substring(2)) / 25.4;
                        }
                        X = xValue;
                    }
                    continue;
                }
                if (sub.Substring(0, 1) == "Y")
                {
                    if (sub.Length > 2)
                    {
                        double yValue = double.NaN;
                        if (!double.TryParse(sub.Substring(1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out yValue))
                        {
                            yValue = double.NaN;
                        }
                        if (fraction)
                        {
                            yValue = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(sub.Substring(2)) / 25.4;
                        }
                        Y = yValue;
                    }
                    continue;
                }
            }
        }
    }
}
