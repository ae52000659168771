/*
 * A Point with a Center flag stored as an XML attribute.
 */
using System;
using System.Diagnostics;

using Jalvavel.Pni.Base;

namespace Jalvavel.Pni
{
	[Serializable]
	[DebuggerDisplay("X={X}, Y={Y} {Center}")]
	public class ContourPoint : Point
	{
		[System.Xml.Serialization.XmlAttribute("Center")]
		public bool Center { get; set; }


		/// <summary>
		/// XmlSerializer writes Center only when it is true, so a missing attribute reads back as
		/// false.
		/// </summary>
		public bool ShouldSerializeCenter()
		{
			return this.Center;
		}
	}
}
