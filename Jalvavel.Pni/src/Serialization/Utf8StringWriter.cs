using System.IO;
using System.Text;
#nullable disable

namespace Jalvavel.Pni.Serialization
{
  /// <summary>
  /// Format utf-16 en utf-8
  /// </summary>
  /// <remarks>
  ///   méthode permettant d'obtenir l'attribut indiquant que le document xml
  ///   doit être au format utf-8, si by défault, le document généré indique que
  ///   le format d'encodage des caractères est en utf-16. Par contre, si on le
  ///   force pour écrire dans un fichier, le fichier généré est en utf-8
  /// </remarks>
  internal class Utf8StringWriter : StringWriter
  {
    /// <summary>
    /// XmlWriter built over this writer takes its declared encoding from this property, so the XML
    /// declaration says utf-8 instead of the utf-16 a plain StringWriter reports.
    /// </summary>
    public override Encoding Encoding
    {
      get { return Encoding.UTF8; }
    }
  }
}
