/*
 * Parses a space-separated hole record into a diameter, a face, offsets and several numeric
 * parameters, after first letting the base class read the same buffer through ReadBase. Each token
 * is matched by prefix in a fixed order, and the first match sets one property; tokens that are
 * unmatched or too short are ignored. When the fraction flag is set, OX, OY, X and Y come from
 * ConversionFunctions.GetPiedPouce divided by 25.4 instead of from plain parsing. Write is not
 * supported, so the block can be read but not written back.
 */
using ValvoNia.Cad;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using Jalvavel.Fnc.Entity;
using System;
using System.Text;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Fnc.PartBlock
{
    public class MatHoleBlock : PartBlockBase, IPartBlock
    {	
        public double Diametre { get; set; }
        public FncFace Face { get; set; }
        public double OX { get; set; }
        public double OY { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double PPH { get; set; }
        public double RPH { get; set; }
        public double PPK { get; set; }
        public double RPK { get; set; }
        public double I { get; set; }
        public double J { get; set; }
        public double H { get; set; }
        public double K { get; set; }
        public double G { get; set; }

        /// <summary>
        /// Every numeric field starts at 0 and Face at Unknow, so a property missing from the
        /// record reads as 0.
        /// </summary>
        public MatHoleBlock()
        {
            Diametre = 0;
            X = 0;
            Y = 0;
            OX = 0;
            OY = 0;
            Face = FncFace.Unknow;
            PPH = 0;
            RPH = 0;
            PPK = 0;
            RPK = 0;
            I = 0;
            H = 0;
            K = 0;
            J = 0;
            G = 0;
        }

        /// <summary>
        /// Reads without fraction conversion.
        /// </summary>
        public void Read(string buffer)
        {
            Read(buffer, false);
        }

        /// <summary>
        /// ReadBase runs first on the whole buffer. The loop below then rescans every token on its
        /// own, regardless of what ReadBase took from the buffer.
        /// </summary>
        public void Read(string buffer,bool fraction)
        {
            base.ReadBase(buffer,fraction);

            var blocksValues = buffer.Split(' ');

            for (var pos = 0; pos < blocksValues.Length; pos++)
            {
                var tmpVal = blocksValues[pos];

                if (tmpVal.Length < 2)
                    continue;

                // A face token needs at least three characters: two for the face code and at least
                // one for the diameter. A bare two-character face code therefore never sets Face
                // here.
                if (tmpVal.Length >= 3)
                {
                    var face = FncHelper.ToFncFace(tmpVal.Substring(0, 2));
                    if (face != FncFace.Unknow)
                    {
                        this.Face = face;
                        Diametre = tmpVal.Substring(2).ToDouble(0d);
                        continue;
                    }
                }

                if (tmpVal.Length >= 3)
                    if (tmpVal.Substring(0, 2) == "OX")
                    {
                        // The plain parse always runs; in fraction mode its result is replaced.
                        // For example, if GetPiedPouce returns 254 for the text, OX becomes 254 /
                        // 25.4 = 10.
                        this.OX = double.TryParse(tmpVal.Substring(2), out var xk) ? xk : 0;

                        if (fraction)
                        {
                            this.OX = ConversionFunctions.GetPiedPouce(tmpVal.Substring(2)) / 25.4;
                        }
                        continue;
                    }
                if (tmpVal.Length >= 3)
                    if (tmpVal.Substring(0, 2) == "OY")
                    {
                        this.OY = double.TryParse(tmpVal.Substring(2), out var xk) ? xk : 0;

                        if (fraction)
                        {
                            this.OY = ConversionFunctions.GetPiedPouce(tmpVal.Substring(2)) / 25.4;
                        }
                        continue;
                    }

                // Here and in the branches below, a failed parse sets the field to 0 and discards
                // any earlier value from the same record.
                if (tmpVal.Length >= 4)
                    if (tmpVal.Substring(0, 3) == "PPH")
                    {
                        this.PPH = double.TryParse(tmpVal.Substring(3), out var k) ? k : 0;
                        continue;
                    }
                if (tmpVal.Length >= 4)
                    if (tmpVal.Substring(0, 3) == "RPH")
                    {
                        this.RPH = double.TryParse(tmpVal.Substring(3), out var k) ? k : 0;
                        continue;
                    }
                if (tmpVal.Length >= 4)
                    if (tmpVal.Substring(0, 3) == "PPK")
                    {
                        this.PPK = double.TryParse(tmpVal.Substring(3), out var k) ? k : 0;
                        continue;
                    }
                if (tmpVal.Length >= 4)
                    if (tmpVal.Substring(0, 3) == "RPK")
                    {
                        this.RPK = double.TryParse(tmpVal.Substring(3), out var k) ? k : 0;
                        continue;
                    }
                // Single-letter prefixes are checked after the longer ones, but only the face
                // check can claim such a token first. For example, "H12.5" sets H to 12.5, and
                // "Habc" sets H to 0.
                if (tmpVal.Length >= 2)
                    if (tmpVal.Substring(0, 1) == "I")
                    {
                        this.I = double.TryParse(tmpVal.Substring(1), out var k) ? k : 0;
                        continue;
                    }
                if (tmpVal.Length >= 2)
                    if (tmpVal.Substring(0, 1) == "J")
                    {
                        this.J = double.TryParse(tmpVal.Substring(1), out var k) ? k : 0;
                        continue;
                    }
                if (tmpVal.Length >= 2)
                    if (tmpVal.Substring(0, 1) == "H")
                    {
                        this.H = double.TryParse(tmpVal.Substring(1), out var k) ? k : 0;
                        continue;
                    }
                if (tmpVal.Length >= 2)
                    if (tmpVal.Substring(0, 1) == "K")
                    {
                        this.K = double.TryParse(tmpVal.Substring(1), out var k) ? k : 0;
                        continue;
                    }
                // X and Y follow the same fraction rule as OX and OY: parsed plainly, then
                // overwritten by GetPiedPouce / 25.4 when fraction is true.
                if (tmpVal.Length >= 2)
                    if (tmpVal.Substring(0, 1) == "X")
                    {
                        this.X = double.TryParse(tmpVal.Substring(1), out var k) ? k : 0;

                        if (fraction)
                        {
                            this.X = ConversionFunctions.GetPiedPouce(tmpVal.Substring(1)) / 25.4;
                        }
                        continue;
                    }
                if (tmpVal.Length >= 2)
                    if (tmpVal.Substring(0, 1) == "Y")
                    {
                        this.Y = double.TryParse(tmpVal.Substring(1), out var k) ? k : 0;

                        if (fraction)
                        {
                            this.Y = ConversionFunctions.GetPiedPouce(tmpVal.Substring(1)) / 25.4;
                        }
                        continue;
                    }
                // This is the last branch, so no continue is needed; any later G token simply
                // overwrites G.
                if (tmpVal.Length >= 2)
                    if (tmpVal.Substring(0, 1) == "G")
                    {
                        this.G = double.TryParse(tmpVal.Substring(1), out var k) ? k : 0;
                    }
            }
        }

        /// <summary>
        /// Always throws NotSupportedException, so callers going through IPartBlock.Write must not
        /// pass this block.
        /// </summary>
        public void Write(StringBuilder sb, FncUnit unit)
        {
            throw new NotSupportedException();
        }
    }
}
