/*
 * A ProjectPart carrying a list of CncProcess lists, written to XML as CncProcess elements inside
 * a CncProcesses element.
 */
using System;
using System.Collections.Generic;

using Jalvavel.Pni.Base;

namespace Jalvavel.Pni
{
	[Serializable]
	public class CncRouting : ProjectPart
	{
		public CncRouting()
		{
			// clear base class value
			this.Project = "";
			
			// Drawing, Assembly and Part are also set to empty strings, and CncProcesses to an
			// empty list, so none of them starts null.
			this.Drawing = "";
			this.Assembly = "";
			this.Part = "";

			this.CncProcesses = new List<CncProcess>();
		}


		[System.Xml.Serialization.XmlArray("CncProcesses")]
		[System.Xml.Serialization.XmlArrayItem("CncProcess")]
		public List<CncProcess> CncProcesses { get; set; }
	}
}
