using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <summary>
    /// Used for Serializing / Deserializing <see cref="Batch"/>
    /// </summary>
    public class Batches : System.Collections.Generic.List<Batch>
    {

    }
}
