/*
 * Wraps a boolean together with element metadata as a graphics data item that can be turned into
 * bytes and back, cloned and compared. GetBytes and GetData route through the private Serialize
 * and Deserialize. These write and read the whole object with BinaryFormatter inside a GZip
 * stream, and type lookup on reading goes through GraphicDataDeserializationBinder. Equality is
 * defined on that compressed byte form, and Equals, the IEquatable overload and != all funnel into
 * operator ==.
 */
using ValvoNia.Base.Tools;
using Jalvavel.Graphics.Metadata;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData {
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Type={this.type}, Value={this.value}")]
    public sealed class BooleanData : GraphicsData, ICloneable, IEquatable<BooleanData> {
        /// <summary>
        /// Outside code can only read this through Value; it is assigned only by the constructors
        /// and the private setter.
        /// </summary>
        private bool value;
        private ElementData elementData;

        public bool Value {
            get { return value; }
            private set { this.value = value; }
        }

        public ElementData ElementData {
            get { return elementData; }
            set { elementData = value; }
        }

        /// <summary>
        /// Sets the inherited type tag to Boolean and starts with false and an empty ElementData,
        /// so ElementData is non-null for any instance built this way.
        /// </summary>
        public BooleanData() {
            type = GraphicsDataType.Boolean;
            this.value = false;
            this.elementData = new ElementData();
        }

        public BooleanData(bool value) : this() {
            this.value = value;
        }

        //  Clone ...
        public BooleanData(BooleanData clone) : base(clone) {
            value = clone.Value;
            if (clone.ElementData != null) {
                elementData = (ElementData)clone.ElementData.Clone();
            }
        }

        protected internal override byte[] GetBytes() {
            return Serialize(this);
        }

        protected internal override GraphicsData GetData(byte[] binary) {
            return Deserialize(binary);
        }

        private static byte[] Serialize(BooleanData value) {
            byte[] bytes = null;

            try {
                if (value != null) {
                    using (MemoryStream ms = new MemoryStream()) {
                        // The GZip stream is disposed before ms.ToArray runs, which flushes the
                        // last compressed block into ms; ToArray still works on the closed
                        // MemoryStream.
                        using (GZipStream gs = new GZipStream(ms, CompressionMode.Compress)) {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Serialize(gs, value);
                        }
                        bytes = ms.ToArray();
                    }
                }
            } catch (Exception) {

            }
            // Null means either value was null or a serialization step threw.
            return bytes;
        }

        private static BooleanData Deserialize(byte[] binary) {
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
                        // A payload of another type makes this cast throw, which the catch below
                        // turns into a null result.
                        return (BooleanData)instance;
                    }
                }
            } catch (Exception) {

            }
            return null;
        }

        public override object Clone() {
            return new BooleanData(this);
        }

        public bool Equals(BooleanData other) {
            // Compares serialized bytes through operator ==, not references.
            return this == other;
        }

        public override bool Equals(object other) {
            return other is BooleanData && (this == (BooleanData)other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public static bool operator ==(BooleanData left, BooleanData right) {
            if (((object)left == null) && ((object)right == null))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            // Both sides are serialized on every comparison. Two instances holding true with
            // matching ElementData compare equal when their compressed bytes match byte for byte;
            // true against false differ.
            byte[] bl = left.GetBytes();
            byte[] br = right.GetBytes();
            // If either side can't be serialized, reference identity decides, so an instance still
            // equals itself.
            if (bl == null || br == null)
                return ReferenceEquals(left, right);
            return CompareFunctions.CompareByte(bl, br);
        }

        public static bool operator !=(BooleanData left, BooleanData right) {
            return !(left == right);
        }
    }
}
