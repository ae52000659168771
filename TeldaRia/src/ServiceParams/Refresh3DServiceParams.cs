/*
 * Refresh3D service parameters: after the base constructor runs, RecurrenceInterval is set to -1
 * and ProtectionKeyServer to a fixed message.
 */
using System.Runtime.Serialization;

namespace TeldaRia.ServiceParams
{
    [DataContract]
    public class Refresh3DServiceParams:BaseServiceParams
    {
        public Refresh3DServiceParams() : base()
        {
            RecurrenceInterval = -1;
            ProtectionKeyServer = "This service does not require licensing";
        }
    }
}
