namespace ElnoRa.Data.Alridex.ProjectManager
{
    public partial class ProjectManagerStateFilterSelector
    {
        /// <summary>
        /// The key the purchase requests list (053) stores this selector's last selection under, after the form's name
        /// (another version's member; chosen: the control's own name, the same for the read and the save).
        /// </summary>
        public string SPPluginDataKeyIdentifier => Name;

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
