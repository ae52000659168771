/*
 * Wraps a Tekla Polygon and exposes its Points list, which reads as null when obj is null.
 */
using System;
using System.Collections;

#region Extended



#endregion

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TPolygon : QuavoRio.Api.Model.TPolygon
    {
        #region Constructors

        public TPolygon()
        {
            this.obj = new global::Tekla.Structures.Model.Polygon();
        }

        public TPolygon(Object obj) : base(obj)
        {
        }

        #endregion

        #region TPolygon Members

        public override ArrayList Points
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    // This code copies nothing in either direction and does not wrap the elements,
                    // so the getter returns the list the Tekla property gives and the setter
                    // passes the caller's list on as is.
                    return ((global::Tekla.Structures.Model.Polygon)this.obj).Points;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Polygon)this.obj).Points = value;
                }
            }
        }
        #endregion
    }
}
