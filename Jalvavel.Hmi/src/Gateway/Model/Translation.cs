using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    // Written here: the model did not come with the commit; it holds the members its callers use.
    /// <summary>
    /// One localized text of the gateway: its key and its text.
    /// </summary>
    [DataContract(Name = "Translation")]
    public class Translation
    {
        public Translation()
        {
        }

        public Translation(string key, string value)
        {
            Key = key;
            Value = value;
        }

        [DataMember(Name = "Key", EmitDefaultValue = true)]
        public string Key { get; set; }

        [DataMember(Name = "Value", EmitDefaultValue = true)]
        public string Value { get; set; }
    }
}
