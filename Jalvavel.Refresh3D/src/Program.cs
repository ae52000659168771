using System.ServiceProcess;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using TeldaRia.ServiceParams;
using TeldaRia;
using Jalvavel.Refresh3D;
namespace Jalvavel.Refresh3D
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {

            // All arguments go to the base program, which decides between running as a service and
            // other modes.
            new Refresh3DServiceProgram().Run(args);

        }
    }
    /// <summary>
    /// Represents the Refresh3D service program.
    /// </summary>
    internal sealed class Refresh3DServiceProgram : BaseServiceProgram<Refresh3DServiceApp>
    {
        /// <summary>
        /// Gets the value that indicates whether the Win 32 API should be used to register the service.
        /// </summary>
        /// <returns>TRUE if the Win 32 API should be used to register the service, FALSE is the Win 32 API should NOT be used to register the service.</returns> 
        public override bool UseSpWin32 { get { return true; } }

        /// <summary>
        /// The name of the service
        /// </summary>
        public override string ServiceName { get { return Jalvavel.Refresh3D.Properties.Resources.ServiceName; } }
        /// <summary>
        /// Checks the the reccurency task.
        /// </summary>
        public override bool CheckReccurencyTask { get { return false; } }




        /// <summary>
        /// Gets a new instance of Refresh3D service app.
        /// </summary>
        /// <param name="ipAddress">The IP address.</param>
        /// <param name="PortNumber">The port number.</param>
        protected override Refresh3DServiceApp GetNewServiceApp(IPAddress ipAddress, int PortNumber)
        {
            // Turns the address back into a string because the app constructor takes the string
            // form and casts it again.
            return new Refresh3DServiceApp((string)ipAddress, PortNumber);
        }
    }
}
