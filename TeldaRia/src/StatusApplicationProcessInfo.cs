using System.Runtime.Serialization;

namespace TeldaRia
{
    /// <summary>
    /// Status of one application process, as a service reports it to its clients (a known type of
    /// the service contract).
    /// </summary>
    [DataContract]
    public class StatusApplicationProcessInfo
    {
    }
}
