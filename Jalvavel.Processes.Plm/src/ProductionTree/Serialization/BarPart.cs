/*
 * Links one part to a bar, written as a Part element with its ID and, when not blank, its
 * operation. After reading from XML only the ID is set. UpdateInternalPart then looks the Part up
 * in a project by that ID, and from then on PartId follows the linked part's current ID.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
	[Serializable]
	[XmlRoot("Part")]
	[DebuggerDisplay("BarPartId={this.PartId}")]
	public class BarPart
	{
		private string operation = string.Empty;
		private string partId = string.Empty;
		private Part internalPart;
		private int itmOrd;

		[XmlAttribute("ID")]
		public string PartId
		{
			get
			{
				if (internalPart != null)
				{
					partId = internalPart.PartId;
				}
				return partId;
			}
			set
			{
				partId = value;
			}
		}

		[XmlAttribute("Operation")]
		public string Operation
		{
			get { return operation; }
			set { operation = value; }
		}

		[XmlIgnore]
		public bool OperationSpecified
		{
			// Trim makes an operation of only spaces count as unset.
			get { return operation.Trim().Length > 0; }
		}

		[XmlIgnore]
		public Part InternalPart
		{
			get { return internalPart; }
		}

		[XmlIgnore]
		public int ItmOrd
		{
			get { return itmOrd; }
		}

		public BarPart()
		{
		}

		public BarPart(Part sourcePart, int itmOrd, string operation = "")
			: this()
		{
			internalPart = sourcePart;
			partId = sourcePart.PartId;
			this.itmOrd = itmOrd;
			this.operation = operation;
		}

		public void UpdateInternalPart(Project project)
		{
			internalPart = project.Parts.GetById(partId);
		}
	}
}
