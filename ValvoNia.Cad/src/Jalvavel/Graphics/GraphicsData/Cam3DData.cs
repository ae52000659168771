/*
 * Carries a Cam3D object as a graphics data item. Unlike its sibling types it doesn't serialize
 * itself: Serialize saves the Cam3D as XML through Cam3DFile and writes only that string with
 * BinaryFormatter under GZip. Deserialize reads the string back, loads it into a Cam3DFile and
 * wraps the resulting Cam3D in a new Cam3DData. Equality compares the compressed XML, so two items
 * are equal when their Cam3D objects save to matching XML.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.File;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData {
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Type={this.type}")]
    public sealed class Cam3DData : GraphicsData, ICloneable, IEquatable<Cam3DData> {
        /// <summary>
        /// Only this field reaches the byte form. Base-class state isn't written by Serialize, so
        /// GetData rebuilds it from defaults and operator == ignores it.
        /// </summary>
        private Cam3D cam3D;

        public Cam3D Cam3D {
            get { return cam3D; }
            private set { cam3D = value; }
        }

        public Cam3DData() {
            type = GraphicsDataType.Cam3D;
            this.cam3D = null;
        }

        /// <summary>
        /// Keeps the caller's Cam3D reference without cloning it.
        /// </summary>
        public Cam3DData(Cam3D cam3D) : this() {
            this.cam3D = cam3D;
        }

        /// <summary>
        /// Deep-copies the Cam3D through its Clone. The parameterless constructor doesn't run, so
        /// type comes only from base(clone).
        /// </summary>
        public Cam3DData(Cam3DData clone) : base(clone) {
            if (clone.Cam3D != null) {
                cam3D = (Cam3D)clone.Cam3D.Clone();
            }
        }

        protected internal override byte[] GetBytes() {
            return Serialize(this);
        }

        protected internal override GraphicsData GetData(byte[] binary) {
            return Deserialize(binary);
        }

        private static byte[] Serialize(Cam3DData value) {
            byte[] bytes = null;

            try {
                if (value != null) {

                    // A null Cam3D gives null bytes, and operator == then falls back to reference
                    // identity. Two distinct items that both hold no Cam3D therefore compare
                    // unequal.
                    if (value.Cam3D != null) {
                        Cam3DFile cam3DFile = new Cam3DFile(value.Cam3D);
                        // This XML text is the entire persisted form of the item.
                        string xml = cam3DFile.SaveTo(Cam3DObjectType.Default, false);

                        using (MemoryStream ms = new MemoryStream()) {
                            using (GZipStream gs = new GZipStream(ms, CompressionMode.Compress)) {
                                BinaryFormatter formatter = new BinaryFormatter();
                                // Only the string is written, so reading expects a string payload.
                                formatter.Serialize(gs, xml);
                            }
                            bytes = ms.ToArray();
                        }
                    }
                }
            } catch (Exception) {

            }
            return bytes;
        }

        private static Cam3DData Deserialize(byte[] binary) {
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
                        // Any payload that isn't a string, including a whole serialized object,
                        // ends in null.
                        if (instance is string) {
                            string xml = (string)instance;
                            Cam3DFile file = new Cam3DFile();
                            file.LoadFromString(xml, Cam3DObjectType.Default);
                            // If the XML loads without producing a Cam3D, the result is null.
                            if (file.Cam3D != null) {
                                // Goes through the public constructor, so the type tag is set to
                                // Cam3D and the rest of the base state starts fresh.
                                return new Cam3DData(file.Cam3D);
                            }
                        }
                    }
                }
            } catch (Exception) {

            }
            return null;
        }

        public override object Clone() {
            return new Cam3DData(this);
        }

        public bool Equals(Cam3DData other) {
            return this == other;
        }

        public override bool Equals(object other) {
            return other is Cam3DData && (this == (Cam3DData)other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public static bool operator ==(Cam3DData left, Cam3DData right) {
            if (((object)left == null) && ((object)right == null))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            // Each comparison saves both Cam3D objects to XML and compresses them.
            byte[] bl = left.GetBytes();
            byte[] br = right.GetBytes();
            if (bl == null || br == null)
                return ReferenceEquals(left, right);
            return CompareFunctions.CompareByte(bl, br);
        }

        public static bool operator !=(Cam3DData left, Cam3DData right) {
            return !(left == right);
        }
    }
}
