using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.SolrozoCam.Loader
{
    public partial class SolrozoCamRemotingAgi
    {
        /// <summary>
        /// Raised when the wrapper reports that the release status of an agi file changed while parts, plates or
        /// nestings were sent; the wrapper's event of the same name is bridged to it for the duration of a call.
        /// </summary>
        public event AgiFileEventHandler AgiFileStatusChanged;

        protected void AgiFileReleaseStatusChanged(string agiFilePath, MaterialData materialData)
        {
            var handler = AgiFileStatusChanged;
            if (handler == null)
                return;

            handler(agiFilePath, materialData);
        }
    }
}
