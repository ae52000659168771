/*
 * Records one property change as a name, a new value and optionally the previous value; the
 * two-argument constructor leaves OldValue null, and the three-argument one chains to it before
 * setting OldValue.
 */
using System;

namespace NormeLin.Base.EventClass
{
	public class PropertyData
    {
		private String propertyName;

		private Object value;

		private Object oldvalue;

		public String PropertyName
		{
			get => propertyName;
			set => propertyName = value;
		}

		public object Value
		{
			get => value;
			set => this.value = value;
		}

		public object OldValue
		{
			get => oldvalue;
			set => oldvalue = value;
		}

		public PropertyData()
		{

		}
		public PropertyData(String propertyName, Object value)
		{
			this.propertyName = propertyName;
			this.value = value;
		}

		public PropertyData(String propertyName, Object value,Object oldvalue) : this(propertyName, value)
		{
			this.oldvalue = oldvalue;
		}
	}
}
