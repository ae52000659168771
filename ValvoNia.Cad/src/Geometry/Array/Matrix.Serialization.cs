using System.IO;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Array
{
    /// <summary>
    /// The text form in which placements are stored (zipped) in the database blobs of NormeLin.Plm
    /// (KEYDI_MAT, KEYRI_MAT, PCE_CA3 ...): the matrix written to XML by its own serialization
    /// attributes, and read back from it.
    /// </summary>
    public partial class Matrix
    {
        private static readonly XmlSerializer xmlSerializer = new XmlSerializer(typeof(Matrix));

        public static string Serialize(Matrix matrix)
        {
            using (var writer = new StringWriter())
            {
                xmlSerializer.Serialize(writer, matrix);
                return writer.ToString();
            }
        }

        public static Matrix Deserialize(string text)
        {
            using (var reader = new StringReader(text))
            {
                return (Matrix)xmlSerializer.Deserialize(reader);
            }
        }
    }
}
