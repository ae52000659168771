using System;
using System.Linq;

namespace QuavoRio.V2021.Model
{
    /// <summary>
    /// Wraps a Tekla GridPlane, including its link to the parent Grid.
    /// </summary>
    [System.Serializable]
    public class TGridPlane : TModelObject, Api.Model.IGridPlane
    {
        #region Constructor
        /// <summary>
        /// constructor s.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TModelObject.#ctor()"/>
        /// </remarks>

        public TGridPlane()
            : base()
        {
            // The parameterless constructor always creates a new GridPlane.
            this.obj = new global::Tekla.Structures.Model.GridPlane();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        ///
        /// <param name="Plane">  The plane. </param>
        /// <param name="Label">  The label. </param>

        public TGridPlane(Api.Model.IPlane Plane, string Label)
            : base()
        {
            // Plane.Obj must be a Tekla Plane; a null Plane argument throws before the grid plane
            // is created.
            this.obj = new global::Tekla.Structures.Model.GridPlane(
                (global::Tekla.Structures.Model.Plane)Plane.Obj,
                Label);
        }

        /// <summary>
        /// constructor s for an object.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TModelObject.#ctor(object)"/>
        /// </remarks>
        ///
        /// <param name="obj"> The obj. </param>

        public TGridPlane(object obj)
            : base(obj)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the Color.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The color.
        /// </value>
        /// </remarks>

        public virtual int Color
        {
            // Color is not mapped: it always reads 0 and writes are dropped.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Gets or sets the DrawingVisibility.
        /// </summary>

        public virtual bool DrawingVisibility
        {
            get { return this.obj == null ? false : ((global::Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility = value;
            }
        }

        /// <summary>
        /// Gets or sets the ExtensionAbove.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The extension above.
        /// </value>
        /// </remarks>

        public virtual double ExtensionAbove
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove = value;
            }
        }

        /// <summary>
        /// Gets or sets the ExtensionBelow.
        /// </summary>

        public virtual double ExtensionBelow
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow = value;
            }
        }

        /// <summary>
        /// Gets or sets the ExtensionForMagneticArea.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The ExtensionForMagneticArea.
        /// </value>
        /// </remarks>

        public virtual double ExtensionForMagneticArea
        {
            // ExtensionForMagneticArea is not mapped: it always reads 0 and writes are dropped.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Gets or sets the ExtensionLeft.
        /// </summary>

        public virtual double ExtensionLeft
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft = value;
            }
        }

        /// <summary>
        /// Gets or sets the ExtensionRight.
        /// </summary>

        public virtual double ExtensionRight
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight = value;
            }
        }

        /// <summary>
        /// Gets or sets the Father.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The father.
        /// </value>
        /// </remarks>

        public virtual Api.Model.IGrid Father
        {
            get
            {
                // Father maps to GridSurface.Parent; each read wraps it in a new TGrid.
                return this.obj == null ? null : new TGrid(((global::Tekla.Structures.Model.GridSurface)((global::Tekla.Structures.Model.GridPlane)this.obj)).Parent);
            }
            set
            {
                // value.Obj must be a Tekla Grid; a null value throws even when obj is set.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridSurface)((global::Tekla.Structures.Model.GridPlane)this.obj)).Parent = (global::Tekla.Structures.Model.Grid)value.Obj;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this TGridPlane is magnetic.
        /// </summary>

        public virtual bool IsMagnetic
        {
            get { return this.obj == null ? false : ((global::Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic = value;
            }
        }

        /// <summary>
        /// Gets or sets the Label.
        /// </summary>

        public virtual string Label
        {
            get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.GridPlane)this.obj).Label; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).Label = value;
            }
        }

        /// <summary>
        /// Gets or sets the Plane.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The plane.
        /// </value>
        /// </remarks>

        public virtual Api.Model.IPlane Plane
        {
            // Each read returns a new TPlane wrapper, so edits to it only reach the grid plane
            // when assigned back.
            get { return this.obj == null ? null : new TPlane(((global::Tekla.Structures.Model.GridPlane)this.obj).Plane); }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Deletes this TGriPlane instance.
        /// </summary>
        ///

        public override bool Delete()
        {
            // No null check on obj, so a wrapper with no object throws rather than returning
            // false.
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Delete();
        }

        /// <summary>
        /// Inserts this TGridPlane object
        /// </summary>
        ///

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Insert();
        }

        /// <summary>
        /// Modifies this TGridPlane instance.
        /// </summary>
        ///

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Modify();
        }

        /// <summary>
        /// Selects this TGridPlane instance.
        /// </summary>
        ///

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Select();
        }
        #endregion
    }
}
