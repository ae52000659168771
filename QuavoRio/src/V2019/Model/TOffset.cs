/*
 * Wraps a Tekla.Structures.Model.Offset and forwards its Dx, Dy and Dz components. The
 * parameterless constructor creates a fresh Offset, and the other wraps a given one.
 */
using System;
using QuavoRio.Api.Model;
using ValvoNia.Base;

namespace QuavoRio.V2019.Model
{
	[ Serializable ]
	public class TOffset : QuavoRio.Api.Model.TOffset
	{
		public override System.Double Dx {
			get {
				// Each component reads 0 while obj is null, and setting any component then has no
				// effect. Dy and Dz behave the same way.
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return 0;
				}
				return ((global::Tekla.Structures.Model.Offset)this.obj).Dx;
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
					((global::Tekla.Structures.Model.Offset)this.obj).Dx = value;
				}
			}
		}

		public override System.Double Dy {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return 0;
				}
				return ((global::Tekla.Structures.Model.Offset)this.obj).Dy;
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
					((global::Tekla.Structures.Model.Offset)this.obj).Dy = value;
				}
			}
		}

		public override System.Double Dz {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return 0;
				}
				return ((global::Tekla.Structures.Model.Offset)this.obj).Dz;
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
					((global::Tekla.Structures.Model.Offset)this.obj).Dz = value;
				}
			}
		}

		public
		TOffset ()
		{
			// Creating a new Offset here gives the properties a target from the start, whereas the
			// obj constructor relies on the caller's object.
			this.obj = new global::Tekla.Structures.Model.Offset ();
		}

		public
		TOffset (System.Object obj)
		: base (obj)
		{
			return;
		}
	}
}
