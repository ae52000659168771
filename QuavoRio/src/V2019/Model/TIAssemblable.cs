/*
 * Gives the base TIAssemblable its Tekla behaviour: GetAssembly casts obj to Tekla's IAssemblable
 * and wraps the assembly it returns in a new TAssembly.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TIAssemblable : Api.Model.TIAssemblable
    {
        public TIAssemblable(object obj) : base(obj) { }
        public override Api.Model.IAssembly GetAssembly()
        {
            return new TAssembly((object)((global::Tekla.Structures.Model.IAssemblable)obj).GetAssembly());
        }
    }
}
