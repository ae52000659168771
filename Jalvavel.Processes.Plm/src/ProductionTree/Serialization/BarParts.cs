/*
 * Named list of BarPart so a bar's parts serialize as one Parts element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
	[Serializable]
	[XmlRoot("Parts")]
	public class BarParts : List<BarPart>
	{
		public BarParts()
		{
		}
	}
}
