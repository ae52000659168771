/*
 * Abstract base that exposes the Identifier of a wrapped Tekla.Structures.Model.Object as a new
 * TIdentifier. The parameterless constructor leaves obj null, so Identifier reads null and writes
 * are ignored until obj is set.
 */
using System;
using QuavoRio.Api.Model;
using ValvoNia.Base;

namespace QuavoRio.V2019.Model
{
	[ Serializable ]
	public abstract class TObject : QuavoRio.Api.Model.TObject
	{
		public override QuavoRio.Api.IIdentifier Identifier {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				return new TIdentifier (((global::Tekla.Structures.Model.Object)this.obj).Identifier);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Object)this.obj).Identifier = (global::Tekla.Structures.Identifier)value.Obj;
				}
			}
		}

		public
		TObject ()
		{
			return;
		}

		public
		TObject (System.Object obj)
		: base (obj)
		{
			return;
		}
	}
}
