// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{

    public class CatalogHandler
    {
        /// <summary>The catalogs come with the open model.</summary>
        public bool GetConnectionStatus() { return new Tekla.Structures.Model.Model().GetConnectionStatus(); }

        public ProfileItemEnumerator GetProfileItems() { return new ProfileItemEnumerator(CatalogStore.Profiles); }
        public ProfileItemEnumerator GetLibraryProfileItems() { return new ProfileItemEnumerator(CatalogStore.Profiles.FindAll(p => p is LibraryProfileItem)); }
        public ProfileItemEnumerator GetParametricProfileItems() { return new ProfileItemEnumerator(CatalogStore.Profiles.FindAll(p => p is ParametricProfileItem)); }
        public MaterialItemEnumerator GetMaterialItems() { return new MaterialItemEnumerator(CatalogStore.Materials); }
        public BoltItemEnumerator GetBoltItems() { return new BoltItemEnumerator(CatalogStore.Bolts); }
    }
}
