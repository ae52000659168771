using System;
using System.Collections;
using System.Reflection;

namespace ZalneBex
{
	/// <summary>
	/// Written from its caller (177's and 105's DateFilter, which turn an action's UTC DateTime arguments to local time and
	/// hand every other argument here): the UTC DateTime properties of a dto, or of each item of a list, are turned to local time.
	/// </summary>
	public static class Tools
	{
		public static void DateTimeToLocal(object dto)
		{
			if (dto == null || dto is string)
			{
				return;
			}

			if (dto is IEnumerable items)
			{
				foreach (object item in items)
				{
					DateTimeToLocal(item);
				}

				return;
			}

			foreach (PropertyInfo property in dto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0)
				{
					continue;
				}

				if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
				{
					if (property.GetValue(dto) is DateTime value && value.Kind == DateTimeKind.Utc)
					{
						property.SetValue(dto, value.ToLocalTime());
					}
				}
			}
		}
	}
}
