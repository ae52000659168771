using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
	// Another version's copies of Status and Project: this version builds Status.cs (the XmlEnum texts StatusChange reads) and
	// Project.Name.cs (its "Sequence" element, in the case of the Sequence/Load/Batch/Nest elements, and the Serialize the export
	// calls). One copy of each is built.
#if GARVEFEN_OTHER_VERSION
	public enum Status { Imported, Queued, Loading, Loaded, Processing, Processed}

	[Serializable()]
	public class Project
	{
		[XmlAttribute("Name")]
		public String Name { set; get; }

		[XmlElement("SEQUENCE")]
		public Sequence Sequence { set; get; }

		public Project()
		{
			// Created eagerly so deserialization and the export path can walk the Sequence chain
			// without null checks.
			this.Sequence = new Sequence();
		}
	}
#endif

	[Serializable()]
	public class Beam
	{
		[XmlAttribute("Name")]
		public String Name { set; get; }

		[XmlElement("HEAD")]
		public Head Head { set; get; }

		[XmlArray("ASSEMBLY")]
		[XmlArrayItem("PART")]
		public List<Part> Assembly { set; get; }

		[XmlElement("PROCESS")]
		public Process Process { set; get; }

		[XmlElement("PDFDATA")]
		public String PdfData { set; get; }

		/// <summary>
		/// Not created in the constructor, so Feedback stays null unless the XML contains a
		/// FEEDBACK element.
		/// </summary>
		[XmlElement("FEEDBACK")]
		public Feedback Feedback { set; get; }


		public Beam()
		{
			this.Head = new Head();
			this.Process = new Process();
			// An empty list serializes as an empty ASSEMBLY element.
			this.Assembly = new List<Part>();

		}
	}

	[Serializable]
	public class Batch
	{
		[XmlAttribute("Name")]
		public String Name { set; get; }

		[XmlElement("Nest")]
		public Nest Nest { set; get; }

		public Batch()
		{
			this.Nest = new Nest();
		}
	}

	[Serializable]
	public class Frame
	{
		[XmlElement("BASE")]
		public Point Base { set; get; }

		[XmlElement("RX")]
		public Point Rx { set; get; }

		[XmlElement("RY")]
		public Point Ry { set; get; }

		public Frame()
		{
			this.Base = new Point();
			this.Rx = new Point();
			this.Ry = new Point();
		}
	}

	[Serializable]
	public class FaceRef
	{
		[XmlAttribute("PART_NAME")]
		public String PartName { set; get; }

		[XmlAttribute("PART_ID")]
		public String PartId { set; get; }

		[XmlAttribute("FACE_ID")]
		public String FaceId { set; get; }

		/// <summary>
		/// Coordinates are kept as strings and written to XML exactly as given; parsing happens
		/// only where they are converted.
		/// </summary>
		[XmlAttribute("X")]
		public String X { set; get; }

		[XmlAttribute("Y")]
		public String Y { set; get; }

		[XmlAttribute("Z")]
		public String Z { set; get; }
	}

	[Serializable]
	public class ContourPoint
	{
		[XmlAttribute("X")]
		public String X { set; get; }

		[XmlAttribute("Y")]
		public String Y { set; get; }

		[XmlAttribute("Z")]
		public String Z { set; get; }

		[XmlElement("FACE_REF")]
		public List<FaceRef> FaceRefs { set; get; }

		public ContourPoint()
		{
			this.FaceRefs = new List<FaceRef>();
		}

		public ValvoNia.Cad.Geometry.Geometry3D.Point3D GetAsPoint()
		{
			return new ValvoNia.Cad.Geometry.Geometry3D.Point3D(this.X.ToDouble(), this.Y.ToDouble(), this.Z.ToDouble());
		}
	}

	[Serializable]
	public class Feedback
	{
		[XmlElement("CURRENTSTATE")]
		public Status CurrentState { set; get; }

		[XmlElement("CURRENTPOSITION")]
		public String CurrentPosition { set; get; }

		[XmlArray("HISTORY")]
		[XmlArrayItem("STATUSCHANGE")]
		public List<StatusChange> History { set; get; }

		public Feedback()
		{
			// Imported is the starting state both for new objects and when CURRENTSTATE is absent
			// from the XML.
			this.CurrentState = Status.Imported;
			this.History = new List<StatusChange>();
		}
	}
}
