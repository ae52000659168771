using SolrozoVersion;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Helpers;
using System;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    /// <summary>
    /// Classe utilitaire de l'implementation de l'api SolrozoCam
    /// </summary>
    public class SolrozoCamUtil : SolrozoCamBase, ISolrozoCamUtil
    {
        private string _modelName = "";

        /// <inheritdoc/>
        public Version Version
        {
            // The version of the suite comes from SolrozoVersioning, not from the model name.
            get { return SolrozoVersioning.Version; }
        }

        public string ModelName 
        { 
            get 
            { 
                // Empty counts as unset, so an explicitly empty name falls back to the name from
                // SolrozoPathHelper, which is then cached.
                if(string.IsNullOrEmpty(_modelName))
                {
                    _modelName = SolrozoPathHelper.GetSolrozoModelName();
                }
                return _modelName;
            } 
            set 
            { 
                // Setting an empty value makes the next read load the name from SolrozoPathHelper
                // again.
                _modelName = value; 
            } 
        }

        /// <summary>
        /// ctor
        /// </summary>
        public SolrozoCamUtil() : base()
        {
        }

        /// <summary>
        /// ctor avec chargement du model
        /// </summary>
        /// <param name="modelName"></param>
        public SolrozoCamUtil(string modelName = "") : this()
        {
            // The default of "" leaves the name to be loaded lazily on first read.
            _modelName = modelName;
        }
    }
}
