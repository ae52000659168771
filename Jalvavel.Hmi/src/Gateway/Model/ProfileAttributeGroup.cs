// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A group of attributes of a profile.
    /// </summary>
    [DataContract(Name = "ProfileAttributeGroup")]
    public class ProfileAttributeGroup
    {
        [DataMember(Name = "Details", EmitDefaultValue = true)]
        public List<ProfileAttributeGroupDetail> Details { get; set; }
    }
}
