using System.Xml.Serialization;

namespace VelviLor.RMS.Scopes.ServerInfo
{
    /// <summary>
    /// The scope of a server information query; empty, so it names the contacted server.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class sentinelScope
    {
        public virtual string Serialize()
        {
            return RmsXml.Serialize(this);
        }
    }
}
