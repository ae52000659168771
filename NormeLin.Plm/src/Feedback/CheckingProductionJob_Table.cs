/*
 * Finds and tests checking production jobs for one feedback row from View_Feedback_Man_Row. The
 * public methods read PCS_ID, PART_KEYDI_ID, PART_KEYRI_ID and PART_PREASSI_ID from the row, turn
 * missing values into 0, and pass them to private overloads. Those overloads scan the rows in
 * table order and stop at the first match. When paramManageGuid is set and the key ids are
 * positive, a job must also hold a guid row with the same three ids. The overrides at the end set
 * up a new row's defaults, describe the table's columns and hand saving to
 * CheckingProductionJob_Factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Base;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback {
    public class CheckingProductionJob_Table : Table<CheckingProductionJob_Row> {

        public const string TABLE_NAME = "CHECKING_PRODUCTION_JOB";
        public const string TABLE_ID = "CHJ_ID";
        public const string CHJ_ACT = "CHJ_ACT";
        public const string EMP_ID = "EMP_ID";

        public CheckingProductionJob_Table(SP_DataTable dt) : base(dt)
        {
        }

        public CheckingProductionJob_Table()
        {
        }

        /// <summary>
        /// Returns the first job whose details include the row's process and whose checking
        /// production rows include empId, or null when no job matches.
        /// </summary>
        public CheckingProductionJob_Row GetByProcessForCurrentEmp(View_Feedback_Man_Row vfmRow, int empId, bool paramManageGuid)
        {
            int pcsId = vfmRow.PCS_ID.ToInt32(0);
            int keydiId = vfmRow.PART_KEYDI_ID.ToInt32(0);
            int keyriId = vfmRow.PART_KEYRI_ID.ToInt32(0);
            // PART_PREASSI_ID may be null; it becomes 0 before conversion, so a missing
            // pre-assembly id compares equal to a guid row whose PREASSI_ID is also null or
            // converts to 0.
            int preassiId = (vfmRow.PART_PREASSI_ID ?? 0).ToInt32(0);
            return GetByProcessForCurrentEmp(pcsId, empId, keydiId, keyriId, preassiId, paramManageGuid);
        }

        private CheckingProductionJob_Row GetByProcessForCurrentEmp(int pcsId, int empId, int keydiId, int keyriId, int preassiId, bool paramManageGuid)
        {
            CheckingProductionJob_Row job = null;
            // The guid match applies only when the option is on and both KEYDI and KEYRI ids are
            // positive. For example, keydiId 5 with keyriId 0 goes to the else branch and matches
            // on process and employee alone.
            if (paramManageGuid && keydiId > 0 && keyriId > 0)
            {
                job = this.FirstOrDefault(c =>
                {
                    // Contient le même process
                    var detailTable = c.GetCheckingProductionDetailTable();
                    if (detailTable.Any(r => r.PCS_ID.ToInt32(0) == pcsId))
                    {
                        // Contient le process empId
                        var tabChp = c.CheckingProductionTable;
                        if (tabChp.Any(r => r.EMP_ID.ToInt32(0) == empId))
                        {
                            var guidTab = c.CheckingProductionGuidTable;
                            // In this branch a job with a null or empty guid table never matches.
                            if (guidTab != null && guidTab.Count > 0)
                            {
                                if (guidTab.Any(guid => // valeur guid
                                {
                                    // All three ids must agree, so preassiId 0 only matches a guid
                                    // row whose PREASSI_ID is null or converts to 0.
                                    return guid.KEYDI_ID.ToInt32(0) == keydiId && guid.KEYRI_ID.ToInt32(0) == keyriId && (guid.PREASSI_ID ?? 0).ToInt32(0) == preassiId;
                                }))
                                    return true;
                            }
                        }
                    }
                    return false;
                });

                if (job == null)
                {
                    if (keydiId == 0)
                    {
                        if (keyriId == 0)
                        {
                            job = this.FirstOrDefault(c => // valeur piece entiere
                            {
                                // Contient le même process
                                var detailTable = c.GetCheckingProductionDetailTable();
                                if (detailTable.Any(r => r.PCS_ID.ToInt32(0) == pcsId))
                                {
                                    // contient le process empId
                                    var tabChp = c.CheckingProductionTable;
                                    return tabChp.Any(r => r.EMP_ID.ToInt32(0) == empId);
                                }
                                return false;
                            });
                        }
                    }
                }
            }
            else
            {
                // Without guid matching, the first job that shares the process and the employee
                // wins, whatever part keys it carries.
                job = this.FirstOrDefault(c =>
                {
                    // Contient le même process
                    var detailTable = c.GetCheckingProductionDetailTable();
                    if (detailTable.Any(r => r.PCS_ID.ToInt32(0) == pcsId))
                    {
                        // contient le process empId
                        var tabChp = c.CheckingProductionTable;
                        return tabChp.Any(r => r.EMP_ID.ToInt32(0) == empId);
                    }
                    return false;
                });
            }
            return job;
        }

        /// <summary>
        /// Tells whether some job on the row's process is itself in partial stop. It converts the
        /// keys the same way as GetByProcessForCurrentEmp but does not filter by employee.
        /// </summary>
        public bool IsInPartialStop(View_Feedback_Man_Row vfmRow, bool paramManageGuid)
        {
            int pcsId = vfmRow.PCS_ID.ToInt32(0);
            int keydiId = vfmRow.PART_KEYDI_ID.ToInt32(0);
            int keyriId = vfmRow.PART_KEYRI_ID.ToInt32(0);
            int preassiId = (vfmRow.PART_PREASSI_ID ?? 0).ToInt32(0);
            return IsInPartialStop(pcsId, keydiId, keyriId, preassiId, paramManageGuid);
        }

        private bool IsInPartialStop(int pcsId, int keydiId, int keyriId, int preassiId, bool paramManageGuid)
        {
            var job = this.FirstOrDefault(c =>
            {
                // Contient le même process
                var detailTable = c.GetCheckingProductionDetailTable();
                // res starts as the process match combined with the job's own partial stop state;
                // the guid test below can only turn it off, never on.
                bool res = detailTable.Any(det => det.PCS_ID.ToInt32(0) == pcsId) && c.IsInPartialStop();
                // When guid management is on, keydiId is positive and keyriId is 0, no guid check
                // is made, so a process match alone is enough.
                if (paramManageGuid && keydiId > 0)
                {
                    if (keyriId > 0)
                    {
                        var guidTab = c.CheckingProductionGuidTable;
                        bool guidFound = false;
                        if (guidTab != null && guidTab.Count > 0)
                        {
                            guidFound = guidTab.Any(guid => // valeur guid
                                {
                                    return guid.KEYDI_ID.ToInt32(0) == keydiId && guid.KEYRI_ID.ToInt32(0) == keyriId && (guid.PREASSI_ID ?? 0).ToInt32(0) == preassiId;
                                });
                        }
                        // A null or empty guid table leaves guidFound false, which rejects the
                        // job.
                        res &= guidFound;
                    }
                }
                return res;
            });

            return job != null;
        }

        /// <summary>
        /// Returns true when a job that is equivalent to the current feedback and carries vfmRow's
        /// CHJ_ID still has an open checking production row for another employee.
        /// </summary>
        public bool IsMultiUser(View_Feedback_Man_Row vfmRow, int empId, bool paramManageGuid)
        {
            // Every job must have checking details. The first job without them is reported by its
            // CHJ_ID in the exception, and this check runs before any matching.
            if (this.Any(job => job.GetCheckingDetails() == null))
            {
                var chjLastRow = this.First(job => job.GetCheckingDetails() == null);
                throw new Exception(String.Format(
                    "Implementation error : [" + TABLE_NAME
                     + "] member in last [" + CheckingProduction_Table.TABLE_NAME + "] : {0}", chjLastRow.CHJ_ID.ToInt32(0)));
            }

            if (this != null)
            {
                if (this.Count > 0)
                {
                    return this.Any(job => 
                    {
                        // check current feedback
                        var detailCol = job.GetCheckingDetails();

                        // The job id must equal both vfmRow.CHJ_ID and the detail's ChjId. A null
                        // job id becomes 0, so such a job matches only when both other ids are
                        // also 0.
                        if (detailCol.Any(detail => vfmRow.IsEquivalentTo(detail, paramManageGuid) &&
                            job.CHJ_ID.ToInt32Nullable().GetValueOrDefault() == vfmRow.CHJ_ID.ToInt32(0) && 
                            job.CHJ_ID.ToInt32Nullable().GetValueOrDefault() == detail.ChjId))
                            return job.CheckingProductionTable.Any(chp => chp.EMP_ID.ToInt32(0) != empId && chp.CHP_DAT_FIN.IsNullOrDbNull());

                        return false;
                    });
                }
            }

            return false;
        }

        public bool CanGoToPartialStop(View_Feedback_Man_Row vfmRow, bool paramManageGuid)
        {
            bool res = false;
            if (this != null)
            {
                if (this.Count > 0)
                {
                    // Dernier checking
                    var maxJob = this.OrderByDescending(job => job.DATM.ToDateTime(true)).FirstOrDefault();
                    if (maxJob != null)
                        res = maxJob.EMP_ID.ToInt32(0) > 0 && maxJob.IsActive();
                    if (res)
                        res &= this.Any(job => {
                            var arrayOfDetail = job.GetCheckingDetails();
                            if (arrayOfDetail.Any(detail => vfmRow.IsEquivalentTo(detail, paramManageGuid)))
                            {
                                return job.CheckingProductionTable.Any(chp => chp.EMP_ID.ToInt32(0) > 0 && !chp.CHP_DAT_FIN.IsNullOrDbNull());
                            }
                            return false;
                        });
                }
            }
            return res;
        }

        /// <summary>
        /// Builds the row on this table's data table and publishes it through e.NewObject before
        /// the base handler runs, then fills its defaults and registers it with NewRow.
        /// </summary>
        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {
            CheckingProductionJob_Row row = new CheckingProductionJob_Row(GetTable());
            e.NewObject = row;
            base.OnAddingNew(e);
            row.SetDefaultValue();
            NewRow(row);

        }

        protected override void SetDescription()
        {
            // nomTable holds the table's display label and sChampId names its id field.
            nomTable = "Taches de pointage en ateliers";
            sChampId = "$CHJ_ID";

            // Only CHJ_ACT, MAN_ID and EMP_ID are declared here. The key and the standard columns are
            // added after them.
            CreateColumn("CHJ_ACT,MAN_ID,EMP_ID".Split(','));
            CreateKey();
            CreateAllStandardColumn();
        }

		protected override void GoFactorySave()
		{
			// Saving goes through CheckingProductionJob_Factory with the whole table and a null
			// second argument.
			CheckingProductionJob_Factory.Save(this, null);
		}
	}
}
