/*
 * Wraps a Tekla.Structures.Model.NumberingSeries and forwards Prefix and StartNumber to it. The
 * series is either created by the first two constructors or passed to the third.
 */
using System;
using QuavoRio.Api.Model;
using ValvoNia.Base;

namespace QuavoRio.V2019.Model
{
	[ Serializable ]
	public class TNumberingSeries : QuavoRio.Api.Model.TNumberingSeries
	{
		public override System.String Prefix {
			get {
				// While obj is null, Prefix reads as an empty string and StartNumber as 0, and
				// writes to either are dropped without error.
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return System.String.Empty;
				}
				return ((global::Tekla.Structures.Model.NumberingSeries)this.obj).Prefix;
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
				// num is 0 only when obj is set, so only then does the value reach the inner
				// series.
				if (num == 0)
				{
					((global::Tekla.Structures.Model.NumberingSeries)this.obj).Prefix = value;
				}
			}
		}

		public override System.Int32 StartNumber {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return 0;
				}
				return ((global::Tekla.Structures.Model.NumberingSeries)this.obj).StartNumber;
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
					((global::Tekla.Structures.Model.NumberingSeries)this.obj).StartNumber = value;
				}
			}
		}

		public
		TNumberingSeries ()
		{
			this.obj = new global::Tekla.Structures.Model.NumberingSeries ();
		}

		public
		TNumberingSeries (System.String Prefix, System.Int32 Number)
		{
			this.obj = new global::Tekla.Structures.Model.NumberingSeries (Prefix,Number);
		}

		public
		TNumberingSeries (System.Object obj)
		: base (obj)
		{
			return;
		}
	}
}
