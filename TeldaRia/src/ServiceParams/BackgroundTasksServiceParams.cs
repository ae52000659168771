/*
 * Parameters for the background tasks service: the constructor sets a recurrence interval of 5 and
 * the background tasks server protection key.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TeldaRia.ServiceParams
{
    [DataContract]
    public class BackgroundTasksServiceParams : BaseServiceParams
    {
        public BackgroundTasksServiceParams()
        {
            this.RecurrenceInterval = 5; //5 seconds
            this.ProtectionKeyServer = ValvoNia.Base.Variables.BackgroundTasksServerKey;
        }
    }
}
