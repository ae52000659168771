// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// The alarm the machine shows.
    /// </summary>
    [DataContract(Name = "AlarmToShow")]
    public class AlarmToShow
    {
        [DataMember(Name = "Type", EmitDefaultValue = true)]
        public int? Type { get; set; }

        [DataMember(Name = "Number", EmitDefaultValue = true)]
        public int? Number { get; set; }

        [DataMember(Name = "Parameter", EmitDefaultValue = true)]
        public int? Parameter { get; set; }

        [DataMember(Name = "NotificationDate", EmitDefaultValue = true)]
        public DateTime? NotificationDate { get; set; }

        [DataMember(Name = "NotificationCode", EmitDefaultValue = true)]
        public string NotificationCode { get; set; }

        [DataMember(Name = "LocalizationKey", EmitDefaultValue = true)]
        public string LocalizationKey { get; set; }

        [DataMember(Name = "AdditionalInfos", EmitDefaultValue = true)]
        public object AdditionalInfos { get; set; }
    }
}
