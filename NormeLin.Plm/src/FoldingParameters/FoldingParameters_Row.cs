/*
 * Wraps one folding-parameter data row with column accessors, reports its errors through
 * IDataErrorInfo and turns it into a CAM folding parameter. The column indexer checks a single
 * field first for emptiness and then for range. Error runs those checks in a fixed column order,
 * and only when all of them pass does it compare the row with the other rows of its table through
 * AreEquals, AreInConflict and the two interval tests. The first clash found becomes a translated
 * message. ToCam3D copies the same columns into a FoldingParameter without running any validation.
 */
using Math = System.Math;
using System;
using System.Data;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.CompanyData;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.FoldingParameters {
    public class FoldingParameters_Row : Row, System.ComponentModel.IDataErrorInfo {

        /// <summary>
        /// These are translation keys passed to Traduction.TradWord, so the indexer and Error
        /// return the translated text rather than the key.
        /// </summary>
        private static string fieldCannotBeEmpty = "FIELD.CANNOT.BE.EMPTY";
        private static string invalidValue = "INVALID.VALUE";
        private static string uniqueConstraintErrors = "UNIQUE.CONSTRAINT.ERRORS";
        private static string invalidInterval = "INVALID.INTERVAL";

        /// <summary>
        /// Read-only id; Error uses both its absolute value and its sign to decide which of two
        /// clashing rows reports the error.
        /// </summary>
        public object FPA_ID { get { return this["FPA_ID"]; } }

        public object CPY_ID {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }

        public object FPA_PRF_CAT {
            get { return this["FPA_PRF_CAT"]; }
            set { this["FPA_PRF_CAT"] = value; }
        }

        public object FPA_PRF_PRE {
            get { return this["FPA_PRF_PRE"]; }
            set { this["FPA_PRF_PRE"] = value; }
        }

        public object FPA_MAT {
            get { return this["FPA_MAT"]; }
            set { this["FPA_MAT"] = value; }
        }

        public object FPA_TYP {
            // A missing fold type reads as -1, never as DBNull or null, so the column validator
            // checks the stored FPA_TYP value for emptiness.
            get { return CompareFunctions.NullOrDbNull(this["FPA_TYP"]) == false
                   ? Convert.ToInt32(this["FPA_TYP"])
                   : -1; }
            // Null and DBNull are stored as 0, the value AreInConflict treats as having no fold
            // type, so an assignment through this setter never leaves the column empty.
            set {
                if (value == DBNull.Value || value == null) value = 0;
                this["FPA_TYP"] = value;
            }
        }

        public object FPA_ANG_MIN {
            get { return this["FPA_ANG_MIN"]; }
            set { this["FPA_ANG_MIN"] = value; }
        }

        public object FPA_ANG_MAX {
            get { return this["FPA_ANG_MAX"]; }
            set { this["FPA_ANG_MAX"] = value; }
        }

        public object FPA_THK_MIN {
            get { return this["FPA_THK_MIN"]; }
            set { this["FPA_THK_MIN"] = value; }
        }

        public object FPA_THK_MAX {
            get { return this["FPA_THK_MAX"]; }
            set { this["FPA_THK_MAX"] = value; }
        }

        public object FPA_RATIO {
            get { return this["FPA_RATIO"]; }
            set { this["FPA_RATIO"] = value; }
        }

        public FoldingParameters_Row(DataRow dtRow) : base(dtRow) {}
        public FoldingParameters_Row(DataTable dt) : base(dt) {}
        /// <summary>
        /// The defaults give a full angle span of -180 to 180, fold type 0, an empty prefix and
        /// material, a ratio of 0.5 and a DBNull minimum thickness.
        /// </summary>
        public override void SetDefaultValue() {
            this.FPA_PRF_CAT = null; this.FPA_PRF_PRE = string.Empty; this.FPA_MAT = string.Empty; this.FPA_TYP = 0; this.FPA_ANG_MIN = -180; this.FPA_ANG_MAX = 180; this.FPA_THK_MIN = System.DBNull.Value; this.FPA_RATIO = 0.5;
        }

        /// <summary>
        /// Rows are equal when company, category, prefix, material and fold type match and all four
        /// numeric bounds match; FPA_RATIO is not compared, so rows that differ only in ratio still
        /// count as duplicates.
        /// </summary>
        public bool AreEquals(FoldingParameters_Row other) {
            if (this.CPY_ID.ToInt32() == other.CPY_ID.ToInt32() && this.FPA_PRF_CAT.ToString() == other.FPA_PRF_CAT.ToString() && this.FPA_PRF_PRE.ToString() == other.FPA_PRF_PRE.ToString() && this.FPA_MAT.ToString() == other.FPA_MAT.ToString() && this.FPA_TYP.ToInt32() == other.FPA_TYP.ToInt32()) {
                if (this.FPA_ANG_MIN.ToDouble() != other.FPA_ANG_MIN.ToDouble()) return false;
                else if (this.FPA_ANG_MAX.ToDouble() != other.FPA_ANG_MAX.ToDouble()) return false;
                else if (this.FPA_THK_MIN.ToDouble() != other.FPA_THK_MIN.ToDouble()) return false;
                else if (this.FPA_THK_MAX.ToDouble() != other.FPA_THK_MAX.ToDouble()) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds two rows with the same company, category and prefix and identical angle bounds
        /// where one sets a fold type but no material and the other sets a material but fold type
        /// 0; thickness is not consulted. For example, this has type 2 and an empty material while
        /// other has type 0 and material S235, so typ_only_this and mat_only_other are both true
        /// and the result is true.
        /// </summary>
        public bool AreInConflict(FoldingParameters_Row other) {
            if (this.CPY_ID.ToInt32() == other.CPY_ID.ToInt32()) {
                // Rows whose angle bounds differ in any way are never reported as conflicting by
                // this method.
                if (this.FPA_ANG_MIN.ToDouble() != other.FPA_ANG_MIN.ToDouble() || this.FPA_ANG_MAX.ToDouble() != other.FPA_ANG_MAX.ToDouble())
                    return false;
                if (this.FPA_PRF_CAT.ToString() == other.FPA_PRF_CAT.ToString()) {
                    if (this.FPA_PRF_PRE.ToString() == other.FPA_PRF_PRE.ToString()) {
                        bool typ_only_this = false;
                        bool typ_only_other = false;
                        bool mat_only_this = false;
                        bool mat_only_other = false;

                        // The flags are set only when exactly one of the two types is 0, and the
                        // flag marks the row whose type is non-zero.
                        if (this.FPA_TYP.ToInt32() == 0 || other.FPA_TYP.ToInt32() == 0) {
                            if (this.FPA_TYP.ToInt32() != other.FPA_TYP.ToInt32()) {
                                if (this.FPA_TYP.ToInt32() == 0) {
                                    typ_only_other = true;
                                } else typ_only_this = true;
                            }
                        }

                        // Material follows the same pattern: a flag is set only when exactly one
                        // material is empty, and it marks the row that has a material.
                        if (string.IsNullOrEmpty(this.FPA_MAT.ToString()) || string.IsNullOrEmpty(other.FPA_MAT.ToString())) {
                            if (this.FPA_MAT.ToString() != other.FPA_MAT.ToString()) {
                                if (string.IsNullOrEmpty(this.FPA_MAT.ToString())) {
                                    mat_only_other = true;
                                } else {
                                    mat_only_this = true;
                                }
                            }
                        }

                        // A row that sets both type and material, or neither, cannot form a
                        // conflict, because it raises both of its own flags or none of them.
                        if ((typ_only_this & mat_only_other) || (typ_only_other & mat_only_this))
                            return true;
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reports a clash between rows that share company, category, prefix, material, fold type
        /// and exact thickness bounds, when either row's angle interval is inverted or the two
        /// intervals overlap.
        /// </summary>
        public bool HasInvalidAngleInterval(FoldingParameters_Row other) {
            if (this.CPY_ID.ToInt32() == other.CPY_ID.ToInt32()) {
                if (this.FPA_PRF_CAT.ToString() == other.FPA_PRF_CAT.ToString()) {
                    if (this.FPA_PRF_PRE.ToString() == other.FPA_PRF_PRE.ToString()) {
                        if (this.FPA_MAT.ToString() == other.FPA_MAT.ToString()) {
                            if (this.FPA_TYP.ToInt32() == other.FPA_TYP.ToInt32()) {
                                if (this.FPA_THK_MIN.ToDouble() != other.FPA_THK_MIN.ToDouble() || this.FPA_THK_MAX.ToDouble() != other.FPA_THK_MAX.ToDouble())
                                    return false;
                                // The negated <= also treats a NaN bound as inverted, since every
                                // comparison with NaN is false.
                                if (!(this.FPA_ANG_MIN.ToDouble() <= this.FPA_ANG_MAX.ToDouble()) || !(other.FPA_ANG_MIN.ToDouble() <= other.FPA_ANG_MAX.ToDouble()))
                                    return true;
                                // The strict comparisons accept intervals that only touch: [0,90]
                                // and [90,180] fail because 90 < 90 is false, while [0,90] and
                                // [45,120] give 0 < 120 and 45 < 90, which is an overlap.
                                if (this.FPA_ANG_MIN.ToDouble() < other.FPA_ANG_MAX.ToDouble() && other.FPA_ANG_MIN.ToDouble() < this.FPA_ANG_MAX.ToDouble())
                                    return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Mirrors HasInvalidAngleInterval with the roles swapped: the rows must share the key
        /// fields and exact angle bounds, and the thickness intervals get the same inversion and
        /// strict-overlap checks.
        /// </summary>
        public bool HasInvalidThicknessInterval(FoldingParameters_Row other) {
            if (this.CPY_ID.ToInt32() == other.CPY_ID.ToInt32()) {
                if (this.FPA_PRF_CAT.ToString() == other.FPA_PRF_CAT.ToString()) {
                    if (this.FPA_PRF_PRE.ToString() == other.FPA_PRF_PRE.ToString()) {
                        if (this.FPA_MAT.ToString() == other.FPA_MAT.ToString()) {
                            if (this.FPA_TYP.ToInt32() == other.FPA_TYP.ToInt32()) {
                                if (this.FPA_ANG_MIN.ToDouble() != other.FPA_ANG_MIN.ToDouble() || this.FPA_ANG_MAX.ToDouble() != other.FPA_ANG_MAX.ToDouble())
                                    return false;
                                if (!(this.FPA_THK_MIN.ToDouble() <= this.FPA_THK_MAX.ToDouble()) || !(other.FPA_THK_MIN.ToDouble() <= other.FPA_THK_MAX.ToDouble()))
                                    return true;
                                // For example, thickness 1 to 3 against 2 to 5 overlaps, while 1
                                // to 3 against 3 to 5 does not.
                                if (this.FPA_THK_MIN.ToDouble() < other.FPA_THK_MAX.ToDouble() && other.FPA_THK_MIN.ToDouble() < this.FPA_THK_MAX.ToDouble())
                                    return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Column errors take priority: the first failing column in the order below is returned,
        /// and the table-wide comparisons run only when every listed column passes.
        /// </summary>
        public string Error {
            get {

                var errorInfo = this as System.ComponentModel.IDataErrorInfo;

                if(!string.IsNullOrEmpty(errorInfo["CPY_ID"]) ||
                   !string.IsNullOrEmpty(errorInfo["FPA_TYP"]) ||
                   !string.IsNullOrEmpty(errorInfo["FPA_ANG_MIN"]) ||
                   !string.IsNullOrEmpty(errorInfo["FPA_ANG_MAX"]) ||
                   !string.IsNullOrEmpty(errorInfo["FPA_THK_MIN"]) ||
                   !string.IsNullOrEmpty(errorInfo["FPA_THK_MAX"]) ||
                   !string.IsNullOrEmpty(errorInfo["FPA_RATIO"])
                ) {
                    if (!string.IsNullOrEmpty(errorInfo["CPY_ID"])) return errorInfo["CPY_ID"];
                    if (!string.IsNullOrEmpty(errorInfo["FPA_TYP"])) return errorInfo["FPA_TYP"];
                    if (!string.IsNullOrEmpty(errorInfo["FPA_ANG_MIN"])) return errorInfo["FPA_ANG_MIN"];
                    if (!string.IsNullOrEmpty(errorInfo["FPA_ANG_MAX"])) return errorInfo["FPA_ANG_MAX"];
                    if (!string.IsNullOrEmpty(errorInfo["FPA_THK_MIN"])) return errorInfo["FPA_THK_MIN"];
                    if (!string.IsNullOrEmpty(errorInfo["FPA_THK_MAX"])) return errorInfo["FPA_THK_MAX"];
                    if (!string.IsNullOrEmpty(errorInfo["FPA_RATIO"])) return errorInfo["FPA_RATIO"];
                }
                else if(this.Table != null) {
                    // The row's table is read as a FoldingParameters_Table, and with a single row
                    // there is nothing to compare against.
                    var modified = this.Table as FoldingParameters_Table;
                    if(modified.Count > 1) {
                        foreach(FoldingParameters_Row origional in modified) {
                            // Only rows with a smaller absolute FPA_ID are compared, or with the
                            // same absolute FPA_ID and a greater FPA_ID, so of two clashing rows
                            // only the later one reports the error. The absolute value lets
                            // negative ids of unsaved rows take part in the ordering.
                            if(Math.Abs(origional.FPA_ID.ToInt32()) < Math.Abs(this.FPA_ID.ToInt32()) ||
                               (Math.Abs(origional.FPA_ID.ToInt32()) == Math.Abs(this.FPA_ID.ToInt32()) && origional.FPA_ID.ToInt32() > this.FPA_ID.ToInt32())) {
                                // The checks run in a fixed order and the first hit wins, so a
                                // duplicate returns the unique-constraint message rather than the
                                // interval one. A row never compares with itself, because an
                                // identical FPA_ID passes neither ordering test above.
                                if(this.AreEquals(origional))
                                    return ValvoNia.Base.Traduction.TradWord(uniqueConstraintErrors);
                                else if(this.AreInConflict(origional))
                                    return ValvoNia.Base.Traduction.TradWord(invalidInterval);
                                else if (this.HasInvalidThicknessInterval(origional))
                                    return ValvoNia.Base.Traduction.TradWord(invalidInterval);
                                else if (this.HasInvalidAngleInterval(origional))
                                    return ValvoNia.Base.Traduction.TradWord(invalidInterval);
                            }
                        }
                    }
                }

                // Null signals that the row has no error.
                return null;
            }
        }

        /// <summary>
        /// Validates one column in two passes, emptiness then range; an empty column returns its
        /// message without reaching the range pass, and a column that neither pass names yields
        /// null.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.this[string columnName] {
            get {
                var notEmpty = false;

                // Only FPA_RATIO, the angle bounds, FPA_TYP and CPY_ID can fail as empty, so the
                // thickness bounds may stay DBNull, as SetDefaultValue leaves FPA_THK_MIN. FPA_TYP
                // reads the raw column because its property never returns null.
                if (columnName == "FPA_RATIO") notEmpty = this.FPA_RATIO == DBNull.Value || this.FPA_RATIO == null;
                else if(columnName == "FPA_ANG_MIN") notEmpty = this.FPA_ANG_MIN == DBNull.Value || this.FPA_ANG_MIN == null;
                else if(columnName == "FPA_ANG_MAX") notEmpty = this.FPA_ANG_MAX == DBNull.Value || this.FPA_ANG_MAX == null;
                else if(columnName == "FPA_TYP") notEmpty = CompareFunctions.NullOrDbNull(this["FPA_TYP"]);
                else if(columnName == "CPY_ID") notEmpty = this.CPY_ID == DBNull.Value || this.CPY_ID == null;
                else notEmpty = false;

                if (notEmpty) return ValvoNia.Base.Traduction.TradWord(fieldCannotBeEmpty);

                // The ratio must lie between -2 and 1 inclusive, so 1.5 fails and -2 passes; both
                // angle bounds must lie between -180 and 180 inclusive.
                if(columnName == "FPA_RATIO") {
                    notEmpty = (this.FPA_RATIO.ToDouble() < -2 || this.FPA_RATIO.ToDouble() > 1);
                }
                else if(columnName == "FPA_ANG_MIN") {
                    notEmpty = (this.FPA_ANG_MIN.ToDouble() < -180 || this.FPA_ANG_MIN.ToDouble() > 180);
                }
                else if(columnName == "FPA_ANG_MAX") {
                    // The maximum also fails when it is below the minimum, so an inverted angle
                    // pair is reported on FPA_ANG_MAX only.
                    notEmpty = (this.FPA_ANG_MAX.ToDouble() < -180 || this.FPA_ANG_MAX.ToDouble() > 180 || this.FPA_ANG_MAX.ToDouble() < this.FPA_ANG_MIN.ToDouble());
                }
                else if(columnName == "FPA_THK_MIN") {
                    notEmpty = this.FPA_THK_MIN.ToDouble() < 0;
                }
                else if(columnName == "FPA_THK_MAX") {
                    // A negative maximum fails, while a maximum of 0 skips the comparison with the
                    // minimum: minimum 3 with maximum 0 passes, but minimum 3 with maximum 2
                    // fails.
                    notEmpty = this.FPA_THK_MAX.ToDouble() < 0;
                    if (!notEmpty && this.FPA_THK_MAX.ToDouble() > 0) {
                        notEmpty = this.FPA_THK_MAX.ToDouble() < this.FPA_THK_MIN.ToDouble();
                    }
                }
                else notEmpty = false;

                // notEmpty is true for any failing column, so after the range pass it selects the
                // invalid-value message.
                if (notEmpty) return ValvoNia.Base.Traduction.TradWord(invalidValue);

                return null;
            }
        }

        public ICam3DItem ToCam3D(params object[] args) {
            var obj = new FoldingParameter();

            int id = this.FPA_ID.ToInt32();
            int cpyId = this.CPY_ID.ToInt32();
            string catg = this.FPA_PRF_CAT.ToString();
            string prof = this.FPA_PRF_PRE.ToString();
            string mat = this.FPA_MAT.ToString();
            // FPA_TYP yields an int, so Enum.Parse receives a numeric string and returns the
            // PartFoldType with that underlying value, which is -1 when the column is empty.
            PartFoldType type = (PartFoldType)Enum.Parse(typeof(PartFoldType), this.FPA_TYP.ToString());
            double ang_min = this.FPA_ANG_MIN.ToDouble();
            double ang_max = this.FPA_ANG_MAX.ToDouble();
            double thick_min = this.FPA_THK_MIN.ToDouble();
            double thick_max = this.FPA_THK_MAX.ToDouble();
            double ratio = this.FPA_RATIO.ToDouble();

            obj.Id = id;
            obj.CompanyId = cpyId;
            // A category equal to the name of Profile_Category.C maps to Solid and every other
            // category maps to Sheet; the subtype is always None.
            obj.SectionType = (catg == Profile_Category.C.ToString()) ? SectionType.Solid : SectionType.Sheet;
            obj.SectionSubType = SectionSubType.None;
            obj.ProfilePrefix = prof;
            obj.MaterialPrefix = mat;
            obj.FoldType = type;
            obj.AngleMin = ang_min;
            obj.AngleMax = ang_max;
            obj.ThicknessMin = thick_min;
            obj.ThicknessMax = thick_max;
            obj.Ratio = ratio;

            return obj;
        }

    }

}
