/*
 * Wraps a host ModelObjectEnumerator and forwards stepping, resetting, sizing and the
 * SelectInstances flag to it. Elements are never wrapped: Current and GetEnumerator hand out
 * exactly what the host yields.
 */
namespace QuavoRio.V2021.Model;

using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;

[Serializable]
public class TModelObjectEnumerator : Api.Model.TModelObjectEnumerator
{
    /// <summary>
    /// Returns the current element in the enumeration.
    /// </summary>
    public override object Current
    {
        get
        {
            if (this.obj == null)
            {
                return null;
            }

            // Read this after MoveNext returns true. The value is the host's object as it stands,
            // so callers wrap it themselves, for example with new TModelObject(current).
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).Current;
        }
    }

    /// <summary>
    /// Specifies whether the search returns also instances of assemblies.
    /// </summary>
    public override bool SelectInstances
    {
        get
        {
            if (this.obj == null)
            {
                return false;
            }

            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).SelectInstances;
        }

        set { if (this.obj != null) { ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).SelectInstances = value; } }
    }

    public TModelObjectEnumerator(object obj)
        : base(obj)
    {
    }

    public override bool MoveNext()
    {
        return ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).MoveNext();
    }

    public override void Reset()
    {
        ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).Reset();
    }

    public override System.Collections.IEnumerator GetEnumerator()
    {
        // A foreach over this wrapper therefore yields what the host enumerator yields, not
        // wrappers.
        return ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).GetEnumerator();
    }

    public override int GetSize()
    {
        return ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).GetSize();
    }
}
