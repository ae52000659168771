/*
 * Plain record of one activity entry: main and specific kind, affected entity id and name,
 * timestamp, numeric status and contributor name.
 */
using ValvoNia.Base;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public class ActivityStreamItem : IActivityStreamItem
    {
        public string MainKind { get; set; }

        public string ActivityKind { get; set; }

        public int EntityId { get; set; }

        public string EntityName { get; set; }

        public DateTime ActivityDateTime { get; set; }

        public int Status { get; set; }

        public string ContributorFullName { get; set; }
    }
}
