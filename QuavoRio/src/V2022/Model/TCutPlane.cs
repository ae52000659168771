using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// C# example:
    /// &lt;code&gt;
    /// TCutPlane My_cut_plane = new TCutPlane();
    /// My_cut_plane.Plane.Origin.X = 0.0;
    /// My_cut_plane.Plane.Origin.Y = 0.0;
    /// My_cut_plane.Plane.Origin.Z = 1000.0;
    /// My_cut_plane.Plane.AxisX.X = 1.0;
    /// My_cut_plane.Plane.AxisX.Y = 0.0;
    /// My_cut_plane.Plane.AxisX.Z = 0.0;
    /// My_cut_plane.Plane.AxisY.X = 0.0;
    /// My_cut_plane.Plane.AxisY.Y = 0.0;
    /// My_cut_plane.Plane.AxisY.Z = 1.0;
    /// My_cut_plane.Father = part;
    /// My_cut_plane.Insert();
    /// &lt;/code&gt;
    /// </summary>
    [Serializable]
    public class TCutPlane : TBoolean, QuavoRio.Api.Model.ICutPlane
    {
        /// <summary>
        /// Adapter over the Tekla CutPlane; the default constructor always creates one.
        /// </summary>
        public TCutPlane()
        {
            this.obj = new global::Tekla.Structures.Model.CutPlane();
        }

        public TCutPlane(object obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Gets or sets plane of the cutplane.
        /// </summary>
        public virtual IPlane Plane {
            get
            {
                if (this.obj == null) return null;
                // Returns a new TPlane around the Tekla plane on every read.
                return new TPlane (((global::Tekla.Structures.Model.CutPlane)this.obj).Plane);
            }
            set
            {
                // value.Obj must be a Tekla Plane; a null value throws.
                if (this.obj != null)((global::Tekla.Structures.Model.CutPlane)this.obj).Plane = (global::Tekla.Structures.Model.Plane) value.Obj;
            }
        }

        #region Overrides

        /// <summary>
        /// Deletes the cutplane.
        /// </summary>
        public override bool Delete()
        {
            // Forwarding calls cast obj with no null check.
            return ((global::Tekla.Structures.Model.CutPlane)this.obj).Delete();
        }

        /// <summary>
        /// Inserts the cutplane into the model.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.CutPlane)this.obj).Insert();
        }

        /// <summary>
        /// Modifies the cutplane.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.CutPlane)this.obj).Modify();
        }

        /// <summary>
        /// Selects the cutplane.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.CutPlane)this.obj).Select();
        }
        #endregion Overrides
    }    

}
