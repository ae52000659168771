namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// ICatalogHandler is a handler object that enables one to get access to all profiles, materials or bolts that are defined in Tekla Structures catalogs by enumerators. This is now the only way for an external application to get access to the Tekla Structures catalogs.
    /// This interface is implemented in TeklaStructuresToolkitBase, TeklaCatalogHandler. For more details: https://developer.tekla.com/apis/417
    /// </summary>
    public interface ICatalogHandler : ITekla
    {
        /// <summary>
        /// Check this before asking for any enumerator.
        /// </summary>
        bool GetConnectionStatus();
        /// <summary>
        /// Library, plain and parametric profiles each have their own enumerator, and each is
        /// returned as IProfileItemEnumerator.
        /// </summary>
        IProfileItemEnumerator GetLibraryProfileItems();
        IProfileItemEnumerator GetProfileItems();
        IProfileItemEnumerator GetParametricProfileItems();
        IMaterialItemEnumerator GetMaterialItems();
        /// <summary>
        /// Each Get call returns an enumerator; items are read with MoveNext and Current.
        /// </summary>
        IBoltItemEnumerator GetBoltItems();
    }
}
