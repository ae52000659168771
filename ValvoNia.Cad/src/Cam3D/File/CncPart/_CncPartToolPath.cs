/*
 * Holds one machining tool path for XML: its curve path, plane, group and sequence numbers,
 * process, compensation, tool code and Measurement settings such as depth, step, starting value,
 * speed and diameter. The constructor creates every Measurement and sets Milling, FrontWeb and no
 * compensation as defaults. The ShouldSerialize methods decide which values reach the XML.
 * _CncPartToolPaths is a plain list of these paths.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.File.CncPart.Geometry;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
	[Serializable]
	[DebuggerDisplay("Plane={Plane}, Process={Process}]")]
	public class _CncPartToolPath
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
		[XmlElement("Group")]
		public int Group { get; set; }
		[XmlElement("Sequence")]
		public int Sequence { get; set; }
		[XmlElement("Process")]
		public PartToolPathProcess Process { get; set; }
		[XmlElement("Compensation")]
		public PartToolPathCompensationType Compensation { get; set; }
		[XmlElement("Depth")]
		public Measurement Depth { get; set; }
		[XmlElement("Step")]
		public Measurement Step { get; set; }
		/// <summary>
		/// The property is Safe but the element is StartingValue, as with Code and Auxiliary below.
		/// The XML uses the element names, while ShouldSerializeSafe must keep matching the
		/// property name for XmlSerializer to find it.
		/// </summary>
		[XmlElement("StartingValue")]
		public Measurement Safe { get; set; }
		[XmlElement("ToolCode")]
		public string Code { get; set; }
		[XmlElement("Speed")]
		public Measurement Speed { get; set; }
		[XmlElement("Aux")]
		public bool Auxiliary { get; set; }
		[XmlElement("Diameter")]
		public Measurement Diameter { get; set; }

		#endregion
		#endregion

		#region Constructors
		public _CncPartToolPath()
		{
			this.Path = new _CncPath();
			this.Plane = PartPlane.FrontWeb;
			this.Process = PartToolPathProcess.Milling;
			this.Compensation = PartToolPathCompensationType.None;
			this.Depth = new Measurement();
			this.Step = new Measurement();
			this.Safe = new Measurement();
			this.Speed = new Measurement();
			this.Diameter = new Measurement();
		}
		#endregion

		#region Xml Serialization

		public bool ShouldSerializePlane()
		{
			return this.Plane != PartPlane.Unknown;
		}

		/// <summary>
		/// These Measurement checks omit only an exact 0 Value, so negative depths, steps, starting
		/// values, speeds or diameters are written.
		/// </summary>
		public bool ShouldSerializeDepth()
		{
			if (this.Depth == null)
				return false;

			if (this.Depth.Value == 0)
				return false;

			return true;
		}

		public bool ShouldSerializeStep()
		{
			if (this.Step == null)
				return false;

			if (this.Step.Value == 0)
				return false;

			return true;
		}

		public bool ShouldSerializeSafe()
		{
			if (this.Safe == null)
				return false;

			if (this.Safe.Value == 0)
				return false;

			return true;
		}

		public bool ShouldSerializeSpeed()
		{
			if (this.Speed == null)
				return false;

			if (this.Speed.Value == 0)
				return false;

			return true;
		}

		public bool ShouldSerializeDiameter()
		{
			if (this.Diameter == null)
				return false;

			if (this.Diameter.Value == 0)
				return false;

			return true;
		}


		public bool ShouldSerializeGroup()
		{
			// Zero and negative group numbers are both left out; Sequence below uses the same
			// rule.
			return this.Group > 0;
		}

		public bool ShouldSerializeSequence()
		{
			return this.Sequence > 0;
		}

		public bool ShouldSerializeProcess()
		{
			// The Milling and None defaults are written, since only the Unknown values are omitted
			// here and in the compensation check.
			return this.Process != PartToolPathProcess.Unknown;
		}

		public bool ShouldSerializeCompensation()
		{
			return this.Compensation != PartToolPathCompensationType.Unknown;
		}

		public bool ShouldSerializeAuxiliary()
		{
			// Only true is written; false is left out.
			return this.Auxiliary;
		}
		#endregion
	}

	[Serializable]
	public class _CncPartToolPaths : System.Collections.Generic.List<_CncPartToolPath>
	{

	}
}
