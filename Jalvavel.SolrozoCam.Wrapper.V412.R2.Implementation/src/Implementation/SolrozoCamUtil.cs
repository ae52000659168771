/*
 * Exposes the version and a model name that is looked up from the path helper when none has been
 * set.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    using System;
    using SolrozoVersion;
    using Jalvavel.Solrozo.Base.Helpers;
    using Jalvavel.SolrozoCam.Wrapper.Interface;

    public class SolrozoCamUtil : SolrozoCamBase, ISolrozoCamUtil
    {
        public Version Version => SolrozoVersioning.Version;
        private string _modelName = "";
        public string ModelName
        {
            get
            {
                // A null or empty name triggers the lookup, and its result is cached; if the
                // lookup also returns empty, it runs again on the next read.
                if (String.IsNullOrEmpty(this._modelName))
                    this._modelName = SolrozoPathHelper.GetSolrozoModelName();
                return this._modelName;
            }
            set
            {
                this._modelName = value;
            }
        }

        public SolrozoCamUtil() { }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor instead.
        /// </summary>
        public SolrozoCamUtil(string modelName = "")
        {
            this._modelName = modelName;
        }
    }
}
