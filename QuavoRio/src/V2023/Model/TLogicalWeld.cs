/*
 * Wraps a Tekla LogicalWeld and forwards each call to it, unwrapping every IBaseWeld argument to
 * its Tekla BaseWeld through Obj. Results come back as Tekla's bool, except the main weld, which
 * is rewrapped.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	[Serializable()]
	public class TLogicalWeld : TBaseWeld, ILogicalWeld
	{
		public TLogicalWeld(IBaseWeld MainWeld)
		{
			// MainWeld must be non-null and wrap a Tekla BaseWeld; the Tekla LogicalWeld is built
			// around it at once.
			this.obj = new global::Tekla.Structures.Model.LogicalWeld((global::Tekla.Structures.Model.BaseWeld)MainWeld.Obj);
		}
		public TLogicalWeld(object obj) : base(obj) { }
		#region ILogicalWeld Members

		public virtual bool AddWeld(IBaseWeld Weld)
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).AddWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
		}

		public virtual bool Explode()
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).Explode();
		}
		public virtual IBaseWeld GetMainWeld()
		{
			// The main weld comes back as a plain TBaseWeld whatever weld type Tekla returns, and
			// each call makes a new wrapper.
			return new TBaseWeld(((global::Tekla.Structures.Model.LogicalWeld)obj).GetMainWeld());
		}
		public virtual bool RemoveWeld(IBaseWeld Weld)
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).RemoveWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
		}
		public virtual bool Select(IBaseWeld ChildWeld)
		{
			// Differs from the parameterless Select below only in passing the unwrapped child weld
			// to Tekla.
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select((global::Tekla.Structures.Model.BaseWeld)ChildWeld.Obj);
		}
		public virtual bool SetMainWeld(IBaseWeld Weld)
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).SetMainWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
		}

		#endregion

		#region IModelObject Members
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).Modify();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select();
		}

		#endregion
	}
}
