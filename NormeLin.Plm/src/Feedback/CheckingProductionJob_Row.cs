/*
 * Wraps one data row of a checking production job and links it to three related tables: production
 * rows, detail rows and per-part identity rows. Status checks combine the row's CHJ_ACT value with
 * the EMP_ID and state of each production row. When the detail table is set with identity handling
 * on, the identity table is loaded using the job id of the first detail row. GetPointingQty and
 * GetCheckingDetails therefore see identity records only after that step. Both methods try the
 * identity table first and fall back to the detail table, and CheckingDetailItem carries the ids
 * that GetCheckingDetails returns.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.Feedback
{
    [System.Diagnostics.DebuggerDisplay("CHJ_ID={this.CHJ_ID}, CHJ_ACT={this.CHJ_ACT}, EMP_ID={this.EMP_ID}")]
    public partial class CheckingProductionJob_Row : Row
    {
        /// <summary>
        /// The identity table is normally filled from this detail table by
        /// SetCheckingProductionDetailTable, while the production and identity tables can also be
        /// replaced directly through their properties.
        /// </summary>
        CheckingProductionDetail_Table _CheckingProductionDetailTable;
        CheckingProduction_Table _CheckingProductionTable;
        CheckingProductionGuid_Table _CheckingProductionGuidTable;
        public object CHJ_ID
        {
            get
            {
                return base["CHJ_ID"];
            }
            set
            {
                base["CHJ_ID"] = value;
            }
        }
        public object CHJ_ACT
        {
            get
            {
                return base["CHJ_ACT"];
            }
            set
            {
                base["CHJ_ACT"] = value;
            }
        }
        public object EMP_ID
        {
            get
            {
                return base["EMP_ID"];
            }
            set
            {
                base["EMP_ID"] = value;
            }
        }

        public CheckingProduction_Table CheckingProductionTable
        {
            get
            {
                return _CheckingProductionTable;
            }
            set
            {
                _CheckingProductionTable = value;
            }
        }
        public CheckingProductionDetail_Table GetCheckingProductionDetailTable()
        {
            return _CheckingProductionDetailTable;
        }
        /// <summary>
        /// Stores the table, and only when it is non-null and paramGestionGuid is true rebuilds the
        /// identity table from it. With false, or with a null table, any identity table already
        /// held is left untouched.
        /// </summary>
        public void SetCheckingProductionDetailTable(CheckingProductionDetail_Table table, bool paramGestionGuid)
        {
            _CheckingProductionDetailTable = table;
            if (_CheckingProductionDetailTable != null && paramGestionGuid)
            {
                this.InitializeCheckingProductionTable();
            }
        }
        public CheckingProductionGuid_Table CheckingProductionGuidTable
        {
            get
            {
                return _CheckingProductionGuidTable;
            }
            set
            {
                _CheckingProductionGuidTable = value;
            }
        }
    
        /// <summary>
        /// Read-only: takes WS_ID from the first production row and yields DBNull.Value when the
        /// production table is null or empty, so callers must test for DBNull rather than for null.
        /// </summary>
        public object WS_ID
        {
            get
            {
                if (CheckingProductionTable != null)
                {
                    if (CheckingProductionTable.Any())
                    {
                        return CheckingProductionTable.First().WS_ID;
                    }
                }
                return DBNull.Value;
            }
        }

        public CheckingProductionJob_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        public CheckingProductionJob_Row(System.Data.DataTable dt) : base(dt) { }
        /// <summary>
        /// Uses the CHJ_ID of the first detail row as the job id for the factory lookup, so every
        /// detail row is taken to belong to that one job. An empty detail table sets the identity
        /// table to null instead of querying.
        /// </summary>
        private void InitializeCheckingProductionTable()
        {
            int intChjId;
            if (_CheckingProductionDetailTable?.Count > 0)
            {
                intChjId = this._CheckingProductionDetailTable.First().CHJ_ID.ToInt32();
                CheckingProductionGuidTable = CheckingProductionGuid_Factory.GetByJobId(intChjId);
                return;
            }
            CheckingProductionGuidTable = null;
        }

        /// <summary>
        /// Sets the initial state for a new job: the current user as both EMP_ID and CHJ_USER_ID, a
        /// CHJ_ACT of 0, which none of the status checks below accept, and empty detail and
        /// production tables. The detail table is set with identity handling off, so no lookup runs
        /// for the empty table. CHJ_DAT and CRE_DAT_ID each read DateTime.Now separately, so the
        /// two values can differ slightly.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["EMP_ID"] = ValvoNia.Base.CurrentUser.ID;
            this["CHJ_DAT"] = DateTime.Now;
            this["CHJ_ACT"] = 0;
            this["FIN_CHJ_ID"] = 0;
            this["CHJ_USER_ID"] = ValvoNia.Base.CurrentUser.ID;
            this.SetCheckingProductionDetailTable(new CheckingProductionDetail_Table(), false);
            this.CheckingProductionTable = new CheckingProduction_Table();
            this["CRE_DAT_ID"] = DateTime.Now;
        }
       
        /// <summary>
        /// True only for a CHJ_ACT of exactly 1, the same value that the in-progress and paused
        /// checks below require.
        /// </summary>
        public bool IsActive()
        {
            return CHJ_ACT.ToInt32() == 1;
        }
        /// <summary>
        /// Needs a CHJ_ACT of 2 and at least one production row with a positive EMP_ID that reports
        /// itself stopped. In that case the production table is read without a null check, so it
        /// must be set.
        /// </summary>
        public bool IsInPartialStop()
        {
            if (this.CHJ_ACT.ToInt32() == 2)
            {
                return this.CheckingProductionTable.Any((CheckingProduction_Row c) => c.EMP_ID.ToInt32() > 0 && c.IsStopped());
            }
            return false;
        }
        public bool IsInProgressForAnUser()
        {
            if (this.CHJ_ACT.ToInt32() == 1)
            {
                return this.CheckingProductionTable.Any((CheckingProduction_Row c) => c.EMP_ID.ToInt32() > 0 && c.IsInProgress());
            }
            return false;
        }
        /// <summary>
        /// Requires a CHJ_ACT of 1 and a production row for empId that is in progress. The filtered
        /// list is built even when CHJ_ACT is not 1, so the production table is read in every case.
        /// </summary>
        public bool IsInProgressForCurrentUser(int empId)
        {
            bool flag = this.CHJ_ACT.ToInt32() == 1;
            List<CheckingProduction_Row> list = (from c in this.CheckingProductionTable
                                                 where c.EMP_ID.ToInt32() == empId
                                                 select c).ToList<CheckingProduction_Row>();
            bool flag2 = list.Any((CheckingProduction_Row c) => c.IsInProgress());
            return flag && flag2;
        }
        /// <summary>
        /// Unlike IsInProgressForAnUser, this matches rows by the given empId rather than by any
        /// positive EMP_ID, and it tests for pause instead of progress.
        /// </summary>
        public bool IsPausedForCurrentUser(int empId)
        {
            if (this.CHJ_ACT.ToInt32() == 1)
            {
                return this.CheckingProductionTable.Any((CheckingProduction_Row c) => c.EMP_ID.ToInt32() == empId && c.IsInPause());
            }
            return false;
        }
        /// <summary>
        /// Throws when the production table is empty instead of returning false. Otherwise it
        /// returns true when any row has no CHP_DAT_FIN, with null and DBNull both counting as
        /// unset.
        /// </summary>
        public bool ExistActifUser()
        {
            if (this.CheckingProductionTable.Count == 0)
            {
                throw new Exception("Aucune liste des lignes de suivi dèfinie");
            }
            return this.CheckingProductionTable.Any((CheckingProduction_Row c) => c.CHP_DAT_FIN.IsNullOrDbNull());
        }
        /// <summary>
        /// Returns the first match in table order, or null when there is none. With onlyActive the
        /// row must also have no CHP_DAT_FIN. For example, if empId 7 has a finished row followed
        /// by an open one, false returns the finished row and true returns the open one.
        /// </summary>
        public CheckingProduction_Row CheckingProductionForUser(bool onlyActive, int empId)
        {
            if (onlyActive)
            {
                return this.CheckingProductionTable.FirstOrDefault((CheckingProduction_Row c) => c.EMP_ID.ToInt32() == empId && c.CHP_DAT_FIN.IsNullOrDbNull());
            }
            return this.CheckingProductionTable.FirstOrDefault((CheckingProduction_Row c) => c.EMP_ID.ToInt32() == empId);
        }
        /// <summary>
        /// Returns -1 when vfmRow is null or when neither table yields a match, so -1 means that no
        /// quantity was found.
        /// </summary>
        public int GetPointingQty(NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row vfmRow, bool paramManageGuid)
        {
            int result = -1;
            if (vfmRow != null)
            {
                // When part-identity handling is on and a matching identity record exists, the
                // part counts as booked once, so the result is 1 regardless of any detail
                // quantity. The filter matches the view row's PCS_ID, and PREASSI_ID must be set
                // and non-zero to match.
                if (paramManageGuid && this.CheckingProductionGuidTable?.Count > 0 && vfmRow.PART_KEYDI_ID.ToInt32() > 0 && vfmRow.PART_KEYRI_ID.ToInt32() > 0 && this.CheckingProductionGuidTable.Select(string.Format("PCS_ID={0} AND KEYDI_ID={1} AND KEYRI_ID={2} and isnull(PREASSI_ID,0)>0 and PREASSI_ID={3}", new object[]
                {
                    vfmRow.PCS_ID.ToInt32(),
                    vfmRow.PART_KEYDI_ID.ToInt32(),
                    vfmRow.PART_KEYRI_ID.ToInt32(),
                    vfmRow.PART_PREASSI_ID.ToInt32()
                })).Count<CheckingProductionGuid_Row>() >= 1)
                {
                    result = 1;
                }
                else if (this.GetCheckingProductionDetailTable()?.Count > 0)
                {
                    CheckingProductionDetail_Row[] array2;
                    // The detail quantity is used only when exactly one detail row has the view
                    // row's PCS_ID. For example, PCS_ID 5 matching one row whose CHD_QTY is 3
                    // gives 3, while two rows with PCS_ID 5, or none, leave the result at -1.
                    if ((array2 = this._CheckingProductionDetailTable.Select(string.Format("PCS_ID={0}", vfmRow.PCS_ID.ToInt32()))).Length == 1)
                    {
                        result = array2[0].CHD_QTY.ToInt32();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Builds one item per identity row, or per detail row when no identity rows are held,
        /// keeping only rows that pass the pcsId filter. It returns null rather than an empty list
        /// when nothing is added.
        /// </summary>
        public List<CheckingDetailItem> GetCheckingDetails(int? pcsId = null)
        {
            List<CheckingDetailItem> list = null;
            CheckingProductionGuid_Table checkingProductionGuidTable = this.CheckingProductionGuidTable;
            if (checkingProductionGuidTable != null && checkingProductionGuidTable.Count > 0)
            {
                using (IEnumerator<CheckingProductionGuid_Row> enumerator = this.CheckingProductionGuidTable.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        CheckingProductionGuid_Row row = enumerator.Current;
                        // A null pcsId takes every identity row; otherwise pcsId is compared with
                        // the row's PCS_ID.
                        if (pcsId == null || pcsId.Value == row.PCS_ID.ToInt32())
                        {
                            if (list == null)
                            {
                                list = new List<CheckingDetailItem>();
                            }
                            CheckingDetailItem checkingDetailItem = new CheckingDetailItem
                            {
                                ChjId = row.CHJ_ID.ToInt32(),
                                PcsId = row.PCS_ID.ToInt32(),
                                KeyriId = row.KEYRI_ID.ToInt32(),
                                KeydiId = row.KEYDI_ID.ToInt32(),
                                PreassiId = row.PREASSI_ID.ToInt32()
                            };
                            list.Add(checkingDetailItem);
                        }
                    }
                    // Returning here means a non-empty identity table always decides the answer.
                    // If none of its rows matches pcsId, the result is null and the detail table
                    // is not consulted.
                    return list;
                }
            }
            CheckingProductionDetail_Table checkingProductionDetailTable = this.GetCheckingProductionDetailTable();
            if (checkingProductionDetailTable != null && checkingProductionDetailTable.Count > 0)
            {
                foreach (CheckingProductionDetail_Row checkingProductionDetail_Row in this.GetCheckingProductionDetailTable())
                {
                    // Detail rows, like identity rows, are filtered on PCS_ID. Items built here
                    // carry only the two ids, and the other three stay 0.
                    if (pcsId == null || pcsId.Value == checkingProductionDetail_Row.PCS_ID.ToInt32())
                    {
                        if (list == null)
                        {
                            list = new List<CheckingDetailItem>();
                        }
                        CheckingDetailItem checkingDetailItem2 = new CheckingDetailItem
                        {
                            PcsId = checkingProductionDetail_Row.PCS_ID.ToInt32(),
                            ChjId = checkingProductionDetail_Row.CHJ_ID.ToInt32()
                        };
                        list.Add(checkingDetailItem2);
                    }
                }
            }
            return list;
        }
    }
}
namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Holds the ids that one checking row contributes. Any id that is not set keeps its default of
    /// 0, which is how items built from detail rows differ from items built from identity rows.
    /// </summary>
    public class CheckingDetailItem
    {
        private int _chjId;
        private int _pcsId;
        private int _keydiId;
        private int _keyriId;
        private int _preassiId;

        public int ChjId
        {
            get
            {
                return this._chjId;
            }
            set
            {
                this._chjId = value;
            }
        }
        public int PcsId
        {
            get
            {
                return this._pcsId;
            }
            set
            {
                this._pcsId = value;
            }
        }
        public int KeydiId
        {
            get
            {
                return this._keydiId;
            }
            set
            {
                this._keydiId = value;
            }
        }
        public int KeyriId
        {
            get
            {
                return this._keyriId;
            }
            set
            {
                this._keyriId = value;
            }
        }
        public int PreassiId
        {
            get
            {
                return this._preassiId;
            }
            set
            {
                this._preassiId = value;
            }
        }
    }
}
