/*
 * Converts any object to an int by parsing its ToString text.
 */
using System;

namespace ValvoNia.Base.Support
{
	public static class MyExtensions
	{
		public static int ToInt32(this object parametre, int defaultValue = 0)
		{
			int result = 0;
			try
			{
				// Null, DBNull and text that is not a number, such as "abc", all return
				// defaultValue.
				if (!(parametre == null || parametre == DBNull.Value))
				{
					if (int.TryParse(parametre.ToString(), out result))
					{
						return result;
					}
					return defaultValue;
				}
				return defaultValue;
			}
			catch
			{
				return defaultValue;
			}
		}
	}
}
