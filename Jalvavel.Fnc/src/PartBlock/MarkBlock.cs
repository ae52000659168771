/*
 * Holds one marking instruction for a part. Read splits a space-separated record into tokens and
 * fills the properties by prefix. Write emits one MARK line per face from those properties,
 * converting X and Y to the requested unit. The parameterless constructor sets marker values for
 * anything not yet read (NaN for Ec, Dn and Dw, -1 for Fnt and Quality, FncMark.Null for Mod), and
 * Write tests these to decide which optional fields to print. Copy goes through the copy
 * constructor.
 */
using System;
using ValvoNia.Base.Attributes;
using System.Text;
using ValvoNia.Base.Tools;

namespace Jalvavel.Fnc.PartBlock
{
	public class MarkBlock : PartBlockBase, IPartBlock
	{
		public FncFace Face { get; set; }
		public string N { get; set; }
		public double X { get; set; }
		public double Y { get; set; }
		public double Ang { get; set; }
		public int Fnt { get; set; }
		public FncMark Mod { get; set; }
		public double Ec { get; set; }
		public double Dn { get; set; }
		public double Dw { get; set; }
		public string Side { get; set; }
		public int Quality { get; set; }
		public int NP { get; set; }

		/// <summary>
		/// NaN and -1 act as "absent" markers. Write skips EC when Ec is NaN, skips DN because NaN
		/// &gt; 0 is false, and skips QUALITY while Quality stays -1.
		/// </summary>
		public MarkBlock()
		{
			Face = FncFace.Unknow;
			this.X = 0;
			this.Y = 0;
			this.N = "";
			this.Ang = 0;
			this.Fnt = -1;
			this.Mod = FncMark.Null;
			this.Ec = double.NaN;
			this.Dn = double.NaN;
			this.Dw = double.NaN;
			this.NP = 0;
			this.Quality = -1;
			this.Side = "";
		}

		/// <summary>
		/// Copies only the properties declared in this class. All of them are value types or
		/// immutable strings, so through these properties the copy shares nothing that can change
		/// under the source.
		/// </summary>
		public MarkBlock(MarkBlock markBlock)
		{
			if (markBlock == null)
				throw new ArgumentNullException("markBlock");
			this.Face = markBlock.Face;
			this.X = markBlock.X;
			this.Y = markBlock.Y;
			this.N = markBlock.N;
			this.Ang = markBlock.Ang;
			this.Fnt = markBlock.Fnt;
			this.Mod = markBlock.Mod;
			this.Ec = markBlock.Ec;
			this.Dn = markBlock.Dn;
			this.Dw = markBlock.Dw;
			this.NP = markBlock.NP;
			this.Quality = markBlock.Quality;
			this.Side = markBlock.Side;
		}

		/// <summary>
		/// Tokens are tested in a fixed order, and `continue` makes the first match win. Tokens
		/// shorter than two characters and tokens that match nothing are ignored. A later token
		/// with the same prefix overwrites an earlier one.
		/// </summary>
		public void Read(string buffer)
		{
			var individu = buffer.Split(' ');

			for (var pos = 0; pos < individu.Length; pos++)
			{
				var tmpIn = individu[pos];

				if (tmpIn.Length < 2)
					continue;

				// The face test runs first, so a token whose first two characters map to a face is
				// never read as any other field. Any characters after those two go to Side; for
				// example, a face code followed by "L" sets Side to "L".
				var face = FncHelper.ToFncFace(tmpIn.Substring(0, 2));
				if (face != FncFace.Unknow)
				{
					this.Face = face;
					if (tmpIn.Length > 2)
						this.Side = tmpIn.Substring(2);
					continue;
				}

				if (tmpIn.Substring(0, 1) == "X")
				{
					// A failed parse yields 0 rather than keeping the previous value.
					// double.TryParse uses the current culture, so the accepted decimal separator
					// depends on it.
					this.X = double.TryParse(tmpIn.Substring(1), out var dval) ? dval : 0;
					continue;
				}

				if (tmpIn.Substring(0, 1) == "Y")
				{
					this.Y = double.TryParse(tmpIn.Substring(1), out var dval) ? dval : 0;
					continue;
				}

				if (tmpIn.Length >= 3)
					if (tmpIn.Substring(0, 2) == "MN")
					{
						this.N = tmpIn.Substring(2);
						continue;
					}

				if (tmpIn.Length >= 4)
					if (tmpIn.Substring(0, 3) == "MA=")
					{
						this.Ang = double.TryParse(tmpIn.Substring(3), out var dval) ? dval : 0;
						continue;
					}

				if (tmpIn.Length >= 4)
					if (tmpIn.Substring(0, 3) == "MF=")
					{
						this.Fnt = int.TryParse(tmpIn.Substring(3), out var ival) ? ival : 0;
						continue;
					}

				if (tmpIn.Length >= 4)
					if (tmpIn.Substring(0, 3) == "MM=")
					{
						// An unparsable name falls back to Standard, not to the Null default. For
						// example, "MM=xyz" still gives the block a mode, while "MM=" alone is too
						// short for this branch.
						this.Mod = Enum.TryParse(tmpIn.Substring(3), out FncMark fncMark) ? fncMark : FncMark.Standard;
						continue;
					}

				if (tmpIn.Length >= 3)
					if (tmpIn.Substring(0, 2) == "EC")
					{
						this.Ec = double.TryParse(tmpIn.Substring(2), out var fval) ? fval : 0;
						continue;
					}

				if (tmpIn.Length >= 3)
					if (tmpIn.Substring(0, 2) == "DN")
					{
						this.Dn = double.TryParse(tmpIn.Substring(2), out var fval) ? fval : 0;
						continue;
					}

				if (tmpIn.Length >= 3)
					if (tmpIn.Substring(0, 2) == "DW")
					{
						this.Dw = double.TryParse(tmpIn.Substring(2), out var fval) ? fval : 0;
						continue;
					}

				if (tmpIn.Length >= 8)
					if (tmpIn.Substring(0, 7) == "QUALITY")
					{
						// A bad number keeps -1, so Write still omits QUALITY.
						this.Quality = int.TryParse(tmpIn.Substring(7), out var ival) ? ival : -1;
						continue;
					}

				if (tmpIn.Length >= 3)
					if (tmpIn.Substring(0, 2) == "NP")
					{
						this.NP = int.TryParse(tmpIn.Substring(2), out var ival) ? ival : 0;
						continue;
					}

				// This catch-all stays last so the specific M prefixes above (MN, MA=, MF=, MM=)
				// win. Any other token starting with M is stored verbatim in MFunctions, including
				// a bare "MN", which is too short for its own branch.
				if (tmpIn.Length > 1)
					if (tmpIn.Substring(0, 1) == "M")
					{
						MFunctions.Add(tmpIn);
						continue;
					}
			}
		}

		/// <summary>
		/// For each face returned by GetUniqueFace, a full line is appended and ended with
		/// Environment.NewLine. Only X and Y pass through ToUnit; Ang is written unconverted.
		/// </summary>
		public void Write(StringBuilder sb, FncUnit unit)
		{
			var unique = FncHelper.GetUniqueFace(this.Face);
			for (var pos = 0; pos < unique.Length; pos++)
			{
				var face = unique[pos];
				sb.Append("MARK ");

				sb.Append(string.Format("F={0}", FncHelper.ToFaceString(face)));

				if ((int)Mod > 0)
				{
					sb.Append(string.Format("F={0}", TS));
				}

				sb.Append(string.Format(" MN={0:0} X={1:0.0} Y={2:0.0} A={3:0.0}", N, FncHelper.ToUnit(X, unit), FncHelper.ToUnit(Y, unit), Ang));

				// Font and mode are written only when Fnt is positive and Mod is Plasma, Scribing
				// or Inkjet, so the default Fnt of -1 suppresses them.
				if (Fnt > 0 && (Mod == FncMark.Plasma || Mod == FncMark.Scribing || Mod == FncMark.Inkjet))
					sb.Append(string.Format(" MD={0:0.0} MF={1:0.0}", (int)Mod, Fnt));

				// EC and DN are written only in Scribing mode; Dw is read but never written.
				if (!double.IsNaN(Ec) && Mod == FncMark.Scribing)
					sb.Append(string.Format(" EC={0:0.0}", Ec));

				if (Dn > 0 && Mod == FncMark.Scribing)
					sb.Append(string.Format(" DN={0:0.0}", Dn));

				if (Quality != -1)
					sb.AppendFormat(" QUALITY{0}", Quality);

				sb.Append(Environment.NewLine);
			}
		}

		public MarkBlock Copy()
		{
			return new MarkBlock(this);
		}
	}
}
