/*
 * Wraps a GraphicsEntity so that it can be held either as the live object or as compressed bytes,
 * converting lazily in whichever direction is needed first. Reading BinaryData when no bytes exist
 * writes the Eyeshot entity with WriteFile into a memory stream, Base64-encodes the result, and
 * stores that string through BinaryFormatter inside a GZip stream. Reading Entity when none is
 * held reverses those steps with ReadFile, then builds a new PlanarEntity, MeshEntity or
 * BRepEntity chosen by ModellingType and fills it from the descriptive fields. Those fields come
 * from the entity at construction or must be set one by one before Entity is first read from
 * bytes.
 */
using devDept.Serialization;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.IO.Compression;

using ValvoNia.Base;
using ValvoNia.Cad.Graphics.Model;

using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot.Translators;

namespace ValvoNia.Cad.Graphics.IO
{
    /// <summary>
    /// Hook between <see cref="ValvoNia.Cad.Graphics.Model.GraphicsEntity"/> and its binary serialization/de-serialization.
    /// </summary>
    public class PartGraphicsEntity
    {
        private Int32 mOrder;
        private EntityType mEntityType;
        private ModellingType mModellingType;
        private ObjectType mObjectType;
        private RepresentationLevel mLevel;
        private DeformationState mDeformation;
        private EntityDisplayType mDisplayType;
        private ObjectErrorType mErrorType;

        /// <summary>
        /// Set once bytes have been assigned or produced; doDeserialization reads the bytes only
        /// when this flag is set.
        /// </summary>
        private Boolean mHasBinary;
        private Byte[] mBinaryData;
        private GraphicsEntity mEntity;

        /// <summary>
        /// The numeric position of the entity (order from index zero).
        /// </summary>
        public Int32 Order
        {
            get { return mOrder; }
            set { mOrder = value; }
        }

        /// <summary>
        /// The <see cref="EntityType"/> of the entity.
        /// </summary>
        public EntityType EntityType
        {
            get { return mEntityType; }
            set { mEntityType = value; }
        }

        /// <summary>
        /// The <see cref="ModellingType"/> of the entity.
        /// </summary>
        public ModellingType ModellingType
        {
            get { return mModellingType; }
            set { mModellingType = value; }
        }

        /// <summary>
        /// The <see cref="ObjectType"/> of the entity.
        /// </summary>
        public ObjectType ObjectType
        {
            get { return mObjectType; }
            set { mObjectType = value; }
        }

        /// <summary>
        /// The <see cref="RepresentationLevel"/> of the entity.
        /// </summary>
        public RepresentationLevel Level
        {
            get { return mLevel; }
            set { mLevel = value; }
        }

        /// <summary>
        /// The <see cref="DeformationState"/> of the entity.
        /// </summary>
        public DeformationState Deformation
        {
            get { return mDeformation; }
            set { mDeformation = value; }
        }

        /// <summary>
        /// The <see cref="EntityDisplayType"/> of the entity.
        /// </summary>
        public EntityDisplayType DisplayType
        {
            get { return mDisplayType; }
            set { mDisplayType = value; }
        }

        /// <summary>
        /// The <see cref="ObjectErrorType"/> of the entity.
        /// </summary>
        public ObjectErrorType Error
        {
            get { return mErrorType; }
            set { mErrorType = value; }
        }

        /// <summary>
        /// Binary serialized version of the <see cref="ValvoNia.Cad.Graphics.Model.GraphicsEntity"/>.
        /// </summary>
        public Byte[] BinaryData
        {
            get
            {
                // Serialization runs only when nothing has been stored yet. If it fails,
                // mBinaryData stays null and mHasBinary stays false, so every later read tries
                // again.
                if (!mHasBinary && mBinaryData == null)
                    doSerialization(true);

                return mBinaryData;
            }
            set
            {
                // A null assignment is ignored, so once bytes are present this setter cannot clear
                // them or reset HasBinary.
                if (value != null)
                {
                    mHasBinary = true;
                    mBinaryData = value;
                }
            }
        }

        /// <summary>
        /// Has binary data.
        /// </summary>
        public Boolean HasBinary => mHasBinary;

        /// <summary>
        /// Real <see cref="ValvoNia.Cad.Graphics.Model.GraphicsEntity"/> object.
        /// </summary>
        public GraphicsEntity Entity
        {
            get 
            {
                // Deserialization is attempted whenever no entity is held. If it cannot build one,
                // for example because ModellingType is unrecognized, the getter returns null and
                // the next read tries again.
                if (mEntity == null)
                    doDeserialization();

                return mEntity; 
            }
            // Setting the entity leaves any existing bytes in place, so BinaryData keeps returning
            // the earlier serialized form.
            set { mEntity = value; }
        }

        public PartGraphicsEntity()
        {
            // Each descriptive field starts at its Unknown, Default or None value, so a wrapper
            // built from bytes alone rebuilds no entity until ModellingType is set.
            mOrder = -1;
            mEntityType = EntityType.Unknown;
            mModellingType = ModellingType.Unknown;
            mObjectType = ObjectType.Unknown;
            mLevel = RepresentationLevel.Unknown;
            mDeformation = DeformationState.Unknown;
            mDisplayType = EntityDisplayType.Default;
            mErrorType = ObjectErrorType.None;
            mHasBinary = false;
            mBinaryData = null;
            mEntity = null;
        }

        public PartGraphicsEntity(GraphicsEntity entity) : this()
        {
            mEntity = entity;
            if (entity != null)
            {
                // Without Data, the descriptive fields keep their defaults, and the error type is
                // not copied either, even though it is read from the entity itself.
                if (entity.Data != null)
                {
                    mEntityType = entity.Data.Type;
                    mModellingType = entity.Data.Modelling;
                    mObjectType = entity.Data.ObjectType;
                    mLevel = entity.Data.Level;
                    mDeformation = entity.Data.Deformation;
                    mDisplayType = entity.Data.DisplayType;
                    mErrorType = entity.ErrorType;
                }
            }
        }

        /// <summary>
        /// With apply true, the outcome also sets mHasBinary; with apply false, only mBinaryData
        /// changes. Every failure, whether an exception or a non-Entity object, ends at the shared
        /// reset at the bottom.
        /// </summary>
        private void doSerialization(Boolean apply = false)
        {
            try
            {
                if (mEntity != null && mEntity.Entity != null)
                {
                    GraphicsSerializer serializer = new GraphicsSerializer();

                    // Only an Eyeshot Entity can be written; any other object falls through to the
                    // reset and leaves no bytes.
                    Entity ent = mEntity.Entity as Entity;
                    if (ent != null)
                    {
                        String decompressedText = String.Empty;

                        WriteFileParams fileParams = new WriteFileParams(new Entity[] { ent });
                        // Units are fixed to millimeters for every entity written here.
                        fileParams.Units = linearUnitsType.Millimeters;
                        fileParams.Tag = Variables.VersionApplication.ToString(3); 

                        using (MemoryStream ms = new MemoryStream())
                        {
                            WriteFile writer = new WriteFile(fileParams, ms, serializer);
                            writer.DoWork();
                            // A non-empty writer log counts as failure: the throw is caught below,
                            // so the entity gets no bytes rather than partial ones.
                            if (!String.IsNullOrEmpty(writer.Log))
                                throw new InvalidOperationException(writer.Log);

                            // The written bytes become one Base64 string, which is the single
                            // object later handed to BinaryFormatter.
                            decompressedText = Convert.ToBase64String(ms.ToArray(), Base64FormattingOptions.None);
                        }

                        if (!String.IsNullOrEmpty(decompressedText))
                        {
                            Byte[] compressedData = null;

                            using (MemoryStream ms = new MemoryStream())
                            {
                                using (GZipStream gZip = new GZipStream(ms, CompressionMode.Compress))
                                {
                                    BinaryFormatter bf = new BinaryFormatter();
                                    bf.Serialize(gZip, decompressedText);
                                }
                                // ToArray runs after the GZip stream is disposed, because
                                // disposing writes the final compressed block and footer.
                                // MemoryStream.ToArray still works even though that disposal also
                                // closed ms.
                                compressedData = ms.ToArray();
                            }

                            if (compressedData != null)
                            {
                                // An empty result is treated like a failure and falls through to
                                // the reset.
                                if (compressedData.Length != 0)
                                {
                                    mBinaryData = compressedData;
                                    if (apply)
                                        mHasBinary = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            // Reached on every failure path: the bytes are cleared and, when apply is true,
            // HasBinary goes false so that BinaryData retries later.
            mBinaryData = null;
            if (apply)
                mHasBinary = false;
        }

        private void doDeserialization()
        {
            GraphicsSerializer serializer = null;
            MemoryStream operationalMs = null;
            Entity ent = null;
            string restoreError = null;

            // Without the flag nothing is read, even if mBinaryData holds bytes, and the method
            // goes straight to building an entity from the stored fields alone.
            if (mHasBinary)
            {
                if (mBinaryData != null)
                {
                    try
                    {
                        String decompressedText = String.Empty;

                        using (MemoryStream ms = new MemoryStream(mBinaryData))
                        {
                            using (GZipStream gZip = new GZipStream(ms, CompressionMode.Decompress))
                            {
                                BinaryFormatter bf = new BinaryFormatter();
                                // The binder refuses every type lookup, so only a payload that
                                // needs none, such as a bare string, deserializes; anything else
                                // throws, and its message becomes restoreError.
                                bf.Binder = new StringOnlyBinder();
                                Object result = bf.Deserialize(gZip);
                                if (result is String)
                                    decompressedText = result as String;
                            }
                        }

                        if (!String.IsNullOrEmpty(decompressedText))
                        {
                            serializer = new GraphicsSerializer(contentType.Text);

                            operationalMs = new MemoryStream(Convert.FromBase64String(decompressedText));

                            using (operationalMs)
                            {
                                ReadFile reader = new ReadFile(operationalMs, serializer, false);
                                reader.DoWork();
                                if (!String.IsNullOrEmpty(reader.Log))
                                    throw new InvalidOperationException(reader.Log);

                                // Only the first entity read is kept. An empty result leaves ent
                                // null, so the rebuilt entity carries data but no geometry.
                                if (reader.Entities != null && !(reader.Entities.Count() < 1))
                                {
                                    ent = reader.Entities[0];
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in decompression, Base64 decoding or reading is kept as a
                        // message instead of being thrown, and it appears on the rebuilt entity as
                        // an Exception error.
                        restoreError = ex.Message;
                    }
                }
            }

            if (mEntity == null)
            {
                // Any ModellingType other than Curves, Mesh or Brep, including Unknown, leaves
                // mEntity null and skips the rest.
                switch (mModellingType)
                {
                    case ModellingType.Curves:
                        mEntity = new Graphics.Entities.PlanarEntity();
                        break;
                    case ModellingType.Mesh:
                        mEntity = new Graphics.Entities.MeshEntity();
                        break;
                    case ModellingType.Brep:
                        mEntity = new Graphics.Entities.BRepEntity();
                        break;
                }

                if (mEntity != null)
                {
                    mEntity.Data = new GraphicsEntityData(mEntityType, mObjectType, mModellingType, mLevel, mDeformation, EntityDisplayType.Default);
                    // A stored error wins over a restore error: when mErrorType is anything but
                    // None, the exception message from reading the bytes is not recorded.
                    if (mErrorType != ObjectErrorType.None)
                        mEntity.Error = new GraphicsError(mErrorType, "");
                    else if (restoreError != null)
                        mEntity.Error = new GraphicsError(ObjectErrorType.Exception, restoreError);
                    if (ent != null)
                    {
                        mEntity.Entity = ent;
                        if (ent.EntityData != null)
                        {
                            // Metadata is copied only when the read entity's EntityData is a
                            // GraphicsMetadata; any other EntityData is ignored.
                            if (ent.EntityData is GraphicsMetadata)
                                mEntity.CopyFrom(ent.EntityData as GraphicsMetadata);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Allows only primitive string payloads to be read back.
        /// </summary>
        private sealed class StringOnlyBinder : SerializationBinder
        {
            public override Type BindToType(String assemblyName, String typeName)
            {
                // The type name becomes the exception message, so it flows into restoreError and
                // from there into the rebuilt entity's error text.
                throw new SerializationException(typeName);
            }
        }
    }
}
