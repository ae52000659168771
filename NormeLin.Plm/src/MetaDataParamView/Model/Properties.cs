/*
 * Collection written as repeated Property elements with no wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace NormeLin.Plm.MetaDataParamView.Model
{
	[Serializable]
	public class Properties
	{
		[XmlElement("Property")]
		public List<Property> PropertyList { get; set; }

		/// <summary>
		/// Creates the list on first use, then matches by Name. On a match, the first matching
		/// entry gets the new Value and Default with its Description kept; otherwise the property
		/// is appended.
		/// </summary>
		public void AddOrUpdateProperty(Property property)
		{
			if (this.PropertyList == null)
			{
				this.PropertyList = new List<Property>();
			}
			Property property2 = this.PropertyList.FirstOrDefault((Property prp) => prp.Name == property.Name);
			if (property2 != null)
			{
				property2.Value = property.Value;
				property2.Default = property.Default;
			}
			else
			{
				this.PropertyList.Add(property);
			}
		}
	}
}
