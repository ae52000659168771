/*
 * Wraps a native NumberingSeries, made here from nothing or from a prefix and start number, or
 * passed in; its properties read "" or 0 and ignore writes while obj is null.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TNumberingSeries : Api.Model.TNumberingSeries
	{
		public override string Prefix
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.NumberingSeries)obj).Prefix;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.NumberingSeries)obj).Prefix = value;
				}
			}
		}

		public override int StartNumber
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.NumberingSeries)obj).StartNumber;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.NumberingSeries)obj).StartNumber = value;
				}
			}
		}

		/// <summary>
		/// This and the next constructor each create a new native series; only the object
		/// constructor takes one from outside, which may be null.
		/// </summary>
		public TNumberingSeries()
		{
			obj = new global::Tekla.Structures.Model.NumberingSeries();
		}

		public TNumberingSeries(string Prefix, int Number)
		{
			obj = new global::Tekla.Structures.Model.NumberingSeries(Prefix, Number);
		}

		public TNumberingSeries(object obj)
			: base(obj)
		{
		}
	}
}
