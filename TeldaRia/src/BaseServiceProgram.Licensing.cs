namespace TeldaRia
{
    using System;
    using System.ServiceProcess;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using VelviLor;

    // A piece of BaseServiceProgram<T>, kept out of the build until Licensing.Manager (the licensing issue) is in; nothing calls it.
    public abstract partial class BaseServiceProgram<T>
        where T : ServiceBase, IServiceApp
    {
        private static bool InitLog()
        {
            bool debugEnabled;
            try
            {
                // Licensing is initialized with a zero version and the local licensing settings.
                // Any failure yields no debug and DebugLevel.None.
                Variables.VersionApplication = new Version(0, 0, 0);
                Licensing.Manager.InitLicensing(licensingSettings: Licensing.Manager.LocalLS);
                debugEnabled = Variables.IsModeDebug;
                Variables.ModuleName = "SCHEDULER";
            }
            catch
            {
                Variables.DebugLevel = DebugLevel.None;
                debugEnabled = false;
            }

            return debugEnabled;
        }
    }
}
