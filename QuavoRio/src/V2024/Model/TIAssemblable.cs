/*
 * Adapts a Tekla IAssemblable to the QuavoRio base class. GetAssembly wraps the Tekla assembly in
 * a new TAssembly on every call.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TIAssemblable : QuavoRio.Api.Model.TIAssemblable
    {
        public TIAssemblable(object obj)
               : base(obj)
        {
        }

        public override QuavoRio.Api.Model.IAssembly GetAssembly()
        {
            return new TAssembly(((global::Tekla.Structures.Model.IAssemblable)this.obj).GetAssembly());
        }
    }
}
