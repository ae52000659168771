/*
 * Wraps a Tekla ModelInfo, passing ModelName, ModelPath and NorthDirection through to it; while
 * obj is null the getters give an empty string or 0.0 and the setters do nothing. It has only the
 * constructor that takes an existing object, such as the one TModel.GetInfo wraps.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TModelInfo : QuavoRio.Api.Model.TModelInfo
    {
        public override string ModelName
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.ModelInfo)obj).ModelName;
            }
            set
            {
                // Writes go only to the wrapped ModelInfo object; this class has no call that
                // commits them.
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.ModelInfo)obj).ModelName = value;
                }
            }
        }

        public override string ModelPath
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.ModelInfo)obj).ModelPath;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.ModelInfo)obj).ModelPath = value;
                }
            }
        }

        public override double NorthDirection
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return 0.0;
                }
                return ((global::Tekla.Structures.Model.ModelInfo)obj).NorthDirection;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.ModelInfo)obj).NorthDirection = value;
                }
            }
        }

        public TModelInfo(object obj) : base(obj)
        {
        }
    }
}
