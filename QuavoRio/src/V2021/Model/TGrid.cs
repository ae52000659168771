using System;
using System.Linq;

namespace QuavoRio.V2021.Model
{
    /// <summary>
    /// Wraps a Tekla Grid. Coordinates and labels are plain strings passed through unchanged.
    /// </summary>
    [System.Serializable]
    public class TGrid : TModelObject, Api.Model.IGrid
    {
        #region Constructor
        /// <summary>
        /// constructor s.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TModelObject.#ctor()"/>
        /// </remarks>

        public TGrid()
            : base()
        {
            // The parameterless constructor always creates a new Grid.
            this.obj = new global::Tekla.Structures.Model.Grid();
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

        public TGrid(object obj)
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
        /// Gets or sets the CoordinateX.
        /// </summary>
        public virtual string CoordinateX
        {
            get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateX; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateX = value;
            }
        }

        /// <summary>
        /// Gets or sets the CoordinateY.
        /// </summary>

        public virtual string CoordinateY
        {
            get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateY; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateY = value;
            }
        }

        /// <summary>
        /// Gets or sets the CoordinateZ.
        /// </summary>

        public virtual string CoordinateZ
        {
            get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateZ; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateZ = value;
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
        /// Gets or sets the ExtensionLeftX.
        /// </summary>

        public virtual double ExtensionLeftX
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX = value;
            }
        }

        /// <summary>
        /// Gets or sets the ExtensionLeftY.
        /// </summary>

        public virtual double ExtensionLeftY
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY = value;
            }
        }

        /// <summary>
        /// Gets or sets the ExtensionLeftZ.
        /// </summary>

        public virtual double ExtensionLeftZ
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ = value;
            }
        }

        /// <summary>
        /// Gets or sets the ExtensionRightX.
        /// </summary>

        public virtual double ExtensionRightX
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightX; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightX = value;
            }
        }

        /// <summary>
        /// Gets or sets the ExtensionRightY.
        /// </summary>

        public virtual double ExtensionRightY
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightY; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightY = value;
            }
        }

        /// <summary>
        /// Gets or sets the ExtensionRightZ.
        /// </summary>

        public virtual double ExtensionRightZ
        {
            get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this TGrid is magnetic.
        /// </summary>

        public virtual bool IsMagnetic
        {
            // IsMagnetic is reached through the GridBase cast; a null object reads as false.
            get { return this.obj == null ? false : ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)this.obj)).IsMagnetic; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)this.obj)).IsMagnetic = value;
            }
        }

        /// <summary>
        /// Gets or sets the LabelX.
        /// </summary>

        public virtual string LabelX
        {
            get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).LabelX; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).LabelX = value;
            }
        }

        /// <summary>
        /// Gets or sets the LabelY.
        /// </summary>

        public virtual string LabelY
        {
            get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).LabelY; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).LabelY = value;
            }
        }

        /// <summary>
        /// Gets or sets the LabelZ.
        /// </summary>

        public virtual string LabelZ
        {
            get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).LabelZ; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).LabelZ = value;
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
            // Name also goes through GridBase; a null object reads as an empty string.
            get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)this.obj)).Name; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)this.obj)).Name = value;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Deletes this TGrid instance.
        /// </summary>
        ///

        public override bool Delete()
        {
            // The lifecycle methods cast obj with no null check, so a wrapper with no object
            // throws.
            return ((global::Tekla.Structures.Model.Grid)this.obj).Delete();
        }

        /// <summary>
        /// Inserts this TGrid instance.
        /// </summary>
        ///

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Insert();
        }

        /// <summary>
        /// Modifies this TGrid instance.
        /// </summary>
        ///

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Modify();
        }

        /// <summary>
        /// Selects this TGrid instance.
        /// </summary>
        ///

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Select();
        }
        #endregion
    }
}
