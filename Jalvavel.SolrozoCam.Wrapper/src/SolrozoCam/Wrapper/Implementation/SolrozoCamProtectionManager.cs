using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    /// <summary>
    /// Wrapper over the protection manager instance that SolrozoCamManager provides; it keeps no state
    /// of its own.
    /// </summary>
    public class SolrozoCamProtectionManager : SolrozoCamBase, ISolrozoCamProtectionManager
    {
        public override string Name => nameof(SolrozoCamProtectionManager);

        public SolrozoCamProtectionManager()
        {

        }

        public SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            var solrozoCamProtectionManagerInstance = SolrozoCamManager.GetSolrozoCamProtectionManagerInstance() as ISolrozoCamProtectionManager;
            // Yields null when the instance cannot be had or does not implement
            // ISolrozoCamProtectionManager.
            return solrozoCamProtectionManagerInstance?.GetSolrozoLicenceInfos();
        }
    }
}
