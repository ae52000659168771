using System;
using System.Xml.Serialization;

namespace Jalvavel.Psr {
	[Serializable]
	public enum BarStatus {
		/// <summary>
		/// These strings are the values written in XML. Changing them breaks existing files.
		/// </summary>
		[XmlEnum("on order")]
		OnOrder,

		[XmlEnum("in stock")]
		InStock,

		[XmlEnum("to order")]
		ToOrder,

		[XmlEnum("reserved")]
		Reserved,

		[XmlEnum("produced")]
		Produced,

		[XmlEnum("simulated")]
		Simulated,
		// Other-version members that 082's PsrCreator gives a bar it reads from the feedback (in production, done); own values (chosen).
		Production,
		Done
	}
}
