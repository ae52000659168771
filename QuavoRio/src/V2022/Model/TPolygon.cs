/*
 * Wraps a Tekla polygon whose only exposed data is its Points list.
 */
using System;
using System.Collections;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TPolygon : QuavoRio.Api.Model.TPolygon
    {
        #region Properties

        /// <summary>
        /// The getter returns Tekla's ArrayList with no copy made here, unlike GetCenterLine in
        /// TPart. The setter passes the given list to Tekla.
        /// </summary>
        public override ArrayList Points
        {
            get
            {
                if (this.obj == null)
                    return null;

                return ((global::Tekla.Structures.Model.Polygon) this.obj).Points;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Polygon) this.obj).Points = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Creates a new Tekla polygon, so Points can be used as soon as the wrapper is built.
        /// </summary>
        public TPolygon()
        {
            this.obj = new global::Tekla.Structures.Model.Polygon();
        }

        public TPolygon(object obj) : base(obj)
        {
        }

        #endregion
    }
}
