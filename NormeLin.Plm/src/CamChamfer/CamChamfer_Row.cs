/*
 * Wraps one chamfer data row, exposing its CDR_ columns as untyped properties and turning them
 * into a read-only source ChamferValue built on first access. A second ChamferValue, the
 * destination, can only be assigned when the source has a known chamfer type.
 * IReadOnlyPropertyObject reports the same rule, so the destination is locked otherwise, while the
 * source is always read-only and the row can never be deleted.
 */
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.Cad.Cam3D;
using System.Data;

namespace NormeLin.Plm.CamChamfer
{
    public class CamChamfer_Row : Row, IReadOnlyPropertyObject
    {
        /// <summary>
        /// icw caches the source value built from the columns; icv holds the destination, which
        /// only the ChamferDest setter changes.
        /// </summary>
        ChamferValue icv, icw = null;

        #region Columns
        public object CDR_TYPE
        {
            get { return this["CDR_TYPE"]; }
            set { this["CDR_TYPE"] = value; }
        }

        public object CDR_SIDE
        {
            get { return this["CDR_SIDE"]; }
            set { this["CDR_SIDE"] = value; }
        }
        public object CDR_ANGLE
        {
            get { return this["CDR_ANGLE"]; }
            set { this["CDR_ANGLE"] = value; }
        }
        public object CDR_ANGLE2
        {
            get { return this["CDR_ANGLE2"]; }
            set { this["CDR_ANGLE2"] = value; }
        }
        public object CDR_HEELWIDTH
        {
            get { return this["CDR_HEELWIDTH"]; }
            set { this["CDR_HEELWIDTH"] = value; }
        }
        public object CDR_HEELHEIGHT
        {
            get { return this["CDR_HEELHEIGHT"]; }
            set { this["CDR_HEELHEIGHT"] = value; }
        }
        public object CDR_HEELPOSITION
        {
            get { return this["CDR_HEELPOSITION"]; }
            set { this["CDR_HEELPOSITION"] = value; }
        }
        public object CDR_RADIUS
        {
            get { return this["CDR_RADIUS"]; }
            set { this["CDR_RADIUS"] = value; }
        }
        public object CDR_REDUCANGLE1
        {
            get { return this["CDR_REDUCANGLE1"]; }
            set { this["CDR_REDUCANGLE1"] = value; }
        }
        public object CDR_REDUCANGLE2
        {
            get { return this["CDR_REDUCANGLE2"]; }
            set { this["CDR_REDUCANGLE2"] = value; }
        }
        public object CDR_REDUCHEIGHT1
        {
            get { return this["CDR_REDUCHEIGHT1"]; }
            set { this["CDR_REDUCHEIGHT1"] = value; }
        }
        public object CDR_REDUCHEIGHT2
        {
            get { return this["CDR_REDUCHEIGHT2"]; }
            set { this["CDR_REDUCHEIGHT2"] = value; }
        }
        #endregion Columns

        public ChamferValue ChamferSrc
        {
            get 
            {
                // Built once and then reused, so column changes made after the first read are not
                // reflected in the returned value.
                if (icw == null)
                {
                    icw = new ChamferValue();
                    // Unknown is passed as the fallback type, and an Unknown source blocks any
                    // edit of the destination.
                    icw.ChamferType = (ChamferModificationType)(object)CDR_TYPE.ToEnumType(typeof(ChamferModificationType), ChamferModificationType.Unknown);
                    // ExtFaceOpen is the side passed as the fallback.
                    icw.ChamferSide = (PartChamferSide)(object)CDR_SIDE.ToEnumType(typeof(PartChamferSide), PartChamferSide.ExtFaceOpen);
                    // Each numeric column below is converted with 0 passed as its fallback.
                    icw.Angle = CDR_ANGLE.ToDouble(0);
                    icw.Angle2 = CDR_ANGLE2.ToDouble(0);
                    icw.HeelHeight = CDR_HEELHEIGHT.ToDouble(0);
                    icw.HeelPosition = CDR_HEELPOSITION.ToDouble(0);
                    icw.HeelWidth = CDR_HEELWIDTH.ToDouble(0);
                    icw.Radius = CDR_RADIUS.ToDouble(0);

                    icw.ReducAngle1 = CDR_REDUCANGLE1.ToDouble(0);
                    icw.ReducAngle2 = CDR_REDUCANGLE2.ToDouble(0);
                    icw.ReducHeight1 = CDR_REDUCHEIGHT1.ToDouble(0);
                    icw.ReducHeight2 = CDR_REDUCHEIGHT2.ToDouble(0);
                }
                return icw;
            }
        }

        public ChamferValue ChamferDest
        {
            get { return icv; }
            // Assignments are silently ignored while the source type is Unknown, and assigning the
            // instance already held raises no change notification.
            set { if (ChamferSrc != null && ChamferSrc.ChamferType != ChamferModificationType.Unknown && icv != value) { icv = value; NotifyPropertyChanged("ChamferDest"); } }
        }

        public CamChamfer_Row(DataRow dtRow) : base(dtRow) { }

        public CamChamfer_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Left empty, so a new row gets no column defaults here.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        /// <summary>
        /// Mirrors the ChamferDest setter guard, so the destination is editable exactly when the
        /// setter would accept a value; any other column name is reported editable.
        /// </summary>
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string columnName)
        {
            if (columnName == "ChamferSrc")
            {
                return true;
            }
            if (columnName == "ChamferDest")
            {
                if (ChamferSrc != null && ChamferSrc.ChamferType != ChamferModificationType.Unknown)
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Rows of this type never allow deletion.
        /// </summary>
        bool IReadOnlyPropertyObject.CanDeleteObject()
        {            
            return false;
        }
    }
}
