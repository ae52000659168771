namespace ValvoNia.Cad.Cam3D.Xml
{
    /// <summary>
    /// An object that Cam3DSerializer&lt;T&gt; writes to and reads from XML with an XmlSerializer.
    /// </summary>
    public interface ICam3DSerializable
    {
    }
}
