using Jalvavel.Forms.Data.Link;
using ValvoNia.Base.Tools;
using Jalvavel.Interfaces.Solvivan.StockCommon;

namespace Jalvavel.Interfaces.Solvivan.StockFile2WebImport
{
    /// <summary>
    /// File to Web import options form manager
    /// </summary>
    public sealed class FormStockF2WImportOptionsManager : FormBaseOptionsManager<FormStockF2WImportOptions>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="options">Input options</param>
        /// <param name="isReadOnly">If <see langword="true"/> the form is read-only.</param>
        public FormStockF2WImportOptionsManager(StockF2WImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.options = options;
            // These override the designer's "Text". They are set before DataSource so the list
            // binds once with the right members.
            this.Form.cbDataSource.DisplayMember = "Label";
            this.Form.cbDataSource.ValueMember = "Value";
            ValvoNia.Base.TradComboList<ValvoNia.Base.TradComboListItem> src = TradComboListHelper.GetAll<FormatType>();
            // Translates the labels before the list is bound.
            src.DoTrad();
            this.Form.cbDataSource.DataSource = src;
            // Assigned last so the combo already holds its items when the SelectedValue binding
            // pushes FormatTypeInt.
            this.Form.bsOptions.DataSource = options;
        }

        /// <summary>
        /// Handles all manager's events.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        /// <summary>
        /// Unhandle all manager's events.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }

        /// <summary>
        /// Verifies if the current entries have a valid state.
        /// </summary>
        /// <returns>
        /// If <see langword="true"/> all the current form entries are valid;
        /// otherwise <see langword="false"/>.
        /// </returns>
        public bool Verify()
        {
            // Null options never verify, so Accept cannot proceed without an instance.
            if (this.options != null)
            {
                // IsNullOrEmpty lets whitespace-only prefixes pass. The checks run order, then
                // delivery, then input, and stop at the first empty one.
                if (string.IsNullOrEmpty(this.options.PrxOrder))
                {
                    return (false);
                }
                if (string.IsNullOrEmpty(this.options.PrxDelivery))
                {
                    return (false);
                }
                if (string.IsNullOrEmpty(this.options.PrxInput))
                {
                    return (false);
                }
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Accept the current values.
        /// </summary>
        protected override void Accept()
        {
            // When verification fails, base.Accept is not called and no message is shown.
            if(this.Verify())
            {
                base.Accept();
            }
        }

        /// <summary>
        /// This is the same instance bound to bsOptions, so Verify reads the values the bindings
        /// wrote.
        /// </summary>
        private StockF2WImportOptions options;
    }
}
