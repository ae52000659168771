using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Xml;

namespace Jalvavel.Solrozo.Base.Model
{
   
    /// <summary>
    /// Reply for an edition, i.e. submitting NestingTube commands to database with
    /// directions on how to edit the XML
    /// </summary>
    [Serializable]
    public class NestingTubeEditResponse
    {
        

        /// <summary>
        /// GUID of the bar whose nesting is beeing edited.
        /// </summary>
        private string m_barGuid;

        /// <summary>
        /// <para>List of Ids corresponding to created Nestings.</para>
        /// <para>Client must add Nestings with those Ids using XML supplied</para>
        /// <para>as NestingsInXml within request command, with barGUID used</para>
        /// <para>as parent node</para>
        /// </summary>
        private List<int> m_createdNestingIdList;

        /// <summary>
        /// List of nested items to be deleted from client document to match
        /// database after a NestingTubeCommand was executed.
        /// </summary>
        private List<int> m_deletedNestingIdList;

        /// <summary>
        /// <para>List of modified nestings (GUID).</para>
        /// <para>Command Insert/Delete/Edit must be executed in order</para>
        /// <para>(Delete -> Edit -> Insert)</para>
        /// </summary>
        private List<int> m_modifiedNestingIdList;

        /// <summary>
        /// GUID of the bar whose nesting is beeing edited.
        /// </summary>
        public string BarGuid
        {
            get { return m_barGuid; }
            set { m_barGuid = value; }
        }

        /// <summary>
        /// <para>List of Ids corresponding to created Nestings.</para>
        /// <para>Client must add Nestings with those Ids using XML supplied</para>
        /// <para>as NestingsInXml within request command, with barGUID used</para>
        /// <para>as parent node</para>
        /// </summary>
        public List<int> CreatedNestingIdList
        {
            get { return m_createdNestingIdList; }
            set { m_createdNestingIdList = value; }
        }

        /// <summary>
        /// List of nested items to be deleted from client document to match
        /// database after a NestingTubeCommand was executed.
        /// </summary>
       public List<int> DeletedNestingIdList
        {
            get { return m_deletedNestingIdList; }
            set { m_deletedNestingIdList = value; }
        }

        /// <summary>
        /// <para>List of modified nestings (GUID).</para>
        /// <para>Command Insert/Delete/Edit must be executed in order</para>
        /// <para>(Delete -> Edit -> Insert)</para>
        /// </summary>
        public List<int> ModifiedNestingIdList
        {
            get { return m_modifiedNestingIdList; }
            set { m_modifiedNestingIdList = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NestingTubeEditResponse"/> class.
        /// </summary>
        public NestingTubeEditResponse()
        {

        }

        /// <summary>
        /// Serializes the specified response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public static String Serialize(NestingTubeEditResponse response)
        {
            // The serializer is built per call; it writes every public read/write property, so
            // renaming one changes the XML element names the client reads.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(NestingTubeEditResponse));

            // Decoding must use the same UTF-16 encoding the writer uses below, or the returned
            // string is garbled.
            UnicodeEncoding unicodeEncoding = new UnicodeEncoding();

            string xmlString = null;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The writer emits UTF-16 with a byte order mark, so the decoded string starts
                // with that mark before the XML declaration.
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.Unicode))
                {
                    xmlSerializer.Serialize(xmlTextWriter, response);

                    // The buffer is read while the writer is still open; the serializer flushes on
                    // completion, so the whole document is already in the stream.
                    xmlString = unicodeEncoding.GetString(((MemoryStream)xmlTextWriter.BaseStream).ToArray());
                    xmlTextWriter.Close();
                }

                memoryStream.Close();
            }

            return xmlString;
            
        }

        /// <summary>
        /// Deserializes the specified XML string.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        /// <returns></returns>
        public static NestingTubeEditResponse Deserialize(String xmlString)
        {
            NestingTubeEditResponse response = null;

            // Null or empty input yields a new response whose id lists and bar GUID are all null,
            // not empty lists.
            if (string.IsNullOrEmpty(xmlString))
            {
                response = new NestingTubeEditResponse();
            }
            else
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(NestingTubeEditResponse));

                    UnicodeEncoding unicodeEncoding = new UnicodeEncoding();

                    // The string is turned back into UTF-16 bytes to match the encoding written by
                    // Serialize; the declaration inside the text says UTF-16 as well.
                    using (MemoryStream memoryStream = new MemoryStream(unicodeEncoding.GetBytes(xmlString)))
                    {
                        response = (NestingTubeEditResponse)xmlSerializer.Deserialize(memoryStream);

                        memoryStream.Close();
                    }
                }
                catch (Exception exception)
                {
                    // Malformed XML is logged to the console and the exception is passed on to
                    // the caller.
                    Console.WriteLine(exception);
                    throw;
                }
            }
            // Never null: every path above assigns an instance.
            return response;
        }
    }
}
