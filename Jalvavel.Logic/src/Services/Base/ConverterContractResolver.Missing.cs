using System;

namespace Jalvavel.Logic.Services.Base.Records
{
    /// <summary>
    /// The web-service record whose StatusId and CreatedDate ConverterContractResolver leaves out of the JSON
    /// (another version's type that no part holds). Written from that caller, which reads only the two names.
    /// </summary>
    internal class DefaultRecord
    {
        public int StatusId { get; set; }

        public DateTime CreatedDate { get; set; }
    }
}
