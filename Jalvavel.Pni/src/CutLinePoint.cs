/*
 * A Point with a Cut flag as an XML attribute, written even when false, unlike ContourPoint's
 * Center.
 */
using System;
using System.Diagnostics;

using Jalvavel.Pni.Base;

namespace Jalvavel.Pni
{
	[Serializable]
	[DebuggerDisplay("Cut={Cut}, X={X}, Y={Y}")]
	public class CutLinePoint : Point
	{
		[System.Xml.Serialization.XmlAttribute("Cut")]
		public bool Cut { get; set; }
	}
}
