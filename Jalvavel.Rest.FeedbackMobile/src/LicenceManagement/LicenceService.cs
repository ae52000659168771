using System.Web;

using ValvoNia.Base;
using ValvoNia.Cad;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using NormeLin.Base.Lock_Licence;

namespace Jalvavel.Rest.FeedbackMobile.LicenceManagement
{
    /// <summary>
    /// Pairs each leased module licence with a lock entry.
    /// </summary>
    public class LicenceService
    {
        /// <summary>
        /// get licence for module and employee and register a lock for it when leased
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="employeeId"></param>
        /// <param name="uiDeviceId"></param>
        /// <returns></returns>
        internal LicenceContext.LicenceState GetLicence(Feature feature, int employeeId, string uiDeviceId)
        {
            var licenceState = LicenceContext.RunGetLicence(feature);
            if (licenceState.LicenceLease)
            {
                // The lock is only recorded when the licence was actually leased, so a refused
                // request leaves no lock entry behind. The device text joins the caller's device
                // id and this machine's id with a space.
                var locks = Lock_Licence_Factory.AddLockLicence(Lock_Licence_Factory.GetLockForModule(feature.OldID, null), feature.OldID, feature.ProductName + " (wrapper auto lock)", employeeId, uiDeviceId + " " + Env.MachineID, null);
                // The new lock id is kept on the state so ReleaseLicence can later find and delete
                // this exact lock row.
                licenceState.LicenceLockId = (int)locks.LLI_ID;
            }

            return licenceState;
        }

        /// <summary>
        /// release the licence and remove its lock if released
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="licenceState"></param>
        /// <returns></returns>
        internal bool ReleaseLicence(Feature feature, LicenceContext.LicenceState licenceState)
        {
            
            var releaseResult = LicenceContext.RunReleaseLicence(feature, licenceState.LicenceHandle);
            if (releaseResult)
            {
                // The lock row is only removed after a successful release, so a failed release
                // keeps the lock entry in place.
                var table =  Lock_Licence_Factory.GetLockForModule(feature.OldID, null);
                // Relies on LicenceLockId set by GetLicence for the same feature.
                var row = table.FindPrimaryKey(licenceState.LicenceLockId);
                Lock_Licence_Factory.DelLockLicence(table, row);
            }
            return releaseResult;
        }

        /// <summary>
        /// have autorisation of module
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public bool HasAutorisation(Feature feature)
        {
            return LicenceContext.RunHaveAutorisation(feature);
        }
    }
}
