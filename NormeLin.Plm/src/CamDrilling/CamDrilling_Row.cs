/*
 * Wraps one data row of hole-drilling settings, where each CDR_ property reads and writes its
 * column by name through the base indexer. DrillingSrc builds a DrillingValue from those columns
 * on first use and keeps it, so later column edits do not reach it. DrillingDest is held only in
 * memory and accepts a value only when the source has a hole type other than CamHoleType.NULL.
 * IsReadOnlyProperty reports that same condition for DrillingDest. FaceFilter and its integer view
 * FaceFilterBinding share one field and both raise change notifications.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using System.Data;
using ValvoNia.Base.Data;
// -------------------------------------------------------------------------------------------------
// Base de code généré par un outil
// Version du moteur d'exécution :4.0.30319.42000
//
// Les changements apportés à ce fichier peuvent provoquer un comportement incorrect et seront perdus si
// le code est régénéré.
// -------------------------------------------------------------------------------------------------
namespace NormeLin.Plm.CamDrilling {
    using System.Linq;
    using System;

    using NormeLin;

    public partial class CamDrilling_Row : NormeLin.Row, IReadOnlyPropertyObject {
        #region PROPRIETES 

        public object CDR_UNI {
            get {
                return this["CDR_UNI"];
            }
            set {
                this["CDR_UNI"] = value;
            }
        }
        public object CDR_ATTR {
            get {
                return this["CDR_ATTR"];
            }
            set {
                this["CDR_ATTR"] = value;
            }
        }
        public object CDR_DIA {
            get {
                return this["CDR_DIA"];
            }
            set {
                this["CDR_DIA"] = value;
            }
        }
        public object CDR_V0 {
            get 
			{
                return this["CDR_V0"];
            }
            set {
                this["CDR_V0"] = value;
            }
        }
        public object CDR_V1 {
            get {
                return this["CDR_V1"];
            }
            set {
                this["CDR_V1"] = value;
            }
        }
        public object CDR_V2 {
            get {
                return this["CDR_V2"];
            }
            set {
                this["CDR_V2"] = value;
            }
        }
        public object CDR_V3 {
            get {
                return this["CDR_V3"];
            }
            set {
                this["CDR_V3"] = value;
            }
        }
        public object CDR_V4 {
            get {
                return this["CDR_V4"];
            }
            set {
                this["CDR_V4"] = value;
            }
        }
        public object CDR_HD {
            get {
                return this["CDR_HD"];
            }
            set {
                this["CDR_HD"] = value;
            }
        }
        public object CDR_SLOPPED_ALPHA {
            get {
                return this["CDR_SLOPPED_ALPHA"];
            }
            set {
                this["CDR_SLOPPED_ALPHA"] = value;
            }
        }
        public object CDR_SLOPPED_BETA {
            get {
                return this["CDR_SLOPPED_BETA"];
            }
            set {
                this["CDR_SLOPPED_BETA"] = value;
            }
        }

        /// <summary>
        /// The column may be absent from the row. In that case reading returns DBNull.Value and
        /// writing does nothing, so rows from tables without CDR_CHK can still use this class.
        /// </summary>
        public object CDR_CHK
        {
            get
            {
                if (this.ContainProperty("CDR_CHK"))
                    return this["CDR_CHK"];

                return DBNull.Value;
            }
            set
            {
                if (this.ContainProperty("CDR_CHK"))
                    this["CDR_CHK"] = value;
            }
        }

        /// <summary>
        /// Target value set by callers; this class never writes it to any column.
        /// </summary>
        private DrillingValue drillingDest;
        private DrillingValue drillingSrc;
        private CamDrillingFaceFilter faceFilter;

        /// <summary>
        /// Get DrillingValue from table
        /// </summary>
        public DrillingValue DrillingSrc
        {
            get
            {
                // Built once and cached. If a CDR_ column changes after the first read, the cached
                // value stays as it was. Each field takes the default passed to its conversion
                // (metric units, CamHoleType.NULL, 0.0 or false) when its column cannot be
                // converted.
                if (drillingSrc == null)
                {
                    drillingSrc = new DrillingValue(false, CDR_UNI.ToEnumType<Unite>(Unite.Metrique));
                    drillingSrc.DrillingType = CDR_ATTR.ToEnumType(CamHoleType.NULL);
                    drillingSrc.Diameter = CDR_DIA.ToDouble(0.0);
                    drillingSrc.V0 = CDR_V0.ToDouble(0.0);
                    drillingSrc.V1 = CDR_V1.ToDouble(0.0);
                    drillingSrc.V2 = CDR_V2.ToDouble(0.0);
                    drillingSrc.V3 = CDR_V3.ToDouble(0.0);
                    drillingSrc.V4 = CDR_V4.ToDouble(0.0);
                    drillingSrc.IsHdHole = CDR_HD.ToBoolean(false);
                    // The mapping crosses names: the BETA column feeds SlopedAngle and the ALPHA
                    // column feeds SlopedAngleStart.
                    drillingSrc.SlopedAngle = CDR_SLOPPED_BETA.ToDouble(0.0);
                    drillingSrc.SlopedAngleStart = CDR_SLOPPED_ALPHA.ToDouble(0.0);
                }
                return drillingSrc;
            }
        }

        /// <summary>
        /// Get Set DrillingValue
        /// </summary>
        public DrillingValue DrillingDest {
            get 
			{
                return drillingDest;
            }
            set 
			{
                // An assignment is kept only when the cached source hole type is not NULL and the
                // new value differs from the current one by DrillingValue's != operator. Otherwise
                // the call is dropped with no notification. For example, a row whose CDR_ATTR
                // converts to NULL keeps DrillingDest unchanged.
                if (DrillingSrc != null
                    && DrillingSrc.DrillingType != CamHoleType.NULL
                    && drillingDest != value)
                {
                    drillingDest = value;
                    NotifyPropertyChanged("DrillingDest");
                }
            }
        }

        public CamDrillingFaceFilter FaceFilter
        {
            get
            {
                return faceFilter;
            }
            set
            {
                // Both property names are raised, so bindings to the enum form and to the integer
                // form refresh together.
                if (faceFilter != value)
                {
                    faceFilter = value;
                    NotifyPropertyChanged("FaceFilter");
                    NotifyPropertyChanged("FaceFilterBinding");
                }
            }
        }
        /// <summary>
        /// Integer view of FaceFilter. The setter casts the int straight to CamDrillingFaceFilter
        /// and passes it to FaceFilter, so the equality check and both notifications still apply.
        /// </summary>
        public int FaceFilterBinding
        {
            get
            {
                return (int)FaceFilter;
            }
            set
            {
                FaceFilter = (CamDrillingFaceFilter)value;
            }
        }

        /// <summary>
        /// CDR_CHK is always read-only. DrillingDest is editable only under the same hole-type
        /// condition its setter enforces, and every other property name is editable.
        /// </summary>
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string name)
        {
            if (name == "CDR_CHK")
                return true;

            if (name == "DrillingDest")
            {
                if(DrillingSrc != null 
                    && DrillingSrc.DrillingType != CamHoleType.NULL)
                    return false;

                return true;
            }

            return false;
        }
        /// <summary>
        /// Rows of this type always report that they cannot be deleted.
        /// </summary>
        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            return false;
        }


        #endregion

        #region CONSTRUCTEURS 

        /// <summary>
        /// Constructeur fort Row Classe CamDrilling_Row
        /// </summary>
        public CamDrilling_Row(System.Data.DataRow dtRow) : 
                base(dtRow) {
        }

        public CamDrilling_Row(System.Data.DataTable dt) : 
                base(dt) {
        }

        #endregion

        #region METHODES ABSTRAITES IMPLEMENTEES 

        /// <summary>
        /// New rows get no column defaults here. Every CDR_ column keeps whatever the base row
        /// gives it.
        /// </summary>
        public override void SetDefaultValue() {
        }

        #endregion

        #region METHODES SURCHARGEES 

        #endregion



    }
}
