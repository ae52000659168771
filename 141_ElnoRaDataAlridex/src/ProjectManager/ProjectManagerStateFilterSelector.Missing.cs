namespace ElnoRa.Data.Alridex.ProjectManager
{
    public partial class ProjectManagerStateFilterSelector
    {
        /// <summary>
        /// Builds the status buttons of the current mode (written from the four button sets of the
        /// class): Standard, the mode a new selector starts in, offers every status with the
        /// "all" button its default value (-1) stands for; the shipping screens the current
        /// statuses from Expedition on; the stock screens the same statuses with their second
        /// icons; the project analysis the finished statuses.
        /// </summary>
        protected override void ButtonNeeded()
        {
            switch (this.mode)
            {
                case ProjectManagerStateFilterSelectorMode.ShippingFilter:
                    AddCurrentStateButtons();
                    break;
                case ProjectManagerStateFilterSelectorMode.StockFilter:
                    AddCurrentStateButtonsSecondary();
                    break;
                case ProjectManagerStateFilterSelectorMode.ProjectAnalysis:
                    AddFinishedStateButtons();
                    break;
                default:
                    AddAllStateButtons();
                    break;
            }
        }
    }
}
