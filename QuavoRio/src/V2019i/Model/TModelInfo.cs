/*
 * Wraps a native Tekla ModelInfo. Its ModelName, ModelPath and NorthDirection forward to the
 * native object, or read as empty strings and 0.0 and ignore writes while obj is null.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

using core = Tekla.Structures;
using model = Tekla.Structures.Model;

namespace QuavoRio.V2019i.Model
{
    [Serializable()]
    public class TModelInfo : QuavoRio.Api.Model.TModelInfo
    {

        public override string ModelName
        {
            get
            {
                // obj must be a native ModelInfo or null; the cast is made before the test.
                if ((object)((model.ModelInfo)this.obj) == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((model.ModelInfo)this.obj).ModelName;
                }
            }
            set
            {
                if ((object)((model.ModelInfo)this.obj) != null)
                {
                    ((model.ModelInfo)this.obj).ModelName = value;
                }
            }
        }

        public override string ModelPath
        {
            get
            {
                if ((object)((model.ModelInfo)this.obj) == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((model.ModelInfo)this.obj).ModelPath;
                }
            }
            set
            {
                if ((object)((model.ModelInfo)this.obj) != null)
                {
                    ((model.ModelInfo)this.obj).ModelPath = value;
                }
            }
        }

        public override double NorthDirection
        {
            get
            {
                if ((object)((model.ModelInfo)this.obj) == null)
                {
                    // Returns 0.0 when there is no native info, which cannot be told apart from a
                    // real direction of zero.
                    return 0.0;
                }
                else
                {
                    return ((model.ModelInfo)this.obj).NorthDirection;
                }
            }
            set
            {
                if ((object)((model.ModelInfo)this.obj) != null)
                {
                    ((model.ModelInfo)this.obj).NorthDirection = value;
                }
            }
        }

        /// <summary>
        /// The only constructor, so instances always start from an existing native object such as
        /// the one TModel.GetInfo wraps.
        /// </summary>
        public TModelInfo(object obj)
            : base(obj)
        {
        }
    }
}
