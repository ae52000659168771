/*
 * Serializable row pairing an entry or challenge type's Guid with a numeric code, a description
 * and free extra text.
 */
using System;

namespace Jalvavel.Logic.Objects.Objects.Common
{
    [Serializable]
    public class EntryChallengeTypeSearch
    {
        public Guid EntryOrChallengeTypeId { get; set; }
        public int Code { get; set; }
        public string Description { get; set; }
        public string OtherData { get; set; }
    }
}
