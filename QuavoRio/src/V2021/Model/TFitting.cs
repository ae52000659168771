using System;
using System.Linq;

namespace QuavoRio.V2021.Model
{
    /// <summary>
    /// Wraps a Tekla Fitting. Like the other wrappers, the parameterless constructor creates a new
    /// Fitting.
    /// </summary>
    [System.Serializable]
    public class TFitting : TBoolean, Api.Model.IFitting
    {
        #region Constructor
        /// <summary>
        /// constructor s.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBoolean.#ctor()"/>
        /// </remarks>

        public TFitting()
            : base()
        {
            obj = new global::Tekla.Structures.Model.Fitting();
        }

        /// <summary>
        /// constructor s for an object.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBoolean.#ctor(object)"/>
        /// </remarks>
        ///
        /// <param name="obj"> The obj. </param>

        public TFitting(object obj)
            : base(obj)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the Plane.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The Plane.
        /// </value>
        /// </remarks>

        public virtual Api.Model.IPlane Plane
        {
            // Plane reads return null while obj is null, and otherwise a new TPlane each time.
            get { return this.obj == null ? null : new TPlane(((global::Tekla.Structures.Model.Fitting)this.obj).Plane); }
            set
            {
                // value.Obj must be a Tekla Plane; a null value throws even when obj is set.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Fitting)this.obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Deletes this Fitting instance.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBoolean.Delete()"/>
        /// </remarks>
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>

        public override bool Delete()
        {
            // The lifecycle methods cast obj without checks; if no Fitting was ever assigned they
            // throw rather than return false.
            return ((global::Tekla.Structures.Model.Fitting)this.obj).Delete();
        }

        /// <summary>
        /// Inserts this Fitting object
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBoolean.Insert()"/>
        /// </remarks>
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Fitting)this.obj).Insert();
        }

        /// <summary>
        /// Modifies this Fitting instance.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBoolean.Modify()"/>
        /// </remarks>
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Fitting)this.obj).Modify();
        }

        /// <summary>
        /// Selects this Fitting instance.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBoolean.Select()"/>
        /// </remarks>
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Fitting)this.obj).Select();
        }
        #endregion
    }
}
