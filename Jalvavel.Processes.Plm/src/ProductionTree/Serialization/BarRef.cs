/*
 * Points to a Bar by ID and carries the drilling, cutting and coping times measured for it. The ID
 * is written as an attribute, and while a bar is linked, reading BarRefId copies that bar's
 * current ID into the field. The three times are written only when the reference was built with
 * serializeToolingTimes true and the time is non-zero. Because deserialized references leave that
 * flag false, they never write their times back out.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
	[Serializable]
	[XmlRoot("Bar")]
	[DebuggerDisplay("RefBarId={this.BarRefId}")]
	public class BarRef
	{
		private bool serializeToolingTimes;
		private string barRefId = "";
		private Bar internalBar;
		private double drillingTime;
		private double cuttingTime;
		private double copingTime;

		[XmlAttribute("ID")]
		public string BarRefId
		{
			get
			{
				if (internalBar != null)
				{
					barRefId = internalBar.BarId;
				}
				return barRefId;
			}
			set
			{
				barRefId = value;
			}
		}

		[XmlAttribute("DrillingTime")]
		public double DrillingTime
		{
			get { return drillingTime; }
			set { drillingTime = value; }
		}

		[XmlIgnore]
		public bool DrillingTimeSpecified
		{
			get { return serializeToolingTimes && drillingTime != 0; }
		}

		[XmlAttribute("CuttingTime")]
		public double CuttingTime
		{
			get { return cuttingTime; }
			set { cuttingTime = value; }
		}

		[XmlIgnore]
		public bool CuttingTimeSpecified
		{
			get { return serializeToolingTimes && cuttingTime != 0; }
		}

		[XmlAttribute("CopingTime")]
		public double CopingTime
		{
			get { return copingTime; }
			set { copingTime = value; }
		}

		[XmlIgnore]
		public bool CopingTimeSpecified
		{
			get { return serializeToolingTimes && copingTime != 0; }
		}

		[XmlIgnore]
		public Bar InternalBar
		{
			get { return internalBar; }
			set
			{
				// Linking requires the bar's ID to match the stored ID, so after deserialization
				// BarRefId must be set before InternalBar; assigning null unlinks without a check.
				if (value != null && value.BarId != barRefId) throw new InvalidOperationException("lch(99)[19835]");
				internalBar = value;
			}
		}

		public BarRef()
		{ }

		public BarRef(Bar sourceBar, bool serializeToolingTimes = false)
		{
			this.serializeToolingTimes = serializeToolingTimes;
			internalBar = sourceBar;
			barRefId = internalBar.BarId;
		}
	}
}
