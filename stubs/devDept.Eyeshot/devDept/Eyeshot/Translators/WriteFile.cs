// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
using System;
using System.IO;
using System.Text;
using devDept.Serialization;

namespace devDept.Eyeshot.Translators
{
    /// <summary>
    /// Writes entities as a native file to a stream, through the serializer's model. A failure is
    /// reported in Log (empty when the file was written).
    /// </summary>
    public class WriteFile : WorkUnit
    {
        private readonly WriteFileParams data;

        private readonly Stream stream;

        private readonly FileSerializer serializer;

        public WriteFile(WriteFileParams data, Stream stream, FileSerializer serializer)
        {
            this.data = data;
            this.stream = stream;
            this.serializer = serializer;
        }

        public string Log { get; private set; } = string.Empty;

        public override void DoWork()
        {
            try
            {
                serializer.Prepare();
                using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
                {
                    EntityStream.WriteHeader(writer, serializer, data);
                    writer.Write(data.Entities.Length);
                    foreach (var entity in data.Entities)
                        EntityStream.WriteEntity(writer, entity, serializer);
                }
            }
            catch (Exception e)
            {
                Log = e.Message;
            }
        }
    }
}
