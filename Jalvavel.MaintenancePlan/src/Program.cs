/*
 * Entry point that passes the command-line arguments to a MaintenancePlanServiceProgram. Through
 * its base class, that program creates a MaintenancePlanServiceApp for a chosen address and port
 * via GetNewServiceApp.
 */
using TeldaRia;
using TeldaRia.ServiceContracts;
using ValvoNia.Base.Tools;
namespace Jalvavel.MaintenancePlan
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        
        static void Main(string[] args)
        {
            MaintenancePlanServiceProgram lProgram = new MaintenancePlanServiceProgram();
            lProgram.Run(args);
        }

        internal sealed class MaintenancePlanServiceProgram : BaseServiceProgram<MaintenancePlanServiceApp>
        {
            #region constructor
            public MaintenancePlanServiceProgram()
            {
            }
            #endregion constructor

            /// <summary>
            /// specific behhaviour
            /// </summary>
            public override bool UseSpWin32 { get { return false; } }

            public override string ServiceName { get { return ResourceLoader.Lookup(39201); } }

            #region Protected Properties

            /// <summary>
            /// Returning true turns on the base program's recurrence-task check for this service.
            /// </summary>
            public override bool CheckReccurencyTask { get { return true; } }
            #endregion Protected Properties

            #region Protected Methodss
            /// <summary>
            /// A way to create your own service
            /// </summary>
            protected override MaintenancePlanServiceApp GetNewServiceApp(IPAddress  ipAddress, int PortNumber)
            {
                // The IPAddress is cast back to a string because the app's constructor takes a
                // string, which it then casts to IPAddress again when calling its base
                // constructor.
                return new MaintenancePlanServiceApp((string)ipAddress, PortNumber);
            }
            #endregion Protected Methodss

        }

    }
}
