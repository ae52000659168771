/*
 * Plain data holder for a nesting record: its id, number, description and owning company id,
 * exposed through INesting.
 */
using ValvoNia.Base;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Nesting
{
    [DebuggerDisplay("Id={this.Id}, CompanyId={this.CompanyId}, Number={this.Number}")]
    public class Nesting : INesting
    {
        public int Id { get; set; }

        public int Number { get; set; }

        public string Description { get; set; }

        public int CompanyId { get; set; }
    }
}
