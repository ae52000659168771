using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization;
using System.Threading;

namespace ValvoNia.Base.NamedPipe
{
    /// <summary>
    /// In no part; written from Jalvavel.Run's calls: connects to the caller's named pipe on this machine and pushes
    /// messages to it, each one written as its length then its data-contract form.
    /// </summary>
    public class NamedPipeClient<T>
    {
        private readonly string pipeName;
        private readonly ManualResetEvent connected = new ManualResetEvent(false);
        private readonly ManualResetEvent disconnected = new ManualResetEvent(true);
        private readonly DataContractSerializer serializer = new DataContractSerializer(typeof(T));
        private NamedPipeClientStream stream;

        public NamedPipeClient(string pipeName)
        {
            this.pipeName = pipeName;
        }

        public event Action<Exception> Error;

        /// <summary>Connects in the background; WaitForConnection waits for it.</summary>
        public void Start()
        {
            disconnected.Reset();
            stream = new NamedPipeClientStream(".", pipeName, PipeDirection.Out);
            new Thread(() =>
            {
                try
                {
                    stream.Connect();
                    connected.Set();
                }
                catch (Exception e)
                {
                    OnError(e);
                    disconnected.Set();
                }
            }) { IsBackground = true }.Start();
        }

        public bool WaitForConnection(TimeSpan timeout)
        {
            return connected.WaitOne(timeout);
        }

        /// <summary>Writes the message when connected; a message pushed before the connection is dropped.</summary>
        public void PushMessage(T message)
        {
            if (!connected.WaitOne(0))
                return;
            try
            {
                using (var buffer = new MemoryStream())
                {
                    serializer.WriteObject(buffer, message);
                    byte[] length = BitConverter.GetBytes((int)buffer.Length);
                    lock (stream)
                    {
                        stream.Write(length, 0, length.Length);
                        buffer.WriteTo(stream);
                        stream.Flush();
                    }
                }
            }
            catch (Exception e)
            {
                OnError(e);
            }
        }

        public void Stop()
        {
            connected.Reset();
            stream?.Dispose();
            disconnected.Set();
        }

        public bool WaitForDisconnection(TimeSpan timeout)
        {
            return disconnected.WaitOne(timeout);
        }

        private void OnError(Exception e)
        {
            Error?.Invoke(e);
        }
    }
}
