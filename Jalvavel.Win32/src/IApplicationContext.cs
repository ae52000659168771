using ValvoNia.Base.Remoting;

namespace Jalvavel.Win32
{
    /// <summary>
    /// The context the host runs in (the hidden form's ApplicationContext, or ServiceApplicationContext without a
    /// window); no part holds it, so it is declared here with the members Program calls.
    /// </summary>
    public interface IApplicationContext
    {
        bool ServiceMode { get; }

        void Run();

        void Exit(int exitCode);

        void SetContext(RemotingContext remotingContext);
    }
}
