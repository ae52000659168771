/*
 * Parses one space-separated text line into a part block's face, diameter, coordinate and
 * parameter values, and keeps each in a field exposed through a matching read/write property. Read
 * first hands the whole buffer to ReadBase. It then splits the buffer on spaces and tests every
 * token against a fixed sequence of prefixes, and the first match stores the value after the
 * prefix. When the fraction flag is set, position-like values are re-read with
 * ConversionFunctions.GetPiedPouce and divided by 25.4. Fields not named in the buffer keep
 * whatever value they already held.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Fnc.Parameters;
using System;
using System.Linq;

namespace Jalvavel.Fnc.PartBlock
{
    public partial class LinBlock : PartBlockBase, IPartBlock
    { 
		#region Private Fields 
		/// <summary>
		/// Combined face flags, which can hold several faces ORed together when a token joins
		/// segments with '+'.
		/// </summary>
		private FncFace _face;
		private double _diametre;
		private double _x;
		private double _xi;
		private double _y;
		private double _yi;
		private double _ox;
		private double _oy;
		private double _pp;
		private double _rp;
		private double _i;
		private double _j;
		private double _g;
		#endregion

		#region Public Properties
		public double Diametre { get => _diametre; set => _diametre = value; }
		public FncFace Face { get => _face; set => _face = value; }
		public double X { get => _x; set => _x = value; }
		public double XI { get => _xi; set => _xi = value; }
		public double Y { get => _y; set => _y = value; }
		public double YI { get => _yi; set => _yi = value; }
		public double OX { get => _ox; set => _ox = value; }
		public double OY { get => _oy; set => _oy = value; }
		public double PP { get => _pp; set => _pp = value; }
		public double RP { get => _rp; set => _rp = value; }
		public double I { get => _i; set => _i = value; }
		public double J { get => _j; set => _j = value; }
		public double G { get => _g; set => _g = value; }
		#endregion


		#region Public Constructors
		/// <summary>
		/// Starts every numeric value at 0 and the face at FncFace.Unknow.
		/// </summary>
		public LinBlock()
        {
            _rp = 0;
            _pp = 0;
            _y = 0;
            _oy = 0;
            _ox = 0;
            _yi = 0;
            _g = 0;
            _i = 0;
            _j = 0;
            _x = 0;
            _xi = 0;
            _face = FncFace.Unknow;
            _diametre = 0;
        }
		#endregion

		#region Public Methods

		/// <summary>
		/// Shorthand that reads without fraction conversion and without m67 face pairing.
		/// </summary>
		public void Read(string buffer)
        {
            Read(buffer, false);
        }

        /// <summary>
        /// Tokens are matched in order, and a later token with the same prefix overwrites an
        /// earlier one. Tokens that match no prefix are ignored. Read never resets fields, so
        /// calling it twice on the same instance merges the two lines.
        /// </summary>
        public void Read(string buffer, bool fraction, bool m67 = false)
        {
            ReadBase(buffer, fraction);
            string[] array = buffer.Split(' ');
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                // A token that starts with any of these four two-character prefixes is treated as
                // a face-and-diameter token.
                string[] source = new string[]
                {
                l.tk(35314),
                l.tk(34830),
                l.tk(34819),
                l.tk(34816)
                };
                // Requires at least one character after the prefix so that a diameter can follow.
                if (text.Length >= 3 && source.Contains(text.Substring(0, 2)))
                {
                    FncFace fncFace = FncFace.Unknow;
                    // A token can join several face segments with '+'. Each segment's first two
                    // characters give a face that is ORed into the result, and text2 ends up
                    // holding the last segment.
                    string[] array2 = text.Split('+');
                    string text2 = null;
                    for (int j = 0; j < array2.Length; j++)
                    {
                        string text3 = array2[j];
                        FncFace fncFace2 = FncHelper.ToFncFace(text3.Substring(0, 2));
                        fncFace |= fncFace2;
                        text2 = text3;
                        if (m67)
                        {
                            // With m67 set, each matched face also adds its partner: DA with DB
                            // and DC with DD, in both directions. Other faces add nothing.
                            switch (fncFace2)
                            {
                                case FncFace.DA:
                                    fncFace |= FncFace.DB;
                                    break;
                                case FncFace.DB:
                                    fncFace |= FncFace.DA;
                                    break;
                                case FncFace.DC:
                                    fncFace |= FncFace.DD;
                                    break;
                                case FncFace.DD:
                                    fncFace |= FncFace.DC;
                                    break;
                            }
                        }
                    }
                    _face = fncFace;
                    // The diameter comes only from the last segment, read after its two-character
                    // prefix. Earlier segments contribute faces only.
                    _diametre = text2.Substring(2).ToDouble();
                    continue;
                }
                // These two-character prefixes are checked before the single-character ones, and
                // each match continues, so a token caught here never reaches the one-character
                // tests below.
                if (text.Length >= 2 && text.Substring(0, 2) == l.tk(34821))
                {
                    // A value that does not parse sets the field to 0 rather than keeping the old
                    // value. This includes an empty value, which happens when the token is only
                    // the prefix.
                    if (!double.TryParse(text.Substring(2), out _xi))
                    {
                        _xi = 0.0;
                    }
                    if (!fraction)
                    {
                        continue;
                    }
                    // Fraction mode discards the plain parse and stores the GetPiedPouce result
                    // divided by 25.4. For example, a result of 254 stores 10.
                    _xi = ConversionFunctions.GetPiedPouce(text.Substring(2)) / 25.4;
                    continue;
                }
                if (text.Length >= 2 && text.Substring(0, 2) == l.tk(34842))
                {
                    if (!double.TryParse(text.Substring(2), out _yi))
                    {
                        _yi = 0.0;
                    }
                    if (!fraction)
                    {
                        continue;
                    }
                    _yi = ConversionFunctions.GetPiedPouce(text.Substring(2)) / 25.4;
                    continue;
                }
                if (text.Length >= 2 && text.Substring(0, 1) == l.tk(34848))
                {
                    if (!double.TryParse(text.Substring(1), out _x))
                    {
                        _x = 0.0;
                    }
                    if (!fraction)
                    {
                        continue;
                    }
                    _x = ConversionFunctions.GetPiedPouce(text.Substring(1)) / 25.4;
                    continue;
                }
                if (text.Length >= 2 && text.Substring(0, 1) == l.tk(34854))
                {
                    if (!double.TryParse(text.Substring(1), out _y))
                    {
                        _y = 0.0;
                    }
                    if (!fraction)
                    {
                        continue;
                    }
                    _y = ConversionFunctions.GetPiedPouce(text.Substring(1)) / 25.4;
                    continue;
                }
                // PP and RP, like I, J and G, are never fraction-converted and keep the plain
                // parse.
                if (text.Length >= 3 && text.Substring(0, 2) == l.tk(34852))
                {
                    if (!double.TryParse(text.Substring(2), out _pp))
                    {
                        _pp = 0.0;
                    }
                    continue;
                }
                if (text.Length >= 3 && text.Substring(0, 2) == l.tk(34866))
                {
                    if (!double.TryParse(text.Substring(2), out _rp))
                    {
                        _rp = 0.0;
                    }
                    continue;
                }
                if (text.Length >= 2 && text.Substring(0, 1) == l.tk(34871))
                {
                    if (!double.TryParse(text.Substring(1), out _i))
                    {
                        _i = 0.0;
                    }
                    continue;
                }
                if (text.Length >= 2 && text.Substring(0, 1) == l.tk(34890))
                {
                    if (!double.TryParse(text.Substring(1), out _j))
                    {
                        _j = 0.0;
                    }
                    continue;
                }
                // OX and OY follow the same parse-then-optionally-convert path as XI and YI.
                if (text.Length >= 3 && text.Substring(0, 2) == l.tk(34882))
                {
                    if (!double.TryParse(text.Substring(2), out _ox))
                    {
                        _ox = 0.0;
                    }
                    if (!fraction)
                    {
                        continue;
                    }
                    _ox = ConversionFunctions.GetPiedPouce(text.Substring(2)) / 25.4;
                    continue;
                }
                if (text.Length >= 3 && text.Substring(0, 2) == l.tk(34905))
                {
                    if (!double.TryParse(text.Substring(2), out _oy))
                    {
                        _oy = 0.0;
                    }
                    if (!fraction)
                    {
                        continue;
                    }
                    _oy = ConversionFunctions.GetPiedPouce(text.Substring(2)) / 25.4;
                    continue;
                }
                // This is the last test, so no continue is needed. A token that matches none of
                // the prefixes falls through and is ignored.
                if (text.Length >= 2 && text.Substring(0, 1) == l.tk(34910))
                {
                    if (!double.TryParse(text.Substring(1), out _g))
                    {
                        _g = 0.0;
                    }
                }
            }
        }
		#endregion
	}
}
