/*
 * Service application wrapper that hands the port and IP address to the shared base app; the
 * default arguments give port 8001 and an empty IP string, which is converted through the
 * IPAddress cast.
 */
using System.ComponentModel;

namespace Jalvavel.Rest.FeedbackMobile
{
    using TeldaRia;

    using TeldaRia.ServiceContracts;
    using TeldaRia.ServiceParams;

    public class RestFeedbackMobileServiceApp : BaseServiceApp<RestFeedbackMobileService, SolveVanMobileFeedbackService, RestAPIServiceParams>
    {

        public RestFeedbackMobileServiceApp(string ip = "", int port = 8001): base(port, (ValvoNia.Base.Tools.IPAddress)ip)
        {
        }


        /// <summary>
        /// Disposes the component container when called from Dispose, then always runs the base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "Rest API Service";
        }



        #region Private Properties

        private IContainer components;

        #endregion
    }
}
