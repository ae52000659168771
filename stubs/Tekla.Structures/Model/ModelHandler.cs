// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>Creates, opens and closes the model the host holds: here the in-memory model of this process.</summary>
    public class ModelHandler
    {
        public bool CreateNewSingleUserModel(string ModelName, string ModelFolder)
        {
            if (string.IsNullOrEmpty(ModelName))
                return false;
            ModelStore.Current = new ModelStore(ModelName, System.IO.Path.Combine(ModelFolder ?? string.Empty, ModelName));
            Tekla.Structures.Catalogs.CatalogStore.Clear();
            return true;
        }

        public bool Close()
        {
            bool wasOpen = ModelStore.Current != null;
            ModelStore.Current = null;
            return wasOpen;
        }
    }
}
