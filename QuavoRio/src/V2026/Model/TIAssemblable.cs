/*
 * Adapts an object implementing the native IAssemblable interface so that GetAssembly returns the
 * native assembly wrapped in a new TAssembly.
 */
using System;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable()]
    public class TIAssemblable : Api.Model.TIAssemblable
    {
        public TIAssemblable(object obj) : base(obj) { }
        public override IAssembly GetAssembly() { return new TAssembly((object)((global::Tekla.Structures.Model.IAssemblable)obj).GetAssembly()); }
    }
}
