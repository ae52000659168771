using System;
using System.Diagnostics;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Remoting;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting;
using Xunit;

namespace Jalvavel.Solrozo.Base.Tests
{
    [Collection("SolrozoControl")]
    public class SolrozoControlTests
    {
        [Fact]
        public void AGetHandsTheContextAndWorkstationToTheHostAndReturnsItsComponent()
        {
            var app = new HostApplication();
            var context = new RemotingContext { CompanyId = 7, BaseFolder = "base" };
            DynamicDllActcutEventArgs<IPathFinderApplication> seen = null;
            DynamicDllActcutEventHandler<IPathFinderApplication> handler = (sender, e) => { seen = e; e.Dll = app; };
            SolrozoControl.DynamicSolrozoPathFinderDllAsked += handler;
            try
            {
                Assert.Same(app, new SolrozoControl().GetRemotingPathFinderSolrozo(context, "WS1"));
                Assert.Same(context, seen.RemotingContext);
                Assert.Equal("WS1", seen.Workstation);
            }
            finally
            {
                SolrozoControl.DynamicSolrozoPathFinderDllAsked -= handler;
            }
        }

        [Fact]
        public void ARunRaisesTheSameEventWithTheLaunchOptions()
        {
            var app = new HostApplication();
            DynamicDllActcutEventArgs<IRunBasicApplication> seen = null;
            DynamicDllActcutEventHandler<IRunBasicApplication> handler = (sender, e) => { seen = e; e.Dll = app; };
            SolrozoControl.DynamicSolrozoRunBasicDllAsked += handler;
            try
            {
                var control = new SolrozoControl();
                Assert.Same(app, control.RemotingRunSolrozoRunBasic(new RemotingContext(), "WS2", "-batch", 500, false, true));
                Assert.Equal("-batch", seen.Args);
                Assert.Equal(500, seen.WaitForExitMs);
                Assert.False(seen.Visible);
                Assert.True(seen.Maximize);
            }
            finally
            {
                SolrozoControl.DynamicSolrozoRunBasicDllAsked -= handler;
            }
        }

        [Fact]
        public void WithNoHostSubscribedAGetReturnsNoComponent()
        {
            Assert.Null(new SolrozoControl().GetRemotingDatabaseManagerSolrozo(new RemotingContext()));
        }

        [Fact]
        public void TheEventProxyForwardsTheProcessErrorsAndExitOfTheApplication()
        {
            var app = new HostApplication();
            string error = null;
            int exitCode = 0;
            using (var proxy = new PathFinderApplicationProxy(app))
            {
                proxy.Error += message => error = message;
                proxy.Exited += code => exitCode = code;
                app.RaiseError("no licence");
                app.RaiseExited(3);
            }
            Assert.Equal("no licence", error);
            Assert.Equal(3, exitCode);
            Assert.True(app.Disposed);
        }

        /// <summary>A component as the host hands it out: it only raises its process events.</summary>
        private sealed class HostApplication : MarshalByRefObject, IRunBasicApplication, IPathFinderApplication
        {
            public bool Disposed { get; private set; }
            public string AppPath => null;
            public string BinPath => null;
            public string ExeName => "host.exe";
            public int ExitCode => 0;
            public string Name => "Host";
            public ActcutVersion Version => ActcutVersion.ActcutUnknown;
            public bool ActionComplete => false;
            public Process Process => null;
            public event Exited Exited;
            public event Started Started;
            public event Error ProcessError;
            public event SolrozoMessage SolrozoMessage;
            public void RaiseError(string message) => ProcessError(message);
            public void RaiseExited(int code) => Exited(code);
            public bool CheckLicense() => false;
            public void Close() { }
            public string GetFullPath() => null;
            public void Run(string arguments = null, int waitForExitMs = 0, bool visible = true, bool maximize = false) { }
            public void Kill() { }
            public string GetKeyPath(SolrozoConstants.SolrozoKeyPathName key) => null;
            public void Dispose() => Disposed = true;
        }
    }
}
