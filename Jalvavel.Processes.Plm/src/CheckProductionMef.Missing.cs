namespace Jalvavel.Processes.Plm
{
    // Written: members the pieces call that no piece holds (piece .CheckAndRecallProduction is the check of another version, whose base held
    // ProductionModified and UseFilterBarId, and piece .1 calls CheckProductionManager, in no piece).
    public partial class CheckProductionMef
    {
        /// <summary>
        /// Set by CheckAndRecallProduction when it deletes processing, toolings, links, sources or entities,
        /// or when new processing was added.
        /// </summary>
        private bool ProductionModified { get; set; }

        /// <summary>
        /// Whether the check hands the bar ids it recalculates to the production data's bar filter (FilterBarId).
        /// Nothing in the tree sets it: off.
        /// </summary>
        private bool UseFilterBarId { get; set; }

        /// <summary>
        /// The check of the loaded job's production that OnRun calls for each job: the production plan is
        /// recomputed (CheckAndRecallProduction), and when that changed the job's processing, the stored TTS
        /// times are asked to be deleted before the save (NeedReinitTTSTime).
        /// </summary>
        private void CheckProductionManager()
        {
            ProductionModified = false;
            CheckAndRecallProduction();
            if (ProductionModified)
                needReinitTTSTime = true;
        }
    }
}
