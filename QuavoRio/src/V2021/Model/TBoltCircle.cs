/*
 * Wraps a Tekla bolt circle, adding its Diameter to the shared bolt-group properties; the default
 * constructor creates a new BoltCircle, the other adopts a given object.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2021.Model
{
    public class TBoltCircle : TBoltGroup, IBoltCircle 
    {
        #region Attribute
        public virtual double Diameter
        {
            get
            {
                // Reads 0 and silently ignores writes while no circle is wrapped.
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.BoltCircle)this.obj).Diameter;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltCircle)this.obj).Diameter = value;
            }
        }
        #endregion

        #region Constructor
        public TBoltCircle()
            : base()
        {
            this.obj = new global::Tekla.Structures.Model.BoltCircle();
        }
        public TBoltCircle(object obj)
            : base(obj) { }
        #endregion
    }
}
