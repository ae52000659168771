/*
 * Exposes a Tekla Structures Grid through the QuavoRio IGrid interface. Each property getter and
 * setter casts the shared obj field to Grid and forwards to the member of the same name. When obj
 * is null, getters return an empty string, 0.0 or false and setters do nothing. Color and
 * ExtensionForMagneticArea are the exceptions: neither ever reads or writes obj. Delete, Insert,
 * Modify and Select forward straight to the wrapped Grid and return its bool result unchanged.
 */
using System;
using System.Linq;
using QuavoRio.Api.Model;
using QuavoRio.Api;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TGrid : TModelObject, QuavoRio.Api.Model.IGrid
    {
        public virtual int Color
        {
            get { return default(int); } set { }
        }
        /// <summary>
        /// The coordinate strings pass through untouched in both directions. Nothing is parsed or
        /// checked here, so any checking of their content is left to the Grid and the Tekla calls
        /// made on it.
        /// </summary>
        public virtual string CoordinateX
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateX; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateX = value; }; }
        }
        public virtual string CoordinateY
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateY; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateY = value; }; }
        }
        public virtual string CoordinateZ
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateZ; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateZ = value; }; }
        }
        public virtual double ExtensionForMagneticArea
        {
            get { return default(double); } set { }
        }
        /// <summary>
        /// The six extension values are doubles forwarded one to one. With no wrapped Grid the
        /// getters report 0.0, which callers cannot tell apart from a real zero extension.
        /// </summary>
        public virtual double ExtensionLeftX
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return 0.0; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX = value; }; }
        }
        public virtual double ExtensionLeftY
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return 0.0; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY = value; }; }
        }
        public virtual double ExtensionLeftZ
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return 0.0; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ = value; }; }
        }
        public virtual double ExtensionRightX
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return 0.0; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightX; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightX = value; }; }
        }
        public virtual double ExtensionRightY
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return 0.0; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightY; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightY = value; }; }
        }
        public virtual double ExtensionRightZ
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return 0.0; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ = value; }; }
        }
        /// <summary>
        /// IsMagnetic and Name are read and written through a GridBase view of the same cast
        /// object, so it is still the wrapped Grid instance that changes.
        /// </summary>
        public virtual bool IsMagnetic
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return false; } else { return ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)this.obj)).IsMagnetic; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)this.obj)).IsMagnetic = value; }; }
        }
        /// <summary>
        /// With no wrapped Grid the labels read as string.Empty, so callers see an empty label and
        /// a missing object the same way.
        /// </summary>
        public virtual string LabelX
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).LabelX; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).LabelX = value; }; }
        }
        public virtual string LabelY
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).LabelY; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).LabelY = value; }; }
        }
        public virtual string LabelZ
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.Grid)this.obj).LabelZ; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.Grid)this.obj).LabelZ = value; }; }
        }
        public virtual string Name
        {
            get { if ((((global::Tekla.Structures.Model.Grid)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)this.obj)).Name; }; }
            set { if ((((global::Tekla.Structures.Model.Grid)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)this.obj)).Name = value; }; }
        }
        /// <summary>
        /// Puts a fresh Grid into obj, so an instance built this way can be filled through the
        /// setters before Insert is called.
        /// </summary>
        public TGrid() { obj = new global::Tekla.Structures.Model.Grid(); }
        /// <summary>
        /// Hands obj to the base constructor. The members below cast obj to Grid, and a non-null
        /// object of another type makes them throw InvalidCastException, even in the null tests of
        /// the properties.
        /// </summary>
        public TGrid(object obj)
               : base(obj)
        {
        }

        /// <summary>
        /// Unlike the properties, the four model calls do not test obj for null. With no wrapped
        /// Grid they throw NullReferenceException instead of returning false.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Delete();
        }

        /// <summary>
        /// Returns the Grid's own Insert result unchanged.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Insert();
        }

        /// <summary>
        /// Returns the Grid's own Modify result unchanged.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Modify();
        }

        /// <summary>
        /// Returns the Grid's own Select result unchanged.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Select();
        }
    }
}
