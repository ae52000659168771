using System;
using SolrozoBase = ValvoNia.Base;
using SolrozoWpmImplementation = Wpm.Implement.Manager;
using SolrozoCamWrapperInterface = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using SolrozoCamWrapperImplementation = Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;
using ValvoNia.Base.Extensions;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public class SolrozoCamUtil : SolrozoCamBase, Interface.ISolrozoCamUtil
    {
        private string _modelName = "";

        #region Properties
        /// <summary>
        /// Read from the static Solrozo versioning info rather than from this instance.
        /// </summary>
        public System.Version Version { get { return SolrozoVersion.SolrozoVersioning.Version; } }

        public System.String ModelName
        {
            get
            {
                // Resolved lazily from the Solrozo path helper whenever empty, so setting an empty
                // name triggers a lookup on the next read.
                if (string.IsNullOrEmpty(_modelName))
                    _modelName = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetSolrozoModelName();

                return _modelName;
            }
            set
            {
                _modelName = value;
            }
        }
        #endregion

        /// <summary>
        /// An empty modelName defers to the path-helper lookup.
        /// </summary>
        public SolrozoCamUtil(String modelName = "")
        {
            _modelName = modelName;
        }

        public SolrozoCamUtil()
        {
        }
    }
}
