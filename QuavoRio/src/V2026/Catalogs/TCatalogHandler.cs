using QuavoRio.Api.Catalogs;
using System;
using P = Tekla.Structures.Catalogs;
using W = QuavoRio.Api.Catalogs;

namespace QuavoRio.V2026.Catalogs
{
    /// <summary>
    /// A Tekla Structures catalog interface. Provides access to various item catalogs.
    /// </summary>
[Serializable]public class TCatalogHandler : Api.Catalogs.TCatalogHandler
    {
        /// <summary>
        /// Initializes a new instance of the CatalogHandler class.
        /// </summary>
        public TCatalogHandler() : base()
        {
            // Creates the platform handler. Check GetConnectionStatus before using the catalogs.
            obj = new P.CatalogHandler();
        }
        /// <summary>
        /// Wraps an existing platform handler without checking its type.
        /// </summary>
        public TCatalogHandler(Object obj) : base(obj) { }
        /// <summary>
        /// Returns the Tekla Structures catalog connection status.
        /// </summary>
        /// <returns></returns>
        public override bool GetConnectionStatus()
        {
            // Throws when obj is null, unlike the guarded properties elsewhere.
            return ((P.CatalogHandler)obj).GetConnectionStatus();
        }
        /// <summary>
        /// Returns the selected (RAW classified) profile items in the library catalog.
        /// </summary>
        /// <returns></returns>
        public override IProfileItemEnumerator GetLibraryProfileItems()
        {
            // Each call asks the platform for a new enumerator and wraps it, so two calls do not
            // share position.
            return new TProfileItemEnumerator(((P.CatalogHandler)obj).GetLibraryProfileItems());
        }
        /// <summary>
        /// Returns the selected (RAW classified) profile items in the profile catalog.
        /// </summary>
        /// <returns></returns>
        public override IProfileItemEnumerator GetProfileItems()
        {
            // The profile catalog and the library catalog are separate sources, each with its own
            // platform call.
            return new TProfileItemEnumerator(((P.CatalogHandler)obj).GetProfileItems());
        }
        public override IProfileItemEnumerator GetParametricProfileItems()
        {
            // Parametric profile items, returned through the same profile enumerator wrapper.
            return new TProfileItemEnumerator(((P.CatalogHandler)obj).GetParametricProfileItems());
        }
        /// <summary>
        /// Returns the selected material catalog items, normally only materials with IS_VISIBLE flag are returned.
        /// </summary>
        /// <returns></returns>
        public override IMaterialItemEnumerator GetMaterialItems()
        {
            // Items come back as raw platform objects inside the wrapper enumerator.
            return new TMaterialItemEnumerator(((P.CatalogHandler)obj).GetMaterialItems());
        }
        /// <summary>
        /// Returns the selected the bolt catalog items, normally all bolts are returned. The options contains an option to include bolts that are defined, but not yet compiled.The enumerated items are compiled first, if compilation fails the returned item is null. If an exception occurs during the compilation, the returned item is null. All errors are reported in Tekla Structures log file.
        /// </summary>
        /// <returns></returns>
        public override IBoltItemEnumerator GetBoltItems()
        {
            // According to the summary, an item whose compilation fails comes back as null, so
            // check Current for null before using it.
            return new TBoltItemEnumerator(((P.CatalogHandler)obj).GetBoltItems());
        }
    }
}
