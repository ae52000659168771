/*
 * Main builds an InterfaceServiceProgram and passes the command-line arguments to its Run method.
 * The nested class tailors the generic BaseServiceProgram host for InterfaceServiceApp through
 * overrides: console tracing off, a log size cap, a service name and a factory for the app.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin.Base.Company;
using NormeLin.Base.Param;
using VelviLor;
using TeldaRia;
using System.ServiceProcess;

namespace Jalvavel.InterfaceService
{
    static class Program
    {
        static void Main(string[] args)
        {

            InterfaceServiceProgram interfaceServiceProgram = new InterfaceServiceProgram();
            interfaceServiceProgram.Run(args);
        }

        #region program class
        internal sealed class InterfaceServiceProgram : BaseServiceProgram<InterfaceServiceApp>
        {
            public override bool UseSpWin32 => true;

            public InterfaceServiceProgram() : base()
            {
                // The shared Variables.LocalSettings is assigned during construction, before Main
                // calls Run.
                Variables.LocalSettings = new LocalSettings();
            }

            protected override bool ConsoleTraceEnabled() => false;

            /// <summary>
            /// Each call returns a new InterfaceServiceApp bound to the given address and port.
            /// </summary>
            protected override InterfaceServiceApp GetNewServiceApp(IPAddress ipAddress, int portNumber) => new InterfaceServiceApp(ipAddress, portNumber);

            public override int GetMaxLogFileSize() => 16000;

            public override string ServiceName => InterfaceService.ServiceName;
            public override bool CheckReccurencyTask => true;
        }
        #endregion

    }
}
