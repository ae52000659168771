using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;

namespace ValvoNia.Base.Remoting
{
    /// <summary>
    /// The client side of the remoting host program (Jalvavel.Win32): starts the host with a new
    /// instance id, reaches the objects its RemotingServer publishes on the IPC port of that id,
    /// and keeps it alive with a heartbeat (the server closes itself after 30 s without one).
    /// </summary>
    public class RemotingClient
    {
        /// <summary>
        /// The host program, beside this program.
        /// </summary>
        public const string HostExeName = "Jalvavel.Win32.exe";

        /// <summary>
        /// The instance id a host started by hand under a debugger uses, and that a client run
        /// under a debugger connects to instead of starting a host.
        /// </summary>
        public static readonly Guid DebugServerGuid = new Guid("5b1e0c7a-2f43-4d8e-9a61-0c3f7d2b9e15");

        private const int HeartBeatInterval = 10000;
        private const int StartTimeout = 30000;

        private static readonly object channelLock = new object();
        private static IpcClientChannel channel;

        private readonly Win32ApplicationContextMode contextMode;
        private readonly Dictionary<string, object> proxies = new Dictionary<string, object>();
        private RemotingDescriptionList descriptions;
        private Guid guid;
        private Process process;
        private Timer heartBeat;

        public RemotingClient(bool serviceMode)
            : this(serviceMode ? Win32ApplicationContextMode.Service : Win32ApplicationContextMode.Win32Form)
        {
        }

        public RemotingClient(Win32ApplicationContextMode contextMode)
        {
            this.contextMode = contextMode;
        }

        public Process RemotingProcess => process;

        public IRemotingControl Control => (IRemotingControl)this[RemotingControl.Name];

        /// <summary>
        /// The proxy of the object the host publishes under name (RemotingManager's list).
        /// </summary>
        public object this[string name]
        {
            get
            {
                lock (proxies)
                {
                    object proxy;
                    if (!proxies.TryGetValue(name, out proxy))
                    {
                        if (!descriptions.Contains(name))
                        {
                            throw new RemotingException("No remoting object named " + name);
                        }
                        string url = string.Format("ipc://{0}/{1}", RemotingServer.GetPortName(guid), name);
                        proxy = Activator.GetObject(descriptions[name].InterfaceType, url);
                        proxies.Add(name, proxy);
                    }
                    return proxy;
                }
            }
        }

        /// <summary>
        /// Starts the host (or, under a debugger, takes the one started with DebugServerGuid) and
        /// waits until it answers.
        /// </summary>
        public void Load()
        {
            descriptions = RemotingManager.GetRemotingObjectList();
            lock (channelLock)
            {
                if (channel == null)
                {
                    channel = new IpcClientChannel();
                    ChannelServices.RegisterChannel(channel, true);
                }
            }

            if (System.Diagnostics.Debugger.IsAttached)
            {
                guid = DebugServerGuid;
            }
            else
            {
                guid = Guid.NewGuid();
                var args = new CommandLineArgs { Guid = guid, ContextMode = contextMode };
                process = Process.Start(new ProcessStartInfo(Path.Combine(Variables.ExecutableFolder, HostExeName), args.ToString())
                {
                    UseShellExecute = false,
                    WorkingDirectory = Variables.ExecutableFolder
                });
            }

            WaitForHost();
            heartBeat = new Timer(OnHeartBeat, null, HeartBeatInterval, HeartBeatInterval);
        }

        private void WaitForHost()
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    int id = Control.GetProcessId();
                    if (process == null)
                    {
                        process = Process.GetProcessById(id);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    if (process != null && process.HasExited)
                    {
                        throw new RemotingException(HostExeName + " ended before it answered (exit code " + process.ExitCode + ")", ex);
                    }
                    if (watch.ElapsedMilliseconds > StartTimeout)
                    {
                        throw new RemotingException(HostExeName + " did not answer on " + RemotingServer.GetPortName(guid), ex);
                    }
                    Thread.Sleep(200);
                }
            }
        }

        private void OnHeartBeat(object state)
        {
            try
            {
                Control.SetHeartBeat();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Remoting heartbeat");
            }
        }

        /// <summary>
        /// Stops the heartbeat; with closeApp, asks the host to close and ends it if it does not.
        /// </summary>
        public void Unload(bool closeApp)
        {
            if (heartBeat != null)
            {
                heartBeat.Dispose();
                heartBeat = null;
            }
            if (closeApp && process != null)
            {
                try
                {
                    Control.CloseApp();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "Remoting close");
                }
                if (!process.WaitForExit(5000))
                {
                    process.Kill();
                }
            }
            lock (proxies)
            {
                proxies.Clear();
            }
        }

        public void SetRemoteMainFormVisible(bool visible)
        {
            Control.SetFormVisible(visible);
        }
    }
}
