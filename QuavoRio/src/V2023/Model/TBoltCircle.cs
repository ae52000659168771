/*
 * Wraps a BoltCircle, adding its Diameter to the TBoltGroup properties; the parameterless
 * constructor creates a new BoltCircle after base() runs.
 */
using QuavoRio.Api.Model;
using QuavoRio.V2023.Geometry3d;

namespace QuavoRio.V2023.Model
{
    public class TBoltCircle : TBoltGroup, IBoltCircle
    {
        public virtual double Diameter
        {
            get
            {
                // With no wrapped object, reads give 0 and writes are dropped silently.
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltCircle)obj).Diameter);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltCircle)obj).Diameter = value;
            }
        }

        public TBoltCircle() : base()
        {
            obj = new global::Tekla.Structures.Model.BoltCircle();
        }

        public TBoltCircle(object obj) : base(obj)
        {
        }
    }
}
