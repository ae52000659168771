using System;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// SolrozoCam Util Wrapper
    /// </summary>
    public class SolrozoCamUtil : SolrozoCamBase, ISolrozoCamUtil
    {
        #region Property & Instance

        /// <summary>
        /// Get SolrozoCam Version
        /// </summary>
        public Version Version => SolrozoVersion.SolrozoVersioning.Version;

        /// <summary>
        /// Property
        /// </summary>
        private string modelName="";

        /// <summary>
        /// Get Or Set SolrozoCam ModelName
        /// </summary>
        public string ModelName
        {
            get {
                // An empty or null name falls back to the model name from SolrozoPathHelper, and that
                // result is cached, so later reads skip the lookup unless the setter clears it.
                modelName = string.IsNullOrEmpty(modelName) == false ? modelName : SolrozoPathHelper.GetSolrozoModelName();
                return modelName;
            }
            // Setting null or empty restores the fallback on the next read.
            set => modelName = value;
        }
        #endregion

        #region Construct & Destruct

        /// <summary>
        /// Create Default SolrozoCam Util Wrapper Instance
        /// </summary>
        public SolrozoCamUtil() : base()
        {               
        }

        /// <summary>
        ///  Create Default SolrozoCam Util Wrapper Instance
        /// </summary>
        /// <param name="modelName">SolrozoCam Model Name</param>
        public SolrozoCamUtil(string modelName="")
        {
            // An empty default leaves the name to be resolved lazily by the ModelName getter.
            this.modelName = modelName;
        }
        #endregion
    }
}
