// Members of another version that 085's feedback screen (FormFeedbackManager, its pieces of this version's naming) reads and
// sets on the view's rows; written from those callers.
using System;
using System.Data;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public partial class View_Feedback_Man_Row
    {
        /// <summary>The number of previous and of next steps of the row's process (the grid's PDE_Previous and PDE_Next
        /// buttons); read from the view's columns of those names.</summary>
        public object NB_PREVIOUS
        {
            get { return this["NB_PREVIOUS"]; }
            set { this["NB_PREVIOUS"] = value; }
        }

        public object NB_NEXT
        {
            get { return this["NB_NEXT"]; }
            set { this["NB_NEXT"] = value; }
        }

        /// <summary>The quantity of the nesting's bar (a cutting's title shows it); read from the view's column of that name.</summary>
        public object NESTING_BAR_QTY
        {
            get { return this["NESTING_BAR_QTY"]; }
            set { this["NESTING_BAR_QTY"] = value; }
        }

        /// <summary>The bundle's check-out time (the checked rows of the bundle tab are sorted by it); read from the view's
        /// column of that name.</summary>
        public object BundleCheckOutDateTime
        {
            get { return this["BundleCheckOutDateTime"]; }
            set { this["BundleCheckOutDateTime"] = value; }
        }

        /// <summary>The row's number in its list (the checked rows of the other tabs are sorted by it when the grid shows
        /// it); read from the view's column of that name.</summary>
        public object PFL_NUM
        {
            get { return this["PFL_NUM"]; }
            set { this["PFL_NUM"] = value; }
        }

        /// <summary>The tracking job that the row's input joins (the identifier question stores the identifiers under it
        /// when the row has neither a job nor a partial job); 0 when none.</summary>
        public int TrackingToJoinJobId { get; set; }

        /// <summary>The partial production job of the row was chosen (or the choice was refused) by the operator, who is then
        /// not asked again when the list changes.</summary>
        public bool PartialQuantityChosen { get; set; }

        /// <summary>
        /// Takes the identifiers (KEYRI_ID, KEYDI_ID, assembly, sub-assembly) that a tracking or partial job already holds
        /// as the row's identifier list, checked (GuidInfoValid); a job without identifiers leaves the row as it is.
        /// </summary>
        public void SetGuidInfos(CheckingProductionJob_Row job)
        {
            CheckingProductionGuid_Table guids = job?.CheckingProductionGuidTable;
            if (guids == null || guids.Count == 0)
                return;
            GuidList = guids.Select(g => (IGuidInfo)new GuidInfo
            {
                AssId = g.ASS_ID.ToInt32(0),
                KeyRiId = g.KEYRI_ID.ToInt32(0),
                KeyDiId = g.KEYDI_ID.ToInt32(0),
                SubAssId = g.PREASSI_ID.ToInt32(0)
            }).ToList();
            GuidInfoValid = true;
        }

        /// <summary>Reads the assemblies of the row's process again (GuidAssemblies keeps those read first).</summary>
        public void RefreshGuidAssemblies()
        {
            guidAssemblies = GuidAssemblyList.LoadAssemblies(PCS_ID.ToInt32(0));
        }

        /// <summary>
        /// True for a row in checking whose input was changed while the checking was edited (the rows outside the checking
        /// are disabled for the edit): its quantities go to the checking's detail.
        /// </summary>
        public bool IsCheckingEdited()
        {
            return HasCheckingState() && Enabled && State != DataRowState.Unchanged;
        }

        /// <summary>
        /// Takes the checking of the current employee that holds the row's process (CheckingProductionJob_Table
        /// .GetByProcessForCurrentEmp): its job, the quantity it books for the row and whether it runs or is paused for
        /// the employee. A row that no checking of the employee holds keeps its values.
        /// </summary>
        public void SetCheckingInfos(CheckingProductionJob_Table checkingJobs, int empId, bool paramManageGuid)
        {
            CheckingProductionJob_Row job = checkingJobs?.GetByProcessForCurrentEmp(this, empId, paramManageGuid);
            if (job == null)
                return;
            CHJ_ID = job.CHJ_ID;
            int pointingQty = job.GetPointingQty(this, paramManageGuid);
            if (pointingQty > 0)
                CHECKING_QTY = pointingQty;
            if (job.IsInProgressForCurrentUser(empId))
                CheckingState = CheckingState.InProgress;
            else if (job.IsPausedForCurrentUser(empId))
                CheckingState = CheckingState.Paused;
        }
    }
}
