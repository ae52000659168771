/*
 * Converts a Cam3DFile to and from XML and builds its in-memory model. ReadXml takes the root
 * element's type attribute, then reads optional child elements in a fixed order: header,
 * timestamp, version, program and library info, and ProgramData. It then gathers the model payload
 * into cam3DString as a list of text blocks and drains the reader. WriteXml chooses the default or
 * CNC-part writer; both emit the same header elements and ProgramData, then the payload, either as
 * raw text when debug is set or as CDATA blocks wrapped by SetCData, which GetCData unwraps again.
 */
using ValvoNia.Cad.Cam3D.Xml;
using ValvoNia.Cad.Cam3D.File.Default;
using ValvoNia.Cad.Cam3D.File.CncPart;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;

namespace ValvoNia.Cad.Cam3D.File
{
    public sealed partial class Cam3DFile : ICam3DFile
    {
        /// <summary>
        /// Does nothing while buffer is null; otherwise rebuilds cam3D, and only the Part type gets
        /// a new Cam3D filled from CncPartBuffer by DomainReader.ReadPart.
        /// </summary>
        private void BufferToObject()
        {
            if (buffer != null)
            {
                // Cleared first so that any type other than Part leaves cam3D null rather than
                // keeping an object from an earlier conversion.
                cam3D = null;

                switch(type)
                {
                    case Cam3DType.Part:
                        cam3D = new Cam3D();
                        cam3D.Type = Cam3DType.Part;
                        CncPart.DomainReader.ReadPart(CncPartBuffer, cam3D);
                        break;
                    default: break;
                }
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Each child is read only if the reader sits on that exact name at that point, so elements
        /// must come in this order; one that is out of order is not read and is consumed later by
        /// the final drain.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // If the reader is not on a Cam3DFile element, the method returns without consuming
            // anything and leaves every field unchanged.
            if (reader.Name == nameof(Cam3DFile))
            {
                if (reader.IsStartElement())
                {
                    string attribute = reader.GetAttribute(nameof(type));
                    // A missing or empty type attribute keeps the current type and turns header
                    // off, so later writes skip the header block; an unknown name makes Enum.Parse
                    // throw.
                    if (!String.IsNullOrEmpty(attribute))
                        type = (Cam3DType)Enum.Parse(typeof(Cam3DType), attribute);
                    else
                        header = false;
                    // Moves past the root start tag so the reader lands on the first child
                    // element.
                    reader.ReadStartElement(nameof(Cam3DFile));
                }
                else
                    return;
            }
            else
                return;

            if (reader.Name == nameof(header))
            {
                if (reader.IsStartElement())
                {
                    // The header text is discarded because WriteDefaultXml and WriteCncPartXml
                    // rebuild it from timestamp.
                    reader.ReadElementString(nameof(header));
                }
            }

            if (reader.Name == nameof(timestamp))
            {
                if (reader.IsStartElement())
                {
                    string timestampString = reader.ReadElementString(nameof(timestamp));
                    if (!String.IsNullOrEmpty(timestampString))
                    {
                        try
                        {
                            // The text is the Int64 written by DateTime.ToBinary, so FromBinary
                            // restores both the ticks and the DateTimeKind.
                            Int64 colBinDate = Convert.ToInt64(timestampString);
                            timestamp = DateTime.FromBinary(colBinDate);
                        }
                        catch
                        {
                            // Any text that fails to parse or convert gives MinValue; an empty
                            // element leaves timestamp unchanged instead.
                            timestamp = DateTime.MinValue;
                        }
                    }
                }
            }

            if (reader.Name == nameof(version))
            {
                if (reader.IsStartElement())
                    version = reader.ReadElementString(nameof(version));
            }

            if (reader.Name == nameof(program))
            {
                if (reader.IsStartElement())
                    program = reader.ReadElementString(nameof(program));
            }

            if (reader.Name == nameof(programVersion))
            {
                if (reader.IsStartElement())
                    programVersion = reader.ReadElementString(nameof(programVersion));
            }

            if (reader.Name == nameof(library))
            {
                if (reader.IsStartElement())
                    library = reader.ReadElementString(nameof(library));
            }

            if (reader.Name == nameof(libraryVersion))
            {
                if (reader.IsStartElement())
                    libraryVersion = reader.ReadElementString(nameof(libraryVersion));
            }

            if (reader.Name == nameof(programData))
            {
                if (reader.IsStartElement())
                {
                    // Deserialize reads the whole ProgramData element and leaves the reader on the
                    // node after it.
                    XmlSerializer serializer = new XmlSerializer(typeof(ProgramData));
                    programData = (ProgramData)serializer.Deserialize(reader);
                }
            }

            // The list is replaced on every read, so if no payload follows it ends up empty rather
            // than holding old data.
            cam3DString = new List<StringBuilder>();

            // Each consecutive CDATA node becomes its own entry, and the loop stops at the first
            // node that is not CDATA; the entries still hold the line breaks added by SetCData,
            // which GetCData removes.
            if (reader.HasValue && reader.NodeType == XmlNodeType.CDATA)
            {
                while (reader.HasValue && reader.NodeType == XmlNodeType.CDATA)
                {
                    cam3DString.Add(new StringBuilder(reader.Value));

                    reader.Read();
                }
            }
            else if (reader.Name == nameof(cam3D))
            {
                if (reader.IsStartElement())
                {
                    // Without CDATA, a cam3D element is taken whole, tags included, as a single
                    // entry.
                    cam3DString.Add(new StringBuilder(reader.ReadOuterXml()));
                }
            }

            // Drains every remaining node so the reader always ends at EOF.
            while (!reader.EOF)
            {
                reader.Read();
            }
        }


        /// <summary>
        /// Writes the file as default or CNC part XML
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // With buffer set and no Cam3DBuffer, only CNC-part output is possible; if
            // CncPartBuffer is also null, nothing is written, not even the header.
            if (buffer != null && Cam3DBuffer == null)
            {
                if (CncPartBuffer != null)
                    WriteCncPartXml(writer);
                return;
            }
            WriteDefaultXml(writer);
        }

        /// <summary>
        /// The caller must already have the root element open, and the type attribute must be
        /// written before any child element.
        /// </summary>
        public void WriteDefaultXml(XmlWriter writer)
        {
            if (header)
            {
                writer.WriteAttributeString(nameof(type), Enum.GetName(typeof(Cam3DType), type));
                // Human-readable form of timestamp, short date, long time and three-digit
                // milliseconds (7 ms gives "007"), so it depends on the current culture.
                writer.WriteElementString(nameof(header), string.Concat(timestamp.ToShortDateString(), " ", timestamp.ToLongTimeString(), " ", timestamp.Millisecond.ToString("000")));
                // This binary form, not the header text, is what ReadXml parses back.
                writer.WriteElementString(nameof(timestamp), timestamp.ToBinary().ToString());
                writer.WriteElementString(nameof(version), version);
                writer.WriteElementString(nameof(program), program);
                writer.WriteElementString(nameof(programVersion), programVersion);
                writer.WriteElementString(nameof(library), library);
                writer.WriteElementString(nameof(libraryVersion), libraryVersion);
            }

            if (programData != null)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ProgramData));
                serializer.Serialize(writer, programData);
            }

            // CRLF written before each payload block and once after the last one.
            char[] charVal = new char[2];
            charVal[0] = '\r';
            charVal[1] = '\n';
            Cam3DSerializer<_Cam3D> cam3DSerializer = new Cam3DSerializer<_Cam3D>();

            if (debug)
            {
                StringBuilder stringBuilder = cam3DSerializer.Serialize(Cam3DBuffer);
                if (stringBuilder != null && stringBuilder.Length > 0)
                {
                    // Raw text goes out in slices of 1,048,576 characters: a 2,500,000-character
                    // payload gives slices of 1,048,576, 1,048,576 and 402,848, each after a CRLF,
                    // with a final CRLF at the end.
                    var bufferSize = 1024 * 1024;
                    int startIndex = 0;
                    while (startIndex < (int)stringBuilder.Length)
                    {
                        writer.WriteChars(charVal, 0, 2);
                        if (startIndex + bufferSize > stringBuilder.Length)
                            bufferSize = stringBuilder.Length - startIndex;
                        string str = stringBuilder.ToString(startIndex, bufferSize);
                        // WriteRaw does not escape, so the serialized text is embedded directly as
                        // XML.
                        writer.WriteRaw(str);
                        startIndex += bufferSize;
                    }

                    writer.WriteChars(charVal, 0, 2);
                }
            }
            else
            {
                // Each StringBuilder in the returned list becomes its own CDATA section, which
                // ReadXml later reads as one list entry.
                List<StringBuilder> cam3DMemoryStreamList = cam3DSerializer.SerializeAndEncrypt(Cam3DBuffer);
                if (cam3DMemoryStreamList != null && cam3DMemoryStreamList.Count > 0)
                {
                    foreach (StringBuilder cam3DData in cam3DMemoryStreamList)
                    {
                        writer.WriteChars(charVal, 0, 2);
                        writer.WriteCData(SetCData(cam3DData.ToString()));
                    }

                    writer.WriteChars(charVal, 0, 2);
                }
            }
        }

        /// <summary>
        /// Same layout as WriteDefaultXml, but the payload comes from CncPartBuffer through a
        /// _CncPart serializer.
        /// </summary>
        public void WriteCncPartXml(XmlWriter writer)
        {
            if (header)
            {
                writer.WriteAttributeString(nameof(type), Enum.GetName(typeof(Cam3DType), type));
                writer.WriteElementString(nameof(header), string.Concat(timestamp.ToShortDateString(), " ", timestamp.ToLongTimeString(), " ", timestamp.Millisecond.ToString("000")));
                writer.WriteElementString(nameof(timestamp), timestamp.ToBinary().ToString());
                writer.WriteElementString(nameof(version), version);
                writer.WriteElementString(nameof(program), program);
                writer.WriteElementString(nameof(programVersion), programVersion);
                writer.WriteElementString(nameof(library), library);
                writer.WriteElementString(nameof(libraryVersion), libraryVersion);
            }

            if (programData != null)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ProgramData));
                serializer.Serialize(writer, programData);
            }

            char[] charVal = new char[2];
            charVal[0] = '\r';
            charVal[1] = '\n';
            Cam3DSerializer<_CncPart> cncPartSerializer = new Cam3DSerializer<_CncPart>();

            if (debug)
            {
                StringBuilder stringBuilder = cncPartSerializer.Serialize(CncPartBuffer);
                if (stringBuilder != null && stringBuilder.Length > 0)
                {
                    var bufferSize = 1024 * 1024;
                    int startIndex = 0;
                    while (startIndex < (int)stringBuilder.Length)
                    {
                        writer.WriteChars(charVal, 0, 2);
                        if (startIndex + bufferSize > stringBuilder.Length)
                            bufferSize = stringBuilder.Length - startIndex;
                        string str = stringBuilder.ToString(startIndex, bufferSize);
                        writer.WriteRaw(str);
                        startIndex += bufferSize;
                    }

                    writer.WriteChars(charVal, 0, 2);
                }
            }
            else
            {
                List<StringBuilder> cncPartMemoryStreamList = cncPartSerializer.SerializeAndEncrypt(CncPartBuffer);
                if (cncPartMemoryStreamList != null && cncPartMemoryStreamList.Count > 0)
                {
                    foreach (StringBuilder cncPartData in cncPartMemoryStreamList)
                    {
                        writer.WriteChars(charVal, 0, 2);
                        writer.WriteCData(SetCData(cncPartData.ToString()));
                    }

                    writer.WriteChars(charVal, 0, 2);
                }
            }
        }

        /// <summary>
        /// Splits the text into lines of 200 characters, each followed by Environment.NewLine, then
        /// adds the remainder and one more newline. A 450-character input gives 200, 200 and 50
        /// characters; an input of exactly 400 ends with an empty remainder, so it finishes with
        /// two newlines. A null input throws.
        /// </summary>
        internal static string SetCData(string xmlCam3D)
        {
            string xmlData = string.Empty;
            int num = 0;
            int startIndex = 0;
            int length = (int)(long)xmlCam3D.Length / 200;
            while (num < length)
            {
                xmlData = xmlData + xmlCam3D.Substring(startIndex, 200);
                startIndex += 200;
                xmlData += Environment.NewLine;
                num++;
            }

            xmlData = xmlData + xmlCam3D.Substring(startIndex);
            xmlData += Environment.NewLine;

            return xmlData;
        }

        /// <summary>
        /// Removes every Environment.NewLine in place, including any that were in the data before
        /// wrapping, and returns the same list with the same builders; the reading machine's
        /// newline must match the one used by SetCData when the file was written.
        /// </summary>
        internal static List<StringBuilder> GetCData(List<StringBuilder> cdata)
        {
            StringBuilder stringBuilder;
            for (int i = 0; i < cdata.Count; i++)
            {
                stringBuilder = cdata[i];
                cdata[i] = stringBuilder.Replace(Environment.NewLine, string.Empty);
            }

            return cdata;
        }
    }
}
