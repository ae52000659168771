/*
 * Wraps a host ModelInfo and forwards its name, path and north direction. With no host object the
 * getters return an empty string or 0.0 and the setters drop the value. Only the object-taking
 * constructor exists, so the host object comes from the caller, such as TModel.GetInfo.
 */
namespace QuavoRio.V2021.Model;

using System;
using QuavoRio.Api.Model;

[Serializable]
public class TModelInfo : Api.Model.TModelInfo
{
    /// <summary>
    /// The model name (std).
    /// </summary>
    public override string ModelName
    {
        get
        {
            if (this.obj == null)
            {
                return string.Empty;
            }

            return ((global::Tekla.Structures.Model.ModelInfo)this.obj).ModelName;
        }

        set { if (this.obj != null) { ((global::Tekla.Structures.Model.ModelInfo)this.obj).ModelName = value; } }
    }

    /// <summary>
    /// The model path (std).
    /// </summary>
    public override string ModelPath
    {
        get
        {
            if (this.obj == null)
            {
                return string.Empty;
            }

            return ((global::Tekla.Structures.Model.ModelInfo)this.obj).ModelPath;
        }

        set { if (this.obj != null) { ((global::Tekla.Structures.Model.ModelInfo)this.obj).ModelPath = value; } }
    }

    /// <summary>
    /// The north direction (std).
    /// </summary>
    public override double NorthDirection
    {
        get
        {
            if (this.obj == null)
            {
                return 0.0;
            }

            return ((global::Tekla.Structures.Model.ModelInfo)this.obj).NorthDirection;
        }

        // The double passes to and from the host with no conversion or range check.
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.ModelInfo)this.obj).NorthDirection = value; } }
    }

    public TModelInfo(object obj)
        : base(obj)
    {
    }
}
