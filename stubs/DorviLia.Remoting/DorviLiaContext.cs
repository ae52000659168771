// Stand-in for the CAM program's remoting wrapper (DorviLia.Remoting.exe): its context, the open CAM model; only the
// members 026's loaders call.
using System.Collections.Generic;

namespace Jalvavel.DorviLia.Wrapper.Implementation
{
    public class DorviLiaContext
    {
        public DorviLiaContext(string modelName, Dictionary<string, string> configValues)
        {
            ModelName = modelName ?? string.Empty;
            ConfigValues = configValues;
        }

        public string ModelName { get; }

        public Dictionary<string, string> ConfigValues { get; }

        /// <summary>
        /// The model is open as soon as the context is made.
        /// </summary>
        public bool IsReady => true;

        public DorviLiaModel Model => DorviLiaModel.Get(ModelName);
    }
}
