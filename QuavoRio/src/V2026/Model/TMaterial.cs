/*
 * Adapts a native Tekla Material to the API TMaterial base, passing MaterialString straight
 * through to it.
 */
using QuavoRio.Api.Model;

namespace QuavoRio.V2026.Model
{
    [System.Serializable()]
    public class TMaterial : Api.Model.TMaterial
    {
        /// <summary>
        /// Returns an empty string and ignores assignments while obj is null; the default
        /// constructor creates a native Material, so that case arises only for wrappers built
        /// around null.
        /// </summary>
        public override string MaterialString
        {
            get 
            {
                if (null == obj) return string.Empty;
                global::Tekla.Structures.Model.Material o = (global::Tekla.Structures.Model.Material)obj;
                return o.MaterialString;
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.Material o = (global::Tekla.Structures.Model.Material)obj;
                o.MaterialString = value;
            }
        }
        public TMaterial() { this.obj = new global::Tekla.Structures.Model.Material(); }
        public TMaterial(object obj) : base(obj){}
    }
}
