/*
 * Wraps a Tekla Identifier so that IDs can be built, compared and hashed through the
 * Api.TIdentifier base.
 */
using System;
using Tekla.Structures;

namespace QuavoRio.V2025
{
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
				// An unset wrapper reads as ID 0, and the setter ignores any value assigned to it.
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

		public override bool Equals(Api.TIdentifier OtherIdentifier)
		{
			// The argument must wrap an Identifier. Its Obj is cast, so a null argument or a
			// wrapper around another type throws.
			return ((Identifier)obj).Equals((Identifier)OtherIdentifier.Obj);
		}

		/// <summary>
		/// Another TIdentifier wrapper is compared by its wrapped Identifier; other arguments are
		/// passed through.
		/// </summary>
		public override bool Equals(object OtherObject)
		{
			Api.TIdentifier OtherIdentifier = OtherObject as Api.TIdentifier;
			return ((Identifier)obj).Equals(OtherIdentifier != null ? OtherIdentifier.Obj : OtherObject);
		}

		public override int GetHashCode()
		{
			// Hashing delegates to the same Identifier that Equals compares, so equal wrappers
			// hash alike and can serve as dictionary keys.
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
