/*
 * Wraps an ICadGraphicsFile and an integer index as a graphics data item. Serialization uses
 * BinaryFormatter inside a GZip stream, so the object behind cadFile is written along with this
 * item and must itself be serializable for GetBytes to return bytes; otherwise GetBytes yields
 * null. Equality compares those serialized bytes and falls back to reference identity when either
 * side can't be serialized.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using Jalvavel.Graphics.Metadata;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData {
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Type={this.type}, Path={this.cadFile != null ? this.cadFile.FilePath : \"\"}")]
    public sealed class CadFileData : GraphicsData, ICloneable, IEquatable<CadFileData> {
        private ICadGraphicsFile cadFile;
        /// <summary>
        /// The default when no index is given, from both the parameterless constructor and the
        /// optional parameter.
        /// </summary>
        private int index;

        public ICadGraphicsFile CadFile {
            get { return cadFile; }
            private set { cadFile = value; }
        }

        public int Index {
            get { return index; }
            private set { index = value; }
        }

        public CadFileData() {
            type = GraphicsDataType.CadFile;
            this.cadFile = null;
            this.index = -1;
        }

        /// <summary>
        /// Stores the caller's file object directly, without cloning it, unlike the copy
        /// constructor.
        /// </summary>
        public CadFileData(ICadGraphicsFile cadFile, int index = -1) : this() {
            this.cadFile = cadFile;
            this.index = index;
        }

        //  Clone ...
        public CadFileData(CadFileData clone) : base(clone) {
            this.index = clone.Index;
            if (clone.CadFile != null) {
                this.cadFile = (ICadGraphicsFile)clone.CadFile.Clone();
            }
        }

        protected internal override byte[] GetBytes() {
            return Serialize(this);
        }

        protected internal override GraphicsData GetData(byte[] binary) {
            return Deserialize(binary);
        }

        private static byte[] Serialize(CadFileData value) {
            byte[] bytes = null;

            try {
                if (value != null) {
                    using (MemoryStream ms = new MemoryStream()) {
                        // The GZip stream is disposed before ms.ToArray so its final compressed
                        // block is flushed into ms.
                        using (GZipStream gs = new GZipStream(ms, CompressionMode.Compress)) {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Serialize(gs, value);
                        }
                        bytes = ms.ToArray();
                    }
                }
            } catch (Exception) {

            }
            // Null means value was null or serialization threw, for example when the file object
            // can't be serialized.
            return bytes;
        }

        private static CadFileData Deserialize(byte[] binary) {
            object instance = null;

            try {
                if (binary != null) {
                    using (MemoryStream ms = new MemoryStream(binary)) {
                        using (GZipStream gs = new GZipStream(ms, CompressionMode.Decompress)) {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new GraphicDataDeserializationBinder();
                            instance = formatter.Deserialize(gs);
                        }
                    }

                    if (instance != null) {
                        // A payload of another type makes this cast throw, and the catch below
                        // turns that into null.
                        return (CadFileData)instance;
                    }
                }
            } catch (Exception) {

            }
            // Null covers null input, a null deserialized object and any exception.
            return null;
        }

        public override object Clone() {
            return new CadFileData(this);
        }

        public bool Equals(CadFileData other) {
            return this == other;
        }

        public override bool Equals(object other) {
            return other is CadFileData && (this == (CadFileData)other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public static bool operator ==(CadFileData left, CadFileData right) {
            if (((object)left == null) && ((object)right == null))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            // Both sides are serialized, file object included, so two items with equal index but
            // different file contents compare unequal.
            byte[] bl = left.GetBytes();
            byte[] br = right.GetBytes();
            // If either side fails to serialize, only the same instance compares equal.
            if (bl == null || br == null)
                return ReferenceEquals(left, right);
            return CompareFunctions.CompareByte(bl, br);
        }

        public static bool operator !=(CadFileData left, CadFileData right) {
            return !(left == right);
        }
    }
}
