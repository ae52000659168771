/*
 * Holds a BRep geometry model and element metadata as a graphics data item. GetBytes and GetData
 * go through BinaryFormatter under GZip, equality compares the compressed bytes, and Clone
 * deep-copies through the copy constructor. Deserialize writes any exception to the log before
 * returning null. The BRep constructor stores a rebuilt copy rather than the caller's instance.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Model;
using Jalvavel.Graphics.Metadata;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData {
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Type={this.type}")]
    public sealed class BrepData : GraphicsData, ICloneable, IEquatable<BrepData> {
        private BRep brep;
        private ElementData elementData;

        public BRep Brep {
            get { return brep; }
            // Unlike the BRep constructor, the setter stores the given model as is, without
            // cloning or Rebuild.
            set { brep = value; }
        }

        public ElementData ElementData {
            get { return elementData; }
            set { elementData = value; }
        }

        /// <summary>
        /// The model starts null, so IsValid reports false until one is supplied.
        /// </summary>
        public BrepData() {
            type = GraphicsDataType.Brep;
            this.brep = null;
            this.elementData = new ElementData();
        }

        /// <summary>
        /// The caller's model is cloned so later edits to the original don't reach this item, and
        /// Rebuild runs on the copy. A null argument leaves brep null and IsValid false.
        /// </summary>
        public BrepData(BRep brep) : this() {
            if (brep != null) {
                this.brep = brep.Clone() as BRep;
                this.brep.Rebuild();
            }
        }

        //  Clone ...
        public BrepData(BrepData clone) : base(clone) {
            if (clone.ElementData != null) {
                elementData = (ElementData)clone.ElementData.Clone();
            }
            if (clone.brep != null) {
                brep = (BRep)clone.Brep.Clone();
            }
        }

        /// <summary>
        /// Only checks that a model is present; the model's contents aren't inspected.
        /// </summary>
        public bool IsValid() {
            return brep != null;
        }

        protected internal override byte[] GetBytes() {
            return Serialize(this);
        }

        protected internal override GraphicsData GetData(byte[] binary) {
            return Deserialize(binary);
        }

        private static byte[] Serialize(BrepData value) {
            byte[] bytes = null;

            try {
                if (value != null) {
                    using (MemoryStream ms = new MemoryStream()) {
                        // Disposing the GZip stream before ms.ToArray flushes the remaining
                        // compressed data into ms.
                        using (GZipStream gs = new GZipStream(ms, CompressionMode.Compress)) {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Serialize(gs, value);
                        }
                        bytes = ms.ToArray();
                    }
                }
            } catch (Exception) {

            }
            // Null means value was null or serialization threw.
            return bytes;
        }

        private static BrepData Deserialize(byte[] binary) {
            object instance = null;

            try {
                if (binary != null) {
                    using (MemoryStream ms = new MemoryStream(binary)) {
                        using (GZipStream gs = new GZipStream(ms, CompressionMode.Decompress)) {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new GraphicDataDeserializationBinder();
                            instance = formatter.Deserialize(gs);
                        }

                        if (instance != null) {
                            // Returns inside the MemoryStream block after the GZip stream has
                            // closed. A payload of another type throws here and is logged below.
                            return (BrepData)instance;
                        }
                    }
                }
            } catch (Exception ex) {
                // Records the exception under this method's name, then falls through to return
                // null.
                ValvoNia.Base.Log.WriteLog(ex, "BrepData.Deserialize", "BrepData.Deserialize", false);

            }
            return null;
        }

        public override object Clone() {
            return new BrepData(this);
        }

        public bool Equals(BrepData other) {
            return this == other;
        }

        public override bool Equals(object other) {
            return other is BrepData && (this == (BrepData)other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public static bool operator ==(BrepData left, BrepData right) {
            if (((object)left == null) && ((object)right == null))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            // Both models are fully serialized for each comparison, so the cost grows with model
            // size.
            byte[] bl = left.GetBytes();
            byte[] br = right.GetBytes();
            // Falls back to reference identity when either side can't be serialized.
            if (bl == null || br == null)
                return ReferenceEquals(left, right);
            return CompareFunctions.CompareByte(bl, br);
        }

        public static bool operator !=(BrepData left, BrepData right) {
            return !(left == right);
        }
    }
}
