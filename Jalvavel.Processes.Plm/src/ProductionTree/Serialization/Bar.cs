/*
 * Holds one bar of the production tree and maps it to XML through XmlSerializer attributes. The
 * bar's identity, profile, length, weight, cuts, flange flag, handling, parts and unloading areas
 * are written as attributes or nested arrays. The Hidden, Pe, SrcBarId and tooling-list values are
 * marked XmlIgnore, so they live only in memory and are lost on a round trip through XML. The
 * get-only Specified properties let the serializer leave out cuts and flags that are zero or
 * negative, and an empty unload list. Copy builds a new bar under a new ID and name that shares
 * this bar's part objects.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
	[Serializable]
	[XmlRoot("Bar")]
	[DebuggerDisplay("BarId={this.BarId}, PrfId={this.PrfId}")]
	public class Bar
	{
		private string barId = "";
		private string name = "";
		private int prfId;
		private double length;
		private double weight;
		private double headCut;
		private double tailCut;
		private int produceOnFlange;
		private double hiddenHeadCut;
		private double hiddenTailCut;
		private int hiddenProduceOnFlange;
		/// <summary>
		/// The three Pe values start at -1 and peInstance at 0, and Copy carries all four over
		/// unchanged.
		/// </summary>
		private int peType = -1;
		private int peKey1 = -1;
		private int peKey2 = -1;
		private int peInstance;
		private string srcBarId = "";
		private string handling;
		private BarParts barParts;
		private Machines unloadConstraints;
		/// <summary>
		/// Backs ToolingsOnLevelsBeforeLoadingArea; it stays null until assigned, is never
		/// serialized and is not carried over by Copy.
		/// </summary>
		private List<((int, int) First, List<(int, int, int, int, bool, bool)> Second)> doy;

		[XmlAttribute("ID")]
		public string BarId
		{
			get { return barId; }
			set { barId = value; }
		}

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[XmlAttribute("ProfileID")]
		public int PrfId
		{
			get { return prfId; }
			set { prfId = value; }
		}

		[XmlAttribute("Length")]
		public double Length
		{
			get { return length; }
			set { length = value; }
		}

		[XmlAttribute("Weight")]
		public double Weight
		{
			get { return weight; }
			set { weight = value; }
		}

		[XmlAttribute("HeadCut")]
		public double HeadCut
		{
			get { return headCut; }
			set { headCut = value; }
		}

		[XmlAttribute("TailCut")]
		public double TailCut
		{
			get { return tailCut; }
			set { tailCut = value; }
		}

		[XmlAttribute("ProduceOnFlange")]
		public int ProduceOnFlange
		{
			get { return produceOnFlange; }
			set { produceOnFlange = value; }
		}

		[XmlAttribute("Handling")]
		public string Handling
		{
			get { return handling; }
			set { handling = value; }
		}

		[XmlArray("Parts")]
		[XmlArrayItem("Part")]
		public BarParts BarParts
		{
			get { return barParts; }
			set { barParts = value; }
		}

		[XmlArray("UnloadConstraints")]
		[XmlArrayItem("UnloadingArea")]
		public Machines UnloadConstraints
		{
			get { return unloadConstraints; }
			set { unloadConstraints = value; }
		}


		/// <summary>
		/// XmlSerializer reads a bool named after a member plus Specified to decide whether to
		/// write that member, so a head cut of 0 or below is left out and reads back as 0.
		/// </summary>
		[XmlIgnore]
		public bool HeadCutSpecified
		{
			get { return headCut > 0; }
		}

		[XmlIgnore]
		public bool TailCutSpecified
		{
			get { return tailCut > 0; }
		}

		[XmlIgnore]
		public bool ProduceOnFlangeSpecified
		{
			get { return produceOnFlange > 0; }
		}

		/// <summary>
		/// Calls Count on unloadConstraints, so it relies on the list created in the constructor
		/// not being replaced by null.
		/// </summary>
		[XmlIgnore]
		public bool UnloadConstraintsSpecified
		{
			get { return unloadConstraints.Count > 0; }
		}

		[XmlIgnore]
		public string SrcBarId
		{
			get { return srcBarId; }
			set { srcBarId = value; }
		}

		[XmlIgnore]
		public double HiddenHeadCut
		{
			get { return hiddenHeadCut; }
			set { hiddenHeadCut = value; }
		}

		[XmlIgnore]
		public double HiddenTailCut
		{
			get { return hiddenTailCut; }
			set { hiddenTailCut = value; }
		}

		[XmlIgnore]
		public int HiddenProduceOnFlange
		{
			get { return hiddenProduceOnFlange; }
			set { hiddenProduceOnFlange = value; }
		}

		[XmlIgnore]
		public int PeType
		{
			get { return peType; }
			set { peType = value; }
		}

		[XmlIgnore]
		public int PeKey1
		{
			get { return peKey1; }
			set { peKey1 = value; }
		}

		[XmlIgnore]
		public int PeKey2
		{
			get { return peKey2; }
			set { peKey2 = value; }
		}

		[XmlIgnore]
		public int PeInstance
		{
			get { return peInstance; }
			set { peInstance = value; }
		}

		[XmlIgnore]
		public List<((int, int) First, List<(int, int, int, int, bool, bool)> Second)> ToolingsOnLevelsBeforeLoadingArea
		{
			get { return doy; }
			set { doy = value; }
		}

		/// <summary>
		/// Creates both lists up front because the serializer builds bars through this constructor,
		/// and the Specified check and Copy call methods on the lists.
		/// </summary>
		public Bar()
		{
			barParts = new BarParts();
			unloadConstraints = new Machines();
		}

		public Bar(string barId, string name, string srcBarId)
			: this()
		{
			this.barId = barId;
			this.name = name;
			this.srcBarId = srcBarId;
		}

		/// <summary>
		/// Keeps this bar's SrcBarId, profile, length, weight, Pe and Hidden values and handling;
		/// HeadCut, TailCut, ProduceOnFlange and the tooling list keep their defaults.
		/// </summary>
		public Bar Copy(string id, string name)
		{
			Bar bar = new Bar(id, name, srcBarId)
			{
				PrfId = prfId,
				Length = length,
				Weight = weight,
				PeType = PeType,
				PeKey1 = PeKey1,
				PeKey2 = PeKey2,
				PeInstance = PeInstance,
				HiddenHeadCut = HiddenHeadCut,
				HiddenTailCut = HiddenTailCut,
				HiddenProduceOnFlange = HiddenProduceOnFlange
			};
			// AddRange copies references, so the new bar has its own list but holds the same
			// BarPart objects, and a change to a part through either bar shows in both.
			bar.BarParts.AddRange(BarParts);
			bar.UnloadConstraints.AddRange(UnloadConstraints);
			bar.Handling = handling;
			return bar;
		}
	}
}
