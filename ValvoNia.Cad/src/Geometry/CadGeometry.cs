/*
 * Defines an XML-serializable abstract base that carries an integer id, a string guid and a
 * geometry type as attributes, plus a static helper that turns a Face3D into UTF-8 XML bytes and
 * back. XmlSerializer knows the base together with two derived types. The helper builds a fresh
 * XmlSerializer on each call and turns any failure into a null result rather than an exception, so
 * callers must test for null in both directions.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read PartGeometry3D and Model3D objects where a
    /// CadGeometry is declared, marking each with its xsi:type.
    /// </summary>
    [Serializable()]
    [XmlInclude(typeof(PartGeometry3D))]
    [XmlInclude(typeof(Model3D))]
    public abstract class CadGeometry : ICloneable
    {
        protected Int32 id;
        protected String guid;
        protected GeometryType type;

        /// <summary>
        /// Id of geometry or part.
        /// </summary>
        [XmlAttribute("id")]
        public Int32 Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Id of geometry or part.
        /// </summary>
        [XmlAttribute("guid")]
        public String Guid
        {
            get { return guid; }
            set { guid = value; }
        }
   
        /// <summary>
        /// Type of entity or 3D model.
        /// </summary>
        [XmlAttribute("type")]
        public GeometryType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Returns null unless a derived type overrides it, so a caller holding only the base
        /// cannot rely on getting a copy.
        /// </summary>
        public virtual Object Clone()
        {
            return null;
        }
    }

    public static class FaceSerializer
    {
        /// <summary>
        /// Convert a face into bytes representation.
        /// </summary>
        /// <param name="face">Face to convert.</param>
        /// <returns>Bytes that rapresent a Face3D.</returns>
        public static Byte[] GetBytesFromFace3D(Face3D face)
        {
            // A null face yields null without creating a serializer.
            if (face != null)
            {
                Byte[] bytes = null;

                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Face3D));

                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                    {
                        XmlWriterSettings settings = new XmlWriterSettings();
                        settings.Encoding = System.Text.Encoding.UTF8;
                        // With no declaration and no indentation, the output is the bare root
                        // element with no whitespace between tags.
                        settings.OmitXmlDeclaration = true;
                        settings.Indent = false;

                        using (XmlWriter writer = XmlWriter.Create(ms, settings))
                        {
                            ser.Serialize(writer, face);
                            // Flushing before ToArray pushes any XML still buffered in the writer
                            // into the memory stream; without it the copied array could be cut
                            // short.
                            writer.Flush();
                            // ToArray copies only the written length of the stream.
                            bytes = ms.ToArray();
                        }
                    }
                }
                catch { }

                // Any exception thrown during serialization leaves bytes null, so null means
                // either a null face or a failed write.
                return bytes;
            }
            return null;
        }

        public static Face3D GetFace3DFromBytes(Byte[] bytes)
        {
            if (bytes != null)
            {
                Face3D face = null;

                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Face3D));

                    using (System.IO.MemoryStream fReader = new System.IO.MemoryStream(bytes))
                    {
                        // The bytes are read as UTF-8, the encoding GetBytesFromFace3D writes
                        // with.
                        using (System.IO.StreamReader sReader = new System.IO.StreamReader(fReader, System.Text.Encoding.UTF8))
                        {
                            Object obj = (Object)ser.Deserialize(sReader);
                            if (obj != null)
                                face = (Face3D)obj;
                            sReader.Close();
                        }
                        fReader.Close();
                    }
                }
                catch { }

                // Malformed or foreign XML makes Deserialize throw, the exception is swallowed,
                // and the method returns null.
                return face;
            }
            return null;
        }
    }
}
