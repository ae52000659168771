using System;
using System.Linq;

namespace QuavoRio.V2021.Model
{
    /// <summary>
    /// Wraps a Tekla EdgeChamfer; like the other wrappers, properties fall back to defaults when
    /// obj is null.
    /// </summary>
    [System.Serializable]
    public class TEdgeChamfer : TBoolean, Api.Model.IEdgeChamfer
    {
        #region Constructor
        /// <summary>
        /// constructor s.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBoolean.#ctor()"/>
        /// </remarks>

        public TEdgeChamfer()
            : base()
        {
            // The parameterless constructor always creates an empty EdgeChamfer, so property
            // setters take effect at once.
            this.obj = new global::Tekla.Structures.Model.EdgeChamfer();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        ///
        /// <param name="FirstEnd">   The first end. </param>
        /// <param name="SecondEnd">  The second end. </param>

        public TEdgeChamfer(Api.Geometry3d.IPoint FirstEnd, Api.Geometry3d.IPoint SecondEnd) :
            base()
        {
            // Both points are cast to Tekla Points and passed straight through; a null argument
            // throws before the chamfer is built.
            this.obj = new global::Tekla.Structures.Model.EdgeChamfer(
                (global::Tekla.Structures.Geometry3d.Point)FirstEnd.Obj,
                (global::Tekla.Structures.Geometry3d.Point)SecondEnd.Obj);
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

        public TEdgeChamfer(object obj)
            : base(obj)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the Chamfer.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The Chamfer.
        /// </value>
        /// </remarks>

        public virtual Api.Model.IChamfer Chamfer
        {
            // Each read returns a new TChamfer wrapper around the current Chamfer.
            get { return this.obj == null ? null : new TChamfer(((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Chamfer); }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj;
            }
        }

        /// <summary>
        /// Gets or sets the FirstBevelDimension.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The FirstBevelDimension.
        /// </value>
        /// </remarks>

        public virtual double FirstBevelDimension
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstBevelDimension; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstBevelDimension = value;
            }
        }

        /// <summary>
        /// Gets or sets the FirstChamferEndType.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The FirstChamferEndType.
        /// </value>
        /// </remarks>

        public virtual Api.Model.TEdgeChamfer.ChamferEndTypeEnum FirstChamferEndType
        {
            get
            {
                // The end type is converted by name between the two ChamferEndTypeEnum types, so
                // both enums must keep matching member names; a null object reads as STRAIGHT.
                return this.obj == null ? Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT :
                     (Api.Model.TEdgeChamfer.ChamferEndTypeEnum)
                     Enum.Parse(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstChamferEndType));
            }
            set
            {
                // A value whose name has no match in the Tekla enum makes Enum.Parse throw.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)
                        Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value));
            }
        }

        /// <summary>
        /// Gets or sets the FirstEnd.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The FirstEnd.
        /// </value>
        /// </remarks>

        public virtual Api.Geometry3d.IPoint FirstEnd
        {
            get
            {
                // FirstEnd is wrapped in the Api TPoint type, while the constructor takes points
                // through IPoint.Obj.
                return this.obj == null ? null :
                    new Api.Geometry3d.TPoint(((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstEnd);
            }
            set
            {
                // The point is cast from value.Obj, so a null value or a non-Tekla point throws.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The name.
        /// </value>
        /// </remarks>

        public virtual string Name
        {
            get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Name; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the SecondBevelDimension.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The SecondBevelDimension.
        /// </value>
        /// </remarks>

        public virtual double SecondBevelDimension
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondBevelDimension; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondBevelDimension = value;
            }
        }

        /// <summary>
        /// Gets or sets the SecondChamferEndType.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The SecondChamferEndType.
        /// </value>
        /// </remarks>

        public virtual Api.Model.TEdgeChamfer.ChamferEndTypeEnum SecondChamferEndType
        {
            get
            {
                return this.obj == null ? Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT :
                     (Api.Model.TEdgeChamfer.ChamferEndTypeEnum)
                     Enum.Parse(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondChamferEndType));
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)
                        Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value));
            }
        }

        /// <summary>
        /// Gets or sets the SecondEnd.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The SecondEnd.
        /// </value>
        /// </remarks>

        public virtual Api.Geometry3d.IPoint SecondEnd
        {
            get
            {
                // Same wrapping as FirstEnd; a new TPoint is built on every read.
                return this.obj == null ? null :
                    new Api.Geometry3d.TPoint(((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondEnd);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Deletes this EdgeChamfer instance.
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
            // No null check here, so a wrapper with no object throws rather than returning false.
            return ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Delete();
        }

        /// <summary>
        /// Inserts this EdgeChamfer instance.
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
            return ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Insert();
        }

        /// <summary>
        /// Modifies this EdgeChamfer instance.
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
            return ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Modify();
        }

        /// <summary>
        /// Selects this EdgeChamfer instance.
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
            return ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Select();
        }
        #endregion
    }
}
