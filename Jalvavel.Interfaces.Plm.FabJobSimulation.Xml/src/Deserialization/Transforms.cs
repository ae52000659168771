using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <summary>
    /// Used for Serializing / Deserializing <see cref="Transform"/>
    /// </summary>
    public class Transforms : System.Collections.Generic.List<Transform>
    {
    }
}
