/*
 * Plain supplier record with id, name, description, code and a SupplierType category. It has no
 * behavior beyond its properties.
 */
using System.Diagnostics;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{

    [DebuggerDisplay("Id={this.Id}, Name={this.Name}, Description={this.Description}")]
    public class Supplier : ISupplier
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }

        public SupplierType SupplierType { get; set; }
    }
}
