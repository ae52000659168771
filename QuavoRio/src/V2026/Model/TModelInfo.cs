/*
 * Passes ModelName, ModelPath and NorthDirection through to a native Tekla ModelInfo. There is no
 * default constructor, so instances come from wrapping an existing native object, such as the one
 * TModel.GetInfo returns.
 */
namespace QuavoRio.V2026.Model
{
    [System.Serializable()]
    public class TModelInfo : QuavoRio.Api.Model.TModelInfo
    {
        /// <summary>
        /// ModelName and ModelPath return an empty string while obj is null, and every setter here
        /// drops the value in that case.
        /// </summary>
        public override string ModelName
        { 
            get 
            {
                if (null == obj) return string.Empty;
                global::Tekla.Structures.Model.ModelInfo o = (global::Tekla.Structures.Model.ModelInfo)obj;
                return o.ModelName;
            } 
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.ModelInfo o = (global::Tekla.Structures.Model.ModelInfo)obj;
                o.ModelName = value;
            }
        }
        public override string ModelPath
        { 
            get 
            {
                if (null == obj) return string.Empty;
                global::Tekla.Structures.Model.ModelInfo o = (global::Tekla.Structures.Model.ModelInfo)obj;
                return o.ModelPath;
            } 
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.ModelInfo o = (global::Tekla.Structures.Model.ModelInfo)obj;
                o.ModelPath = value;
            }
        }
        /// <summary>
        /// Returns 0 without a native object, which cannot be told apart from a real north
        /// direction of 0.
        /// </summary>
        public override double NorthDirection
        { 
            get 
            {
                if (null == obj) return 0;
                global::Tekla.Structures.Model.ModelInfo o = (global::Tekla.Structures.Model.ModelInfo)obj;
                return o.NorthDirection;
            } 
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.ModelInfo o = (global::Tekla.Structures.Model.ModelInfo)obj;
                o.NorthDirection = value;
            }
        }
        public TModelInfo(object obj) : base(obj){}
    }
}
