// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
using System;
using System.IO;
using System.Text;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Serialization;

namespace devDept.Eyeshot.Translators
{
    /// <summary>
    /// Reads the entities of a native file from a stream, through the serializer's model. A failure
    /// is reported in Log (empty when the file was read).
    /// </summary>
    public class ReadFile : WorkUnit
    {
        private readonly Stream stream;

        private readonly FileSerializer serializer;

        public ReadFile(Stream stream, FileSerializer serializer, bool checkFileHeader)
        {
            this.stream = stream;
            this.serializer = serializer;
        }

        public string Log { get; private set; } = string.Empty;

        public Entity[] Entities { get; private set; }

        public linearUnitsType Units { get; private set; }

        public string Tag { get; private set; }

        public override void DoWork()
        {
            try
            {
                serializer.Prepare();
                using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
                {
                    Units = EntityStream.ReadHeader(reader, serializer, out string tag);
                    Tag = tag;
                    var entities = new Entity[reader.ReadInt32()];
                    for (int i = 0; i < entities.Length; i++)
                        entities[i] = EntityStream.ReadEntity(reader, serializer);
                    Entities = entities;
                }
            }
            catch (Exception e)
            {
                Entities = null;
                Log = e.Message;
            }
        }
    }
}
