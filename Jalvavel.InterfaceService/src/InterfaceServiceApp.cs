/*
 * Hosts the interface service as a Windows service. It does this by specializing the generic base
 * service app with the service, contract and parameter types, and handing the listening port and
 * IP to the base.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin.Base.Company;
using NormeLin.Base.Param;
using Jalvavel.InterfaceService.MessageServiceRequest;
using VelviLor;
using TeldaRia;
using TeldaRia.ServiceContracts;
using TeldaRia.ServiceParams;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceProcess;
using System.Xml.Serialization;

namespace Jalvavel.InterfaceService
{
    public class InterfaceServiceApp : BaseServiceApp<InterfaceService, SolveVanInterfaceService, InterfaceServiceParams>
    {
        private IContainer components;

        /// <summary>
        /// Arguments reach the base in port-then-ip order, so the defaults give port 8001 with an
        /// empty IP.
        /// </summary>
        public InterfaceServiceApp(string ip = "", int port = 8001) : base(port, ip)
        {
        }

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base release
        /// its own resources.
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
            components = new Container();
            ServiceName = InterfaceService.ServiceName;
        }
    }
}
