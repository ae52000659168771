/*
 * Wraps a native Tekla LogicalWeld, which groups welds around a main weld. It has no parameterless
 * constructor: a new logical weld is built from an existing main weld, or an object already
 * created elsewhere is wrapped. Every weld argument is unwrapped through its Obj and cast to the
 * native BaseWeld before the call. GetMainWeld wraps the native result in a plain TBaseWeld.
 */
using System;
using Tekla.Structures;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	[Serializable]
	public class TLogicalWeld : TBaseWeld , ILogicalWeld
	{
		public TLogicalWeld( IBaseWeld MainWeld )
		{
			// MainWeld must be non-null and hold a native BaseWeld in Obj, or the cast throws.
			obj = new global::Tekla.Structures.Model.LogicalWeld((global::Tekla.Structures.Model.BaseWeld)MainWeld.Obj);
		}

		public TLogicalWeld( object obj ) : base(obj)
		{
		}

		public virtual bool AddWeld( IBaseWeld Weld )
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).AddWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
		}

		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.LogicalWeld)obj).Delete();
		}

		public virtual bool Explode()
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).Explode();
		}

		public virtual IBaseWeld GetMainWeld()
		{
			// The result is always a TBaseWeld, whatever native weld type is returned, so members
			// of more specific weld wrappers are not reachable from it.
			return new TBaseWeld(((global::Tekla.Structures.Model.LogicalWeld)obj).GetMainWeld());
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.LogicalWeld)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.LogicalWeld)obj).Modify();
		}

		public virtual bool RemoveWeld( IBaseWeld Weld )
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).RemoveWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.LogicalWeld)obj).Select();
		}

		public virtual bool Select( IBaseWeld ChildWeld )
		{
			// Overload taking one child weld, which is unwrapped like the other weld arguments and
			// passed to the native Select.
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select((global::Tekla.Structures.Model.BaseWeld)ChildWeld.Obj);
		}

		public virtual bool SetMainWeld( IBaseWeld Weld )
		{
			return ((global::Tekla.Structures.Model.LogicalWeld)obj).SetMainWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
		}
	}
}
