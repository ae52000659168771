namespace Jalvavel.Graphics.Metadata
{
    using System;

    /// <summary>
    /// PartItemData is a collection of info about part items.
    /// </summary>
    public class PartItemData
    {
        #region Private variables
        /// <summary>
        /// A new GuidData is created in the constructor, so this is not null unless a caller
        /// assigns null.
        /// </summary>
        private GuidData metadataGuid;
        #endregion

        #region Public properties
        /// <summary>
        /// Guid metadata of the part item.
        /// </summary>
        public GuidData Guid
        {
            get { return metadataGuid; }
            set { metadataGuid = value; }

        }
        #endregion

        #region Public methods
        /// <summary>
        /// Initializes a new instance of the <see cref="PartItemData"/> class.
        /// </summary>
        public PartItemData()
        {
            // Creating the object here lets callers read Guid without checking for null first.
            metadataGuid = new GuidData();
        }
        #endregion

    }
}
