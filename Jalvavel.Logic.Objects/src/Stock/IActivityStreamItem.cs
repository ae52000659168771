using System;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// One entry in an activity feed, naming the entity it concerns and when it happened.
    /// </summary>
    public interface IActivityStreamItem :
        ILogicObject
    {

        /// <summary>
        /// Money, App, Stock, Sales...
        /// </summary>
        string MainKind { get; set; }

        /// <summary>
        /// Quote, Order, Invoice, Delivery Note, nesting draw...
        /// </summary>
        string ActivityKind { get; set; }

        /// <summary>
        /// Id of the entity named by ActivityKind; its meaning depends on that kind.
        /// </summary>
        int EntityId { get; set; }

        /// <summary>
        /// Quote number (regular), Order Number, Validation chain name etc.
        /// </summary>
        string EntityName { get; set; }

        /// <summary>
        /// Not nullable: every activity carries a date and time.
        /// </summary>
        DateTime ActivityDateTime { get; set; }

        /// <summary>
        /// Waiting response, accepted, declined, etc
        /// </summary>
        int Status { get; set; }

        /// <summary>
        /// Contributor firstname lastname, for all cases except if no contributor is assigned (example 3ds).
        /// </summary>
        string ContributorFullName { get; set; }

    }
}
