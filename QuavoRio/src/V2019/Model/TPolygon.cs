/*
 * Wraps a Tekla.Structures.Model.Polygon and exposes its Points list. The parameterless
 * constructor creates a new Polygon.
 */
using System;
using QuavoRio.Api.Model;
using ValvoNia.Base;
using System.Collections;

namespace QuavoRio.V2019.Model
{
	[ Serializable ]
	public class TPolygon : QuavoRio.Api.Model.TPolygon
	{
		public override System.Collections.ArrayList Points {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				// The Points list is passed through as the Polygon returns it, not copied or
				// wrapped here, and it reads null while obj is null. The setter assigns the
				// caller's list as given.
				return ((global::Tekla.Structures.Model.Polygon)this.obj).Points;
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
					((global::Tekla.Structures.Model.Polygon)this.obj).Points = value;
				}
			}
		}

		public
		TPolygon ()
		{
			this.obj = new global::Tekla.Structures.Model.Polygon ();
		}

		public
		TPolygon (System.Object obj)
		: base (obj)
		{
			return;
		}
	}
}
