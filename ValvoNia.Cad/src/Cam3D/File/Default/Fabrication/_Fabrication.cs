/*
 * Serializable holder for the fabrication section, written as a Jobs element with one Job child
 * per entry; Jobs starts null.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Fabrication
{
	[Serializable]
	public class _Fabrication
	{
		private List<_FabricationJob> jobs;

		[XmlArray("Jobs")]
		[XmlArrayItem("Job")]
		public List<_FabricationJob> Jobs
		{
			get
			{
				return jobs;
			}
			set
			{
				jobs = value;
			}
		}

		public _Fabrication()
		{
			jobs = null;
		}
	}
}
