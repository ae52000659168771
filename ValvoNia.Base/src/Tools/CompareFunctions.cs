/*
 * Null-aware equality helpers for byte arrays, database-null values, doubles within a tolerance
 * and integer lists regardless of order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;





namespace ValvoNia.Base.Tools
{
	public static class CompareFunctions
	{
		/// <summary>
		/// Two null arrays count as equal; a null array never equals a non-null one.
		/// </summary>
		public static bool CompareByte(byte[] val1, byte[] val2)
		{
			if (val1 == null && val2 == null)
			{
				return true;
			}
			if (val1 == null && val2 != null)
			{
				return false;
			}
			if (val1 != null && val2 == null)
			{
				return false;
			}
			if (val1.Length != val2.Length)
			{
				return false;
			}
			for (int i = 0; i < val1.Length; i++)
			{
				if (val1[i] != val2[i])
				{
					return false;
				}
			}
			return true;
		}
		[DebuggerStepThrough]
		public static bool NullOrDbNull(this object obj)
		{
			if (obj == null || obj == DBNull.Value)
			{
				return true;
			}
			return false;
		}
		[DebuggerStepThrough]
		public static bool NullOrDbNull(params object[] objects)
		{
			// True only when every argument is null or DBNull; no arguments at all yields true.
			for (int i = 0; i < objects.Length; i++)
			{
				if (!NullOrDbNull(objects[i]))
				{
					return false;
				}
			}
			return true;
		}
		public static bool DbNullOrEmpty(object obj)
		{
			// Short-circuit evaluation keeps ToString from running on null.
			if (!(NullOrDbNull(obj) || obj.ToString() == string.Empty))
			{
				return false;
			}
			return true;
		}
		public static bool EqualWithPrecision(double val1, double val2, double precision)
		{
			// A difference exactly equal to precision counts as unequal.
			return (System.Math.Abs(val1 - val2) < precision);
		}
		public static bool CompareListInt(List<int> bradavan1, List<int> bradavan2)
		{
			bool retval;
			retval = (bradavan1.Count == bradavan2.Count);
			// Equal lengths plus matching occurrence counts for each first-list value mean the
			// same multiset, so [1,2,2] matches [2,1,2], but [1,1,2] fails against [1,2,2].
			if (retval)
				for (int cnt = 0; cnt < bradavan1.Count; cnt++)
					if (bradavan2.FindAll(x => x == bradavan1[cnt]).Count != bradavan1.FindAll(x => x == bradavan1[cnt]).Count)
						return false;
			return retval;
		}
	}
}
