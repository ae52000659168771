using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// Represents a component with a contour. A ContourPlate has at least three contour points.
    /// </summary>
    [Serializable]
    public class TContourPlate : TPart, QuavoRio.Api.Model.IContourPlate
    {
        #region Constructors

        /// <summary>
        /// Adapter over the Tekla ContourPlate; the default constructor always creates a new one.
        /// </summary>
        public TContourPlate()
        {
            this.obj = new global::Tekla.Structures.Model.ContourPlate();
        }

        public TContourPlate(object obj)
            : base(obj)
        {
        }
        #endregion

        /// <summary>
        /// Gets or sets the current contour of the ContourPlate.
        /// </summary>
        public virtual IContour Contour
        {
            get
            {

                if (this.obj == null) return null;
                // Each read wraps the Tekla contour in a new TContour; the points list underneath
                // is still the plate's own.
                return new TContour(((global::Tekla.Structures.Model.ContourPlate)this.obj).Contour);
            }
            set
            {
                // value.Obj must be a Tekla Contour; a null value throws.
                if (this.obj != null) ((global::Tekla.Structures.Model.ContourPlate)this.obj).Contour = (global::Tekla.Structures.Model.Contour) value.Obj;
            }
        }



        /// <summary>
        /// Returns the type of the ContourPlate.
        /// </summary>
        public virtual QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum Type
        {
            get
            {
                // With no wrapped object the type reads as UNKNOWN.
                if (this.obj == null) return QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum.UNKNOWN;
                // Mapped by member name, so every Tekla plate type needs a product member of the
                // same name.
                return (QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum), ((global::Tekla.Structures.Model.ContourPlate)this.obj).Type));
            }
        }
        
        #region IContourPlate Members

        /// <summary>
        /// Adds a point to the contour points.
        /// </summary>
        /// <param name="ContourPoint">, ContourPoint</param>
        public virtual bool AddContourPoint(IContourPoint ContourPoint)
        {
            // ContourPoint.Obj must be a Tekla ContourPoint, not a plain Point.
            return ((global::Tekla.Structures.Model.ContourPlate)this.obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)ContourPoint.Obj);
        }

        #region Overrides

        /// <summary>
        /// Deletes the ContourPlate object from the model.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.ContourPlate)this.obj).Delete();
        }


        /// <summary>
        /// Inserts the ContourPlate object into the model.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ContourPlate)this.obj).Insert();
        }

        /// <summary>
        /// Modifies the ContourPlate object in the model.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ContourPlate)this.obj).Modify();
        }

        /// <summary>
        /// Selects the modelobject in the active model.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ContourPlate)this.obj).Select();
        }

        #endregion


        #endregion
    
    }
}
