/*
 * Represents one log entry. JsonProperty attributes map the keys error_code, ewd_path, group_name,
 * message and timestamp onto string properties, so a file using these snake_case names
 * deserializes into these members.
 */
using Newtonsoft.Json;
using System;

namespace Jalvavel.Processes.Plm.Ddx.Log
{
    [Serializable]
    public class LorroLor
    {
        private string _Code;
        private string _Path;
        private string _GroupName;
        private string _Message;
        private string _BarCode;

        [JsonProperty("error_code")]
        public string Code { get => _Code; set => _Code = value; }

        [JsonProperty("ewd_path")]
        public string Path { get => _Path; set => _Path = value; }

        [JsonProperty("group_name")]
        public string GroupName { get => _GroupName; set => _GroupName = value; }

        [JsonProperty("message")]
        public string Message { get => _Message; set => _Message = value; }

        /// <summary>
        /// The timestamp is kept as the raw string from the JSON and is not parsed into a date.
        /// </summary>
        [JsonProperty("timestamp")]
        public string TimeStamp { get => _BarCode; set => _BarCode = value; }
    }
}
