/*
 * Shows a SpDockingExtenderProperties value in the property grid as one line naming its dock side
 * and title; the expandable base still lists its members.
 */
using System;
using System.Globalization;
using System.ComponentModel;

namespace ElnoRa
{
	public class SpDockingExtenderPropertiesConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				if (value != null)
				{
					SpDockingExtenderProperties xx = (SpDockingExtenderProperties)value;
					return string.Format("SpDockingExtenderProperties site: {0} title: {1}", xx.DockSite.ToString(), xx.Title);
				}
				// Null shows as an empty string.
				return "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
