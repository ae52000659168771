using System;
using System.Diagnostics;

using ValvoNia.Base.Enums;

namespace Jalvavel.Pni
{
	[Serializable]
	[DebuggerDisplay("(L={Left}, R={Right}, T={Top}, B={Bottom})")]
	public class EdgeGaps 
	{
		/// <summary>
		/// mm is the default, and like CNCPartDstv the UOM attribute is left out for mm and
		/// in.
		/// </summary>
		public EdgeGaps()
		{
			this.UOM = UOM.mm;
		}

		public EdgeGaps(double left, double right, double top, double bottom) : this()
		{
			this.Left = left;
			this.Right = right;
			this.Top = top;
			this.Bottom = bottom;
		}


		[System.Xml.Serialization.XmlAttribute("UOM")]
		public UOM UOM { get; set; }

		[System.Xml.Serialization.XmlElement("Left")]
		public double Left { get; set; }

		[System.Xml.Serialization.XmlElement("Right")]
		public double Right { get; set; }

		[System.Xml.Serialization.XmlElement("Top")]
		public double Top { get; set; }

		[System.Xml.Serialization.XmlElement("Bottom")]
		public double Bottom { get; set; }


		// Methods
		public bool IsEmpty()
		{
			return (this.ShouldSerializeLeft() ||
					this.ShouldSerializeRight() ||
					this.ShouldSerializeTop() ||
					this.ShouldSerializeBottom()) == false;
		}


		public bool ShouldSerializeUOM()
		{
			return (this.UOM != UOM.mm && this.UOM != UOM.@in);
		}

		/// <summary>
		/// Only positive gaps are written, so a zero or negative Left is dropped and reads back as
		/// 0.0.
		/// </summary>
		public bool ShouldSerializeLeft()
		{
			// Serialize (output) element/member
			return (this.Left > 0.0);
		}

		public bool ShouldSerializeRight()
		{
			// Serialize (output) element/member
			return (this.Right > 0.0);
		}

		public bool ShouldSerializeTop()
		{
			// Serialize (output) element/member
			return (this.Top > 0.0);
		}

		public bool ShouldSerializeBottom()
		{
			// Serialize (output) element/member
			return (this.Bottom > 0.0);
		}
	}
}
