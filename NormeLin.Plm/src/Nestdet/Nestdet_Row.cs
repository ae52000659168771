/*
 * Wraps one row of a Nestdet_Table and exposes its columns as loosely typed object properties.
 * Many columns are optional: ContainProperty is checked first, so reads fall back to null, 0 or
 * DBNull and writes are skipped when a column is absent. A row with a RAT_NED_ID takes its
 * contract, project, part and drawing values from the RatInfo that its Nestdet_Table supplies,
 * instead of from its own columns. Setting NED_QTY keeps the table's PartCount in step, and
 * setting WS_ID discards workstation-dependent state. InfoText and KeyWsComDwgAssPce build display
 * text and a grouping key from these properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base.Profile;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.Nestdet {
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    [DebuggerDisplay("{this.GetDisplayName()}, NED_ID={this.NED_ID}, WS_ID={this.WS_ID}, WS_NAM={this.WS_NAM}, PCE_ID={this.PCE_ID}, CALC_MAT_COD_ID={this.CALC_MAT_COD_ID}, MAT_COD_NAM={this.MAT_COD_NAM}, NED_QTY={this.NED_QTY}, ({this.NED_GUID})")]
    public partial class Nestdet_Row : Nestdet_Base_Row, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow, IDataErrorInfo, SOLVEVAN_Cam3DItem, IRatInfoInput, IHoleToolParam, SOLVEVAN_LateLoading {
        /// <summary>
        /// Holds the value of MaxProfileThickness once it has been computed; null means it has not
        /// been computed yet.
        /// </summary>
        private double? maxProfileThickness;
        private AutoMarkPartStat autoMarkPartStat;
        /// <summary>
        /// Holds CAD rows that are looked up by NED_ID; the WS_ID setter removes this row's entry
        /// and drops the reference.
        /// </summary>
        private DataTable cadDataTable;
        private double cachedValue;
        private bool cachedFlag;
        /// <summary>
        /// Reset to false whenever WS_ID is assigned.
        /// </summary>
        private bool wsStateFlag;
        private Dictionary<string, ProgressMonitorData> progressMonitorData;
        private double cachedValue2;
        private double cachedValue3;
        private double cachedValue4;
        private double cachedValue5;
        private LinearNestingBreakTooling breakTooling1;
        private LinearNestingBreakTooling breakTooling2;
        private PartMacro partMacro;
        private bool? cachedCondition;
        private Production_Entity_Row productionEntityRow;
        private HashSet<SetupWorkstation> setupWorkstations;
        private HashSet<SetupWorkstation> setupWorkstations2;
        private AlveolBeamDefinition alveolBeamDefinition;
        private bool stateFlag;
        private MillingMacroNestingInfo millingMacroNestingInfo;
        private Profile_Row profileRow;
        private NestDetRowNestingSubstitutions nestingSubstitutions;
        private const int LimitValue = 99;
        private Dictionary<string, bool> flagsByKey;
        private string cachedText;
        /// <summary>
        /// The setter changes the owning table's PartCount by the difference between the new
        /// quantity and the stored one, so the total tracks every assignment.
        /// </summary>
        public override object NED_QTY {
            get { return this[global::lm.iwe(1940001)]; }
            set {
                Nestdet_Table nestdetTable = Table as Nestdet_Table;
                int delta = 0;
                // Non-numeric or null values count as 0. For example, a stored value of 3 and a
                // new value of 5 give a delta of +2, and setting null on a stored 4 gives -4.
                delta = value.ToInt32(0) - this[global::lm.iwe(1940931)].ToInt32(0);
                this[global::lm.iwe(1940931)] = value;

                // A row that is detached or belongs to another table type still stores the value,
                // but no total is updated.
                if (nestdetTable!=null) {
                    nestdetTable.PartCount += delta;
                }
            }
        }
        public object NED_REV { 
            get {return this[global::lm.iwe(1940814)]; }
            set {this[global::lm.iwe(1940745)] = value;}
        }
        /// <summary>
        /// Assigning a workstation invalidates state derived from the previous one: it marks break
        /// data stale, writes -1 to a dependent column, clears wsStateFlag and removes the cached
        /// CAD row.
        /// </summary>
        public override object WS_ID {
            get { return this[global::lm.iwe(1940737)]; }
            set {
                this[global::lm.iwe(1940743)] = value;
                breakStale = true;
                this[global::lm.iwe(1940765)] = -1;
                wsStateFlag = false;

                // Rows.Find needs a primary key on the CAD table and returns null when no row
                // matches NED_ID. Delete only marks the row as deleted unless the row was newly
                // added.
                System.Data.DataTable virtualCadTable = this.cadDataTable;
                if ((virtualCadTable == null ? 0 : 1) != 0) {
                    System.Data.DataRow directForCad = virtualCadTable.Rows.Find(NED_ID);
                    if ((directForCad == null ? 0 : 1) != 0) directForCad.Delete();
                }

                // The table reference is dropped even when no matching row was found.
                this.cadDataTable = null;
            }
        }
        public object NED_GUID {
            get { return this[global::lm.iwe(1940712)]; }
            set {this[global::lm.iwe(1940681)] = value;}
        }
        /// <summary>
        /// The getter returns 0 when the column is missing. Unlike the other optional columns, the
        /// setter throws InvalidOperationException instead of silently ignoring the write.
        /// </summary>
        public object NED_CTL_DISABLE { 
            get {
                if (ContainProperty(global::lm.iwe(1941119))) return this[global::lm.iwe(1941119)];
                return 0;
            }
            set {
                if (!ContainProperty(global::lm.iwe(1941071)))
                    throw new InvalidOperationException(global::lm.iwe(1941992));
                this[global::lm.iwe(1941071)] = value;
            }
        }
        /// <summary>
        /// Computed on first read and then served from the cached field. The result is the larger
        /// of the web and flange thickness of the first part's profile.
        /// </summary>
        public double MaxProfileThickness {
            get {
                if (!maxProfileThickness.HasValue) {
                    double result = 0;
                    // Requests the Cam3D model at the part-structure level. This assumes the
                    // project structure has at least one part with a profile.
                    var part = GetManager().GetCam3D(Cam3DUpdateLevel.Under_PartStructure).ProjectStructure.Parts.GetFirst();
                    var profile = part.GetProfile();
                    var flange = profile.GetFlangeThickness(false);
                    var web = profile.GetWebThickness(false);

                    // Starts with the web thickness and replaces it with the flange thickness only
                    // when the flange is thicker; equal values keep the web thickness.
                    result = web;
                    if (web < flange) {
                        result = flange;
                    }

                    maxProfileThickness = result;
                }

                return maxProfileThickness.Value;
            }
        }
        /// <summary>
        /// Concatenates the trimmed project, drawing, assembly and part names, each separated by a
        /// fixed string. Null values become empty. ASS_CAT_NAM is read but does not appear in the
        /// result.
        /// </summary>
        public string InfoText {
            get {
                string result = string.Empty;
                object _COM_NAM = COM_NAM;
                string s1 = string.Empty;
                if (_COM_NAM != null) s1 = _COM_NAM.ToString().Trim();

                object _COM_DES = DWG_NAM;
                string s2 = string.Empty;
                if (_COM_DES != null) s2 = _COM_DES.ToString().Trim();

                object _ASS_NAM = ASS_NAM;
                string s3 = string.Empty;
                if (_ASS_NAM != null) s3 = _ASS_NAM.ToString().Trim();

                object _ASS_CAT_NAM = ASS_CAT_NAM;
                string s4 = string.Empty;
                if (_ASS_CAT_NAM != null) s4 = _ASS_CAT_NAM.ToString().Trim();

                object _PCE_NAM = PCE_NAM;
                string s5 = string.Empty;
                if (_PCE_NAM != null) s5 = _PCE_NAM.ToString().Trim();

                result = s1;
                // An empty drawing or assembly name adds a placeholder string instead of a
                // separator plus the name, so the number of segments stays the same.
                if (string.IsNullOrEmpty(s2))
                    result += global::lm.iwe(1941959);
                else
                    result += global::lm.iwe(1941921) + s2;

                if (string.IsNullOrEmpty(s3))
                    result += global::lm.iwe(1941959);
                else
                    result += global::lm.iwe(1941921) + s3;
                result += global::lm.iwe(1941921) + s5;
                // Phase and job names are appended only when the phase setting is on and at least
                // one of the two names is non-empty; an empty one is shown through a placeholder.
                if (Param.bPhase) {
                    object _FAS_NAM = FAS_NAM;
                    string s6 = string.Empty;
                    if (_FAS_NAM != null) s6 = _FAS_NAM.ToString().Trim();

                    object _JOB_NAM = JOB_NAM;
                    string s7 = string.Empty;
                    if (_JOB_NAM != null) s7 = _JOB_NAM.ToString().Trim();
                    if ((!string.IsNullOrEmpty(s6)) || (!string.IsNullOrEmpty(s7))) {
                        result += string.Format(global::lm.iwe(1941950), string.IsNullOrEmpty(s6) ? global::lm.iwe(1941871) : s6, string.IsNullOrEmpty(s7) ? global::lm.iwe(1941871) : s7);
                    }
                }


                return result;
            }
        }
        /// <summary>
        /// A grouping key made from the workstation id (empty when null), a separator and InfoText.
        /// Rows with the same workstation and the same names produce equal keys.
        /// </summary>
        public string KeyWsComDwgAssPce {
            get {return ObjectExtensions.ToString(WS_ID, string.Empty) + global::lm.iwe(1941767) + InfoText;}
        }
        public object WS_NAM {
            // When the column is missing or holds null, the name comes from GetWorkstationName().
            get {return (ContainProperty(global::lm.iwe(1941725)) && (this[global::lm.iwe(1941725)] != null)) ? this[global::lm.iwe(1941725)] : GetWorkstationName();}
            // Writes are ignored when the column does not exist.
            set {if (ContainProperty(global::lm.iwe(1944741))) this[global::lm.iwe(1944741)] = value;}
        }
        /// <summary>
        /// The getter returns the trimmed text, or DBNull.Value when the column is missing or holds
        /// null.
        /// </summary>
        public object WS_NAM_LIST { 
            get {return ((ContainProperty(global::lm.iwe(1944756))) && (this[global::lm.iwe(1944756)] != null)) ? (object)((object) this[global::lm.iwe(1944756)]).ToString().Trim() : DBNull.Value;}
            set {
                if (ContainProperty(global::lm.iwe(1944728))) {
                    // The != operator compares object references here, so a boxed value equal to
                    // the stored one still counts as a change and is written.
                    if ((this[global::lm.iwe(1944728)] != value)) {
                        this[global::lm.iwe(1944728)] = value;
                        // AcceptChanges commits every pending change on this row, not only this
                        // column, so the row no longer shows as modified.
                        AcceptChanges();
                    }
                }
            }
        }
        public object MEF_NAM {
            // Returns null when the column does not exist.
            get { return ContainProperty(global::lm.iwe(1944702)) ? this[global::lm.iwe(1944702)] : null; }
        }
		/// <summary>
		/// Delegates to the owning Nestdet_Table; returns null for rows that do not belong to one.
		/// </summary>
		public RatInfo GetRatInfo() { return Table is Nestdet_Table ? ((Nestdet_Table)Table).GetRatInfo(this) : null; }
		/// <summary>
		/// The same pattern is used by the contract, project and drawing properties below: without
		/// a RAT_NED_ID the row's own column is used, otherwise the RatInfo value is used. The
		/// result is null when there is no Nestdet_Table or no RatInfo.
		/// </summary>
		public object CNT_ID {
            get {
                if (ObjectExtensions.IsNullOrDbNull(RAT_NED_ID)) {
                    return ContainProperty(global::lm.iwe(1944665)) ? this[global::lm.iwe(1944665)] : null;
                } else if (Table is Nestdet_Table) {
                    RatInfo val = ((Nestdet_Table)this.Table).GetRatInfo(this);
                    if (val != null) return val.ContractId;
                }

                return null;
            }
            set {if(ContainProperty(global::lm.iwe(1949117)))this[global::lm.iwe(1949117)] = value;}
        }
        /// <summary>
        /// Follows the same RAT_NED_ID rule as CNT_ID, taking ContractName from RatInfo.
        /// </summary>
        public object CNT_NAM { 
            get {
                if (ObjectExtensions.IsNullOrDbNull(RAT_NED_ID)) {
                    return ContainProperty(global::lm.iwe(1949068)) ? this[global::lm.iwe(1949068)] : null;
                } else if (Table is Nestdet_Table) {
                    RatInfo val = ((Nestdet_Table)Table).GetRatInfo(this);
                    if (val != null) return val.ContractName;
                }

                return null;
            }
            set {if(ContainProperty(global::lm.iwe(1949226)))this[global::lm.iwe(1949226)] = value;}
        }
        public object CNT_DES { 
            get {return ContainProperty(global::lm.iwe(1949218)) ? this[global::lm.iwe(1949218)] : null;}
            set {if(ContainProperty(global::lm.iwe(1949242)))this[global::lm.iwe(1949242)] = value;}
        }
        /// <summary>
        /// Follows the same RAT_NED_ID rule as CNT_ID, taking ProjectName from RatInfo. InfoText
        /// uses this value as its first segment.
        /// </summary>
        public object COM_NAM {
            get {
                if (ObjectExtensions.IsNullOrDbNull(RAT_NED_ID)) {
                    return ContainProperty(global::lm.iwe(1949234)) ? this[global::lm.iwe(1949234)] : null;
                } else if (Table is Nestdet_Table) {
                    RatInfo val = ((Nestdet_Table)Table).GetRatInfo(this);
                    if (val != null) return val.ProjectName;
                }

                return null;
            }
            set {if(ContainProperty(global::lm.iwe(1949194)))this[global::lm.iwe(1949194)] = value;}
        }
        /// <summary>
        /// Follows the same RAT_NED_ID rule as CNT_ID, taking ProjectId from RatInfo.
        /// </summary>
        public object COM_ID { 
            get { 
                if (ObjectExtensions.IsNullOrDbNull(RAT_NED_ID)) {
                    return ContainProperty(global::lm.iwe(1949186)) ? this[global::lm.iwe(1949186)] : null;
                } else if (Table is Nestdet_Table) {
                    RatInfo val = ((Nestdet_Table)Table).GetRatInfo(this);
                    if (val != null) return val.ProjectId;
                }

                return null;
            }
            set {if(ContainProperty(global::lm.iwe(1983267)))this[global::lm.iwe(1983267)] = value;}
        }
        public object COM_FIN {
            get {return ContainProperty(global::lm.iwe(1983893)) ? this[global::lm.iwe(1983893)] : null;}
            set {if(ContainProperty(global::lm.iwe(1983853)))this[global::lm.iwe(1983853)] = value;}
        }
        public object COM_DES {
            get {return ContainProperty(global::lm.iwe(1983845)) ? this[global::lm.iwe(1983845)] : null;}
            set {if(ContainProperty(global::lm.iwe(1983869)))this[global::lm.iwe(1983869)] = value;}
        }
        /// <summary>
        /// Returns null for rows without a RAT_NED_ID; otherwise it returns TopNedId from RatInfo.
        /// </summary>
        public object TOP_RAT_NED_ID {
            get {
                if (ObjectExtensions.IsNullOrDbNull(RAT_NED_ID)) {
                    return null;
                } else if ((Table is Nestdet_Table)) {
                    RatInfo val = ((Nestdet_Table)Table).GetRatInfo(this);
                    if (val != null) return val.TopNedId;
                }

                return null;
            }
        }
        /// <summary>
        /// The row's own name is read first. With RatInfo, the part name from RatInfo leads, and
        /// the row's own name is wrapped between two fixed strings after it.
        /// </summary>
        public object PCE_NAM {
            get {
                // A DBNull value becomes an empty string rather than null, so the combined form is
                // still chosen for it.
                var result = ContainProperty(global::lm.iwe(1983861)) ? this[global::lm.iwe(1983861)].ToString() : null;
				if (ObjectExtensions.IsNullOrDbNull(RAT_NED_ID)) {
					return result;
				} else if (Table is Nestdet_Table) {
					RatInfo val = ((Nestdet_Table)this.Table).GetRatInfo(this);
					// When RatInfo is missing, the row's own name is returned rather than null.
					if (val != null) return (result == null) ? val.PartName : val.PartName + global::lm.iwe(1983821) + result + global::lm.iwe(1983808);
					return result;
				}

				return result;
			}
            set {if(ContainProperty(global::lm.iwe(1983810)))this[global::lm.iwe(1983810)] = value;}
        }
        /// <summary>
        /// Without a RAT_NED_ID, a row whose project standard is VisionSP returns an empty drawing
        /// name instead of the column value. With a RAT_NED_ID, DrawingName from RatInfo is
        /// returned.
        /// </summary>
        public object DWG_NAM { 
            get {
                if (ObjectExtensions.IsNullOrDbNull(RAT_NED_ID)) {
                    return ContainProperty(global::lm.iwe(1983834)) ? (COM_STD != null && COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.VisionSP) ? String.Empty : this[global::lm.iwe(1983834)] : null;
                } else if (Table is Nestdet_Table) {
                    RatInfo val = ((Nestdet_Table)Table).GetRatInfo(this);
                    if (val != null) return val.DrawingName;
                }

                return null;
            }
            set {if(ContainProperty(global::lm.iwe(1983826)))this[global::lm.iwe(1983826)] = value;}
        }
        /// <summary>
        /// A plain optional column: reads give null and writes are ignored when it is missing.
        /// </summary>
        public object DWG_DES {
			get { return ContainProperty(global::lm.iwe(1983786)) ? this[global::lm.iwe(1983786)] : null; }
			set { if (ContainProperty(global::lm.iwe(1983778))) this[global::lm.iwe(1983778)] = value; }
		}
    }
}
