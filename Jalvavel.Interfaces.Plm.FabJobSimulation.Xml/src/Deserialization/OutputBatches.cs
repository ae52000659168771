using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <summary>
    /// Used for Serializing / Deserializing <see cref="OutputBatches"/>
    /// </summary>
    public class OutputBatches : System.Collections.Generic.List<OutputBatch>
    {

    }
}
