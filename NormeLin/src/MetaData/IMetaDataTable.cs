using ValvoNia.Base;

namespace NormeLin.MetaData
{
    /// <summary>
    /// interface metadonée pour les SOLVEVAN_Table
    /// </summary>
    public interface IMetaDataTable 
    {
        /// <summary>
        /// Drops the metadata held for this table.
        /// </summary>
        void ClearMetaData();

        /// <summary>
        /// Manager holding the metadata of this table.
        /// </summary>
        MetaDataTableManager MetaDataManager { get; } 
    }
}
