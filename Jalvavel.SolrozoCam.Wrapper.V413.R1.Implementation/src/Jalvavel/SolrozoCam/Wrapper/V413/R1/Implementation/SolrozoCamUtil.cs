using System;
using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Implement.Manager;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Encapsuling class for the SolrozoAPI-Utility functions
    /// Implements the <see cref = "SolrozoCamBase" />
    /// </summary>
    public class SolrozoCamUtil : SolrozoCamBase, ISolrozoCamUtil
    {
        private string modelName = "";

        /// <summary>
        /// initializes a new instance
        /// </summary>
        public SolrozoCamUtil()
        {
        }

        /// <summary>
        /// initializes a new instance
        /// </summary>
        /// <param name="modelName">The model name.</param>
        public SolrozoCamUtil(string modelName = "")
        {
            // An empty name is replaced by the current model name the first time ModelName is
            // read.
            this.modelName = modelName;

        }

        public System.Version Version => SolrozoVersion.SolrozoVersioning.Version;

        public string ModelName
        {
            get
            {
                // The lookup result is cached, so the path helper is called only while the name is
                // empty.
                if (string.IsNullOrEmpty(modelName))
                    modelName = SolrozoPathHelper.GetSolrozoModelName();
                return modelName;
            }
            set
            {
                modelName = value;
            }
        }
    }

}
