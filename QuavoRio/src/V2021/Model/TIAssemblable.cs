/*
 * Adds GetAssembly by asking the host IAssemblable for its assembly and wrapping the result in a
 * TAssembly.
 */
namespace QuavoRio.V2021.Model;

using System;

[Serializable]
public class TIAssemblable : Api.Model.TIAssemblable
{
    public TIAssemblable(object obj)
        : base(obj)
    {
    }

    public override Api.Model.IAssembly GetAssembly()
    {
        return new TAssembly(((global::Tekla.Structures.Model.IAssemblable)this.obj).GetAssembly());
    }
}
