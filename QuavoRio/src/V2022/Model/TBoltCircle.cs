/*
 * Wraps a Tekla Structures BoltCircle, adding Diameter to the TBoltGroup properties; the
 * parameterless constructor creates a new BoltCircle.
 */
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    public class TBoltCircle
        : TBoltGroup, IBoltCircle
    {
        public TBoltCircle()
        {
            this.obj = new global::Tekla.Structures.Model.BoltCircle();
        }

        public TBoltCircle(object obj) : base(obj) { }

        public virtual double Diameter
        {
            get
            {
                return (this.obj == null ? 0d : ((global::Tekla.Structures.Model.BoltCircle)this.obj).Diameter);
            }
            set
            {
                // With no wrapped object the value is dropped silently, and the getter keeps
                // reading 0.
                if (this.obj != null) { ((global::Tekla.Structures.Model.BoltCircle)this.obj).Diameter = value; }
            }
        }
    }
}
