/*
 * Hosts MaintenancePlanService behind the SolveVanMaintenancePlanService contract with
 * MaintenancePlanServiceParams, listening on the given address and port (8001 by default).
 */
using System.ComponentModel;
using TeldaRia;
using TeldaRia.ServiceContracts;
using TeldaRia.ServiceParams;
using ValvoNia.Base.Tools;
using ValvoNia.Base;

namespace Jalvavel.MaintenancePlan
{
    public class MaintenancePlanServiceApp : BaseServiceApp<MaintenancePlanService, SolveVanMaintenancePlanService, MaintenancePlanServiceParams>
    {
        private IContainer components;

        #region constructor
        public MaintenancePlanServiceApp(string ip = "", int port = 8001) : base(port, (IPAddress)ip)
        {
        }
        #endregion constructor

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose and only if it was
            // created; base cleanup runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.ServiceName = ResourceLoader.Lookup(39208);
        }
    }
}
