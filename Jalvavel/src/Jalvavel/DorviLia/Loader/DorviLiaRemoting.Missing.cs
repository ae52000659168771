using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Loader;

namespace Jalvavel.DorviLia.Loader
{
    /// <summary>
    ///   The loader that 186's DorviLia applications start: SolrozoCamRemoting under the product's new name,
    ///   with its events and its Agi loader under the names those applications use.
    /// </summary>
    public class DorviLiaRemoting : SolrozoCamRemoting
    {
        public DorviLiaRemoting(string dllPath, Dictionary<string, string> config, string modelName = "") : base(dllPath, config, modelName)
        {
        }

        public event Error DorviLiaError
        {
            add { SolrozoCAMError += value; }
            remove { SolrozoCAMError -= value; }
        }

        public event SolrozoMessageEventHandler DorviLiaEvent
        {
            add { SolrozoCAMEvent += value; }
            remove { SolrozoCAMEvent -= value; }
        }

        public SolrozoCamRemotingAgi GetDorviLiaRemotingAgi()
        {
            return GetSolrozoCamRemotingAgi();
        }
    }
}
