// Stand-in for the devDept Eyeshot library (devDept.Serialization), which no registry serves.
using System;
using ProtoBuf.Meta;

namespace devDept.Serialization
{
    /// <summary>
    /// The serialization model of files: a protobuf-net type model that derived serializers extend
    /// with their own types (in FillModel), the file header (in FillHeaderModel), and the lookup of
    /// the types that written objects name.
    /// </summary>
    public abstract class FileSerializer
    {
        private bool filled;

        protected FileSerializer()
            : this(contentType.GeometryAndTessellation)
        {
        }

        protected FileSerializer(contentType content)
        {
            ContentType = content;
        }

        public contentType ContentType { get; }

        /// <summary>The protobuf-net model the objects attached to entities are written with.</summary>
        protected RuntimeTypeModel Model { get; } = RuntimeTypeModel.Create();

        /// <summary>The header written at the start of a file.</summary>
        protected FileHeader FileHeader { get; private set; }

        /// <summary>The stand-in never precompiles its model.</summary>
        protected bool ModelIsCompiled()
        {
            return false;
        }

        protected virtual void FillModel()
        {
        }

        protected virtual void FillHeaderModel()
        {
            if (FileHeader == null)
                FileHeader = new FileHeader();
        }

        /// <summary>The type a file names; null when no loaded assembly holds it.</summary>
        protected virtual Type GetTypeForObject(string typeName)
        {
            Type type = Type.GetType(typeName, false);
            if (type != null)
                return type;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName, false);
                if (type != null)
                    return type;
            }
            return null;
        }

        /// <summary>Fills the model and header once, before the first file is read or written.</summary>
        internal void Prepare()
        {
            if (filled)
                return;
            FillModel();
            FillHeaderModel();
            filled = true;
        }

        internal RuntimeTypeModel TypeModel => Model;

        internal FileHeader Header => FileHeader;

        internal Type TypeFor(string typeName)
        {
            return GetTypeForObject(typeName);
        }
    }
}
