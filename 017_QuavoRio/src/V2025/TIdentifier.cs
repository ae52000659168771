using System;
using Tekla.Structures;

namespace QuavoRio.V2025
{
	/// <summary>
	/// Wraps a Tekla Identifier held in obj; an instance built with a null object reads ID as 0 and
	/// ignores writes.
	/// </summary>
	[Serializable]
	public class TIdentifier : Api.TIdentifier
	{
		public override int ID
		{
			get
			{
				if (obj != null)
				{
					return ((Identifier)obj).ID;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((Identifier)obj).ID = value;
				}
			}
		}

		public TIdentifier()
		{
			obj = new Identifier();
		}

		public TIdentifier(int ID)
		{
			obj = new Identifier(ID);
		}

		public TIdentifier(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Unwraps the other identifier's Obj, so the argument must be non-null and wrap a Tekla
		/// Identifier, or the cast throws.
		/// </summary>
		public override bool Equals(Api.TIdentifier OtherIdentifier)
		{
			return ((Identifier)obj).Equals((Identifier)OtherIdentifier.Obj);
		}

		/// <summary>
		/// Passes the raw argument through, so comparing against another TIdentifier wrapper
		/// compares wrapper to Identifier rather than their IDs.
		/// </summary>
		public override bool Equals(object OtherObject)
		{
			return ((Identifier)obj).Equals(OtherObject);
		}

		public override int GetHashCode()
		{
			return ((Identifier)obj).GetHashCode();
		}

		public override bool IsValid()
		{
			return ((Identifier)obj).IsValid();
		}

		public override string ToString()
		{
			return ((Identifier)obj).ToString();
		}
	}
}
