/*
 * Adapts a Tekla IAssemblable so GetAssembly returns the Tekla assembly wrapped in a new
 * TAssembly.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TIAssemblable : QuavoRio.Api.Model.TIAssemblable
    {
        public TIAssemblable(object obj) : base(obj)
        {
        }

        public override IAssembly GetAssembly()
        {
            return new TAssembly((object)((global::Tekla.Structures.Model.IAssemblable)obj).GetAssembly());
        }
    }
}
