using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <summary>
    /// Used for Serializing / Deserializing <see cref="FabricationJob"/>
    /// </summary>
    [System.Serializable]
    [XmlRoot("FabricationJOBs")]
    public class FabricationJobs : System.Collections.Generic.List<FabricationJob>
    {

    }
}
