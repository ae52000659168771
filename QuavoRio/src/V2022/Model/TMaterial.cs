/*
 * Overrides MaterialString of the Api TMaterial to read and write the wrapped Tekla Material,
 * giving an empty string and dropping writes while obj is null.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TMaterial : QuavoRio.Api.Model.TMaterial
    {
        public override string MaterialString
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.Material)obj).MaterialString;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.Material)obj).MaterialString = value;
                }
            }
        }

        public TMaterial()
        {
            // The parameterless constructor creates its own Tekla Material, so MaterialString
            // writes are kept.
            obj = new global::Tekla.Structures.Model.Material();
        }

        public TMaterial(object obj) : base(obj)
        {
        }
    }
}
