/*
 * Serializable treatment record for XML, with id and name written as attributes and the
 * description as a child element; the parameterless constructor sets id to -1 and both strings to
 * empty.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
	[Serializable]
	public class _Treatment
	{
		private int id;
		private string name;
		private string description;

		[XmlAttribute("id")]
		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		[XmlAttribute("name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[XmlElement("Description")]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public _Treatment()
		{
			id = -1;
			name = string.Empty;
			description = string.Empty;
		}
	}
}
