/*
 * Holds one tool's identity and cutting parameters, and compares tools at three levels. Key
 * equality uses TS, COD and DN. Full equality adds Material, every numeric field and Life. A total
 * ordering over the same fields drives sorting. Type, State and Disabled are ignored by all three.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ValvoNia.Base.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Jalvavel.Fnc.Parameters;

namespace Jalvavel.Fnc.Tools
{
    [DebuggerDisplay("{debuggerDisplay,nq}")]
	public class FncTool : IEquatable<FncTool>, IComparable<FncTool>
    {
		public String TS { get; set; }

		public String COD { get; set; }

		public Double DN { get; set; }

		/// <summary>
		/// For example, TS "T1", a null COD and DN 12.5 give "T1--12.5". DN is formatted with the
		/// current culture.
		/// </summary>
		public String KeyString
		{
			get
			{
				return string.Format("{0}-{1}-{2}", this.TS, this.COD, this.DN);
			}
		}

		/// <summary>
		/// Tools with equal KeyString share a KeyInt, but different keys can still collide.
		/// </summary>
		public int KeyInt { get { return this.KeyString.GetHashCode(); } }

		public string Name { get { return this.KeyString; } }

		public string Material { get; set; }
		public double EMin { get; set; }
		public double EMax { get; set; }
		public double DMin { get; set; }
		public double DMax { get; set; }
		public double HStart { get; set; }
		public double HEnd { get; set; }
		public double Speed { get; set; }
		public double Angle { get; set; }
		public double Height { get; set; }
		public double Width { get; set; }
		public bool Disabled { get; set; }
		/// <summary>
		/// Stays -1 until a value is assigned, for example a tool-file row's LifeTime.
		/// </summary>
		public int Life { get; set; } = -1;
		public double ToolHolderDia { get; set; }
		public double ToolHolderLen { get; set; }
		public double Len { get; set; }



		public ToolType? Type { get; set; }

		public FncToolState State { get; set; }

		private string debuggerDisplay
        {
            get
            {
				return string.Format("Type={0}, TS={1}, COD={2}, DN={3}, EMin={4}, EMax={5}, DMin={6}, DMax={7}, HStart={8}, HEnd={9}, Speed={10}, Angle={11}, Height={12}, Width={13}",
					this.Type, this.TS, this.COD, this.DN, this.EMin, this.EMax, this.DMin, this.DMax, this.HStart, this.HEnd, this.Speed, this.Angle, this.Height, this.Width);
			}
        }

		/// <summary>
		/// A null TS on either side makes the keys unequal, even against the same object. A null
		/// COD matches an empty one. DN must match exactly, so 12.5 and 12.500001 differ.
		/// </summary>
		public bool KeyEquals(FncTool other)
		{
			return
			this.TS != null
				&& other.TS != null
				&& this.TS == other.TS
				&& (this.COD != null ? this.COD : string.Empty) == (other.COD != null ? other.COD : string.Empty)
				&& this.DN == other.DN;
		}

		/// <summary>
		/// A null Material matches an empty one. Because State is ignored, marking tools during a
		/// list comparison leaves their equality unchanged.
		/// </summary>
		public bool Equals(FncTool other)
		{
			return
				this.KeyEquals(other)
				&& (this.Material != null ? this.Material : string.Empty) == (other.Material != null ? other.Material : string.Empty)
				&& this.EMin == other.EMin
				&& this.EMax == other.EMax
				&& this.DMin == other.DMin
				&& this.DMax == other.DMax
				&& this.HStart == other.HStart
				&& this.HEnd == other.HEnd
				&& this.Speed == other.Speed
				&& this.Angle == other.Angle
				&& this.Height == other.Height
				&& this.Width == other.Width
				&& this.Life == other.Life
				&& this.ToolHolderDia == other.ToolHolderDia
				&& this.ToolHolderLen == other.ToolHolderLen
				&& this.Len == other.Len;
		}

		/// <summary>
		/// A constant hash stays consistent with Equals, because equal tools must share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}

		public override bool Equals(object other)
		{
			return other is FncTool && this.Equals((FncTool)other);
		}

		public static bool operator ==(FncTool left, FncTool right)
		{
			// Casting to object compares references without re-entering this operator, which would
			// otherwise recurse without end.
			if ((object)left == null && (object)right == null)
			{
				return true;
			}
			else if ((object)left == null)
			{
				return false;
			}
			else if ((object)right == null)
			{
				return false;
			}
			else
			{
				return left.Equals(right);
			}
		}

		public static bool operator !=(FncTool left, FncTool right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Order is TS, then DN, then COD, then Material, then the remaining fields. Tools with the
		/// same key therefore sort next to each other. string.Compare puts a null COD or Material
		/// before any text.
		/// </summary>
		public int CompareTo(FncTool other)
		{
			int res = this.TS.CompareTo(other.TS);
			if (0 == res) res = this.DN.CompareTo(other.DN);
			if (0 == res) res = string.Compare(this.COD, other.COD);
			if (0 == res) res = string.Compare(this.Material, other.Material);
			if (0 == res) res = this.EMin.CompareTo(other.EMin);
			if (0 == res) res = this.EMax.CompareTo(other.EMax);
			if (0 == res) res = this.DMin.CompareTo(other.DMin);
			if (0 == res) res = this.DMax.CompareTo(other.DMax);
			if (0 == res) res = this.HStart.CompareTo(other.HStart);
			if (0 == res) res = this.HEnd.CompareTo(other.HEnd);
			if (0 == res) res = this.Speed.CompareTo(other.Speed);
			if (0 == res) res = this.Angle.CompareTo(other.Angle);
			if (0 == res) res = this.Height.CompareTo(other.Height);
			if (0 == res) res = this.Width.CompareTo(other.Width);
			if (0 == res) res = this.Life.CompareTo(other.Life);
			if (0 == res) res = this.ToolHolderDia.CompareTo(other.ToolHolderDia);
			if (0 == res) res = this.ToolHolderLen.CompareTo(other.ToolHolderLen);
			if (0 == res) res = this.Len.CompareTo(other.Len);
			return res;
		}

		/// <summary>
		/// State and Disabled are not copied, so the clone keeps the default State unless makeDummy
		/// sets it to Dummy.
		/// </summary>
		public FncTool Clone(bool makeDummy = false)
		{
			var clone = new FncTool
			{
				Type = this.Type,
				TS = this.TS,
				COD = this.COD,
				DN = this.DN,
				Material = this.Material,
				EMin = this.EMin,
				EMax = this.EMax,
				DMin = this.DMin,
				DMax = this.DMax,
				HStart = this.HStart,
				HEnd = this.HEnd,
				Speed = this.Speed,
				Angle = this.Angle,
				Height = this.Height,
				Width = this.Width,
				Life = this.Life,
				ToolHolderDia = this.ToolHolderDia,
				ToolHolderLen = this.ToolHolderLen,
				Len = this.Len,
			};

			if (makeDummy) clone.State = FncToolState.Dummy;

			return clone;
		}
	}
}
