using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve
{
    /// <summary>
    /// Data buffer of the Version operation: three 5-byte entries (version, revision, engine id) for the
    /// requester, the local engine and the remote engine.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BTR_VERSION
    {
        public short Version;
        public short Revision;
        public byte MKDEId;
        public short LocalVersion;
        public short LocalRevision;
        public byte LocalMKDEId;
        public short RemoteVersion;
        public short RemoteRevision;
        public byte RemoteMKDEId;
    }
}
