/*
 * Holds one scribing mark for XML: its curve path, the part plane, a depth and the process. The
 * Path array writes each curve under Arc, Circle or Segment according to its runtime type, and the
 * ShouldSerialize methods drop unset values. _CncPartScribings is a plain list of these marks.
 */
namespace ValvoNia.Cad.Cam3D.File.CncPart
{

	#region Usings

	using ValvoNia.Base;
	using ValvoNia.Cad.Cam3D.File.CncPart.Geometry;
	using System;
	using System.Diagnostics;
	using System.Xml.Serialization;

	#endregion

	[Serializable]
	[DebuggerDisplay("Location={Location}, Plane={Plane}, Process={Process}]")]
	public class _CncPartScribing
	{

		#region Xml Properties

		#region Section 1
		[XmlArray("Path")]
		[XmlArrayItem(Type = typeof(_CncArc), ElementName = "Arc")]
		[XmlArrayItem(Type = typeof(_CncCircle), ElementName = "Circle")]
		[XmlArrayItem(Type = typeof(_CncSegment), ElementName = "Segment")]
		public _CncPath Path { get; set; }
		[XmlElement("Plane")]
		public PartPlane Plane { get; set; }
		[XmlElement("Depth")]
		public Measurement Depth { get; set; }
		[XmlElement("Process")]
		public PartScribingProcess Process { get; set; }

		#endregion
		#endregion

		#region Constructor

		public _CncPartScribing()
		{
			this.Path = new _CncPath();
			this.Plane = PartPlane.FrontWeb;
			this.Process = PartScribingProcess.Undefined;
			this.Depth = new Measurement();
		}
		#endregion

		#region Xml Serialization

		/// <summary>
		/// The constructor's FrontWeb default is still written, since only Unknown is left out; the
		/// Undefined process default, by contrast, is omitted.
		/// </summary>
		public bool ShouldSerializePlane()
		{
			return this.Plane != PartPlane.Unknown;
		}

		public bool ShouldSerializeDepth()
		{
			if (this.Depth == null)
				return false;

			// Only exactly 0 is omitted, so a negative depth is written.
			if (this.Depth.Value == 0)
				return false;

			return true;
		}

		public bool ShouldSerializeProcess()
		{
			return this.Process != PartScribingProcess.Undefined;
		}


		#endregion
	}

	[Serializable]
	public class _CncPartScribings : System.Collections.Generic.List<_CncPartScribing>
	{

	}
}
