/*
 * Backs the base TMaterial's MaterialString with a Tekla Material. The default constructor creates
 * that Material. The property returns an empty string and ignores writes when nothing is wrapped.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TMaterial : Api.Model.TMaterial
    {
        public override string MaterialString
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Material)obj).MaterialString;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.Material)obj).MaterialString = value; }
        }

        public TMaterial() : base() { obj = new global::Tekla.Structures.Model.Material(); }
        public TMaterial(object obj) : base(obj) {}
    }
}
