namespace Jalvavel.Interfaces.SollaVio.API.Resp {
  using System.Xml.Serialization;
  using System.IO;
  using System.Xml;

  public class NamespaceOverrideXmlTextReader : XmlTextReader {
    public const string nameSpaceOfCurrentModelVersion =
         "http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd";
    public NamespaceOverrideXmlTextReader(StringReader stringReader) : base(stringReader) { }

    public override string NamespaceURI {
      get {
        // This is not the best idea, but it does work.
        // If the nodes are not at least at level 2 then they are either the root or details on the root - like xml:space
        if (!string.IsNullOrWhiteSpace(base.NamespaceURI)) {
          // Any non-blank namespace, whatever version, is rewritten to the current one, so
          // responses from other schema versions still deserialize.
          return nameSpaceOfCurrentModelVersion;
        }
        // Nodes with no namespace at depth 0 or 1 (the root and its attributes) are also mapped to
        // the current schema namespace. Deeper unqualified nodes keep their empty namespace.
        if (Depth < 2) {
          return nameSpaceOfCurrentModelVersion;
        }
        return base.NamespaceURI;
      }
    }
  }
}
