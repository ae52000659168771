/*
 * Hosts the Refresh3D service through its generic base app, which gets the port and the converted
 * address, and frees the component container on disposal.
 */
using System.ComponentModel;

using ValvoNia.Base.Tools;
using TeldaRia;
using TeldaRia.ServiceContracts;
using TeldaRia.ServiceParams;
using ValvoNia.Base.Data;

using NormeLin;




namespace Jalvavel.Refresh3D
{
    public class Refresh3DServiceApp : BaseServiceApp<Refresh3DService, SolveVanRefresh3DService, Refresh3DServiceParams>
    {

        private IContainer components;


        /// <summary>
        /// The string address is cast to IPAddress before it reaches the base; the port defaults to
        /// 8001.
        /// </summary>
        public Refresh3DServiceApp(string ip = "", int port = 8001) : base(port, (IPAddress)ip)
        {

        }



        #region Component Designer generated code

        protected override void Dispose( bool disposing )
        {
            // Components are disposed only when disposing is true, not on the finalizer path.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            // Base disposal runs in both cases, after the components.
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Jalvavel.Refresh3D";	
        }

        #endregion
    }
}
