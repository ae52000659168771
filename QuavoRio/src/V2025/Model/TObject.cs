/*
 * Abstract base exposing the native object's Identifier, wrapped in a new TIdentifier on each
 * read.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public abstract class TObject : Api.Model.TObject
	{
		public override IIdentifier Identifier
		{
			get
			{
				if (obj != null)
				{
					return new TIdentifier(((global::Tekla.Structures.Model.Object)obj).Identifier);
				}
				return null;
			}
			set
			{
				// The setter unwraps value.Obj, so a null value throws even when obj is set.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Object)obj).Identifier = (global::Tekla.Structures.Identifier)value.Obj;
				}
			}
		}

		public TObject()
		{
		}

		public TObject(object obj)
			: base(obj)
		{
		}
	}
}
