/*
 * Wraps a host Material and exposes its MaterialString. With no host object the getter returns an
 * empty string and the setter drops the value; the parameterless constructor creates its own host
 * Material.
 */
namespace QuavoRio.V2021.Model;

using System;
using QuavoRio.Api.Model;

[Serializable]
public class TMaterial : Api.Model.TMaterial
{
    /// <summary>
    /// The material string (std).
    /// </summary>
    public override string MaterialString
    {
        get
        {
            if (this.obj == null)
            {
                return string.Empty;
            }

            return ((global::Tekla.Structures.Model.Material)this.obj).MaterialString;
        }

        set { if (this.obj != null) { ((global::Tekla.Structures.Model.Material)this.obj).MaterialString = value; } }
    }

    public TMaterial()
    {
        this.obj = new global::Tekla.Structures.Model.Material();
    }

    public TMaterial(object obj)
        : base(obj)
    {
    }
}
