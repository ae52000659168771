/*
 * Adapts a native object that implements Tekla's IAssemblable to the wrapper API. GetAssembly
 * fetches the native assembly and wraps it in a TAssembly.
 */
using System;

using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;

using tekla = QuavoRio.Api;
using teklam = QuavoRio.Api.Model;

using core = Tekla.Structures;
using model = Tekla.Structures.Model;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// A class representing Tekla TIAssemblable
    /// </summary>
    [Serializable()]
    public class TIAssemblable : teklam.TIAssemblable
    {
        public TIAssemblable(object obj)
            : base(obj)
        {
        }

        public override teklam.IAssembly GetAssembly()
        {
            // obj must implement model.IAssemblable. A new TAssembly wrapper is created on every
            // call.
            return new TAssembly(((model.IAssemblable)this.obj).GetAssembly());
        }
    }
}
