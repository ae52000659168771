using ValvoNia.Base;

namespace NormeLin.MetaData
{
    /// <summary>
    /// interface metadonée pour les IRow
    /// </summary>
    public interface IMetaDataRow
    {
        /// <summary>
        /// Releases the metadata attached to this row.
        /// </summary>
        void DisposeMetaData() ;
    }
}
