/*
 * Backs the base TModelInfo with a Tekla ModelInfo, such as the one TModel.GetInfo passes in,
 * reading and writing ModelName, ModelPath and NorthDirection on it. With no default constructor,
 * it only wraps an existing object.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TModelInfo : Api.Model.TModelInfo
    {
        public override string ModelName
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.ModelInfo)obj).ModelName;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.ModelInfo)obj).ModelName = value; }
        }
        public override string ModelPath
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.ModelInfo)obj).ModelPath;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.ModelInfo)obj).ModelPath = value; }
        }
        public override double NorthDirection
        {
            get
            {
                // 0 is the fallback when nothing is wrapped, and it reads the same as a real north
                // direction of 0.
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Model.ModelInfo)obj).NorthDirection;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.ModelInfo)obj).NorthDirection = value; }
        }

        public TModelInfo(object obj)
            : base(obj)
        {
        }
    }
}
