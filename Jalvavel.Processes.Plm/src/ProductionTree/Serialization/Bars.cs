/*
 * XML-serializable list of bars with linear lookups that return the first match or null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
	{
	[Serializable]
	[XmlRoot("Bars")]
	public class Bars : List<Bar>
		{
		[XmlArray("Count")]
		public int Acount { get => Count; set { } }
		public Bar GetById(string id)
			{
			for (int i = 0; i < Count; i++)
				{
				if (this[i].BarId == id)
					return this[i];
				}

			return null;
			}
		
		/// <summary>
		/// Only bars holding exactly one part are considered, so a bar whose first of two parts
		/// matches is skipped.
		/// </summary>
		public Bar GetByPartId(string id)
		{
			for (int i = 0; i < Count; i++)
			{
				if(this[i].BarParts.Count == 1 && this[i].BarParts[0].PartId == id)
				{
					return this[i];
				}
			}
			return null;
		}
		}
	}
