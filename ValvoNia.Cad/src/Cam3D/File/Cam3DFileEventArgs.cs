using System;
#if DEVDEPT
using devDept.Eyeshot;
#endif

namespace ValvoNia.Cad.Cam3D.File
{
    public abstract class Cam3DFileEventArgs : EventArgs
	{
        protected string fileName;
        protected string filePath;
        protected long bytes;
        protected long totalBytes;

        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }

        public string FilePath
        {
            get
            {
                return this.filePath;
            }
        }

        public long Bytes
        {
            get
            {
                return this.bytes;
            }
        }

        public long TotalBytes
        {
            get
            {
                return this.totalBytes;
            }
        }

        public Cam3DFileEventArgs()
        {
            fileName = string.Empty;
            filePath = string.Empty;
            bytes = 0;
            totalBytes = 0;
        }
    }

    public sealed class Cam3DFileLoadEventArgs : Cam3DFileEventArgs
    {
        Cam3DFileLoadEventStatus status;

        public Cam3DFileLoadEventStatus Status
        {
            get
            {
                return this.status;
            }
        }

        public Cam3DFileLoadEventArgs() : base()
        {
            status = Cam3DFileLoadEventStatus.Undefined;
        }

        public Cam3DFileLoadEventArgs(Cam3DFileLoadEventStatus status) : this()
        {
            this.status = status;
        }
    }

    public sealed class Cam3DFileSaveEventArgs : Cam3DFileEventArgs
    {
        Cam3DFileSaveEventStatus status;

        public Cam3DFileSaveEventStatus Status
        {
            get
            {
                return this.status;
            }
        }

        public Cam3DFileSaveEventArgs() : base()
        {
            status = Cam3DFileSaveEventStatus.Undefined;
        }

        public Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus status) : base()
        {
            this.status = status;
        }
    }
}
