using System;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Clase poligono.
    /// </summary>
    [Serializable]
    public class TPolygon : Api.Model.TPolygon
    {
        #region Properties
        /// <summary>
        /// Puntos de este polígono.
        /// </summary>
        public override System.Collections.ArrayList Points
        {
            get
            {
                // Returns null when nothing is wrapped, not an empty list.
                if (obj == null)
                    return null;
                // Returns the native list itself, not a copy, so editing it changes the polygon
                // directly.
                return (((global::Tekla.Structures.Model.Polygon)obj).Points);
            }
            set
            {
                // The list is stored as given. Its items must be native points for the model to
                // accept it.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Polygon)obj).Points = value;
            }
        }
        #endregion
        
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public TPolygon() : base()
        {
            // Creates a native Polygon with no points yet.
            obj = new global::Tekla.Structures.Model.Polygon();
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TPolygon(object obj) : base(obj)
        {
        }
        #endregion
    }
}
