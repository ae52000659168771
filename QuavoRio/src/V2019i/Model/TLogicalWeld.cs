/*
 * Wraps a native Tekla LogicalWeld, which groups welds under a main weld. Every method that takes
 * an IBaseWeld unwraps it through Obj to a native BaseWeld before calling the native weld.
 * GetMainWeld wraps the native result in a plain TBaseWeld.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

using core = Tekla.Structures;
using model = Tekla.Structures.Model;

namespace QuavoRio.V2019i.Model
{
    [Serializable()]
    public class TLogicalWeld : TBaseWeld, ILogicalWeld
    {
        public TLogicalWeld(IBaseWeld MainWeld)
        {
            // The native logical weld is created around the main weld's native object, so
            // MainWeld.Obj must be a native BaseWeld.
            this.obj = new model.LogicalWeld((model.BaseWeld)MainWeld.Obj);
        }

        public TLogicalWeld(object obj)
            : base(obj)
        {
        }

        public virtual bool AddWeld(IBaseWeld Weld)
        {
            // AddWeld, RemoveWeld and SetMainWeld cast the argument's Obj to a native BaseWeld and
            // return the native flag.
            return ((model.LogicalWeld)obj).AddWeld(((model.BaseWeld)Weld.Obj));
        }


        public override bool Delete()
        {
           return ((model.ModelObject)((model.LogicalWeld)this.obj)).Delete();
        }

        public virtual bool Explode()
        {
            return ((model.LogicalWeld)this.obj).Explode();
        }

        public virtual IBaseWeld GetMainWeld()
        {
            // The result is always wrapped as a TBaseWeld, so the wrapper type does not follow the
            // native weld's subtype.
            return new TBaseWeld(((model.LogicalWeld)obj).GetMainWeld());
        }

        public override bool Insert()
        {
            return ((model.ModelObject)((model.LogicalWeld)this.obj)).Insert();
        }

        public override bool Modify()
        {
            return ((model.ModelObject)((model.LogicalWeld)this.obj)).Modify();
        }

        public virtual bool RemoveWeld(IBaseWeld Weld)
        {
            return ((model.LogicalWeld)obj).RemoveWeld(((model.BaseWeld)Weld.Obj));
        }

        public override bool Select()
        {
            return ((model.ModelObject)((model.LogicalWeld)this.obj)).Select();
        }

        /// <summary>
        /// Overloads the parameterless Select and passes the child weld's native object to the
        /// native select.
        /// </summary>
        public virtual bool Select(IBaseWeld ChildWeld)
        {
            return ((model.LogicalWeld)this.obj).Select(((model.BaseWeld)ChildWeld.Obj));
        }

        public virtual bool SetMainWeld(IBaseWeld Weld)
        {
            return ((model.LogicalWeld)obj).SetMainWeld(((model.BaseWeld)Weld.Obj));
        }
    }
}
