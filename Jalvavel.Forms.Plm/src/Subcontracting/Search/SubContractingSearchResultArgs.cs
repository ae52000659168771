namespace Jalvavel.Forms.Plm.Subcontracting.Search
{
    /// <summary>
    /// Arguments holding the results of a subcontracting search.
    /// </summary>
    public class SubContractingSearchResultArgs
    {
        /// <summary>
        /// The results one by one, as another version of the subcontracting screen opens them; the search here
        /// hands over one result's ids, so no piece fills a list: a read throws.
        /// </summary>
        public System.Collections.Generic.List<SubContractingSearchResult> Results => throw new System.NotImplementedException("SubContractingSearchResultArgs.Results: no piece fills the list of results");

        /// <summary>
        /// Every identifier starts at 0 and no setter checks its value, so 0 is what a consumer
        /// sees for any identifier the search did not set.
        /// </summary>
        private int supplierId;
        private int commandId;
        private int drawingId;
        private int assemblyId;
        private int productId;
        private int mefId;

        /// <summary>
        /// Supplier ID.
        /// </summary>
        public int SUP_ID
        {
            get
            {
                return this.supplierId;
            }
            set
            {
                this.supplierId = value;
            }
        }

        /// <summary>
        /// Command ID.
        /// </summary>
        public int COM_ID
        {
            get
            {
                return this.commandId;
            }
            set
            {
                this.commandId = value;
            }
        }

        /// <summary>
        /// Drawing ID.
        /// </summary>
        public int DWG_ID
        {
            get
            {
                return this.drawingId;
            }
            set
            {
                this.drawingId = value;
            }
        }

        /// <summary>
        /// Assembly ID.
        /// </summary>
        public int ASS_ID
        {
            get
            {
                return this.assemblyId;
            }
            set
            {
                this.assemblyId = value;
            }
        }

        /// <summary>
        /// Product ID.
        /// </summary>
        public int PCE_ID
        {
            get
            {
                return this.productId;
            }
            set
            {
                this.productId = value;
            }
        }

        /// <summary>
        /// MEF ID.
        /// </summary>
        public int MEF_ID
        {
            // MEF_ID is stored and returned as given. This class attaches no meaning to it beyond
            // holding it with the other identifiers.
            get
            {
                return this.mefId;
            }
            set
            {
                this.mefId = value;
            }
        }
    }
}
