/*
 * Adds to Nestdet_Row a layer of object-typed properties, each backed by one named column that is
 * read through ContainProperty and the row indexer. When that column is absent, getters return a
 * fixed fallback (null, 0 or DBNull.Value depending on the property, or an exception for PRF_NAM)
 * and setters do nothing. The assembly, assembly category, phase and job names take their value
 * from one of two sources, chosen by RAT_NED_ID. With no RAT_NED_ID they come from the row's own
 * columns; otherwise they come from the RatInfo that the owning Nestdet_Table returns for this
 * row. PRF_ID_DISPLAY and PCE_UNI_DISPLAY follow the table's DisplayUnit, the first caching an
 * equivalent profile in profileRow, and the QTY_USE setter keeps the table's NestedPartCount in
 * step with each change.
 */
namespace NormeLin.Plm.Nestdet {
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.Dynamic;

    using DevComponents.DotNetBar;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using ValvoNia.Base.Attributes;
    using ValvoNia.Base.Data;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;

    using NormeLin.Base;
    using NormeLin.Base.Material;
    using NormeLin.Base.Profile;
    using NormeLin.Base.ProfileEquality;
    using NormeLin.Base.Project;
    using NormeLin.Base.Treatment;
    using NormeLin.Plm.OptimizeCuttingView;
    using NormeLin.Plm.Production;
    using Jalvavel.Processes.Base;

    public partial class Nestdet_Row : Nestdet_Base_Row, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow, IDataErrorInfo, SOLVEVAN_Cam3DItem, IRatInfoInput, IHoleToolParam, SOLVEVAN_LateLoading {

        /// <summary>
        /// Returns null, not an empty string, when the row has no such column; the empty string is
        /// produced only for a ConsultationOnly COM_STD.
        /// </summary>
        public object ASS_NAM {
            get {
                // A null or DBNull RAT_NED_ID selects the row's own column; any other value makes
                // the owning table's RatInfo the only source.
                if (RAT_NED_ID.IsNullOrDbNull()) {
                    // COM_STD is converted only when it is not null; for a ConsultationOnly value
                    // the stored name is hidden behind an empty string, and for any other value
                    // the column is returned as is.
                    return this.ContainProperty(Work.Consultation.Cst_Row.cst_ASS_NAM) ? this.COM_STD != null && this.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.ConsultationOnly ? string.Empty : this[Work.Consultation.Cst_Row.cst_ASS_NAM]
                                                                                       : null;
                }
                // Yields null if the row is not attached to a Nestdet_Table or GetRatInfo gives no
                // RatInfo; the row's own column is not consulted on this path.
                return Table is Nestdet_Table tbl && tbl.GetRatInfo(this) is RatInfo info ? info.AssemblyName : null;
            }
            set {
                // Writes land only in the row column. While RAT_NED_ID holds a value, the getter
                // keeps returning the RatInfo name rather than what was written here.
                if (this.ContainProperty(nameof(Work.Consultation.Cst_Row.cst_ASS_NAM))) {
                    this[nameof(Work.Consultation.Cst_Row.cst_ASS_NAM)] = value;
                }
            }
        }
        /// <summary>
        /// Same source selection as ASS_NAM, including the empty string for a ConsultationOnly
        /// COM_STD, but the RatInfo path returns AssemblyCatName.
        /// </summary>
        public object ASS_CAT_NAM {
            get {
                if (RAT_NED_ID.IsNullOrDbNull()) {
                    return this.ContainProperty(Work.Consultation.Cst_Row.cst_ASS_CAT_NAM) ? this.COM_STD != null && this.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.ConsultationOnly ? string.Empty : this[Work.Consultation.Cst_Row.cst_ASS_CAT_NAM] : null;
                }
                return Table is Nestdet_Table tbl && tbl.GetRatInfo(this) is RatInfo info ? info.AssemblyCatName : null;
            }
            set {
                if (this.ContainProperty(nameof(Work.Consultation.Cst_Row.cst_ASS_CAT_NAM))) {
                    this[nameof(Work.Consultation.Cst_Row.cst_ASS_CAT_NAM)] = value;
                }
            }
        }
        /// <summary>
        /// Unlike the two assembly properties, the phase name read from the row is not blanked for
        /// a ConsultationOnly COM_STD; the RatInfo path returns PhaseName.
        /// </summary>
        public object FAS_NAM {
            get {
                if (RAT_NED_ID.IsNullOrDbNull()) {
                    return this.ContainProperty(Work.Consultation.Cst_Row.cst_FAS_NAM) ? this[Work.Consultation.Cst_Row.cst_FAS_NAM] : null;
                }
                return Table is Nestdet_Table tbl && tbl.GetRatInfo(this) is RatInfo info ? info.PhaseName : null;
            }
            set {
                if (this.ContainProperty(nameof(Work.Consultation.Cst_Row.cst_FAS_NAM))) this[nameof(Work.Consultation.Cst_Row.cst_FAS_NAM)] = value;
            }
        }
        /// <summary>
        /// A missing column reads as DBNull.Value here, whereas the name properties fall back to
        /// null, so a check against null alone will not detect a missing JOB_ID.
        /// </summary>
        public object JOB_ID {
            get => this.ContainProperty(nameof(JOB_ID)) ? this[nameof(JOB_ID)] : DBNull.Value;
            set {
                if (this.ContainProperty(nameof(JOB_ID))) this[nameof(JOB_ID)] = value;
            }
        }

        /// <summary>
        /// Follows FAS_NAM: the row column when RAT_NED_ID is null or DBNull, RatInfo.JobName
        /// otherwise, with no ConsultationOnly special case.
        /// </summary>
        public object JOB_NAM {
            get {
                if (RAT_NED_ID.IsNullOrDbNull()) {
                    return this.ContainProperty(Work.Consultation.Cst_Row.cst_JOB_NAM) ? this[Work.Consultation.Cst_Row.cst_JOB_NAM] : null;
                }
                return Table is Nestdet_Table tbl && tbl.GetRatInfo(this) is RatInfo info ? info.JobName : null;
            }
            set {
                if (this.ContainProperty(nameof(Work.Consultation.Cst_Row.cst_JOB_NAM))) this[nameof(Work.Consultation.Cst_Row.cst_JOB_NAM)] = value;
            }
        }
        /// <summary>
        /// Of the properties here, only this getter throws on a missing column instead of returning
        /// a fallback; its setter still ignores writes silently in that case.
        /// </summary>
        public object PRF_NAM {
            get {
                if (this.ContainProperty(nameof(Work.Consultation.Cst_Row.cst_PRF_NAM))) {
                    return this[nameof(Work.Consultation.Cst_Row.cst_PRF_NAM)];
                }
                throw new InvalidOperationException("Pas de colonne PRF_NAM");
            }
            set {
                if (this.ContainProperty(nameof(Work.Consultation.Cst_Row.cst_PRF_NAM))) this[nameof(Work.Consultation.Cst_Row.cst_PRF_NAM)] = value;
            }
        }

        /// <summary>
        /// From here on, several properties expose a column under another name, such as GRP_NAM for
        /// NED_GRP_NAM; each reads null when its column is absent and drops writes then.
        /// </summary>
        public object GRP_NAM {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_GRP_NAM))) {
                    return this[nameof(Nestdet_Row.NED_GRP_NAM)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_GRP_NAM))) this[nameof(Nestdet_Row.NED_GRP_NAM)] = value;
            }
        }

        public object TOL_COD_LIST {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_TOL_COD_LIST))) {
                    return this[nameof(Nestdet_Row.NED_TOL_COD_LIST)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_TOL_COD_LIST))) this[nameof(Nestdet_Row.NED_TOL_COD_LIST)] = value;
            }
        }

        /// <summary>
        /// PRF_ID_DISPLAY builds on this value and falls back to it whenever no equivalent profile
        /// is cached.
        /// </summary>
        public object PRF_ID {
            get {
                if (this.ContainProperty(nameof(Work.Consultation.Cst_Row.cst_PRF_ID))) {
                    return this[nameof(Work.Consultation.Cst_Row.cst_PRF_ID)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Work.Consultation.Cst_Row.cst_PRF_ID))) this[nameof(Work.Consultation.Cst_Row.cst_PRF_ID)] = value;
            }
        }

        /// <summary>
        /// Valeur d'affichage (Prend en compte l'unité en cours)
        /// </summary>
        public object PRF_ID_DISPLAY {
            // Returns either the row's PRF_ID or the PRF_ID of an equivalent profile in the
            // table's display unit. For example, a row whose profile is stored in one unit while
            // DisplayUnit names another gets FindEquality's id looked up in ProfileTable, and the
            // profile row found is kept in profileRow for later reads.
            get {
                //Si on est associé à une bd et que l'unité définie par la propriété DisplayUnit n'est pas la même que l'unité du profil en cours
                //On recherche un nouveau profil soit avec le prf_id, soit avec l'equalitytable
                if (Table is Nestdet_Table tbl) {
                    // Only a display unit other than None can trigger a profile lookup; with None
                    // the row always shows its own PRF_ID. profileRow caches the equivalent profile once
                    // found, so the search runs only while that cache is empty.
                    if (profileRow is null && tbl.DisplayUnit != Unite.None) {
                        var table = tbl.ProfileEqualityTable;

                        // An absent or empty equality table skips the search; execution then drops
                        // to the cache check below with profileRow still null, so PRF_ID is
                        // returned.
                        if (table != null && table.Count > 0) {
                            // Without a profile table, neither the stored profile's unit nor the
                            // equivalent's row can be looked up.
                            if (tbl.ProfileTable is null) {
                                return PRF_ID;
                            }

                            // The stored PRF_ID must resolve to a profile so that its unit can be
                            // compared. An unknown id is shown unchanged and leaves the cache
                            // empty, so the lookup is tried again on the next read.
                            var prfBase = tbl.ProfileTable?.FindPrimaryKey(PRF_ID);
                            if (prfBase is null) {
                                return PRF_ID;
                            }


                            int? newPrf = null;
                            // If the stored profile is already in the display unit, no equivalent
                            // is needed and profileRow is left untouched.
                            if (prfBase.PRF_UNI.ToEnumType<Unite>() == tbl.DisplayUnit) {
                                return PRF_ID;
                            }

                            // A PRF_ID that cannot be converted is passed as 0 to the equality
                            // search. When no equivalent is found, profileRow stays null and the row's
                            // own PRF_ID is returned.
                            newPrf = tbl.ProfileEqualityTable.FindEquality(PRF_ID.ToInt32(0));

                            // Only a found equivalent id replaces the cache; if ProfileTable has
                            // no row for that id, the return below still falls back to PRF_ID.
                            if (newPrf.HasValue) {
                                profileRow = tbl.ProfileTable.FindPrimaryKey(newPrf.Value);
                            }

                            return profileRow?.PRF_ID ?? PRF_ID;
                        }
                    }

                    // Reached when a profile is already cached, when DisplayUnit is None, or when
                    // the equality table is unusable. A cached profile whose unit no longer
                    // matches DisplayUnit is dropped, so this read returns PRF_ID and the next
                    // read searches again. For example, after DisplayUnit is switched, the first
                    // read shows the stored id and the second shows the new equivalent. Within
                    // this getter the cache is checked only against the unit, never against the
                    // row's current PRF_ID.
                    if (profileRow != null && tbl.DisplayUnit != profileRow.PRF_UNI.ToEnumType<Unite>()) {
                        profileRow = null;
                    }
                }


                // Also the result when the row is not attached to a Nestdet_Table; a profile
                // cached earlier is still returned then.
                return profileRow?.PRF_ID ?? PRF_ID;
            }
        }

        public object BDN_ID {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_BDN_ID))) {
                    return this[nameof(Nestdet_Row.NED_BDN_ID)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_BDN_ID))) this[nameof(Nestdet_Row.NED_BDN_ID)] = value;
            }
        }

        public object MAT_ID {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_MAT_ID))) {
                    return this[nameof(Nestdet_Row.NED_MAT_ID)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_MAT_ID))) this[nameof(Nestdet_Row.NED_MAT_ID)] = value;
            }
        }

        public object TRT_ID {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_TRT_ID))) {
                    return this[nameof(Nestdet_Row.NED_TRT_ID)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_TRT_ID))) this[nameof(Nestdet_Row.NED_TRT_ID)] = value;
            }
        }

        public object PNT_ID {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_PNT_ID))) {
                    return this[nameof(Nestdet_Row.NED_PNT_ID)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_PNT_ID))) this[nameof(Nestdet_Row.NED_PNT_ID)] = value;
            }
        }

        /// <summary>
        /// MAT_NAM is backed by the plain NAM column, not by a MAT_-prefixed one.
        /// </summary>
        public object MAT_NAM {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.NAM))) {
                    return this[nameof(Nestdet_Row.NAM)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.NAM))) this[nameof(Nestdet_Row.NAM)] = value;
            }
        }

        public object MAT_COD {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.MAT_COD))) {
                    return this[nameof(Nestdet_Row.MAT_COD)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.MAT_COD))) this[nameof(Nestdet_Row.MAT_COD)] = value;
            }
        }

        public object TRT_NOM {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.TRT_NOM))) {
                    return this[nameof(Nestdet_Row.TRT_NOM)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.TRT_NOM))) this[nameof(Nestdet_Row.TRT_NOM)] = value;
            }
        }

        public object PNT_NOM {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.PNT_NOM))) {
                    return this[nameof(Nestdet_Row.PNT_NOM)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.PNT_NOM))) this[nameof(Nestdet_Row.PNT_NOM)] = value;
            }
        }

        /// <summary>
        /// Missing columns read as the boxed integer 0 rather than null, for PCE_LEN, PCE_PDS,
        /// PCE_WDT and PCE_UNI alike.
        /// </summary>
        public object PCE_LEN {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.PCE_LEN))) {
                    return this[nameof(Nestdet_Row.PCE_LEN)];
                }
                return 0;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.PCE_LEN))) this[nameof(Nestdet_Row.PCE_LEN)] = value;
            }
        }

        public object PCE_PDS {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.PCE_PDS))) {
                    return this[nameof(Nestdet_Row.PCE_PDS)];
                }
                return 0;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.PCE_PDS))) this[nameof(Nestdet_Row.PCE_PDS)] = value;
            }
        }
        public object PCE_WDT {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.PCE_WDT))) {
                    return this[nameof(Nestdet_Row.PCE_WDT)];
                }
                return 0;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.PCE_WDT))) this[nameof(Nestdet_Row.PCE_WDT)] = value;
            }
        }

        public object PCE_UNI {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.PCE_UNI))) {
                    return this[nameof(Nestdet_Row.PCE_UNI)];
                }
                return 0;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.PCE_UNI))) this[nameof(Nestdet_Row.PCE_UNI)] = value;
            }
        }

        /// <summary>
        /// With a DisplayUnit other than None, every row reports the table's unit as an int,
        /// regardless of its own PCE_UNI.
        /// </summary>
        public object PCE_UNI_DISPLAY {
            get {
                if (Table is Nestdet_Table tbl && tbl.DisplayUnit != Unite.None) {
                    return (int)tbl.DisplayUnit;
                }
                // Reads the PCE_UNI column straight through the indexer, so the 0 fallback of the
                // PCE_UNI property does not apply when the column is absent.
                return this[nameof(Nestdet_Row.PCE_UNI)];
            }
        }

        /// <summary>
        /// PCE_CAM falls back to null, unlike the other PCE_ columns above.
        /// </summary>
        public object PCE_CAM {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.PCE_CAM))) {
                    return this[nameof(Nestdet_Row.PCE_CAM)];
                }
                return null;
            }
            set {
                if (this.ContainProperty(nameof(Nestdet_Row.PCE_CAM))) this[nameof(Nestdet_Row.PCE_CAM)] = value;
            }
        }
        public object QTY_USE {
            get {
                if (this.ContainProperty(nameof(Nestdet_Row.NED_QTY_USE))) {
                    return this[nameof(Nestdet_Row.NED_QTY_USE)];
                }
                return null;
            }
            // A value is stored only when the column exists and the row belongs to a
            // Nestdet_Table; otherwise the write is dropped and NestedPartCount is left untouched.
            set {
                if (this.ContainProperty(nameof(NED_QTY_USE))) {
                    if (Table is Nestdet_Table p) {
                        // The old value must be read before the assignment below overwrites it.
                        // Values that do not convert count as 0. For example, changing 3 to 5 adds
                        // 2 to NestedPartCount, and setting DBNull over 4 subtracts 4.
                        var diff = value.ToInt32(0) - this[nameof(Nestdet_Row.NED_QTY_USE)].ToInt32(0);
                        this[nameof(Nestdet_Row.NED_QTY_USE)] = value;
                        // NestedPartCount moves only by the difference, so it tracks changes made
                        // through this setter; writing NED_QTY_USE through the indexer directly
                        // does not update it.
                        p.NestedPartCount += diff;
                    }
                }
            }
        }

        /// <summary>
        /// The NWP_ properties below share this pattern: DBNull.Value when the column is absent,
        /// and writes ignored in that case.
        /// </summary>
        public object NWP_SX {
            get {
                return this.ContainProperty(nameof(Nestdet_Row.NWP_SX)) ? this[nameof(NWP_SX)] : System.DBNull.Value;
            }
            set {
                if (this.ContainProperty(nameof(NWP_SX))) this[nameof(NWP_SX)] = value;
            }
        }

        public object NWP_SY {
            get {
                return this.ContainProperty(nameof(Nestdet_Row.NWP_SY)) ? this[nameof(NWP_SY)] : System.DBNull.Value;
            }
            set {
                if (this.ContainProperty(nameof(NWP_SY))) this[nameof(NWP_SY)] = value;
            }
        }

        public object NWP_SXY {
            get {
                return this.ContainProperty(nameof(Nestdet_Row.NWP_SXY)) ? this[nameof(NWP_SXY)] : System.DBNull.Value;
            }
            set {
                if (this.ContainProperty(nameof(NWP_SXY))) this[nameof(NWP_SXY)] = value;
            }
        }

        public object NWP_R90 {
            get {
                return this.ContainProperty(nameof(Nestdet_Row.NWP_R90)) ? this[nameof(NWP_R90)] : System.DBNull.Value;
            }
            set {
                if (this.ContainProperty(nameof(NWP_R90))) this[nameof(NWP_R90)] = value;
            }
        }
        public object NWP_U_MGT {
            get {
                return this.ContainProperty(nameof(Nestdet_Row.NWP_U_MGT)) ? this[nameof(NWP_U_MGT)] : System.DBNull.Value;
            }
            set {
                if (this.ContainProperty(nameof(NWP_U_MGT))) this[nameof(NWP_U_MGT)] = value;
            }
        }

        public object NWP_ROT {
            get {
                return this.ContainProperty(nameof(Nestdet_Row.NWP_ROT)) ? this[nameof(NWP_ROT)] : System.DBNull.Value;
            }
            set {
                if (this.ContainProperty(nameof(NWP_ROT))) this[nameof(NWP_ROT)] = value;
            }
        }

        public object NWP_ECA {
            get {
                return this.ContainProperty(nameof(Nestdet_Row.NWP_ECA)) ? this[nameof(NWP_ECA)] : System.DBNull.Value;
            }
            set {
                if (this.ContainProperty(nameof(NWP_ECA))) this[nameof(NWP_ECA)] = value;
            }
        }

        public object NWP_ECD {
            get {
                return this.ContainProperty(nameof(Nestdet_Row.NWP_ECD)) ? this[nameof(NWP_ECD)] : System.DBNull.Value;
            }
            set {
                if (this.ContainProperty(nameof(NWP_ECD))) this[nameof(NWP_ECD)] = value;
            }
        }

        /// <summary>
        /// Written with the Nestdet_Row qualifier, but nameof yields the same NWP_ECG column name
        /// as the unqualified form.
        /// </summary>
        public object NWP_ECG {
            get {
                return this.ContainProperty(nameof(Nestdet_Row.NWP_ECG)) ? this[nameof(Nestdet_Row.NWP_ECG)] : System.DBNull.Value;
            }
            set {
                if (this.ContainProperty(nameof(NWP_ECG))) this[nameof(Nestdet_Row.NWP_ECG)] = value;
            }
        }

    }

}
