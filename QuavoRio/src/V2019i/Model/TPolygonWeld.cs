using System;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Cordón de soldadura de polígono.
    /// </summary>
    [Serializable]
    public class TPolygonWeld : TBaseWeld, Api.Model.IPolygonWeld
    {
        #region Properties
        /// <summary>
        /// Polígono del cordón de la soldadura.
        /// </summary>
        public virtual Api.Model.IPolygon Polygon
        {
            get
            {
                // Returns null when nothing is wrapped.
                if (obj == null)
                    return null;
                // Each read wraps the weld's native polygon in a new TPolygon.
                return new TPolygon(((global::Tekla.Structures.Model.PolygonWeld)obj).Polygon);
            }
            set
            {
                // value must wrap a native Polygon. A null value throws.
                if (obj != null)
                    ((global::Tekla.Structures.Model.PolygonWeld)obj).Polygon = (global::Tekla.Structures.Model.Polygon)value.Obj;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public TPolygonWeld() : base(new global::Tekla.Structures.Model.PolygonWeld())
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TPolygonWeld(object obj) : base(obj)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Borra el objeto.
        /// </summary>
        /// <returns>True, si es correcto, flase en caso contrario.</returns>
        public override bool Delete()
        {
            // Delete, Insert, Modify and Select all require a wrapped weld and return the native
            // success flag.
            return (((global::Tekla.Structures.Model.PolygonWeld)obj).Delete());
        }

        /// <summary>
        /// Obtiene la soldadura logica para este cordón de soldadura.
        /// </summary>
        /// <param name="LogicalWeld">Soldadura lógica.</param>
        /// <returns>True, si es correcto, false en caso contrario.</returns>
        public virtual bool GetLogicalWeld(ref Api.Model.ILogicalWeld LogicalWeld)
        {
            // The caller must pass a wrapper whose Obj is a native LogicalWeld. A null LogicalWeld
            // throws before the native call is made.
            global::Tekla.Structures.Model.LogicalWeld LogicalWeldReturned = (global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
            // The return value is the native success flag; the logical weld returned is wrapped
            // back into LogicalWeld.
            bool result = (((global::Tekla.Structures.Model.PolygonWeld)obj).GetLogicalWeld(ref LogicalWeldReturned));
            LogicalWeld = LogicalWeldReturned == null ? null : new TLogicalWeld((object)LogicalWeldReturned);
            return result;
        }

        /// <summary>
        /// Inserta el objeto.
        /// </summary>
        /// <returns>True, si es correcto, false en caso contrario.</returns>
        public override bool Insert()
        {
            // The polygon set on this weld is applied to the model only by this call or by Modify.
            return (((global::Tekla.Structures.Model.PolygonWeld)obj).Insert());
        }

        /// <summary>
        /// Modifica el objeto.
        /// </summary>
        /// <returns>True, si es correcto, false en caso contrario.</returns>
        public override bool Modify()
        {
            return (((global::Tekla.Structures.Model.PolygonWeld)obj).Modify());
        }

        /// <summary>
        /// Selecciona el objeto.
        /// </summary>
        /// <returns>True, si es correcto, false en caso contrario.</returns>
        public override bool Select()
        {
            return (((global::Tekla.Structures.Model.PolygonWeld)obj).Select());
        }
        #endregion
    }
}
