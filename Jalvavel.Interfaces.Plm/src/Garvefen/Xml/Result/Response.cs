using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml.Result
{
    /// <summary>
    /// Reply from the production system; the text inside the root element is taken as the error
    /// message.
    /// </summary>
    [Serializable]
    [XmlRoot("response")]
    public class Response
    {

        private string errors;


        [XmlText]
        public string Errors
        {
            get { return errors; }
            set { errors = value; }
        }


        /// <summary>
        /// Never returns null: empty input gives a Response whose Errors is null; a parse failure
        /// gives a Response whose Errors holds the parse error message.
        /// </summary>
        public static Response Deserialize(string xml)
        {
            Response file = null;
            if (string.IsNullOrEmpty(xml))
            {
                file = new Response();
            }
            else
            {
                try
                {
                    // Drops this self-closing marker first so only text content is left for the
                    // text property.
                    xml = xml.Replace("<EMPTY_ERRORS />", "");
                    var serializer = new XmlSerializer(typeof(Response));
                    using (System.IO.TextReader reader = new System.IO.StringReader(xml))
                    {
                        file = (Response)serializer.Deserialize(reader);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    file = new Response();
                    file.Errors = ex.Message;
                }
            }


            return file;
        }
    }
}
