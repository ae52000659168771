/*
 * Wraps a native Tekla Material and exposes its MaterialString, which reads empty and ignores
 * writes while obj is null.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

using core = Tekla.Structures;
using model = Tekla.Structures.Model;

namespace QuavoRio.V2019i.Model
{
    [Serializable()]
    public class TMaterial : QuavoRio.Api.Model.TMaterial
    {
        public override string MaterialString
        {
            get
            {
                // obj must be a native Material or null; the cast runs before the null check.
                if ((object)((model.Material)this.obj) == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((model.Material)this.obj).MaterialString;
                }
            }
            set
            {
                if ((object)((model.Material)this.obj) != null)
                {
                    ((model.Material)this.obj).MaterialString = value;
                }
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TMaterial()
        {
            // Starts from an empty native material, so the property forwards from the outset.
            this.obj = new model.Material();
        }



        /// <summary>
        /// Adopts a native material returned elsewhere.
        /// </summary>
        public TMaterial(object obj)
            : base(obj)
        {
        }

    }
}
