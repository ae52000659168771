/*
 * Wraps a Tekla Identifier, either created here from nothing, an ID or a GUID, or passed in as an
 * existing object. Reads and writes go straight to it, and equality and hashing defer to the Tekla
 * identifier. With no wrapped object the getters return Guid.Empty and 0, and the setters do
 * nothing.
 */
using System;

namespace QuavoRio.V2019
{
	/// <summary>
	/// A structural object identifier
	/// </summary>    
	[Serializable]
	public class TIdentifier : Api.TIdentifier
	{
		public override Guid GUID
		{
			get
			{
				if (obj == null) { return Guid.Empty; }
				return ((global::Tekla.Structures.Identifier)obj).GUID;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Identifier)obj).GUID = value;
				}
			}
		}

		public override int ID
		{
			get
			{
				if (obj == null) { return 0; }
				return ((global::Tekla.Structures.Identifier)obj).ID;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Identifier)obj).ID = value;
				}
			}
		}

		public TIdentifier()
		{
			obj = new global::Tekla.Structures.Identifier();
		}

		/// <summary>
		/// new TIdentifier(5) binds here rather than to the object overload, because C# prefers the
		/// exact int match; the Guid overload is chosen the same way.
		/// </summary>
		public TIdentifier(int ID)
		{
			obj = new global::Tekla.Structures.Identifier(ID);
		}

		public TIdentifier(Guid GUID)
		{
			obj = new global::Tekla.Structures.Identifier(GUID);
		}

		public TIdentifier(object obj)
			: base(obj)
		{
			
		}

		#region Methods
		public override bool Equals(Api.TIdentifier OtherIdentifier)
		{
			// Compares the underlying Tekla identifiers, so OtherIdentifier must wrap one;
			// GetHashCode below uses the same object, which keeps hashing consistent with
			// equality.
			return ((global::Tekla.Structures.Identifier)obj).Equals((global::Tekla.Structures.Identifier)OtherIdentifier.Obj);
		}
		
		/// <summary>
		/// An API wrapper is compared by its wrapped identifier; other arguments are passed on as is.
		/// </summary>
		public override bool Equals(object OtherObject)
		{
			Api.TIdentifier OtherIdentifier = OtherObject as Api.TIdentifier;
			if (OtherIdentifier != null) { return Equals(OtherIdentifier); }
			return ((global::Tekla.Structures.Identifier)obj).Equals(OtherObject);
		}

		public override int GetHashCode()
		{
			return ((global::Tekla.Structures.Identifier)obj).GetHashCode();
		}

		public override bool IsValid()
		{
			return ((global::Tekla.Structures.Identifier)obj).IsValid();
		}

		public override string ToString()
		{
			return ((global::Tekla.Structures.Identifier)obj).ToString();
		}
		#endregion
	}
}
