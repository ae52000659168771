/*
 * Hosts the application's remoting objects over an IPC channel and watches for client heartbeats.
 * Load builds the single static instance. That instance registers a channel named from the given
 * Guid and publishes every object from RemotingManager as a singleton. Unless a debugger is
 * attached, it also starts a 30-second timer. Each heartbeat restarts the timer; if none arrives
 * in time, CloseServer subscribers are notified, and again every 30 seconds for as long as no
 * heartbeat comes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Timers;

namespace ValvoNia.Base.Remoting
{
    public class RemotingServer
    {
        public static string PortNamePrefix = "SPRemotingChannel-";

        private static RemotingServer server = null;

        public static RemotingServer Server => server;

        public static void Load(IntPtr? handle, Guid guid)
        {
            server = new RemotingServer(handle, guid);
        }

        public static string GetServerPortDescription()
        {
            // Load must have run first. HasValue is true whenever Load received any non-null
            // handle, even IntPtr.Zero.
            if (server.Handle.HasValue)
            {
                return "Local Window Port";
            }

            return "Service Port";
        }

        private IpcChannel ipcChannel;
        private Timer timer;

        private IntPtr? handle = IntPtr.Zero;
        public IntPtr? Handle => handle;

        private Guid guid = Guid.Empty;
        public Guid Guid => guid;

        private RemotingServer(IntPtr? handle, Guid guid)
        {
            this.handle = handle;
            this.guid = guid;

            var hashtable = new Hashtable();
            var binaryClientFormatterSinkProvider = new BinaryClientFormatterSinkProvider();
            // Low limits the types the server will deserialize from incoming calls to the basic
            // remoting set.
            var binaryServerFormatterSinkProvider = new BinaryServerFormatterSinkProvider
            {
                TypeFilterLevel = TypeFilterLevel.Low
            };
            // Sets the default culture for threads that have no culture set explicitly, including
            // the threads that serve remote calls.
            CultureInfo.DefaultThreadCurrentCulture = Variables.Culture;

            hashtable.Add("portName", GetPortName(this.guid));
            // Grants IPC access to members of the Windows Users group.
            hashtable.Add("authorizedGroup", "Users");
            ipcChannel = new IpcChannel(hashtable, binaryClientFormatterSinkProvider, binaryServerFormatterSinkProvider);

            ChannelServices.RegisterChannel(ipcChannel, true);

            RemotingControl.HeartBitSetted += heartBit;
            // register each remoting.
            foreach (var item in RemotingManager.GetRemotingObjectList())
            {
                // Singleton mode makes one instance serve every client, reachable under item.Name
                // on this channel.
                RemotingConfiguration.RegisterWellKnownServiceType(item.ObjectType, item.Name, WellKnownObjectMode.Singleton);
            }

            if (!System.Diagnostics.Debugger.IsAttached)
            {
                timer = new Timer(30000);
                timer.Elapsed += onTimer;
                timer.Start();
            }
        }

        private void onTimer(object sender, ElapsedEventArgs e)
        {
            onCloseServer();
        }

        private event EventHandler closeServer;

        public event EventHandler CloseServer
        {
            add => closeServer = Delegate.Combine(closeServer, value) as EventHandler;
            remove => closeServer = Delegate.Remove(closeServer, value) as EventHandler;
        }

        private void onCloseServer()
        {
            if (closeServer != null)
            {
                closeServer.Invoke(this, new EventArgs());
            }
        }

        private void heartBit(object sender, HeartBeatEventArgs e)
        {
            // The timer only exists when no debugger was attached at construction, so this check
            // matches the one in the constructor.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                timer.Stop();
                timer.Start();
            }
        }

        public static string GetPortName(Guid guid)
        {
            // Produces PortNamePrefix followed by the Guid in its default hyphenated 36-character
            // form; a client connects using this same name.
            return string.Format("{0}{1}", PortNamePrefix, guid);
        }
    }
}
